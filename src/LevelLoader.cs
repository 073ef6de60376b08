/*
 * Scene navigation for menus: LevelLoad opens a scene by name, Close quits, and Submit returns to
 * LevelSelect only after SetActive has been called; Start makes the cursor visible.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour
{
    private bool active;

    public void LevelLoad(string a)
    {
        Application.LoadLevel(a);
    }

    // Use this for initialization
    void Start ()
    {
         
        Screen.showCursor = true;
    }

    // Update is called once per frame
    void Update ()
    {
        if (Input.GetButtonDown("Submit") && active)
        {
            Application.LoadLevel("LevelSelect");
        }
    }

    public void SetActive()
    {
        active = true;
       
    }
    public void Close()
    {
        Application.Quit();
    }
}
