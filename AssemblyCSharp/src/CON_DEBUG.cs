/*
 * Runs a debug panel on the title screen that turns EasyTouch touch-start events on its button
 * objects into cheats on shared Common state. One chain of branches opens the panel, switches off
 * energy drain and adds flower counts. A second chain closes the panel, clears stored progress, or
 * unlocks stages and their items, then has the title script reload its stages. A flower add lowers
 * canTouch, and ResetTouch raises it again when that button's one-second punch tween completes, so
 * taps in between are ignored.
 */
using UnityEngine;
using DG.Tweening;
using System.Linq;
using System.Collections.Generic;

public class CON_DEBUG : MonoBehaviour {
	public GameObject btn_Debug;
	public GameObject btn_10_cach;
	public GameObject btn_100_cach;
	public GameObject btn_1000_cach;
	public GameObject btn_level_2;
	public GameObject btn_level_3;
	public GameObject btn_level_4;
	public GameObject btn_level_5;
	public GameObject btn_level_6;
	public GameObject btn_level_7;
	public GameObject btn_level_8;
	public GameObject btn_close;
	public GameObject btn_Clear;
	public GameObject btn_NoLimit;
	public TextMesh textCachHoa;
	public TextMesh textEnergy;
	public GameObject objTitle;
	List<Vehicle> listVehicle;
	CON_TitleScript _titleScript;
	bool addFlower, canTouch;
	void Awake(){
		// Sets the per-tick energy drain back to 1 each time this object loads, which undoes an
		// earlier btn_NoLimit press.
		Common.giamEnergy = 1;
		_titleScript = objTitle.GetComponent<CON_TitleScript>();
		// Keeps only vehicles with Id 1 to 50. Their capture count later decides which
		// higher-numbered items a stage unlock also opens.
		listVehicle = Common.ds.ThongTinPhuongTien ().Where (p => p.Id > 0 && p.Id <= 50).ToList ();
	}
	// Use this for initialization
	void Start () {
		canTouch = true;
	}
	public void a(){}
	/// <summary>
	/// The handler is added here and removed in OnDisable and OnDestroy, so it runs only while the
	/// component is enabled. Removing a handler that was never added has no effect.
	/// </summary>
	void OnEnable()
	{
		EasyTouch.On_TouchStart += On_TouchStart;
		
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
		EasyTouch.On_TouchStart -= On_TouchStart;
		
	}
	void ResetTouch(){
		canTouch = true;
	}
	
	/// <summary>
	/// Runs for every touch start anywhere, so each branch first checks the picked object. The two
	/// branch chains are independent. A flower add sets canTouch false before the second chain
	/// runs, so the second chain ignores that touch.
	/// </summary>
	public void On_TouchStart(Gesture gesture){
		// Opens the panel by activating every child of this object, which holds the other buttons.
		if (gesture.pickedObject == btn_Debug) {
			Common.isShowDebug = true;
			foreach (Transform child in transform) {
				child.gameObject.SetActive(true);
			}
		}
		else if (gesture.pickedObject == btn_NoLimit) {
			btn_NoLimit.transform.DOPunchPosition(new Vector3 (0.02f, 0, 0), 1).OnComplete(ResetTouch);	
			// With a drain of zero, CON_EnergyScript subtracts nothing per second, so energy stays
			// where it is. This branch does not check canTouch.
			Common.giamEnergy = 0;
		} else if (gesture.pickedObject == btn_10_cach && canTouch) {
			btn_10_cach.transform.DOPunchPosition(new Vector3 (0.02f, 0, 0), 1).OnComplete(ResetTouch);	
			Common.canhHoa += 10;
			addFlower = true;
		} else if (gesture.pickedObject == btn_100_cach && canTouch) {
			btn_100_cach.transform.DOPunchPosition(new Vector3 (0.02f, 0, 0), 1).OnComplete(ResetTouch);	
			Common.canhHoa += 100;
			addFlower = true;
		} else if (gesture.pickedObject == btn_1000_cach && canTouch) {
			btn_1000_cach.transform.DOPunchPosition(new Vector3 (0.02f, 0, 0), 1).OnComplete(ResetTouch);	
			Common.canhHoa += 999;
			addFlower = true;
		}
		// Caps the flower total at 999. For example, 950 plus 100 gives 1050, which is stored as
		// 999. btn_1000_cach adds 999, so one tap always reaches the cap.
		if (Common.canhHoa > 999) {
			Common.canhHoa = 999;
		}
		// Shows the capped value and passes it to UpdateCanhSen. It then blocks touches until the
		// punch tween's OnComplete calls ResetTouch about one second later.
		if (addFlower) {
			textCachHoa.text = "" + Common.canhHoa;
			Common.ds.UpdateCanhSen (Common.canhHoa,1);
			addFlower = false;
			canTouch = false;
		}
		
		
		// Counts captured vehicles in the list built in Awake. The level branches below use this
		// count to decide whether to unlock their higher item numbers.
		int vehicleCatch = listVehicle.Count (p => p.IsCapture == 1);
		if (gesture.pickedObject == btn_close && canTouch) {
			// Hides every panel child and clears isShowDebug. The two flags are reset inside the
			// loop, once per child.
			foreach (Transform child in transform) {
				child.gameObject.SetActive(false);
				addFlower = false;
				canTouch = true;
			}
			Common.isShowDebug = false;
		} else if (gesture.pickedObject == btn_Clear && canTouch) {
			btn_Clear.transform.DOPunchPosition(new Vector3 (0.02f, 0, 0), 1).OnComplete(ResetTouch);	

			canTouch = false;
			// Clears stored progress, zeroes the flower and energy counts and displays them. The
			// "000" format pads to three digits, so 0 shows as "000" and 7 as "007". The stage
			// reload then makes the title screen reflect the reset.
			Common.ds.resetData ();
			Common.canhHoa = 0;
			Common.energy = 0;
			textEnergy.text = "ENERGY  " + Common.energy.ToString ("000");
			textCachHoa.text = "" + Common.canhHoa;
			_titleScript.LoadStage();
		}
		else if (gesture.pickedObject == btn_level_2 && canTouch) {
			btn_level_2.transform.DOPunchPosition(new Vector3 (0.02f, 0, 0), 1).OnComplete(ResetTouch);	
			// Unlocks stage 2, then items 8 to 14. Items 8–11 always unlock; items 12–14 unlock
			// only with at least 15 captured vehicles. The level 3 and 4 branches follow the same
			// pattern with items 15–21 (19–21 need 30) and 22–28 (26–28 need 45).
			Common.ds.DebugUnLockStage (2);
			for (int i = 8; i < 15; i++) {
				if (8 <= i && i <= 11) {
					Common.ds.UpdateUnLockItem(i);
				} else if (12 <= i && i <= 15 && vehicleCatch >=15) {
					Common.ds.UpdateUnLockItem(i);
				}
				
			}
			_titleScript.LoadStage ();
		}
		else if (gesture.pickedObject == btn_level_3 && canTouch) {
			btn_level_3.transform.DOPunchPosition(new Vector3 (0.02f, 0, 0), 1).OnComplete(ResetTouch);	
			Common.ds.DebugUnLockStage (3);
			for (int i = 15; i < 22; i ++)
			{
				if(15 <= i && i <= 18){
					Common.ds.UpdateUnLockItem(i);
				}
				else if(19 <= i && i <= 22 && vehicleCatch >=30 )
				{
					Common.ds.UpdateUnLockItem(i);
				}
			}
			_titleScript.LoadStage ();
		}
		else if (gesture.pickedObject == btn_level_4 && canTouch) {
			btn_level_4.transform.DOPunchPosition(new Vector3 (0.02f, 0, 0), 1).OnComplete(ResetTouch);	
			Common.ds.DebugUnLockStage (4);
			for (int i = 22; i < 29; i ++)
			{
				if(22 <= i && i <= 25){
					Common.ds.UpdateUnLockItem(i);
				}
				else if(26 <= i && i <= 29 && vehicleCatch >=45 )
				{
					Common.ds.UpdateUnLockItem(i);
				}
			}
			_titleScript.LoadStage ();
		}
		else if (gesture.pickedObject == btn_level_5 && canTouch) {
			btn_level_5.transform.DOPunchPosition(new Vector3 (0.02f, 0, 0), 1).OnComplete(ResetTouch);	
			// Stage 5 unlocks with no item changes.
			Common.ds.DebugUnLockStage (5);
			_titleScript.LoadStage ();
		}
		else if (gesture.pickedObject == btn_level_6 && canTouch) {
			btn_level_6.transform.DOPunchPosition(new Vector3 (0.02f, 0, 0), 1).OnComplete(ResetTouch);	
			// Levels 6, 7 and 8 unlock their own stage but reuse the item ranges and capture
			// thresholds of levels 2, 3 and 4.
			Common.ds.DebugUnLockStage (6);
			for (int i = 8; i < 15; i++) {
				if (8 <= i && i <= 11) {
					Common.ds.UpdateUnLockItem(i);
				} else if (12 <= i && i <= 15 && vehicleCatch >=15) {
					Common.ds.UpdateUnLockItem(i);
				}
				
			}
			_titleScript.LoadStage ();
		}
		else if (gesture.pickedObject == btn_level_7 && canTouch) {
			btn_level_7.transform.DOPunchPosition(new Vector3 (0.02f, 0, 0), 1).OnComplete(ResetTouch);	
			Common.ds.DebugUnLockStage (7);
			for (int i = 15; i < 22; i ++)
			{
				if(15 <= i && i <= 18){
					Common.ds.UpdateUnLockItem(i);
				}
				else if(19 <= i && i <= 22 && vehicleCatch >=30 )
				{
					Common.ds.UpdateUnLockItem(i);
				}
			}
			_titleScript.LoadStage ();
		}
		else if (gesture.pickedObject == btn_level_8 && canTouch) {
			btn_level_8.transform.DOPunchPosition(new Vector3 (0.02f, 0, 0), 1).OnComplete(ResetTouch);	
			Common.ds.DebugUnLockStage (8);
			for (int i = 22; i < 29; i ++)
			{
				if(22 <= i && i <= 25){
					Common.ds.UpdateUnLockItem(i);
				}
				else if(26 <= i && i <= 29 && vehicleCatch >=45 )
				{
					Common.ds.UpdateUnLockItem(i);
				}
			}
			_titleScript.LoadStage ();
		}
	}
}
