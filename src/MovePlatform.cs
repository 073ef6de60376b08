/*
 * Moves the object back and forth on x and y independently, within horizontalMovementLimit and
 * verticalMovementLimit of its start position, at speeds scaled by frame time.
 */
using UnityEngine;

public class MovePlatform : MonoBehaviour
{
    public float horizontalMovement;
    public float verticalMovement;
    public float horizontalMovementLimit;
    public float verticalMovementLimit;

    private float centerOfMovementX;
    private float centerOfMovementY;
    // Use this for initialization
    void Start()
    {
        centerOfMovementX = transform.position.x;
        centerOfMovementY = transform.position.y;
    }

    void Update()
    {
        transform.position += new Vector3(horizontalMovement, 0, 0) * Time.deltaTime;
        // Setting the sign with Abs instead of negating keeps an overshoot from flipping the
        // direction again on the next frame; with limit 3 and speed 2, it runs right until x is 3
        // past the start, then left until it is 3 before it.
        if (transform.position.x >= horizontalMovementLimit + centerOfMovementX)
            horizontalMovement = -Mathf.Abs(horizontalMovement);
        else if (transform.position.x <= -horizontalMovementLimit + centerOfMovementX)
            horizontalMovement = Mathf.Abs(horizontalMovement);

        transform.position += new Vector3(0, verticalMovement, 0) * Time.deltaTime;
        if (transform.position.y >= verticalMovementLimit + centerOfMovementY)
            verticalMovement = -Mathf.Abs(verticalMovement);
        else if (transform.position.y <= -verticalMovementLimit + centerOfMovementY)
            verticalMovement = Mathf.Abs(verticalMovement);

    }
}
