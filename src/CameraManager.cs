/*
 * Keeps the player vertically in view: each frame it finds the world heights of the screen's top
 * and bottom edges, and when the player comes within minMargin of either, it stores a center at
 * the player's height and sets that direction's flag. While a flag is set, the camera's
 * CharacterController eases toward the center, and the flag clears within 0.1 units of it.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour {

    public float minMargin;
    public float nextMargin;
    public float speed;
    private GameObject target;

    private Vector3 nextCenter;


    private CharacterController controller;
    bool needUpdateUP = false;
    bool needUpdateDOWN = false;

    void Start()
    {
        controller = GetComponent<CharacterController>();
        target = GameObject.FindGameObjectWithTag("Player");
    }

    void Update ()
    {
        Vector3 gp = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/2,Screen.height, 0));
        Vector3 gp2 = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, 0, 0));
        float dist = gp.y - gp2.y;
        if (gp.y - target.transform.position.y < minMargin)
        {
            nextCenter = new Vector3(transform.position.x,target.transform.position.y, transform.position.z);
            needUpdateUP = true;
        }

        if (needUpdateUP)
        {
            Debug.Log("needUpdate");
            // Each step is a fraction of the remaining gap: speed 2 at 0.02 s per frame covers 4%
            // of it, so the camera slows as it nears the center.
            controller.Move((nextCenter - transform.position) * Time.deltaTime * speed);
        }

            if ((nextCenter - transform.position).magnitude < 0.1f)
                needUpdateUP = false;

        if (target.transform.position.y < gp2.y + minMargin)
        {
            nextCenter = new Vector3(transform.position.x, target.transform.position.y, transform.position.z);
            needUpdateDOWN = true;
        }

        if (needUpdateDOWN)
        {
            Debug.Log("needUpdate");
            controller.Move((nextCenter - transform.position) * Time.deltaTime * speed);
        }
        if ((nextCenter - transform.position).magnitude < 0.1f)
            needUpdateDOWN = false;


    }




}
