/*
 * Removes the player's drag while it touches this object: on contact it saves the Player-tagged
 * body's drag and sets it to zero, and it restores the saved value when contact ends.
 */
using UnityEngine;


public class Ghiaccio : MonoBehaviour {

    private float initDrag;

    void Start () {
	   
	}
	
	void Update () {
	}

    void OnCollisionEnter(Collision other)
    {
        Debug.Log("coll detect");
        if (other.collider.gameObject.CompareTag("Player"))
        {
            Debug.Log("player");
            initDrag = other.collider.gameObject.rigidbody.drag;
            other.collider.gameObject.rigidbody.drag = 0;
        }
    }

    void OnCollisionExit(Collision other)
    {
        if (other.collider.gameObject.CompareTag("Player"))
        {
            other.collider.gameObject.rigidbody.drag = initDrag;
        }
    }
}
