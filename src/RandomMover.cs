/*
 * Wanders at a constant speed, picking a new random direction every secondsBetweenChange seconds
 * and turning back whenever it passes an edge of the visible screen. The edges are recomputed each
 * frame, so they follow the camera.
 */
using UnityEngine;

public class RandomMover : MonoBehaviour
{
    public bool attivo { get; set; }

    public float speed;
    private Vector3 vet;
    private float lastUpdate;
    public float secondsBetweenChange;
    private float rL;
    private float tL;
    private float lL;
    private float bL;



    // Use this for initialization
    void Start()
    {
        calcNewDirection();
        lastUpdate = Time.time;
        rL = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
        tL = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y;
        lL = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;

        bL = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).y;

    }

    // Update is called once per frame
    void Update()
    {
        rL = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
        tL = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y;
        lL = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
        bL = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).y;

        if (Time.time - lastUpdate > secondsBetweenChange)
        {
            calcNewDirection();
            lastUpdate = Time.time;
        }

        transform.position += clampedMovement();
    }

    private void calcNewDirection()
    {
        // Only the direction matters, since the movement is normalized; a zero vector would leave
        // the object still until the next change.
        vet = new Vector3(Random.Range(-1.0F, 1.0F), Random.Range(-1.0F, 1.0F), 0);



    }

    private Vector3 clampedMovement()
    {
        Vector3 v = new Vector3(vet.x, vet.y, 0);
        // Past an edge, the component is forced to point back inward rather than negated, so
        // staying outside for several frames can't flip it outward again.
        if (transform.position.x > rL)
            v.x = (v.x < 0) ? v.x : -v.x;
        else if (transform.position.x < lL)
            v.x = (v.x < 0) ? -v.x : v.x;

        if (transform.position.y > tL)
            v.y = (v.y < 0) ? v.y : -v.y;
        else if (transform.position.y < bL)
            v.y = (v.y < 0) ? -v.y : v.y;

        // Saving the adjusted direction keeps the turn in effect until the next random pick.
        vet = v;
        return v.normalized * speed * Time.deltaTime;
    }
}
