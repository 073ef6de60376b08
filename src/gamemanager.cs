/*
 * Runs scene-wide input and setup. Start hides the cursor, hands the light to Luce, sets its
 * energy and places two tall walls just beyond the screen's left and right edges. Each frame the
 * light object follows the mouse, Fire1 switches the light and its animation on while held, Fire2
 * and Fire3 move energy between light and mass, and the labels show both energies. The two static
 * helpers give Mass the scale math for a parented player.
 */
using UnityEngine;

public class gamemanager : MonoBehaviour
{
    public GameObject lightOb;
    public GameObject massOb;
    public Camera maincamera;
    public Light luce;
    private int energyTransferJump = 5;

    public GameObject mass;


    public GameObject muro;
    private SpriteRenderer sprite;

    private bool isClick;

    private Animator lightanimator;
    private Animator weightanimator;

    private float rL;
    private float lL;

    // Use this for initialization
    // UI LABELS TEXT!
    public UnityEngine.UI.Text LightLabel;
    public UnityEngine.UI.Text WeightLabel;
    void Start()
    {

        Screen.showCursor = false;


        sprite = mass.GetComponent<SpriteRenderer>();
        lightanimator = lightOb.GetComponentInChildren<Animator>();
        weightanimator = massOb.GetComponentInChildren<Animator>();

        // Luce.luce must be set before Energy, because the setter updates the light's intensity.
        Luce.luce = luce;
        Luce.Energy = 100;
        float margin = 10;
        // margin is in pixels, so each wall sits 10 pixels past its screen edge, converted to
        // world x.
        rL = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width + margin, 0, 0)).x;

        lL = Camera.main.ScreenToWorldPoint(new Vector3(-margin, 0, 0)).x;


        GameObject muroRight = (GameObject)Instantiate(muro, new Vector3(rL, 0, mass.transform.position.z), Quaternion.identity);
        GameObject muroLeft = (GameObject)Instantiate(muro, new Vector3(lL, 0, mass.transform.position.z), Quaternion.identity);
        muroLeft.transform.localScale = new Vector3(1, 10000, 1);
        muroRight.transform.localScale = new Vector3(1, 10000, 1);
        Debug.Log(mass.gameObject.transform.localScale.x);
    }

    // Update is called once per frame
    void Update()
    {

        // Only x and y of the ray origin are used; z stays at the light's, keeping it in its
        // plane.
        Ray currentRay = maincamera.ScreenPointToRay(Input.mousePosition);
        Vector3 newPosition = new Vector3(currentRay.origin.x, currentRay.origin.y, lightOb.transform.position.z);
        lightOb.transform.position = newPosition;


        if (Input.GetButtonDown("Fire1")) { isClick = true; }
        if (Input.GetButtonUp("Fire1")) { isClick = false; };

        if (isClick)
        {
            lightanimator.SetBool("isEmitting", true);
            luce.GetComponent<Light>().enabled = true;
        }
        else
        {
            luce.GetComponent<Light>().enabled = false;
            lightanimator.SetBool("isEmitting", false);
        }

        // CONTROLLO TRASFERIMENTO ENERGIA


        if (Input.GetButtonDown("Fire2") && Mass.Energy < Mass.maxEnergy && Luce.Energy > Mass.energyJump)
        {
            // Moves 5 from light to mass: light 100 and mass 50 become 95 and 55.
            Luce.Energy -= energyTransferJump;
            Mass.Energy += energyTransferJump;
        }

        if (Input.GetButtonDown("Fire3") && Mass.Energy > Mass.minEnergy)
        {
            // Taking the last 5 drives Mass.Energy to 0, which ends the level through Mass's
            // setter.
            Luce.Energy += energyTransferJump;
            Mass.Energy -= energyTransferJump;
        }

        // ZONA UI!
        LightLabel.text = ((int)Luce.Energy).ToString();
        WeightLabel.text = Mass.Energy.ToString();



    }

    /// <summary>
    /// Rotation is not considered; only local scales are multiplied, one recursion step per
    /// ancestor.
    /// </summary>
    public static Vector3 CALCULATEREALSCALE(Transform transform)
    {
        // The world scale: each parent's world scale multiplied by the child's local scale.
        if (transform.parent == null)
            return transform.localScale;
        else return Vector3.Scale(CALCULATEREALSCALE(transform.parent), transform.localScale);
    }
    /// <summary>
    /// Mass divides by a parent's world scale this way: startingScale (1,1,1) under a parent of
    /// (2,1,1) gives (0.5,1,1).
    /// </summary>
    public static Vector3 ComponentsRatio(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);

    }
}
