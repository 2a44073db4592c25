using UnityEngine;

public class locaraizeText : MonoBehaviour {

	public string enText;
	public bool fontEffectFlg = false;

	UnityEngine.Font enFont;
	

	// Use this for initialization
	void Start () {
		// Any system language other than Japanese switches the text and font.
		if (Application.systemLanguage.ToString() != "Japanese") {
			enFont = Resources.Load ("arialbd") as Font;
			
			// An empty enText keeps the label's current text, but the font still switches.
			if(enText != string.Empty){
				GetComponent<UILabel>().text = enText;
			}
			
			gameObject.GetComponent<UILabel>().trueTypeFont = enFont;
			
			// Label effects are cleared unless fontEffectFlg is set.
			if(fontEffectFlg == false){
				gameObject.GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
			}
			
			if (GetComponent<TypewriterEffect>() != null) {
				GetComponent<TypewriterEffect>().charsPerSecond = 50;
			}
		}
	}
}
