/*
 * A platform with the same back-and-forth motion as MovePlatform, but it advances only when MoveMe
 * is called, which Luce does each frame the held light reaches its trigger. A child sprite named
 * Led shows green while calls arrive and red once they stop.
 */
using UnityEngine;

public class MovePlatformOnTrigger : MonoBehaviour
{
    public float horizontalSpeed;
    public float verticalSpeed;
    public float horizontalMovementLimit;
    public float verticalMovementLimit;

    private float centerOfMovementX;
    private float centerOfMovementY;

    private float timeSinceLastCall = 0;
    // Use this for initialization
    public SpriteRenderer led;
    void Start()
    {

        centerOfMovementX = transform.position.x;
        centerOfMovementY = transform.position.y;
        led = transform.FindChild("Led").GetComponent<SpriteRenderer>();
    }

    void Update()
    {

        // MoveMe sets a 0.1 s window, and each frame subtracts the frame time; once the window
        // runs out the led goes red, which at 0.02 s frames is five frames after the last call.
        // The stored value is not updated then, so red is reapplied each frame until the next
        // call.
        float timeFromLast = timeSinceLastCall;
        timeFromLast -= Time.deltaTime;
        if (timeFromLast <= 0)
        {
            led.color = Color.red;

        }
        else
        {

            timeSinceLastCall = timeFromLast;
        }
    }

    public void MoveMe()
    {

        timeSinceLastCall = 0.1f;
        led.color = Color.green;
        transform.position += new Vector3(horizontalSpeed, 0, 0) * Time.deltaTime;
        if (transform.position.x >= horizontalMovementLimit + centerOfMovementX)
            horizontalSpeed = -Mathf.Abs(horizontalSpeed);
        else if (transform.position.x <= -horizontalMovementLimit + centerOfMovementX)
            horizontalSpeed = Mathf.Abs(horizontalSpeed);

        transform.position += new Vector3(0, verticalSpeed, 0) * Time.deltaTime;
        if (transform.position.y >= verticalMovementLimit + centerOfMovementY)
            verticalSpeed = -Mathf.Abs(verticalSpeed);
        else if (transform.position.y <= -verticalMovementLimit + centerOfMovementY)
            verticalSpeed = Mathf.Abs(verticalSpeed);

    }
}
