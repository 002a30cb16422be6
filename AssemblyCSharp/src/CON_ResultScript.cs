using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;

/// <summary>
/// The result screen. On arrival the run's distance becomes the stage's best score when it is
/// higher, and reaching the next stage's pass score unlocks that stage with its items. Its buttons
/// go back to the title and share through ShareSocial.
/// </summary>
public class CON_ResultScript : MonoBehaviour {
	public bool canTouch;

	public TextMesh textQuangDuong;
	public TextMesh textBestScore;
	public TextMesh textAppNotInstalled;

	public GameObject buttonBack;
	public GameObject buttonFacebook;
	public GameObject buttonTwitter;
	public GameObject buttonLine;

	public ShareSocial shareSocial;
	public CON_MainCT mainCT;

	private int idButton;

	void Awake () {
		canTouch = true;
		LuuKetQua (Common.stage, Common.quangDuongHienThi);
		LoadData ();
	}

	/// <summary>
	/// Saves quangDuong as the stage's best score when it is higher, and unlocks the next stage
	/// (stage 8 has none) with the items whose UnLockStageId is that stage when quangDuong reaches
	/// its PassScore.
	/// </summary>
	public static void LuuKetQua (int stage, int quangDuong) {
		List<Stage> listStage = Common.ds.ThongTinCacManChoi ().ToList ();
		if (quangDuong > listStage [stage - 1].BestScore) {
			Common.ds.UpdateBestScore (quangDuong, stage);
		}
		if (stage < listStage.Count && quangDuong >= listStage [stage].PassScore) {
			int stageMoi = listStage [stage].Id;
			Common.ds.UpdateUnLockStage (stageMoi);
			foreach (Item item in Common.ds.ThongTinSanVat ().Where (i => i.UnLockStageId == stageMoi).ToList ()) {
				Common.ds.UpdateUnLockItem (item.Id);
			}
		}
	}

	public void LoadData () {
		textQuangDuong.text = Common.quangDuongHienThi.ToString ("0000") + "m";
		textBestScore.text = Common.ds.ThongTinCacManChoi ().ElementAt (Common.stage - 1).BestScore.ToString ("0000") + "m";
	}

	void Update () {
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyUp (KeyCode.Escape)) {
			// A dialog open takes the back key (CON_MainCT closes it).
			if (canTouch && !Common.isShowDebug && !DialogDangMo ()) {
				VeManHinhChinh ();
			}
		}
	}

	bool DialogDangMo () {
		return mainCT.dialogNotConnectInternet.activeInHierarchy || mainCT.dialogAppNotInstalled.activeInHierarchy || mainCT.dialogLoginFail.activeInHierarchy;
	}

	void VeManHinhChinh () {
		Common.nameUI = "UI_Title";
		DOTween.KillAll ();
		Application.LoadLevel ("UI_Load");
	}

	void OnEnable () {
		EasyTouch.On_TouchStart += On_TouchStart;
	}

	void OnDisable () {
		UnsubscribeEvent ();
	}

	void OnDestroy () {
		UnsubscribeEvent ();
	}

	void UnsubscribeEvent () {
		EasyTouch.On_TouchStart -= On_TouchStart;
	}

	/// <summary>
	/// Buttons act on touch start; the touch's end closes an open dialog (CON_MainCT), so a touch
	/// while a dialog is open does nothing else.
	/// </summary>
	public void On_TouchStart (Gesture gesture) {
		if (!canTouch || Common.isShowDebug || DialogDangMo ()) {
			return;
		}
		if (gesture.pickedObject == buttonBack) {
			CON_Sound.instance.PlaySoundButtonCancel ();
			ZoomInButton (buttonBack, 1);
		} else if (gesture.pickedObject == buttonFacebook) {
			CON_Sound.instance.PlaySoundButtonClickOK ();
			ZoomInButton (buttonFacebook, 2);
		} else if (gesture.pickedObject == buttonTwitter) {
			CON_Sound.instance.PlaySoundButtonClickOK ();
			ZoomInButton (buttonTwitter, 3);
		} else if (gesture.pickedObject == buttonLine) {
			CON_Sound.instance.PlaySoundButtonClickOK ();
			ZoomInButton (buttonLine, 4);
		}
	}

	void ZoomInButton (GameObject button, int _idButton) {
		canTouch = false;
		idButton = _idButton;
		button.transform.DOScale (Const.ZOOM_BUTTON_SIZE_IN, Const.ZOOM_BUTTON_SPEED).OnComplete (ZoomOutButton);
	}

	void ZoomOutButton () {
		GameObject button = null;
		if (idButton == 1) {
			button = buttonBack;
		} else if (idButton == 2) {
			button = buttonFacebook;
		} else if (idButton == 3) {
			button = buttonTwitter;
		} else if (idButton == 4) {
			button = buttonLine;
		}
		button.transform.DOScale (1f, Const.ZOOM_BUTTON_SPEED).OnComplete (ZoomDone);
	}

	void ZoomDone () {
		canTouch = true;
		if (idButton == 1) {
			VeManHinhChinh ();
		} else if (!shareSocial.CheckConnectInternet ()) {
			mainCT.dialogNotConnectInternet.SetActive (true);
		} else if (idButton == 2) {
			shareSocial.ShareFace (Common.LINK_FB_PICTURE_SHARE, Common.LINK_FB_SHARE, Common.LINK_FB_NAME_SHARE);
		} else if (idButton == 3) {
			if (shareSocial.CheckTwitterInstalled ()) {
				shareSocial.ShareTwitter (Common.TEXT_SHARE);
			} else {
				KhongCoApp (Common.TEXT_TWITTER_NOT_INSTALLED);
			}
		} else if (idButton == 4) {
			if (shareSocial.CheckLineInstalled ()) {
				shareSocial.ShareLine (Common.TEXT_SHARE);
			} else {
				KhongCoApp (Common.TEXT_LINE_NOT_INSTALLED);
			}
		}
	}

	void KhongCoApp (string text) {
		textAppNotInstalled.text = text;
		mainCT.dialogAppNotInstalled.SetActive (true);
	}
}
