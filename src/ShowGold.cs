/*
 * Shows gold and blood points on labels, moving each shown number toward its target one step per
 * frame. Gold follows GlobalParam.haveGold. Blood points follow nowBloodNum, which Start seeds
 * from BloodPoint and other scripts assign.
 */
using UnityEngine;

public class ShowGold : MonoBehaviour {

	private int tmpGetGold;
	public UILabel getGoldLabel;
	private int tmpBloodPoint;
	public int nowBloodNum;
	public UILabel bloodPointLabel;

	// Use this for initialization
	void Start () {
		tmpGetGold = GlobalParam.haveGold;
		getGoldLabel.text = tmpGetGold+"G";
		tmpBloodPoint = PlayerPrefs.GetInt("BloodPoint");
		nowBloodNum = tmpBloodPoint;
		bloodPointLabel.text = tmpBloodPoint.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		if(GlobalParam.haveGold != tmpGetGold){
			GetGoldCounter();
		}
		if(nowBloodNum != tmpBloodPoint){
			GetBloodCounter();
		}
	}

	/// <summary>
	/// The step size depends on the remaining gap: 1 below 10, 5 below 100, 50 below 1000, 500
	/// below 10000, and 5000 beyond that, mirrored for decreases. No step is larger than the
	/// smallest gap in its band, so the count never overshoots. For example, 0 toward 237 goes 50,
	/// 100, 150, 200, then steps of 5 to 235, then steps of 1.
	/// </summary>
	private void GetGoldCounter(){
		int diff = GlobalParam.haveGold-tmpGetGold;
		if(diff > 0){
			if(diff < 10){
				tmpGetGold += 1;
			}else if(diff < 100){
				tmpGetGold += 5;
			}else if(diff < 1000){
				tmpGetGold += 50;
			}else if(diff < 10000){
				tmpGetGold += 500;
			}else{
				tmpGetGold += 5000;
			}
		}else if(diff < 0){
			if(diff > -10){
				tmpGetGold -= 1;
			}else if(diff > -100){
				tmpGetGold -= 5;
			}else if(diff > -1000){
				tmpGetGold -= 50;
			}else if(diff > -10000){
				tmpGetGold -= 500;
			}else{
				tmpGetGold -= 5000;
			}
		}
		getGoldLabel.text = tmpGetGold.ToString()+"G";
	}

	/// <summary>
	/// Uses the same banded steps for blood points, moving tmpBloodPoint toward nowBloodNum.
	/// </summary>
	public void GetBloodCounter(){
		int diff = nowBloodNum-tmpBloodPoint;
		if(diff > 0){
			if(diff < 10){
				tmpBloodPoint += 1;
			}else if(diff < 100){
				tmpBloodPoint += 5;
			}else if(diff < 1000){
				tmpBloodPoint += 50;
			}else if(diff < 10000){
				tmpBloodPoint += 500;
			}else{
				tmpBloodPoint += 5000;
			}
		}else if(diff < 0){
			if(diff > -10){
				tmpBloodPoint -= 1;
			}else if(diff > -100){
				tmpBloodPoint -= 5;
			}else if(diff > -1000){
				tmpBloodPoint -= 50;
			}else if(diff > -10000){
				tmpBloodPoint -= 500;
			}else{
				tmpBloodPoint -= 5000;
			}
		}
		bloodPointLabel.text = tmpBloodPoint.ToString();
	}
}
