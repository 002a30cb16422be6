using UnityEngine;

/// <summary>
/// Music of the play screen, one looping track per stage. Kept across scenes like CON_Sound.
/// </summary>
public class CON_SoundPlay : MonoBehaviour {
	public static CON_SoundPlay instance;
	public static bool soundOff;

	public AudioSource audioBGPlay;
	// bgPlay[0] is stage 1's music.
	public AudioClip[] bgPlay;

	void Awake () {
		CON_Sound.GiuLai (this, ref instance);
	}

	public void SoundOff (bool isOff) {
		audioBGPlay.mute = isOff;
	}

	public void PlaySoundBGPlay (int stage) {
		audioBGPlay.clip = bgPlay [stage - 1];
		audioBGPlay.loop = true;
		audioBGPlay.Play ();
	}

	public void StopSoundBGPlay () { audioBGPlay.Stop (); }
	public void PauseSoundBGPlay () { audioBGPlay.Pause (); }
	public void ResumeSoundBGPlay () { audioBGPlay.UnPause (); }
}
