using UnityEngine;

/// <summary>
/// Static unit tables, indexed by unit ID 0-12. Only the names are here for now; the stat tables
/// come with the training and battle work.
/// </summary>
public class UnitData : MonoBehaviour {

	/// <summary>
	/// ユニット名(ユニットID順)
	/// </summary>
	public static string[] UnitNameJp = new string[] {
		"ボルトン","アメリア","レオン","フィーネ","ユーリ","アヤメ","トリスタン",
		"クローディア","カルロス","デルフィナ","ドゥーガルド","キャス","ベアトリクス"
	};
	public static string[] UnitNameEn = new string[] {
		"Bolton","Amelia","Leon","Feeney","Juriy","Ayame","Tristan",
		"Claudia","Carlos","Delphina","Duggard","Cath","Beatrix"
	};
}
