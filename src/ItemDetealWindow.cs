/*
 * Closes this detail window: decrements the shared open-window count, then deactivates the object.
 */
using UnityEngine;

public class ItemDetealWindow : MonoBehaviour {

	public UILabel itemNameLabel;
	public UILabel itemTextLabel;

	public void WindowClose() {
        GlobalParam.WindowOpenCount--;
		gameObject.SetActive(false);
	}
}
