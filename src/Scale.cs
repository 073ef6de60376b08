/*
 * A pressure plate: while the player rests on it with at least 50 mass energy, it toggles every
 * Toggle-tagged object whose Toggle ID matches its own, then removes itself if any matched; with
 * no match it stays and nothing changes.
 */
using UnityEngine;

public class Scale : MonoBehaviour
{
    public int ID;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionStay(Collision other)
    {
        bool destroyParent = false;

        if (other.collider.gameObject.CompareTag("Player") && Mass.Energy >= 50)
        {
            GameObject[] Switches = GameObject.FindGameObjectsWithTag("Toggle");
            for (int i = 0; i < Switches.Length; i++)
            {
                if (Switches[i].GetComponent<Toggle>() != null && Switches[i].GetComponent<Toggle>().ID == ID)
                {
                    Switches[i].GetComponent<Toggle>().toggle();
                    destroyParent = true;
                }
            }



        }

        if (destroyParent)
            Destroy(gameObject);

    }
}
