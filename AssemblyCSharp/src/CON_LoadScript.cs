/*
 * Runs once at boot. It opens the database, running a one-time migration keyed by the PlayerPrefs
 * flag "Update4". It copies the base speed and heal into Const and Common, and on the session's
 * first load may run HadUse. It then loads Common.nameUI asynchronously.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class CON_LoadScript : MonoBehaviour {

	float speed;
	float heal;
	List<Item> listItem;


	void Awake()
	{
		if (PlayerPrefs.HasKey ("Update4")) {
			Common.ds = new DataService ("VietNamRoad_v3_Default_New.db");
		} else {
			Dataservice2 updateTMP = new Dataservice2 ("VietNamRoad_v3_Default.db");
			updateTMP.overideData();
			Common.ds = new DataService ("VietNamRoad_v3_Default_New.db");
			DataService.updateDB ();
			PlayerPrefs.SetInt ("Update4", 0);
		}

		Const.MOVE_SPEED = Common.ds.GetTableBase ().TocDo;
		speed = Const.MOVE_SPEED;
		Common.heal = Common.ds.GetTableBase ().Heal;
		heal = Common.heal;
		listItem = Common.ds.ThongTinSanVat ().ToList ();
		if (!Common.firtInGame) {
			Common.firtInGame = true;
			Common.ds.UpdateSoundBase (1, 1);
			if (Common.ds.ThongTinBase ().ToList () [0].FirstUse == 0) {
				HadUse ();
			}
		}
	}
	void Start () {
	StartCoroutine(NextScene(Common.nameUI));
	}

	/// <summary>
	/// Holds activation, waits one frame (yielding a bool resumes next frame), then allows the
	/// scene to switch.
	/// </summary>
	IEnumerator NextScene (string name) {
		AsyncOperation load = Application.LoadLevelAsync (name);
		load.allowSceneActivation = false;
		yield return load.isDone;
		load.allowSceneActivation = true;
	}

	/// <summary>
	/// For items at list indices 28 and 29 (ids 29 and 30) that are bought and used once, clears
	/// both flags. It then raises heal by 1 or divides speed by 0.9 (9 becomes 10). The second loop
	/// pass sees the flags already cleared in memory.
	/// </summary>
	public void HadUse()
	{
		for (int i = 28; i < 30; i++) {
			if (listItem [28].IsBought == 1 && listItem [28].isUsedOnce == 1) {
				listItem [28].IsBought = 0;
				Common.ds.UpdateSanVatMoi(0, 29);
				listItem [28].isUsedOnce = 0;
				Common.ds.UpdateUseItem(0, 29);
				Common.ds.UpdateHealBase(heal + 1f, 1);
			}
			if (listItem [29].IsBought == 1 && listItem [29].isUsedOnce == 1) {
				listItem [29].IsBought = 0;
				Common.ds.UpdateSanVatMoi(0, 30);
				listItem [29].isUsedOnce = 0;
				Common.ds.UpdateUseItem(0, 30);
				Common.ds.UpdateSpeedBase(speed / 0.9f, 1);
			}
		}
	}
}
