/*
 * Turns the player's static energy into its physical size: setting Energy rescales the rigidbody
 * mass and the transform, and reaching zero ends the level. Each frame it applies horizontal and
 * jump input, tracks grounding from contact points, and parents the player to any Platform it
 * stands on so that it rides along. Triggers add bonus energy or, at the finish, store a score in
 * the persistent TheKeeper before loading the end scene.
 */
using UnityEngine;

public class Mass : MonoBehaviour
{
    public static int maxEnergy = 150;
    public static int minEnergy = 0;
    public static int energyJump = 5;
    public static int bonusEnergy = 15;
    public static int startingEnergy = 50;

    public static float massScale;
    public static float deltaMass;
    private static int energy;

    public static int Energy
    {
        get { return energy; }
        set
        {

            // Values above maxEnergy are ignored entirely, leaving energy unchanged.
            if (value > maxEnergy)
                return;
            energy = value;
            if (weight == null)
                weight = GameObject.FindGameObjectWithTag("Player");
            // With startingEnergy 50 and energy 25 the ratio is 0.5, so a starting mass of 2
            // becomes 1; at energy 5 it would be 0.2, which is clamped to 0.25.
            float ratio = (float)energy / startingEnergy;
            weight.rigidbody.mass = startingMass * ratio > 0.25f ? startingMass * ratio : 0.25f;
            // On a platform, the target size is divided by the parent's world scale, so the world
            // size still follows the ratio.
            Vector3 newScale = weight.transform.parent != null ? ratio * gamemanager.ComponentsRatio(startingScale, gamemanager.CALCULATEREALSCALE(weight.transform.parent)) : startingScale * ratio;
            // Lifting by half the height change keeps the bottom in place as the body grows or
            // shrinks.
            weight.transform.localPosition += new Vector3(0, (newScale.y - weight.transform.localScale.y) / 2, 0);
            weight.transform.localScale = newScale;
            if (value <= 0)
            {
                GameObject.FindGameObjectWithTag("Caronte").GetComponent<TheKeeper>().actualLevel = Application.loadedLevelName;
                GameObject.FindGameObjectWithTag("Caronte").GetComponent<TheKeeper>().displayText = "You ran out of mass!".ToUpper();

                Application.LoadLevel("giocochiuso");
            }

        }
    }

    public static GameObject weight;

    public Rigidbody controller;
    public float speed;
    public float jumpSpeed;
    private bool isGrounded;
    private bool isJumping;
    public BoxCollider collider;
    private Animator animator;

    public UnityEngine.UI.Text HeightTutText;

    private static float startingMass;
    private static Vector3 startingScale;

    void Start()
    {
        // Assigns the field directly, bypassing the setter, so no rescale happens at start.
        energy = startingEnergy;
        startingMass = gameObject.rigidbody.mass;
        startingScale = gameObject.transform.localScale;
        Physics.gravity = new Vector3(0, -98, 0);
        weight = GameObject.FindGameObjectWithTag("Player");
        HeightTutText = null;
    }

    // Update is called once per frame
    void Update()
    {
        // Held over the frame, the push is an impulse of force x frame time, whatever the frame rate.
        if (Input.GetAxisRaw("Horizontal") != 0)
            controller.AddForce(Input.GetAxisRaw("Horizontal") * transform.right * speed * Time.deltaTime, ForceMode.Impulse);
        if (Input.GetButtonDown("Jump") && isGrounded && !isJumping)
        {
            isGrounded = false;
            isJumping = true;

            controller.AddForce(transform.up * jumpSpeed);
        }
    }

    void OnCollisionEnter()
    {
        isJumping = false;
    }

    void OnCollisionStay(Collision collision)
    {
        // The first contact at or below the center marks the player grounded and ends the search;
        // with no such contact, grounded is cleared.
        foreach (ContactPoint contact in collision.contacts)

            if (contact.point.y <= transform.position.y)
            {
                isGrounded = true;

                if (collision.gameObject.tag == "Platform")
                {

                    transform.parent = collision.gameObject.transform;



                }


                return;
            }

        isGrounded = false;
    }

    void OnCollisionExit(Collision collision)
    {

        // Unparents only when leaving the object the player is currently parented to.
        if (collision.gameObject.transform.Equals(transform.parent))
            transform.parent = null;
    }
    void OnTriggerEnter(Collider other)
    {

        if (HeightTutText != null)
            HeightTutText.GetComponent<Animator>().SetBool("isActive", true);
        if (other.gameObject.CompareTag("MassBonus"))
        {

            Mass.Energy += Mass.bonusEnergy;

            Destroy(other.gameObject);
        }

        if (other.gameObject.CompareTag("Fine"))
        {
            GameObject.FindGameObjectWithTag("Caronte").GetComponent<TheKeeper>().actualLevel = Application.loadedLevelName;
            // Example: 30 s left, mass 50 and light 40.4 give 120.4 * 563 = 67785.2, stored as
            // 67785.
            GameObject.FindGameObjectWithTag("Caronte").GetComponent<TheKeeper>().displayText = "SCORE: " + (int)((Timer.SecondsRemaining + Mass.Energy + Luce.Energy)*563);
            Application.LoadLevel("giocochiuso");

        }
    }


    
}
