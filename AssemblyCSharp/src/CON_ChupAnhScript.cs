/*
 * Shows a photo slide for each captured vehicle, one at a time, from the queue Common.saveIDXe,
 * whose head is the id on show. ChupAnh fills slide 1 with the vehicle's picture, scale, position
 * and NameJP and marks it captured. On a vehicle's first capture it also writes the vehicle's
 * group as new in the database and shows the new icon, then starts SlideMove. SlideMove moves the
 * slide, and at the end Hide drops the head and shows the next id, or SlideOut brings the slide
 * back and Active then drops the head. OnFlash and FlashDone show and hide the flash sprite apart
 * from the slide.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System.Linq;

public class CON_ChupAnhScript : MonoBehaviour {

	public GameObject flash;
	public Transform transSlide1;
	public TextMesh textTenXe1;
	public tk2dSprite anhXe1;
	public GameObject iconNew1;

	public Transform transSlide2;
	public TextMesh textTenXe2;
	public tk2dSprite anhXe2;
	public GameObject iconNew2;

	tk2dSprite tk2dFlash;
	DOTweenAnimation flashAnimation;

	/// <summary>
	/// second holds the clock's seconds field from the last ChupAnh; tongTG is the difference
	/// between calls.
	/// </summary>
	int second , tongTG;
	Transform transSlide;

	int countCapture;

	List<Vehicle> listVehicle;
	List<Vehicle> listVehicleIsCapture;
	int idTemp;

	/// <summary>
	/// Set false in Start and when a slide ends; nothing here sets it true.
	/// </summary>
	public bool isActive;
	void Awake(){
	}
	/// <summary>
	/// Caches the flash's tk2dSprite and DOTweenAnimation for OnFlash, so the flash object must
	/// carry both.
	/// </summary>
	void Start () {
		isActive = false;
		countCapture = 0;
		tk2dFlash = flash.GetComponent<tk2dSprite> ();
		flashAnimation = flash.GetComponent<DOTweenAnimation> ();
	}

	/// <summary>
	/// id must be in Common.listPhuongTien, because Find returns null otherwise and the first use
	/// of xe throws. Hide calls this with the new head of Common.saveIDXe.
	/// </summary>
	public void ChupAnh(int id){
		Vehicle xe = Common.listPhuongTien.Find (x => x.Id == id);
		// Uses only the seconds field (0-59), so a call at 58 followed by one at 3 gives -55, not
		// 5.
		tongTG = System.DateTime.Now.Second - second;
		second = System.DateTime.Now.Second;

		// Only slide 1 is filled, and SlideMove, Hide and SlideOut move whatever transSlide holds.
		transSlide = transSlide1;
		anhXe1.SetSprite (xe.ImageID);
		anhXe1.scale = new Vector3 (xe.captureScaleX, xe.captureScaleY, 0);
		anhXe1.transform.localPosition = new Vector3 (xe.capturePositionX, xe.capturePositionY);
		textTenXe1.text = xe.NameJP;
		// CheckNew must run before IsCapture is set below, because it tests IsCapture == 0.
		if (CheckNew (xe)) {
			iconNew1.SetActive (true);
			// Each row that SelectPhuongTienIsNew returns for this id is passed to
			// UpdateIsNewPhuongTien; an empty list does nothing.
			listVehicleIsCapture = Common.ds.SelectPhuongTienIsNew (xe.Id).ToList<Vehicle> ();
			if (listVehicleIsCapture.Count > 0) {
				for (int i = 0; i < listVehicleIsCapture.Count; i++) {
					Common.ds.UpdateIsNewPhuongTien (listVehicleIsCapture [i].Id);
				}
			}
		} else {
			iconNew1.SetActive (false);
		}
		// These flags are set on the shared list entry, so a later capture of the same vehicle
		// finds IsCapture 1 and CheckNew returns false.
		xe.IsNew = 1;
		xe.IsCapture = 1;
		StartCoroutine (SlideMove ());
	}

	void Update () {
	}

	/// <summary>
	/// Hides the flash; OnFlash turns it on again.
	/// </summary>
	public void FlashDone(){
		flash.SetActive (false);
	}

	/// <summary>
	/// Returns true only for a vehicle not yet captured, and first calls UpdatePhuongTienMoi for
	/// each id in its group. The groups are 1, 51, 53, 103; 2, 52, 54, 104; 25, 105, 77; and for
	/// 3-50 the pair n and n+52, so 60 gives 8 and 60. An id in no group still returns true, with
	/// no update.
	/// </summary>
	bool CheckNew(Vehicle xe){
		if (xe.IsCapture == 0) {
			if (xe.Id == 1 || xe.Id == 51 || xe.Id == 53 || xe.Id == 103) {
				Common.ds.UpdatePhuongTienMoi (1);
				Common.ds.UpdatePhuongTienMoi (51);
				Common.ds.UpdatePhuongTienMoi (53);
				Common.ds.UpdatePhuongTienMoi (103);
			} else if (xe.Id == 2 || xe.Id == 52 || xe.Id == 54 || xe.Id == 104) {
				Common.ds.UpdatePhuongTienMoi (2);
				Common.ds.UpdatePhuongTienMoi (52);
				Common.ds.UpdatePhuongTienMoi (54);
				Common.ds.UpdatePhuongTienMoi (104);
			} else if (xe.Id == 3 || xe.Id == 55) {
				Common.ds.UpdatePhuongTienMoi (3);
				Common.ds.UpdatePhuongTienMoi (55);
			} else if (xe.Id == 4 || xe.Id == 56) {
				Common.ds.UpdatePhuongTienMoi (4);
				Common.ds.UpdatePhuongTienMoi (56);
			} else if (xe.Id == 5 || xe.Id == 57) {
				Common.ds.UpdatePhuongTienMoi (5);
				Common.ds.UpdatePhuongTienMoi (57);
			} else if (xe.Id == 6 || xe.Id == 58) {
				Common.ds.UpdatePhuongTienMoi (6);
				Common.ds.UpdatePhuongTienMoi (58);
			} else if (xe.Id == 7 || xe.Id == 59) {
				Common.ds.UpdatePhuongTienMoi (7);
				Common.ds.UpdatePhuongTienMoi (59);
			} else if (xe.Id == 8 || xe.Id == 60) {
				Common.ds.UpdatePhuongTienMoi (8);
				Common.ds.UpdatePhuongTienMoi (60);
			} else if (xe.Id == 9 || xe.Id == 61) {
				Common.ds.UpdatePhuongTienMoi (9);
				Common.ds.UpdatePhuongTienMoi (61);
			} else if (xe.Id == 10 || xe.Id == 62) {
				Common.ds.UpdatePhuongTienMoi (10);
				Common.ds.UpdatePhuongTienMoi (62);
			} else if (xe.Id == 11 || xe.Id == 63) {
				Common.ds.UpdatePhuongTienMoi (11);
				Common.ds.UpdatePhuongTienMoi (63);
			} else if (xe.Id == 12 || xe.Id == 64) {
				Common.ds.UpdatePhuongTienMoi (12);
				Common.ds.UpdatePhuongTienMoi (64);
			} else if (xe.Id == 13 || xe.Id == 65) {
				Common.ds.UpdatePhuongTienMoi (13);
				Common.ds.UpdatePhuongTienMoi (65);
			} else if (xe.Id == 14 || xe.Id == 66) {
				Common.ds.UpdatePhuongTienMoi (14);
				Common.ds.UpdatePhuongTienMoi (66);
			} else if (xe.Id == 15 || xe.Id == 67) {
				Common.ds.UpdatePhuongTienMoi (15);
				Common.ds.UpdatePhuongTienMoi (67);
			} else if (xe.Id == 16 || xe.Id == 68) {
				Common.ds.UpdatePhuongTienMoi (16);
				Common.ds.UpdatePhuongTienMoi (68);
			} else if (xe.Id == 17 || xe.Id == 69) {
				Common.ds.UpdatePhuongTienMoi (17);
				Common.ds.UpdatePhuongTienMoi (69);
			} else if (xe.Id == 18 || xe.Id == 70) {
				Common.ds.UpdatePhuongTienMoi (18);
				Common.ds.UpdatePhuongTienMoi (70);
			} else if (xe.Id == 19 || xe.Id == 71) {
				Common.ds.UpdatePhuongTienMoi (19);
				Common.ds.UpdatePhuongTienMoi (71);
			} else if (xe.Id == 20 || xe.Id == 72) {
				Common.ds.UpdatePhuongTienMoi (20);
				Common.ds.UpdatePhuongTienMoi (72);
			} else if (xe.Id == 21 || xe.Id == 73) {
				Common.ds.UpdatePhuongTienMoi (21);
				Common.ds.UpdatePhuongTienMoi (73);
			} else if (xe.Id == 22 || xe.Id == 74) {
				Common.ds.UpdatePhuongTienMoi (22);
				Common.ds.UpdatePhuongTienMoi (74);
			} else if (xe.Id == 23 || xe.Id == 75) {
				Common.ds.UpdatePhuongTienMoi (23);
				Common.ds.UpdatePhuongTienMoi (75);
			} else if (xe.Id == 24 || xe.Id == 76) {
				Common.ds.UpdatePhuongTienMoi (24);
				Common.ds.UpdatePhuongTienMoi (76);
			} else if (xe.Id == 25 || xe.Id == 105 || xe.Id == 77) {
				Common.ds.UpdatePhuongTienMoi (25);
				Common.ds.UpdatePhuongTienMoi (105);
				Common.ds.UpdatePhuongTienMoi (77);
			} else if (xe.Id == 26 || xe.Id == 78) {
				Common.ds.UpdatePhuongTienMoi (26);
				Common.ds.UpdatePhuongTienMoi (78);
			} else if (xe.Id == 27 || xe.Id == 79) {
				Common.ds.UpdatePhuongTienMoi (27);
				Common.ds.UpdatePhuongTienMoi (79);
			} else if (xe.Id == 28 || xe.Id == 80) {
				Common.ds.UpdatePhuongTienMoi (28);
				Common.ds.UpdatePhuongTienMoi (80);
			} else if (xe.Id == 29 || xe.Id == 81) {
				Common.ds.UpdatePhuongTienMoi (29);
				Common.ds.UpdatePhuongTienMoi (81);
			} else if (xe.Id == 30 || xe.Id == 82) {
				Common.ds.UpdatePhuongTienMoi (30);
				Common.ds.UpdatePhuongTienMoi (82);
			} else if (xe.Id == 31 || xe.Id == 83) {
				Common.ds.UpdatePhuongTienMoi (31);
				Common.ds.UpdatePhuongTienMoi (83);
			} else if (xe.Id == 32 || xe.Id == 84) {
				Common.ds.UpdatePhuongTienMoi (32);
				Common.ds.UpdatePhuongTienMoi (84);
			} else if (xe.Id == 33 || xe.Id == 85) {
				Common.ds.UpdatePhuongTienMoi (33);
				Common.ds.UpdatePhuongTienMoi (85);
			} else if (xe.Id == 34 || xe.Id == 86) {
				Common.ds.UpdatePhuongTienMoi (34);
				Common.ds.UpdatePhuongTienMoi (86);
			} else if (xe.Id == 35 || xe.Id == 87) {
				Common.ds.UpdatePhuongTienMoi (35);
				Common.ds.UpdatePhuongTienMoi (87);
			} else if (xe.Id == 36 || xe.Id == 88) {
				Common.ds.UpdatePhuongTienMoi (36);
				Common.ds.UpdatePhuongTienMoi (88);
			} else if (xe.Id == 37 || xe.Id == 89) {
				Common.ds.UpdatePhuongTienMoi (37);
				Common.ds.UpdatePhuongTienMoi (89);
			} else if (xe.Id == 38 || xe.Id == 90) {
				Common.ds.UpdatePhuongTienMoi (38);
				Common.ds.UpdatePhuongTienMoi (90);
			} else if (xe.Id == 39 || xe.Id == 91) {
				Common.ds.UpdatePhuongTienMoi (39);
				Common.ds.UpdatePhuongTienMoi (91);
			} else if (xe.Id == 40 || xe.Id == 92) {
				Common.ds.UpdatePhuongTienMoi (40);
				Common.ds.UpdatePhuongTienMoi (92);
			} else if (xe.Id == 41 || xe.Id == 93) {
				Common.ds.UpdatePhuongTienMoi (41);
				Common.ds.UpdatePhuongTienMoi (93);
			} else if (xe.Id == 42 || xe.Id == 94) {
				Common.ds.UpdatePhuongTienMoi (42);
				Common.ds.UpdatePhuongTienMoi (94);
			} else if (xe.Id == 43 || xe.Id == 95) {
				Common.ds.UpdatePhuongTienMoi (43);
				Common.ds.UpdatePhuongTienMoi (95);
			} else if (xe.Id == 44 || xe.Id == 96) {
				Common.ds.UpdatePhuongTienMoi (44);
				Common.ds.UpdatePhuongTienMoi (96);
			} else if (xe.Id == 45 || xe.Id == 97) {
				Common.ds.UpdatePhuongTienMoi (45);
				Common.ds.UpdatePhuongTienMoi (97);
			} else if (xe.Id == 46 || xe.Id == 98) {
				Common.ds.UpdatePhuongTienMoi (46);
				Common.ds.UpdatePhuongTienMoi (98);
			} else if (xe.Id == 47 || xe.Id == 99) {
				Common.ds.UpdatePhuongTienMoi (47);
				Common.ds.UpdatePhuongTienMoi (99);
			} else if (xe.Id == 48 || xe.Id == 100) {
				Common.ds.UpdatePhuongTienMoi (48);
				Common.ds.UpdatePhuongTienMoi (100);
			} else if (xe.Id == 49 || xe.Id == 101) {
				Common.ds.UpdatePhuongTienMoi (49);
				Common.ds.UpdatePhuongTienMoi (101);
			} else if (xe.Id == 50 || xe.Id == 102) {
				Common.ds.UpdatePhuongTienMoi (50);
				Common.ds.UpdatePhuongTienMoi (102);
			}
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Resets the sprite colour to white and restarts the flash's DOTweenAnimation from its start.
	/// </summary>
	public void OnFlash(){
		flash.SetActive (true);
		tk2dFlash.color = Color.white;
		flashAnimation.DORestart (false);
	}

	/// <summary>
	/// After half a second on show, the slide moves to x -11.5 over 0.4 s. The queue length at that
	/// moment picks the end: with another id waiting Hide runs, otherwise SlideOut.
	/// </summary>
	IEnumerator SlideMove(){
		yield return new WaitForSeconds (0.5f);

		if (Common.saveIDXe.Count > 1) {
			transSlide.transform.DOLocalMoveX (-11.5f, 0.4f).OnComplete (Hide);
		} else {
			transSlide.transform.DOLocalMoveX (-11.5f, 0.4f).OnComplete (SlideOut);
		}
	}

	public void Hide()
	{
		// Snaps the slide back to x -4.65, the x SlideOut returns it to, so the next vehicle
		// starts from there.
		transSlide.transform.localPosition = new Vector3(-4.65f, transSlide.transform.localPosition.y, 0);
		// Stops any tween still on the slide so it cannot move it after the reset.
		DOTween.Kill(transSlide, false);
		// Drops the shown id, which needs at least two entries so that index 0 exists afterwards;
		// for example [7, 12] becomes [12] and 12 is shown.
		Common.saveIDXe.RemoveAt (0);
		ChupAnh (Common.saveIDXe[0]);
	}

	/// <summary>
	/// Reads the count again, so an id added during the 0.4 s move goes straight through Hide.
	/// Otherwise the slide returns to -4.65 over 0.4 s after a 2 s delay.
	/// </summary>
	void SlideOut(){
		isActive = false;
		if (Common.saveIDXe.Count > 1) {
			Hide ();
		} else {
			transSlide.transform.DOLocalMoveX (-4.65f, 0.4f).SetDelay(2f).OnComplete (Active);
		}
	}

	/// <summary>
	/// The head is dropped only once the slide is back, so while it is out Common.saveIDXe still
	/// holds its id.
	/// </summary>
	void Active(){
		Common.saveIDXe.RemoveAt (0);
	}
}
