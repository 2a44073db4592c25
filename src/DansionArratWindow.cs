/*
 * Writes a prompt into the label asking whether to begin searching floor GlobalParam.MissionID+1,
 * in Japanese when langage is 0 and in English otherwise.
 */
using UnityEngine;

public class DansionArratWindow : MonoBehaviour {

	public UILabel label;

	private void ShowType(){
		int floorNum = GlobalParam.MissionID+1;
		if(GlobalParam.langage == 0){
			label.text = "第"+floorNum.ToString()+"階層の探索を開始しますか？";
		}else{
			label.text = "Do you want to begin searching the "+floorNum.ToString()+" floor?";
		}
	}
}
