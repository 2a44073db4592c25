using UnityEngine;

/// <summary>
/// The camp menu of the special dungeon, shown at the end of each floor in place of the stairs'
/// Yes/No pair (DansionVewer.ShowCampMenueButton). Going forward starts the next depth with the
/// same party; returning ends the run with the result window, as the stairs' answers do.
/// </summary>
public class CampMenuControoler : MonoBehaviour {

	public SoundController soundControoler;

	/// <summary>
	/// 先に進む。In auto mode DansionVewer calls it without showing the menu.
	/// </summary>
	public void GoFowrdButton()
	{
		soundControoler.SoundPlay(35);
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
}
