using UnityEngine;

public class trigger : MonoBehaviour
{
    public UnityEngine.UI.Text text;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Any collision activates the text's animator flag.
    /// </summary>
    void OnCollisionEnter()
    {
        text.GetComponent<Animator>().SetBool("isActive", true);
    }
}
