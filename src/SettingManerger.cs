/*
 * Holds public references to one scene's controllers, report logs, skill master and team window,
 * all filled in on the scene. The class has no methods or behaviour of its own.
 */
using UnityEngine;

/// <summary>
/// シーンのオブジェクトへの参照をまとめておく(シーンで設定する)
/// </summary>
public class SettingManerger : MonoBehaviour {

	/// <summary>
	/// 動画広告ボタン
	/// </summary>
	public GameObject adMovieButton;
	public BattleControoler battleControoler;
	public ReportBattleLog reportBattleLog;
	public ReportOtherLog reportOtherLog;
	public ReportTorejarLog reportTorejarLog;
	public ReportTrapLog reportTrapLog;
	public ShopControoler shopControoler;
	public SkillMaster skillMaster;
	public TeamWindow teamWindow;
	public TraningControoler traningControoler;
}
