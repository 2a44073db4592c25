/*
 * Drives a damage label's TweenPosition 60 units upward from its current position and destroys the
 * object half a second after Start.
 */
using UnityEngine;

public class DamageText : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Destroy (gameObject, 0.5f);
		gameObject.GetComponent<TweenPosition> ().SetStartToCurrentValue ();
		gameObject.GetComponent<TweenPosition> ().SetEndToCurrentValue ();
		gameObject.GetComponent<TweenPosition> ().to = new Vector3(gameObject.GetComponent<TweenPosition> ().to.x, gameObject.GetComponent<TweenPosition> ().to.y + 60, gameObject.GetComponent<TweenPosition> ().to.z);
		gameObject.GetComponent<TweenPosition> ().enabled = true;
	
	}
}
