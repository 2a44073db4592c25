using UnityEngine;

public class DellEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The object removes itself 1.85 seconds after it spawns, so it needs no cleanup from
		// anyone else.
		Destroy (gameObject, 1.85f);
	}
}
