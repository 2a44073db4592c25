using UnityEngine;

/// <summary>
/// A treasure chest. BattleControoler plays its "open" clip and the opening sound and then sends
/// OpenTorejar; the chest vanishes once the item is out, as the event ends. A chest the party
/// gives up (DellTorejyar) vanishes at once.
/// </summary>
public class TorejarBoxScript : MonoBehaviour {

	public SoundController soundControoler;

	void OpenTorejar()
	{
		Invoke("DellTorejyar", 1.5f);
	}

	void DellTorejyar()
	{
		//宝箱が消える音
		soundControoler.SoundPlay(32);
		Destroy(gameObject);
	}
}
