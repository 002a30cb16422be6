/*
 * Keeps three message dialogs hidden at start and closes any that are showing, either on the
 * Android back key or on any touch release reported by EasyTouch. The touch handler is attached in
 * OnEnable and detached in both OnDisable and OnDestroy, so a disabled instance stops receiving
 * touches.
 */
using UnityEngine;

public class CON_MainCT : MonoBehaviour {
	public GameObject dialogNotConnectInternet;
	public GameObject dialogAppNotInstalled;
	public GameObject dialogLoginFail;

	TouchScreenKeyboard keyboard;
	
	/// <summary>
	/// Hiding here overrides whatever active state the dialogs were saved with in the scene.
	/// </summary>
	void Start () {	
		if (dialogAppNotInstalled.activeSelf){
			dialogAppNotInstalled.SetActive(false);
		}
		if (dialogNotConnectInternet.activeSelf){
			dialogNotConnectInternet.SetActive(false);
		}
		if (dialogLoginFail.activeSelf) {
			dialogLoginFail.SetActive(false);
		}
	}
	
	void Update () {
		// The back key is only read on Android, so on other platforms the dialogs close only by
		// touch.
		if (Application.platform == RuntimePlatform.Android) {
			if(Input.GetKeyUp(KeyCode.Escape)){
				if (dialogAppNotInstalled.activeInHierarchy) {
					dialogAppNotInstalled.SetActive(false);
				}
				if (dialogNotConnectInternet.activeInHierarchy) {
					dialogNotConnectInternet.SetActive (false);
				}
				if (dialogLoginFail.activeInHierarchy) {
					dialogLoginFail.SetActive(false);
				}
			}
		}	
	}

	void OnApplicationPause(bool pauseStatus){
		// On resume (pauseStatus false), an on-screen keyboard held in keyboard is hidden.
		if (!pauseStatus) {
			if (keyboard != null){
				keyboard.active = false;
			}
		}
	}	
		
	void OnEnable(){
		EasyTouch.On_TouchUp += On_TouchUp;
	}
	
	void OnDisable(){
		UnsubscribeEvent();
	}
	
	void OnDestroy(){
		UnsubscribeEvent();
	}
	
	void UnsubscribeEvent(){
		EasyTouch.On_TouchUp -= On_TouchUp;
	}
			
	/// <summary>
	/// A release anywhere on screen closes every visible dialog, not just taps on the dialog
	/// itself.
	/// </summary>
	public void On_TouchUp (Gesture gesture){
		if (dialogAppNotInstalled.activeInHierarchy) {
			dialogAppNotInstalled.SetActive(false);
		}
		if (dialogNotConnectInternet.activeInHierarchy) {
			dialogNotConnectInternet.SetActive (false);
		}
		if (dialogLoginFail.activeInHierarchy) {
			dialogLoginFail.SetActive(false);
		}
	}	
}
