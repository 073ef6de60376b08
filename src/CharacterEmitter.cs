/*
 * While emitting, spawns effect at this object's position and rotation every 0.4 s and aims the
 * spawned MoveTo at target.
 */
using UnityEngine;

public class CharacterEmitter : MonoBehaviour {
    public GameObject target;
    public GameObject effect;

	private bool emitting = false;
	private bool emitted = false;

    float rate = 0.4f;
    float actTime = 1;
	
	void Update () {
		if (actTime <= 0 && emitting) {
			Emit ();
			actTime = rate;
		}
        // The countdown keeps running while not emitting, so the first spawn after StartEmitting
        // comes at once if a second has already passed.
        actTime -= Time.deltaTime;
	}

	public void StartEmitting()
	{
		emitting = true;
	}

	public void stopEmitting()
	{
		emitting = false;
	}

	private void Emit()
	{
        GameObject g = Instantiate(effect, transform.position, transform.rotation) as GameObject;
        MoveTo mo = g.GetComponent<MoveTo>();
        mo.target = target;
	}
}
