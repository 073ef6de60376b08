/*
 * Eases toward target by a fraction of the remaining offset each frame (6% at speed 3 and 0.02 s
 * frames), and destroys itself after spending one second in total within 0.02 units of it.
 */
using UnityEngine;

public class MoveTo : MonoBehaviour {



    float speed = 3;
    public GameObject target;
    private float distanceToDestroy = 0.02f;
    private float lifeTime = 1;

    void Update ()
    {
        transform.Translate((target.transform.position-transform.position)*Time.deltaTime*speed);
        if (Vector3.Distance(transform.position, target.transform.position) <= distanceToDestroy)
        {
            lifeTime -= Time.deltaTime;
            if (lifeTime <= 0)
            Destroy(gameObject);
        }
	}
}
