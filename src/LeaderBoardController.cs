using UnityEngine;

/// <summary>
/// Signs in to the platform's leaderboards at start and posts scores to them. A successful sign-in
/// saves the "Sinin" key, which CassleControoler checks before each post of the medal total.
/// </summary>
public class LeaderBoardController : MonoBehaviour {

	/// <summary>
	/// ランキングのID(ScorePostのboardで選ぶ) 0: total medals
	/// </summary>
	private string[] leaderBoardID = { "ranking_total_medal" };

	void Start () {
		Social.localUser.Authenticate(success => {
			if (success) {
				PlayerPrefs.SetInt("Sinin", 1);
				PlayerPrefs.Save();
			}
		});
	}

	public void ScorePost (int score, int board) {
		Social.ReportScore(score, leaderBoardID[board], success => {
			Debug.Log("ScorePost " + leaderBoardID[board] + " " + score + " " + success);
		});
	}
}
