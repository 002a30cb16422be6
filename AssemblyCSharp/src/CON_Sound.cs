using UnityEngine;

/// <summary>
/// Sound effects of every screen. The first instance is kept across scenes; a later copy (each
/// pass through UI_Load builds one) destroys itself.
/// </summary>
public class CON_Sound : MonoBehaviour {
	public static CON_Sound instance;
	public static bool soundOff;

	public AudioSource audioSE;
	public AudioSource audioCountDown;
	public AudioClip seButtonClickOK, seButtonCancel, seChoose, seSlide, seCamera, seCollider, seWalk;
	public AudioClip seGetBox, seGetFlower, seGetItem, se321, seGo, seHadBought, seOverSpeed, seTimeUp, bgCountDown;

	void Awake () {
		GiuLai (this, ref instance);
	}

	/// <summary>
	/// Keeps the first sound manager of a kind across scenes as its instance; a later copy
	/// destroys itself.
	/// </summary>
	public static void GiuLai<T> (T manager, ref T instance) where T : MonoBehaviour {
		if (instance != null) {
			Destroy (manager.gameObject);
			return;
		}
		instance = manager;
		DontDestroyOnLoad (manager.gameObject);
	}

	public void SoundOff (bool isOff) {
		audioSE.mute = isOff;
		audioCountDown.mute = isOff;
	}

	void PlaySE (AudioClip clip) {
		audioSE.PlayOneShot (clip);
	}

	public void PlaySoundButtonClickOK () { PlaySE (seButtonClickOK); }
	public void PlaySoundButtonCancel () { PlaySE (seButtonCancel); }
	public void PlaySoundSEChoose () { PlaySE (seChoose); }
	public void PlaySoundSESlide () { PlaySE (seSlide); }
	public void PlaySoundSECamera () { PlaySE (seCamera); }
	public void PlaySoundSECollider () { PlaySE (seCollider); }
	public void PlaySoundSEWalk () { PlaySE (seWalk); }
	public void PlaySoundSEGetBox () { PlaySE (seGetBox); }
	public void PlaySoundSEGetFlower () { PlaySE (seGetFlower); }
	public void PlaySoundSEGetItem () { PlaySE (seGetItem); }
	public void PlaySoundSE321 () { PlaySE (se321); }
	public void PlaySoundSEGo () { PlaySE (seGo); }
	public void PlaySoundSEHadBought () { PlaySE (seHadBought); }
	public void PlaySoundSEOverSpeed () { PlaySE (seOverSpeed); }
	public void PlaySoundSETimeUp () { PlaySE (seTimeUp); }

	public void PlaySoundBGCountDown () {
		audioCountDown.clip = bgCountDown;
		audioCountDown.Play ();
	}
}
