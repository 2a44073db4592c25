/*
 * Plays the door's opening animation and sound 19 once, on the first frame the global step is
 * GAMECLEAR.
 */
using UnityEngine;

public class DansionDoor : MonoBehaviour {
	
	private bool openFlg = false;
	
	
	// Update is called once per frame
	void Update () {
		if (GlobalParam.nowStep == GlobalParam.STEP.GAMECLEAR) {
			if (openFlg == false) {
				openFlg = true;
				GetComponent<Animation> ().Play ("open-slowly-out");
				GameObject.Find("DansionController").GetComponent<BattleControoler>().SoundPlay(19);
			}
		}
	}
}
