using UnityEngine;

/// <summary>
/// A coin dropped by a defeated enemy. BattleControoler splits the gold into coins and sends each
/// its tier through GetGolgType (1-12 for 1, 2, 4, 8, 16, 24, 36, 50, 100, 200, 500 and 1000 gold);
/// a higher tier is a bigger coin, and its gold is added to what the run has found. The coin rises
/// and is gone when the gold text appears 1 s later.
/// </summary>
public class CoinScript : MonoBehaviour {

	public SoundController soundControoler;
	private float riseSpeed = 2f;
	static int[] goldValue = new int[]{1, 2, 4, 8, 16, 24, 36, 50, 100, 200, 500, 1000};

	void GetGolgType(int goldType)
	{
		float size = 0.5f + goldType * 0.1f;
		transform.localScale = new Vector3(size, size, size);
		GlobalParam.getGold += goldValue[goldType - 1];
		//コインの音
		soundControoler.SoundPlay(30);
		Destroy(gameObject, 1f);
	}

	void Update()
	{
		transform.position = transform.position + new Vector3(0, riseSpeed * Time.deltaTime, 0);
	}
}
