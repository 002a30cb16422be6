/*
 * Hides the login-failure dialog at start, on the Android back key, and on any touch release
 * reported by EasyTouch.
 */
using UnityEngine;
using Facebook;

public class CON_Dialog : MonoBehaviour {
	public GameObject dialogLoginFail;
	public TextMesh textLoginFail;
	private TouchScreenKeyboard keyboard;
	// Use this for initialization
	void Start () {
		if (dialogLoginFail.activeSelf) {
			dialogLoginFail.SetActive(false);
		}
	} 
	
	// Update is called once per frame
	void Update () {
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyUp (KeyCode.Escape)) {
			if (dialogLoginFail.activeInHierarchy) {
				dialogLoginFail.SetActive(false);	
			}
		}
	}
	
	/// <summary>
	/// On resume, deactivates the on-screen keyboard if a reference to one is held.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		if(!pauseStatus){
			if(keyboard != null)
			{
				keyboard.active = false;
			}
		}
	}

	void OnEnable()
	{
		EasyTouch.On_TouchUp += On_TouchUp;
		
	}
	
	void OnDisable()
	{
		UnsubscribeEvent();
	}
	
	void OnDestroy()
	{
		UnsubscribeEvent();
	}
	
	void UnsubscribeEvent()
	{
		EasyTouch.On_TouchUp -= On_TouchUp;
	}
	/// <summary>
	/// Any touch release anywhere closes the dialog, not only a touch on the dialog itself.
	/// </summary>
	public void On_TouchUp(Gesture gesture){
		if (dialogLoginFail.activeInHierarchy) {
			dialogLoginFail.SetActive(false);	
		}
	}
}
