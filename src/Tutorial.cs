/*
 * Places tutorial labels each frame by projecting world positions to the screen: two texts follow
 * the light and weight objects at a fixed offset, and a third sits at Placeholder1 and is shown
 * once the weight rises above Placeholder2.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    
    public UnityEngine.UI.Text lightText;
    public GameObject lightToFollow;
    public float horPadding;
    public float verPadding;

    public UnityEngine.UI.Text weightText;
    public GameObject weightToFollow;
    public GameObject Placeholder1;
    public GameObject Placeholder2;
    public UnityEngine.UI.Text HeightTutText;

    // Use this for initialization
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        // The padding is added in world units before projecting, so its on-screen size follows the
        // camera.
        lightText.rectTransform.position = Camera.main.WorldToScreenPoint(lightToFollow.transform.position + new Vector3(horPadding, verPadding, 0));
        weightText.rectTransform.position = Camera.main.WorldToScreenPoint(weightToFollow.transform.position + new Vector3(horPadding, verPadding, 0));

        HeightTutText.rectTransform.position =  Camera.main.WorldToScreenPoint(Placeholder1.transform.position);
        if (weightToFollow.transform.position.y > Placeholder2.transform.position.y)
        HeightTutText.GetComponent<Animator>().SetBool("isActive", true);

    }
    void onTriggerEnter()
    {
       
    }
}
