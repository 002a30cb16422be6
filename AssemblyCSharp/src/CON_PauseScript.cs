/*
 * Runs the in-game pause menu and its restart and quit confirmation dialogs. On EasyTouch
 * touch-start, a button plays its tween with id "1". On touch-up, it plays its tween with id "2"
 * and performs its action. The Android back key moves through the same screens. With
 * Common.isClickButtonPause set, it closes the pause menu or steps back from a dialog to it.
 * Otherwise it toggles the quit dialog and freezes time with Time.timeScale 0. Resume restores
 * time and the shared touch flags. ReStart and Quit reset time, kill all tweens and load another
 * scene.
 */
using UnityEngine;

public class CON_PauseScript : MonoBehaviour {
	public GameObject pauseScreen;
	
	public GameObject buttonRePlay;
	public GameObject buttonReStart;
	public GameObject buttonQuit;
	/// <summary>
	/// These tween components are cached in Awake, so the touch handlers do not call GetComponent
	/// on every touch.
	/// </summary>
	private DG.Tweening.DOTweenAnimation buttonReplayDOAnim;
	private DG.Tweening.DOTweenAnimation buttonReStartDOAnim;
	private DG.Tweening.DOTweenAnimation buttonQuitDOAnim;
	
	public GameObject bgFooter;

	public GameObject dialogReStart;
	public GameObject buttonYESRe;
	public GameObject buttonNORe;
	private DG.Tweening.DOTweenAnimation buttonYESReDOAnim;
	private DG.Tweening.DOTweenAnimation buttonNOReDOAnim;

	public GameObject dialogQuit;
	public GameObject buttonYESQ;
	public GameObject buttonNOQ;
	private DG.Tweening.DOTweenAnimation buttonYESQDOAnim;
	private DG.Tweening.DOTweenAnimation buttonNOQDOAnim;

	public GameObject batTinh;
	public GameObject hurryUp;

	public GameObject buttonPause;

	public GameObject helpScreen;
	public GameObject batDauScreen;

	public CON_PlayScript playScript;

	void Awake () {
		dialogReStart.SetActive(false);
		dialogQuit.SetActive(false);

		buttonReplayDOAnim = buttonRePlay.GetComponent<DG.Tweening.DOTweenAnimation>();
		buttonReStartDOAnim = buttonReStart.GetComponent<DG.Tweening.DOTweenAnimation>();
		buttonQuitDOAnim = buttonQuit.GetComponent<DG.Tweening.DOTweenAnimation>();

		buttonYESReDOAnim = buttonYESRe.GetComponent<DG.Tweening.DOTweenAnimation>();
		buttonNOReDOAnim = buttonNORe.GetComponent<DG.Tweening.DOTweenAnimation>();

		buttonYESQDOAnim = buttonYESQ.GetComponent<DG.Tweening.DOTweenAnimation>();
		buttonNOQDOAnim = buttonNOQ.GetComponent<DG.Tweening.DOTweenAnimation>();
	}
	
	void OnEnable(){
		EasyTouch.On_TouchStart += On_TouchStart;
		EasyTouch.On_TouchUp += On_TouchUp;
	}
	
	void OnDisable(){
		UnsubscribeEvent();
	}
	
	void OnDestroy(){
		UnsubscribeEvent();
	}
	
	void UnsubscribeEvent(){
		EasyTouch.On_TouchStart -= On_TouchStart;
		EasyTouch.On_TouchUp -= On_TouchUp;
	}

	void Update () {
		if (Application.platform == RuntimePlatform.Android) {
			if(Input.GetKeyUp(KeyCode.Escape)){
				// This branch covers a pause menu opened with Common.isClickButtonPause set. The
				// else branch handles the back key during play.
				if (Common.isClickButtonPause) {
					if (pauseScreen.activeInHierarchy){
						pauseScreen.SetActive(false);
						bgFooter.SetActive(true);
						Time.timeScale = 1;					
						CON_PlayScript.canTouchBtnPause = true;
						Common.isClickButtonPause = false;
						Resume();
					}else{
						if (dialogQuit.activeInHierarchy){
							dialogQuit.SetActive(false);
							// This restores the button's resting scale, with the width scaled by
							// Const.tyleWidth, as on every path that leaves a dialog.
							buttonQuit.transform.localScale = new Vector3(Const.tyleWidth, 1, 1);
							pauseScreen.SetActive(true);
						}else{
							if (dialogReStart.activeInHierarchy){
								dialogReStart.SetActive(false);
								buttonReStart.transform.localScale = new Vector3(Const.tyleWidth, 1, 1);
								pauseScreen.SetActive(true);
							}
						}
					}
				}else{
					// On the help screen, the back key returns to the start screen instead of
					// opening the quit dialog.
					if (helpScreen.activeInHierarchy){
						helpScreen.SetActive(false);
						batDauScreen.SetActive(true);
					}else{
							if (dialogQuit.activeInHierarchy) {
								dialogQuit.SetActive(false);
								Resume();
							}
							else {
								dialogQuit.SetActive(true);
								CON_PlayScript.canTouch = false;
								CON_PlayScript.canTouchBtnPause = false;
								// While the crash overlay is shown, isBatTinh is cleared and the
								// overlay is moved to (8, 0). Resume sets the flag again and puts
								// the overlay back at the origin.
								if (batTinh.activeInHierarchy) {
									Common.isBatTinh = false;
									batTinh.transform.position = new Vector2(8, 0);
								}
								Time.timeScale = 0;
							}
					}
				}
			}
		}
	}	
	
	/// <summary>
	/// The chain compares pickedObject with each button in turn, so at most one tween restarts. A
	/// touch on anything else does nothing.
	/// </summary>
	public void On_TouchStart(Gesture gesture){
		if (gesture.pickedObject == buttonRePlay) {
			buttonReplayDOAnim.DORestartById("1");
		}else{
			if (gesture.pickedObject == buttonReStart) {
				buttonReStartDOAnim.DORestartById("1");
			}else{
				if (gesture.pickedObject == buttonQuit) {
					buttonQuitDOAnim.DORestartById("1");
				}else{
					if (gesture.pickedObject == buttonYESRe) {
						buttonYESReDOAnim.DORestartById("1");
					}else{
						if (gesture.pickedObject == buttonNORe) {
							buttonNOReDOAnim.DORestartById("1");
						}
						else{
							if (gesture.pickedObject == buttonYESQ) {
								buttonYESQDOAnim.DORestartById("1");
							}else{
								if (gesture.pickedObject == buttonNOQ) {
									buttonNOQDOAnim.DORestartById("1");
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Each branch plays the release tween and the click sound before acting. Restart and quit
	/// first show a confirmation dialog, and only the YES buttons act.
	/// </summary>
	public void On_TouchUp(Gesture gesture){
		if (gesture.pickedObject == buttonRePlay) {
			CON_Sound.instance.PlaySoundButtonClickOK();
			
			buttonReplayDOAnim.DORestartById("2");
			pauseScreen.SetActive(false);
			bgFooter.SetActive(true);
			Resume();
		}else{
			if (gesture.pickedObject == buttonReStart) {
				CON_Sound.instance.PlaySoundButtonClickOK();
				
				buttonReStartDOAnim.DORestartById("2");
				pauseScreen.SetActive(false);
				dialogReStart.SetActive(true);
			}else{
				if (gesture.pickedObject == buttonQuit) {
					CON_Sound.instance.PlaySoundButtonClickOK();
					
					buttonQuitDOAnim.DORestartById("2");
					pauseScreen.SetActive(false);
					dialogQuit.SetActive(true);
				}else{
					if (gesture.pickedObject == buttonYESRe) {
						CON_SoundPlay.instance.StopSoundBGPlay();
						CON_SoundVehicle.instance.StopSoundBGVehicle();
						CON_Sound.instance.PlaySoundButtonClickOK();
						
						buttonYESReDOAnim.DORestartById("2");
						ReStart();
					}else{
						if (gesture.pickedObject == buttonNORe) {
							CON_Sound.instance.PlaySoundButtonCancel();
							
							buttonNOReDOAnim.DORestartById("2");
							dialogReStart.SetActive(false);
							pauseScreen.SetActive(true);
							buttonReStart.transform.localScale = new Vector3(Const.tyleWidth, 1, 1);
						}
						else{
							if (gesture.pickedObject == buttonYESQ) {
								CON_Sound.instance.PlaySoundButtonClickOK();

								buttonYESQDOAnim.DORestartById("2");
								Quit();
							}else{
								if (gesture.pickedObject == buttonNOQ) {
									CON_Sound.instance.PlaySoundButtonCancel();
									
									buttonQuit.transform.localScale = new Vector3(Const.tyleWidth, 1, 1);
									// NO on the quit dialog returns to the pause menu only if
									// isClickButtonPause is set. Otherwise it resumes play
									// directly, matching the back-key path.
									if (Common.isClickButtonPause) {
										buttonNOQDOAnim.DORestartById("2");
										dialogQuit.SetActive(false);
										pauseScreen.SetActive(true);
									}else{
										dialogQuit.SetActive(false);
										Resume();
									}
								}
							}
						}
					}
				}	
			}
		}
	}

	void ReStart () {
		Time.timeScale = 1;
		// KillAll(false) kills every running tween without completing it before the scene changes.
		DG.Tweening.DOTween.KillAll(false);

		// ReStart loads UI_Load with Common.nameUI set to "UI_Play". nameUI must be assigned
		// before LoadLevel is called.
		Common.nameUI = "UI_Play";
		Application.LoadLevel("UI_Load");
	}

	void Quit () {
		Time.timeScale = 1;
		DG.Tweening.DOTween.KillAll(false);
		// Quitting from the pause button's menu calls playScript.HadUse and goes to the result
		// scene. Quitting from the back-key dialog goes to the title scene.
		if (Common.isClickButtonPause) {
			playScript.HadUse();
			Application.LoadLevel("UI_Result");
			Common.isClickButtonPause = false;
		}else{
			Application.LoadLevel("UI_Title");
		}

		// Background and vehicle audio are stopped on both quit paths.
		CON_SoundPlay.instance.StopSoundBGPlay();
		CON_SoundVehicle.instance.StopSoundBGVehicle();
	}

	/// <summary>
	/// Resume restores normal time and shows the pause button. If the crash overlay is still
	/// active, it sets the stun again, which reverses the back-key change. It also clears showStop,
	/// moves the hurry-up banner back to (0, 2.45), and zeroes tabDown, tabLeft and tabRight.
	/// </summary>
	void Resume () {
		Time.timeScale = 1;

		buttonPause.SetActive(true);
		buttonPause.transform.localScale = new Vector3(Const.tyleWidth, 1, 1);
		CON_PlayScript.canTouchBtnPause = true;

		if (batTinh.activeInHierarchy) {
			Common.isBatTinh = true;
			CON_PlayScript.canTouch = false;
			batTinh.transform.position = Vector2.zero;
		}
		
		CON_PlayScript.showStop = false;
		if (hurryUp.activeInHierarchy){
			hurryUp.transform.position = new Vector2(0, 2.45f);
		}
		
		CON_PlayScript.tabDown = 0;
		CON_PlayScript.tabLeft = 0;
		CON_PlayScript.tabRight = 0;
		// Clearing isClickButtonPause makes the next back key press open the quit dialog instead
		// of acting on the pause menu.
		Common.isClickButtonPause = false;
	}
}
