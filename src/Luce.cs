/*
 * Tracks the light character's energy in static state shared with gamemanager, Mass and Ventola;
 * setting Energy recomputes the light's intensity, so luce must be assigned first. Each frame,
 * holding Fire1 drains energy in proportion to the light's range unless it is inside a
 * MovingTrigger, the scroll wheel resizes the range within bounds, and every PlatformTrigger
 * inside that range has its platform stepped. Entering a MovingTrigger starts its RandomMover and
 * turns the wind's power animation off until exit.
 */
using UnityEngine;

/* gestite l'energia del personaggio luminoso sulla base delle collisioni/pulsante */
public class Luce : MonoBehaviour
{
    public static Light luce;
    static void calculateActualIntensity()
    {
         

        // Intensity follows the rounded energy linearly from 0 to maxIntensity: 50 gives 50 / 150
        // * 3 = 1, and 150 or more gives 3.
        if (Mathf.Round(Energy) < minEnergy)
            luce.intensity = 0;
        else if
           (Mathf.Round(Energy) >= maxEnergy)
            luce.intensity = maxIntensity;
        else
            luce.intensity = (Mathf.Round(Energy) / Mass.maxEnergy * (maxIntensity - minIntensity) + minIntensity);

    }

    public static float minEnergy = 0;

    public static float maxEnergy = 150;


    private float energyTimeConsumption = 0.32f;

    public static int maxRange = 20;
    public static int minRange = 4;

    public int scrollSpeed;
    private int maxLightRange = maxRange;
    private int minLightRange = minRange;

    private static float maxIntensity = 3;
    private static float minIntensity = 0;

    public static bool inTrigger = false;

    private bool isClick;
    private static float energy;

    public static float Energy
    {
        get { return energy; }
        set
        {

            // Values below -0.1 are dropped and the old energy is kept, but intensity is still
            // recalculated.
            if (value >= minEnergy - 0.1f)
            {
                energy = value;

            }
            calculateActualIntensity();
        }
    }

    private GameObject wind;
    void Start()
    {
        if (GameObject.FindGameObjectWithTag("Wind"))
        wind = GameObject.FindGameObjectWithTag("Wind");
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetButtonDown("Fire1")) { isClick = true; }
        if (Input.GetButtonUp("Fire1")) { isClick = false; };
        // The drain is per second and scales with range: at range 10 it is 0.32 * 10 = 3.2 energy
        // per second.
        if (isClick && !inTrigger) { Energy -= energyTimeConsumption * Time.deltaTime * luce.range; }


        luce.range += Input.GetAxis("Mouse ScrollWheel") * scrollSpeed;
        if (luce.range <= minLightRange) { luce.range = minLightRange; }
        if (luce.range >= maxLightRange) { luce.range = maxLightRange; }

        Collider[] hitColliders = Physics.OverlapSphere(transform.position, luce.range);

        int i = 0;


        if (isClick)
            while (i < hitColliders.Length)
            {
                if (hitColliders[i].CompareTag("PlatformTrigger"))
                {

                    // This is called on every frame the button is held, so the platform moves only
                    // while it is lit.
                    hitColliders[i].gameObject.GetComponentInParent<MovePlatformOnTrigger>().MoveMe();
                }


                i++;
            }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("MovingTrigger"))
        {

            other.gameObject.GetComponent<RandomMover>().attivo = true;
            inTrigger = true;
            wind.GetComponentInChildren<Animator>().SetBool("isPower", false);
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("MovingTrigger"))
        {
            other.gameObject.GetComponent<RandomMover>().attivo = false;
            inTrigger = false;
            wind.GetComponentInChildren<Animator>().SetBool("isPower", true);
        }
    }
}
