/*
 * Counts a round's energy down once per second after GiamLuc is called, updating a fill bar and a
 * text display. It warns when energy reaches 10 and ends the round at zero. At zero it locks input
 * and shows the time-up object. After 1.2 seconds it stops sounds and tweens and loads the
 * UI_Result scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class CON_EnergyScript : MonoBehaviour {
	public static int tongLuc;
	public Transform transEnergyValue;
	public TextMesh textEnergy;
	public GameObject timeUp;
	public GameObject hurryUp;
	public GameObject nguoiChoi;
	public GameObject batTinh;
	public Transform transButtonPause;
	BoxCollider2D boxNguoiChoi;
	public CON_PlayScript playScript;
	// Use this for initialization
	void Awake () {
		boxNguoiChoi = nguoiChoi.GetComponent<BoxCollider2D>();
		timeUp.SetActive (false);
		hurryUp.SetActive (false);
		Common.energy = Common.ds.GetTableBase ().Energy;
		// tongLuc keeps the starting energy as the bar's full amount.
		tongLuc = Common.energy;
		textEnergy.text = "ENERGY " + Common.energy.ToString ("000");
	}
	public void GiamLuc() {
		// The first tick runs immediately, then one runs every second.
		InvokeRepeating ("GiamEnergy", 0F, 1F);
	}
	void TinhToanThanhLuc(){

		// The bar's scale grows as energy drops: with 60 total and 45 left, x is 1 - 0.75 = 0.25.
		transEnergyValue.localScale = new Vector2 (1 -((float)Common.energy / tongLuc) , 1);
	}

	void GiamEnergy() {
		if (Common.energy <= 0) {
			CancelInvoke ("GiamEnergy");		
			CON_PlayScript.canTouch = false;
			CON_PlayScript.canTouchBtnPause = false;
			boxNguoiChoi.enabled = false;
			transButtonPause.DOMoveX(transButtonPause.position.x + 3, 0.75f);
			CancelInvoke("setCountDown");
			timeUp.SetActive (true);
			CON_Sound.instance.PlaySoundSETimeUp ();
			if (batTinh.activeInHierarchy) {
				batTinh.SetActive(false);
			}
			StartCoroutine (WaitTimeUp());
		}
		else {
			// Each tick subtracts Common.giamEnergy. When that is 0, energy never changes.
			Common.energy -= Common.giamEnergy;
			// Only an exact value of 10 starts the warning and the per-second countdown sound.
			if (Common.energy == 10) { 
				hurryUp.SetActive (true);
				CON_SoundVehicle.instance.PlaySoundSEHurryUp();
				InvokeRepeating("setCountDown",0f,1f);
				StartCoroutine (WaitHurryUp());		
			} else if (Common.energy > 10) {
				CancelInvoke("setCountDown");
			}
			TinhToanThanhLuc ();
			textEnergy.text = "ENERGY " + Common.energy.ToString("000");	
		}
	}
	private IEnumerator WaitTimeUp() {
		playScript.endGame = true;
		yield return new WaitForSeconds (1.2f);
		CON_SoundPlay.instance.StopSoundBGPlay();
		CON_SoundVehicle.instance.StopSoundBGVehicle();
		// Kills every running tween without completing it before the scene changes.
		DOTween.KillAll(false);
		playScript.HadUse ();
		Application.LoadLevel ("UI_Result");
	}
	private IEnumerator WaitHurryUp(){
		yield return new WaitForSeconds (1.5f);
		hurryUp.SetActive (false);
	}
	void setCountDown(){
		CON_Sound.instance.PlaySoundBGCountDown ();
	}
}
