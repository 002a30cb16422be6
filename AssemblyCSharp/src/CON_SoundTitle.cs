using UnityEngine;

/// <summary>
/// Music of the title, shop and album screens. Kept across scenes like CON_Sound; the screens
/// pause it when sound is off.
/// </summary>
public class CON_SoundTitle : MonoBehaviour {
	public static CON_SoundTitle instance;

	public AudioSource audioBGTitle;
	public AudioClip bgTitle;

	void Awake () {
		CON_Sound.GiuLai (this, ref instance);
	}

	public void PlaySoundBGTitle () {
		audioBGTitle.clip = bgTitle;
		audioBGTitle.loop = true;
		audioBGTitle.Play ();
	}

	public void PauseSoundBGTitle () { audioBGTitle.Pause (); }
	public void ResumeSoundBGTitle () { audioBGTitle.UnPause (); }
}
