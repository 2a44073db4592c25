using UnityEngine;

public class DellObj : MonoBehaviour {

    private GameObject camera;

    // Use this for initialization
    void Start()
    {
        this.camera = GameObject.Find("Main Camera");
    }
	
	// Update is called once per frame
	void Update () {
        // Removes this object once the camera is more than 30 units past it on z.
        if (this.camera.transform.position.z > gameObject.transform.position.z + 30.0f)
        {
            Object.Destroy(gameObject);
        }
    }
}
