using UnityEngine;

/// <summary>
/// Traffic noise and the hurry-up warning of the play screen. Kept across scenes like CON_Sound.
/// </summary>
public class CON_SoundVehicle : MonoBehaviour {
	public static CON_SoundVehicle instance;
	public static bool soundOff;

	public AudioSource audioBGVehicle;
	public AudioSource audioHurryUp;
	public AudioClip bgVehicle, seHurryUp;

	void Awake () {
		CON_Sound.GiuLai (this, ref instance);
	}

	public void SoundOff (bool isOff) {
		audioBGVehicle.mute = isOff;
		audioHurryUp.mute = isOff;
	}

	// Every vehicle that sets off calls this; the loop starts once and keeps going.
	public void PlaySoundBGVehicle () {
		if (!audioBGVehicle.isPlaying) {
			audioBGVehicle.clip = bgVehicle;
			audioBGVehicle.loop = true;
			audioBGVehicle.Play ();
		}
	}

	public void StopSoundBGVehicle () { audioBGVehicle.Stop (); }

	public void PlaySoundSEHurryUp () {
		audioHurryUp.PlayOneShot (seHurryUp);
	}
}
