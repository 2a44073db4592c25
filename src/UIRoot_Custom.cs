using UnityEngine;

[ExecuteInEditMode]
public class UIRoot_Custom : MonoBehaviour {
	UIRoot uiRoot_;
	public int manualWidth = 320;
	public int manualHeight = 240;
	
	void Awake () {
		uiRoot_ = GetComponent<UIRoot>();
	}

	void Update () {
		if(uiRoot_ == null || manualWidth <= 0 || manualHeight <= 0) {
			return;
		}

		int uirootH = manualHeight;
		// On a 640x960 screen: 960*320/(640*240)=2, so the height becomes 480. Wider screens keep
		// manualHeight.
		float ratio = (float)( Screen.height * manualWidth ) / (float)( Screen.width * manualHeight );
		if(ratio > 1.0f) {
			uirootH = (int)( uirootH * ratio );
		}
		
		if(uiRoot_.manualHeight != uirootH) {
			uiRoot_.manualHeight = uirootH;
		}

	}
}
