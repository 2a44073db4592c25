/*
 * Shows a heal label that rises 60 units from where it spawned, and destroys it after 0.95 s.
 */
using UnityEngine;

public class HealText : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Destroy(this.gameObject, 0.95f);
		gameObject.GetComponent<TweenPosition>().SetStartToCurrentValue();
		gameObject.GetComponent<TweenPosition>().SetEndToCurrentValue();
		gameObject.GetComponent<TweenPosition>().to += new Vector3(0.0f, 60.0f, 0.0f);
		gameObject.GetComponent<TweenPosition>().enabled = true;
	}
	
}
