/*
 * Controls one floor segment of a dungeon. At start it colours the particles and lights for the
 * current dungeon, or turns off the lights when low effects are set, and decides how the holy
 * light is shown. A coroutine then checks the camera every 0.1 s. Once the camera is 12 units past
 * the segment, the segment jumps 48 units ahead to repeat the floor, or, when Distance is 1 or
 * less, stairs are placed once. In special dungeons it also shows the holy light and the blood
 * portal at the matching clear steps.
 */
using UnityEngine;
using System.Collections;

public class FloorControoler : MonoBehaviour {

	private GameObject camera;
	private DansionVewer dansionVewer;

	public UnityEngine.Color[] lightColor;
	public UnityEngine.Light[] Light;
	public ParticleSystem[] lightParticle;
	public GameObject[] smallLight;
	public bool holyEffectFlg;
	public GameObject holyEffect;
	private bool holyEffectInstanceFlg;
	private bool holyEffectActiveFlg;
	private float holyEffectInstansAddTime;


	public GameObject bloodPortal;
	public bool bloodPortalFlg;


	//初期化
	void Start()
	{
		camera = GameObject.Find("Main Camera");
		dansionVewer = GameObject.Find("DansionController").GetComponent<DansionVewer>();

		//パーティクルの色を変更
		for (int i = 0; i < lightParticle.Length; i++)
		{
			if (GlobalParam.DansionSpecialFlg)
			{
				// Special dungeons cycle through three colours by ID. For example, ID 7 gives 7 %
				// 3 = 1.
				int modID = GlobalParam.SpecialDansionID % 3;
				lightParticle[i].startColor = lightColor[modID];
			}
			else
			{
				lightParticle[i].startColor = lightColor[MissionData.MissionDatas[GlobalParam.MissionID,1]];
			}
		}

		//エフェクト
		if (PlayerPrefs.GetInt("lowEffectFlg") != 1)
		{
			for (int i = 0; i < Light.Length; i++)
			{
				if (GlobalParam.DansionSpecialFlg)
				{
					int modID = (GlobalParam.SpecialDansionID) % 3;
					Light[i].color = lightColor[modID];
				}
				else
				{
					Light[i].color = lightColor[MissionData.MissionDatas[GlobalParam.MissionID, 1]];
				}
			}
		}
		else//ライト削除 低処理用
		{
			for (int i = 0; i < Light.Length; i++)
			{
				Light[i].gameObject.SetActive(false);
			}

			for (int i = 0; i < smallLight.Length; i++)
			{
				smallLight[i].SetActive(false);
			}
		}


		//裏ダンジョン神殺しの光エフェクト
		if (GlobalParam.DansionSpecialFlg && holyEffectFlg)
		{
			//一個前の神クリアしていなく、ダンジョンIDが32未満なら
			int checkDansionID = (GlobalParam.SpecialDansionID + 1) % 3;
			if (checkDansionID == 0)
				checkDansionID = 2;
			else
				checkDansionID--;

			// When these conditions hold, the holy light waits until the game-clear step. In any
			// other case it is shown straight away.
			if (SPDansionReport.DansionSpecialMissonData[checkDansionID, 8] != -1 && PlayerPrefs.GetInt("ClearSPDansion") < GlobalParam.SpecialDansionID && GlobalParam.SpecialDansionID < 32)
			{
				holyEffectActiveFlg = true;
			}
			else
			{
				holyEffect.SetActive(true);
			}
		}

		StartCoroutine("CheckFllor");
	}


	//一定区間進んだら
	IEnumerator CheckFllor()
	{
		while (true)
		{
			if (camera.transform.position.z > gameObject.transform.position.z + 12.0f)
			{
				//テスト以外のダンジョンだったら
				if (GlobalParam.Distance > 1)
				{
					// Jumps the segment ahead of the camera, so a few segments can cover any
					// length of floor.
					gameObject.transform.position += new Vector3(0.0f, 0.0f, 48.0f);
				}
				else
				{

					//階段の設置
					if (!dansionVewer.instanceStairFlg)
					{
						// The flag is on the shared DansionVewer, so only one segment places the
						// stairs.
						dansionVewer.InstanceStear(transform.gameObject.transform.position);
						dansionVewer.instanceStairFlg = true;
					}
				}
			}

			//神のダンジョンだったら光の演出を出す
			if (GlobalParam.DansionSpecialFlg)
			{

				
				// holyEffectInstanceFlg keeps the light from being activated again on later polls.
				if (GlobalParam.nowStep == GlobalParam.STEP.GAMECLEAR && holyEffectActiveFlg && !holyEffectInstanceFlg)
				{
					holyEffectInstanceFlg = true;
					holyEffect.SetActive(true);
				}
				
				
				//更にダンジョンから出る条件が達成されていたら、
				//裏世界へのまがまがしいダンジョンへのゲートを出現させる
				if (GlobalParam.nowStep == GlobalParam.STEP.CLEARMOVE && bloodPortalFlg)
				{
					//ゲートのIDが現在のダンジョンと一致していたら
					if (PlayerPrefs.GetInt("BloodPortalID") == GlobalParam.SpecialDansionID)
					{
						if (!bloodPortal.activeSelf)
						{
							bloodPortal.SetActive(true);
						}
					}
				}
			}



			yield return new WaitForSeconds(0.1f);
		}
	}
		
}
