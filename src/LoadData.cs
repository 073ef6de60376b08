/*
 * Fills the end screen from the TheKeeper tagged Caronte: it shows that object's message, turns
 * gameOverText into YOU WIN when the message starts with SCORE, and Retry reloads the stored
 * level.
 */
using UnityEngine;

public class LoadData : MonoBehaviour {
    public UnityEngine.UI.Text toChange;
    public UnityEngine.UI.Text gameOverText;
	void Start () {
        toChange.text = GameObject.FindGameObjectWithTag("Caronte").GetComponent<TheKeeper> ().displayText;
        if (toChange.text.StartsWith ("SCORE")) {
            gameOverText.text = "YOU WIN";
        }
	}
	
	void Update () {
	
	}
    public void onRetryClicked() {
        Application.LoadLevel(GameObject.FindGameObjectWithTag("Caronte").GetComponent<TheKeeper>().actualLevel);
    }
}
