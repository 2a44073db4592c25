using UnityEngine;

public class MessageWindowScript : MonoBehaviour {

	/// <summary>
	/// 最初のテキストかどうか
	/// </summary>
	private bool farstTextFlg;
	/// <summary>
	/// テキストポインターのオブジェクト
	/// </summary>
	public GameObject pointer;

	
	/// <summary>
	///テキスト送り終了時
	/// </summary>
	public void TextFinish(){
		// The first completion is skipped. Later ones show the pointer and set the global click
		// flag.
		if(farstTextFlg){
			this.pointer.SetActive(true);
			GlobalParam.clickFlg = true;
		}else{
			this.farstTextFlg = true;
		}
	}
}
