/*
 * Keeps a single background-music object alive across scene loads, and in Start sets its
 * AudioSource to loop the assigned clip.
 */
using UnityEngine;

public class BGM : MonoBehaviour {

    public AudioClip clip; 
    public AudioSource source; 
    private static BGM instance; 

    public static BGM GetInstance() { 
        return instance; 
    } 
     

    void Awake () 
    { 
        // A later copy destroys itself, so the first instance and its audio carry on.
        if(instance != null && instance != this){ 
            Destroy(this.gameObject); 
        } else { 
            instance = this; 
            DontDestroyOnLoad(this.gameObject); 
        } 
    }

	void Start () {

        source = (AudioSource)gameObject.GetComponent(typeof(AudioSource));

        source.clip = clip;
        source.loop = true;
	
	}
	
	void Update () {
        // This is checked every frame, so the object is removed once the scene named Main is
        // loaded.
        if (Application.loadedLevelName == "Main") {
            Destroy(this.gameObject);
        }
    
    }
}
