using UnityEngine;

/// <summary>
/// Plays the scene's BGM and sound effects through one AudioSource.
/// BGM types: 0 battle, 1 boss, 2 victory / special event, 3 devil king / final story, 4 story,
/// 5 air raid. Sound effect numbers index seClip (e.g. 24 thud, 35 button, 36 text, 37 flash).
/// </summary>
public class SoundController : MonoBehaviour {

	public AudioSource audioSource;
	/// <summary>
	/// BGM(bgmTypeの要素)
	/// </summary>
	public AudioClip[] bgmClip;
	/// <summary>
	/// 効果音(SoundPlayの番号の要素)
	/// </summary>
	public AudioClip[] seClip;

	/// <summary>
	/// 次に流すBGMの種類。Set bgmChangeFlg to switch to it on the next frame.
	/// </summary>
	public int bgmType;
	public bool bgmChangeFlg;

	void Awake () {
		if (audioSource == null)
			audioSource = GetComponent<AudioSource>();
	}

	void Update () {
		//BGMの変更
		if (bgmChangeFlg) {
			bgmChangeFlg = false;
			ChangeBGM(bgmType);
		}
	}

	/// <summary>
	/// false stops the BGM, true plays the BGM of bgmType.
	/// </summary>
	public void BGMController (bool playFlg) {
		if (audioSource == null)
			return;

		if (playFlg)
			ChangeBGM(bgmType);
		else
			audioSource.Stop();
	}

	/// <summary>
	/// 効果音の再生。A number with no clip plays nothing.
	/// </summary>
	public void SoundPlay (int num) {
		if (audioSource == null || seClip == null)
			return;
		if (num < 0 || num >= seClip.Length || seClip[num] == null)
			return;

		audioSource.PlayOneShot(seClip[num]);
	}

	/// <summary>
	/// The same BGM already playing goes on without restarting.
	/// </summary>
	void ChangeBGM (int type) {
		if (audioSource == null || bgmClip == null)
			return;
		if (type < 0 || type >= bgmClip.Length || bgmClip[type] == null)
			return;

		if (audioSource.clip == bgmClip[type] && audioSource.isPlaying)
			return;

		audioSource.Stop();
		audioSource.clip = bgmClip[type];
		audioSource.loop = true;
		audioSource.Play();
	}
}
