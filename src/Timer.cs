/*
 * Counts down Seconds from the start and shows the whole seconds left as "- n -"; the static
 * SecondsRemaining also feeds the finish score. At zero it stores a time-out message in TheKeeper
 * and loads the end scene.
 */
using UnityEngine;
using System;

public class Timer : MonoBehaviour {

    float TimeStart;
    float TimeEnd;
    public static int SecondsRemaining;
    public float Seconds = 0;
    UnityEngine.UI.Text text;
	// Use this for initialization
	void Start () {

        TimeStart = Time.time;
        
        TimeEnd = TimeStart + Seconds;

        text = GetComponent<UnityEngine.UI.Text>();

	}
	
	// Update is called once per frame
	void Update () {



        // Truncation ends the level early: 0.5 s left becomes 0.
        SecondsRemaining = (int)(TimeEnd - Time.time);
        if(SecondsRemaining >= 0)
            text.text = "- " + SecondsRemaining.ToString() + " -";
        if (SecondsRemaining == 0)
        {

            
           
            GameObject.FindGameObjectWithTag("Caronte").GetComponent<TheKeeper>().actualLevel = Application.loadedLevelName;
            GameObject.FindGameObjectWithTag("Caronte").GetComponent<TheKeeper>().displayText = "You ran out of time!".ToUpper();

            Application.LoadLevel("giocochiuso");
      
        }






	}
}
