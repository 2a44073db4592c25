using UnityEngine;

/// <summary>
/// The magic trap of the special dungeon: a floating cube. When the trap goes off the cube bursts
/// (MagicQubeDell); when the party raises the alarm BattleControoler only hides magicQube.
/// BattleControoler removes the whole trap 4 s later either way.
/// </summary>
public class LightEffectControoler : MonoBehaviour {

	public GameObject magicQube;
	/// <summary>
	/// 魔光弾が砕けるエフェクト(子オブジェクト、非表示で置いておく)
	/// </summary>
	public GameObject dellEffect;

	public void MagicQubeDell()
	{
		dellEffect.SetActive(true);
		magicQube.SetActive(false);
	}
}
