using UnityEngine;

/// <summary>
/// Sounds of a knock-down: the crash, then the stun loop until the player is up again. Kept
/// across scenes like CON_Sound.
/// </summary>
public class CON_SoundBatTinh : MonoBehaviour {
	public static CON_SoundBatTinh instance;
	public static bool soundOff;

	public AudioSource audioBatTinh;
	public AudioClip seVaCham, bgBatTinh;

	void Awake () {
		CON_Sound.GiuLai (this, ref instance);
	}

	public void SoundOff (bool isOff) {
		audioBatTinh.mute = isOff;
	}

	public void PlaySoundVaCham () {
		audioBatTinh.PlayOneShot (seVaCham);
	}

	public void PlaySoundBatTinh () {
		audioBatTinh.clip = bgBatTinh;
		audioBatTinh.loop = true;
		audioBatTinh.Play ();
	}

	public void StopSoundBatTinh () { audioBatTinh.Stop (); }
}
