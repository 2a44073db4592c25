using UnityEngine;

public class SocialWindow : MonoBehaviour {

	public UILabel text;
	public GameObject homeMenuButton;
	public HomeController homeControoler;
	
	void ShowText0(){
		// A langage of 0 shows Japanese text, and any other value shows English.
		if(GlobalParam.langage == 0){
			
			text.text = "ここまでプレイしていただき\nありがとうございます！\n\nもしよろしければ\nこのゲームを紹介して\nみませんか？";
		}
		else{
			text.text = "Thank you for playing this far!\n\nIf you don’t mind, would you please introduce this game to someone else?";
		}
	}

	public void CloseWindow(){
		gameObject.SetActive(false);
		homeMenuButton.SetActive(true);
		homeControoler.ShowText ();
	}
}
