using UnityEngine;

public class SPEventData : MonoBehaviour {
	/// <summary>
	/// Static data for three special event stages, with each row's index matching the same index in
	/// the Japanese and English name arrays.
	/// </summary>
	public static int[,] SPEventDatas = new int[,]{
		{ 0 , 25, 0 , 15},
		{ 1, 25, 1 , 6},
		{ 2, 25, 1, 8},
	};		//イベントステージのパラメータ

	public static string[] SPEventNameJP = new string[] { "癒しの泉", "力の泉","守りの泉"};
	public static string[] SPEventNameEn = new string[] { "Fountain of Healing", "Fountain of Power","Fountain of Protection"};
}
