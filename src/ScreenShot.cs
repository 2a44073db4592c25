using UnityEngine;
using System;

public class ScreenShot : MonoBehaviour 
{
	private string format;
	
	void Start () 
	{
		format = "yyyy-MM-dd-HH-mm-ss";
	}

	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Space)) 
		{
			// Timestamps resolve to whole seconds, so two presses in one second share a filename.
			Application.CaptureScreenshot(Application.dataPath + "/" + DateTime.Now.ToString(format) + ".png");
		}	
	}
}
