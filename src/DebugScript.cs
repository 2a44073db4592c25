/*
 * Public debug actions that toggle one button's visibility or write values straight into
 * GlobalParam and PlayerPrefs.
 */
using UnityEngine;

public class DebugScript : MonoBehaviour {
	/// <summary>
	/// Tracks whether the button is shown; it starts false, so the first ShowDebugButton call shows
	/// it whatever its scene state.
	/// </summary>
	private bool showFlg;
	public GameObject button;

	/// <summary>
	/// デバッグ
	/// </summary>
	public void ShowDebugButton () {
		if (showFlg == true) {
			this.button.SetActive (false);
			this.showFlg = false;
		} else {
			this.button.SetActive (true);
			this.showFlg = true;
		}
	}

	/// <summary>
	/// お金1億
	/// </summary>
	public void GetGold () {
		GlobalParam.haveGold += 100000000;
	}

	/// <summary>
	/// ゲームクリア
	/// </summary>
	public void GameClear () {
		// Saves the last index of MissionData.MissionDatas' first dimension; with 10 rows it
		// stores 9.
		PlayerPrefs.SetInt ("ClearDansion", MissionData.MissionDatas.GetLength (0) - 1);
		PlayerPrefs.SetInt ("CheckSPEventID", 1);
	}

	/// <summary>
	/// 特殊アイテムGET
	/// </summary>
	public void GetSpecoal () {
		PlayerPrefs.SetInt ("BloodPoint", 100000);
	}

	/// <summary>
	/// ユニットGET
	/// </summary>
	public void GetUnit () {
		// Sets each of the twelve keys Unit0 through Unit11 to 40.
		PlayerPrefs.SetInt ("Unit0", 40);
		PlayerPrefs.SetInt ("Unit1", 40);
		PlayerPrefs.SetInt ("Unit2", 40);
		PlayerPrefs.SetInt ("Unit3", 40);
		PlayerPrefs.SetInt ("Unit4", 40);
		PlayerPrefs.SetInt ("Unit5", 40);
		PlayerPrefs.SetInt ("Unit6", 40);
		PlayerPrefs.SetInt ("Unit7", 40);
		PlayerPrefs.SetInt ("Unit8", 40);
		PlayerPrefs.SetInt ("Unit9", 40);
		PlayerPrefs.SetInt ("Unit10", 40);
		PlayerPrefs.SetInt ("Unit11", 40);
	}
}
