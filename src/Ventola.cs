/*
 * A fan that, with positive windPow, pulls the player toward itself in the x-y plane with an
 * inverse-square force, paused while Luce.inTrigger is set; windPow 100 at distance 5 gives 4,
 * while at distance 200 the 0.0025 falls under 0.01 and becomes 0.
 */
using UnityEngine;

public class Ventola : MonoBehaviour {
    public float windPow;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 direzione = transform.position - GameObject.FindGameObjectWithTag("Player").transform.position;
        direzione.z = 0;
        float forza = windPow/ (direzione.magnitude*direzione.magnitude);
        if (forza < 0.01f)
            forza = 0;
        if(!Luce.inTrigger)
        GameObject.FindGameObjectWithTag("Player").rigidbody.AddForce(direzione.normalized * forza * Time.deltaTime, ForceMode.Impulse);
       
        
        

	}
}
