using UnityEngine;

/// <summary>
/// The camp menu of the special dungeon, shown at the end of each floor in place of the stairs'
/// Yes/No pair (DansionVewer.ShowCampMenueButton). Going forward starts the next depth with the
/// same party; returning ends the run with the result window, as the stairs' answers do.
/// </summary>
public class CampMenuControoler : MonoBehaviour {

	public SoundController soundControoler;
	/// <summary>
	/// 血の扉を設置するボタン。血の祭壇(32より深い、三つ目の階の終わり)でだけ出す
	/// </summary>
	public GameObject bloodPortalButton;
	public ArratWindow arratWindow;

	void OnEnable()
	{
		bloodPortalButton.SetActive(GlobalParam.SpecialDansionID > 32 && SPDansionReport.DansionSpecialMissonData[GlobalParam.SpecialDansionID % 3, 8] != -1);
	}

	/// <summary>
	/// 先に進む。In auto mode DansionVewer calls it without showing the menu.
	/// </summary>
	public void GoFowrdButton()
	{
		soundControoler.SoundPlay(35);
		// As at the dungeon select, a party with no member cannot go on (alert 1).
		if (System.Array.TrueForAll(GetState.GetMissionMember(), id => id == -1))
		{
			GlobalParam.WindowOpenCount++;
			arratWindow.gameObject.SetActive(true);
			arratWindow.ShowText(1);
			return;
		}
		GlobalParam.nextStep = GlobalParam.STEP.GAMERESTART;
		gameObject.SetActive(false);
	}

	/// <summary>
	/// 街に戻る
	/// </summary>
	public void ReturnTownButton()
	{
		soundControoler.SoundPlay(35);
		GlobalParam.nextStep = GlobalParam.STEP.GAMECLEAR;
		gameObject.SetActive(false);
	}

	/// <summary>
	/// 血の扉を設置する。前の扉は消え、次からはこの先の階層から探索を始められる
	/// </summary>
	public void BloodPortalButton()
	{
		soundControoler.SoundPlay(35);
		PlayerPrefs.SetInt("BloodPortalID", GlobalParam.SpecialDansionID);
		GlobalParam.WindowOpenCount++;
		arratWindow.gameObject.SetActive(true);
		arratWindow.ShowText(2);
	}
}
