/*
 * Drives the title screen: it reads stages, resources and the sound setting through Common.ds,
 * lays out a horizontal strip of eight stage cards, and reacts to EasyTouch touches on its
 * buttons. Awake must run before Start and before any touch, because it fills the stage data,
 * Common.currentStage and the cached sprites and colliders that every later handler reads. A press
 * goes from On_TouchStart to ZoomInButton, which stores the button's id in idButton, then to
 * ZoomOutButton and finally to ZoomDone, which acts on that id. The canTouch flag and the
 * colliders switched by ManageButton block input while the strip slides, a screen is open or a
 * delay runs.
 */
using UnityEngine;
using System.Collections;
using SQLite4Unity3d;
using DG.Tweening;
using System.Linq;
using System.Collections.Generic;

public class CON_TitleScript : MonoBehaviour
{
	/// <summary>
	/// World x of the stage strip, taken at each touch start and after each slide; the next and
	/// previous slides aim relative to this value.
	/// </summary>
	private float posXTitle;
	/// <summary>
	/// Gate against repeated presses: cleared while a slide, the help screen, the more-games link
	/// or a sound toggle is in progress, and set again by MoveDone, TouchDone or closing help.
	/// </summary>
	private bool canTouch;
	/// <summary>
	/// Distance between stage cards, the same 7.5 step that ChangeStage and ShowStage use for card
	/// positions.
	/// </summary>
	private float sizeSwipe;

	private Transform transTitleContent;

	public TextMesh textEnergy;
	public TextMesh textSoLuongHoa;
	public TextMesh textNotice;

	public GameObject btnNext;
	public GameObject btnPrevious;
	public GameObject stageContent;
	public GameObject buttonPlay;
	public GameObject buttonHelp;
	public GameObject buttonSound;
	public GameObject buttonMoreGame;
	public GameObject buttonAlbum;
	public GameObject buttonShop;
	public GameObject helpScreen;
	public GameObject buttonClose;
	public GameObject buttonYes;
	public GameObject buttonNo;
	public GameObject popUp;
	public GameObject buttonDebug;
	public GameObject bonusPicture;
	public GameObject backGround;

	private BoxCollider2D boxBtnPlay;
	private BoxCollider2D boxBtnHelp;
	private BoxCollider2D boxBtnSound;
	private BoxCollider2D boxBtnMoreGame;
	private PolygonCollider2D boxBtnAlbum;
	private PolygonCollider2D boxBtnShop;
	private BoxCollider2D boxBtnNext;
	private BoxCollider2D boxBtnPrevious;
	private BoxCollider2D boxBtnDebug;

	/// <summary>
	/// Id of the button whose zoom is running, shared by ZoomOutButton and ZoomDone; a later press
	/// overwrites it before an earlier zoom has finished.
	/// </summary>
	private int idButton;

	private tk2dSprite tkBackground;

	private tk2dSprite tkBtnPlay;
	private tk2dSprite tkBtnSound;
	private tk2dSprite tkBtnAlbum;
	private tk2dSprite tkBtnShop;

	/// <summary>
	/// Stage cards in stage order, so index 0 is stage 1; LoadStage indexes it by each row's
	/// position in the stage table.
	/// </summary>
	public List<GameObject> listStage;
	
	IEnumerable<Stage> stage;
	IEnumerable<Base> info;
	List<Item> listItem;
	List<Vehicle> listVehicle;
	List<Bonus> listBonus;

	/// <summary>
	/// Play button's own X scale, which ZoomOutButton restores instead of the scale of 1 used for
	/// the other buttons.
	/// </summary>
	private float scaleButtonPlay;

	private int dataSound;

	private int soHoaHienCo;
	private int soEnergy;

	private float diemDen;
	public GameObject nenDuong;
	private tk2dSprite tkNenDuong;
	
	void Awake()
	{	
		// Selection starts on the last played stage; only the Play branch of ZoomDone copies the
		// selection back into Common.stage.
		Common.currentStage = Common.stage;

		canTouch = true;
		transTitleContent = stageContent.transform;
		sizeSwipe = 7.5f;
		helpScreen.SetActive(false);
		buttonClose.SetActive(false);
		popUp.SetActive(false);
		bonusPicture.SetActive(false);

		tkBtnPlay = buttonPlay.GetComponent<tk2dSprite>();
		tkBtnSound = buttonSound.GetComponent<tk2dSprite>();
		tkBtnAlbum = buttonAlbum.GetComponent<tk2dSprite>();
		tkBtnShop = buttonShop.GetComponent<tk2dSprite>();

		tkBackground = backGround.GetComponent<tk2dSprite>();

		boxBtnPlay = buttonPlay.GetComponent<BoxCollider2D>();
		boxBtnHelp = buttonHelp.GetComponent<BoxCollider2D>();
		boxBtnSound = buttonSound.GetComponent<BoxCollider2D>();
		boxBtnMoreGame = buttonMoreGame.GetComponent<BoxCollider2D>();
		boxBtnAlbum = buttonAlbum.GetComponent<PolygonCollider2D>();
		boxBtnShop = buttonShop.GetComponent<PolygonCollider2D>();
		boxBtnNext = btnNext.GetComponent<BoxCollider2D>();
		boxBtnPrevious = btnPrevious.GetComponent<BoxCollider2D>();
		boxBtnDebug = buttonDebug.GetComponent<BoxCollider2D>();

		tkNenDuong = nenDuong.GetComponent<tk2dSprite>();

		// Vehicle rows with Id 1 to 50; LoadData counts the captured ones among them.
		listVehicle = new List<Vehicle>((from p in Common.ds.ThongTinPhuongTien() where (p.Id > 0 && p.Id < 51) select p));

		listItem = new List<Item>((from p in Common.ds.ThongTinSanVat() where (p.Id > 0 && p.Id < 31) select p));

		
		// LoadStage must run before the ElementAt calls below because it assigns stage;
		// Common.stage counts from 1, so stage 3 reads element 2.
		LoadStage();
		ChangeStage(Common.stage);

		ChangeBackground(stage.ElementAt(Common.stage - 1).DestinationImageID);

		ChangeLane(stage.ElementAt(Common.stage - 1).RoadImageID);

		LoadData();
	}
	
	void Start ()
	{
		CON_SoundTitle.instance.PlaySoundBGTitle();

		// A SoundOn value of 1 unmutes and 0 mutes; any other value leaves the static flags as
		// they were, and they are still applied to the four players below.
		Common.amThanh = Common.ds.GetTableBase().SoundOn;
		dataSound = Common.amThanh;

		if(dataSound == 1)
		{
			CON_Sound.soundOff = false;
			CON_SoundPlay.soundOff = false;
			CON_SoundVehicle.soundOff = false;
			CON_SoundBatTinh.soundOff = false;
			tkBtnSound.SetSprite(0);

			CON_SoundTitle.instance.ResumeSoundBGTitle();
		}
		else if(dataSound == 0)
		{
			CON_Sound.soundOff = true;
			CON_SoundPlay.soundOff = true;
			CON_SoundVehicle.soundOff = true;
			CON_SoundBatTinh.soundOff = true;
			tkBtnSound.SetSprite(27);
			
			CON_SoundTitle.instance.PauseSoundBGTitle();
		}
		CON_Sound.instance.SoundOff(CON_Sound.soundOff);
		CON_SoundPlay.instance.SoundOff(CON_SoundPlay.soundOff);
		CON_SoundVehicle.instance.SoundOff(CON_SoundVehicle.soundOff);
		CON_SoundBatTinh.instance.SoundOff(CON_SoundBatTinh.soundOff);

		// Read after scene load so ZoomOutButton restores the play button's scale as placed in the
		// scene.
		scaleButtonPlay = buttonPlay.transform.localScale.x;
	}
	
	void Update ()
	{
		// Android back key: the help screen is closed first; otherwise the quit popup is toggled,
		// but only while the debug view is hidden.
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{	
			CON_Sound.instance.PlaySoundButtonCancel();
			if(helpScreen.activeSelf)
			{
				helpScreen.SetActive(false);
				canTouch = true;
				ManageButton(true);
				SetBackGroundBtnPlay();
			}
			else
			{
				if(popUp.activeSelf && Common.isShowDebug == false)
				{		
					popUp.SetActive(false);
					ManageButton(true);
					SetBackGroundBtnPlay();
				}
				else if(popUp.activeSelf == false && Common.isShowDebug == false)
				{
					popUp.SetActive(true);
					textNotice.gameObject.SetActive(true);
					textNotice.text = "Would you like to \nquit the game？";
					buttonYes.SetActive(true);
					buttonNo.SetActive(true);
					// ManageButton(false) activates buttonClose, so the line after this block
					// hides it again and the quit popup offers only Yes and No.
					ManageButton(false);
				}
			}
			buttonClose.SetActive(false);
			
		}
	}

	public void LoadStage()
	{
		stage = Common.ds.ThongTinCacManChoi();

		int currentStage = 0;

		foreach(Stage item in stage)
		{
			// Locked cards hide the map, show the pass-score text in a shifted position and a zero
			// best score.
			if(item.IsLock == 1)
			{
				listStage[currentStage].transform.FindChild("Map").gameObject.SetActive(false);
				listStage[currentStage].transform.FindChild("textDescription").GetComponent<TextMesh>().text = item.PassScoreTxt;
				listStage[currentStage].transform.FindChild("TextRoad").GetComponent<tk2dTextMesh>().text = string.Empty;
				listStage[currentStage].transform.FindChild("textBest").GetComponent<TextMesh>().text = "Best  0000 m";

				listStage[currentStage].transform.FindChild("textDescription").localPosition = new Vector3(-2.54f, -0.12f, 0);
			}
			else if(item.IsLock == 0)
			{
				listStage[currentStage].transform.FindChild("Map").gameObject.SetActive(true);
				listStage[currentStage].transform.FindChild("textDescription").GetComponent<TextMesh>().text = string.Empty;
				listStage[currentStage].transform.FindChild("TextRoad").GetComponent<tk2dTextMesh>().text = item.Description;
				// The best score is padded to four digits, so 42 shows as "Best  0042 m".
				listStage[currentStage].transform.FindChild("textBest").GetComponent<TextMesh>().text = "Best  " +  item.BestScore.ToString("0000") + " m";

				// Ends up holding the last unlocked stage in table order; with stages 1 to 3
				// unlocked it is 3.
				Const.LEVEL = currentStage + 1;
			}
			currentStage++;
		}
		
		// Needs stage and Common.currentStage set, so in Awake it runs after both are assigned.
		SetBackGroundBtnPlay();

	}

	public void LoadData()
	{		
		Common.energy = Common.ds.GetTableBase().Energy;
		Common.canhHoa = Common.ds.GetTableBase().Flower;
		
		soEnergy = Common.energy;
		soHoaHienCo = Common.canhHoa;
		// Only the displayed count is capped; Common.canhHoa keeps the full value, so 1500 flowers
		// show as "999".
		if(soHoaHienCo > 999)
			soHoaHienCo = 999;
			
		textSoLuongHoa.text = soHoaHienCo.ToString();
		// Energy is padded to three digits, so 7 shows as "ENERGY  007".
		textEnergy.text = "ENERGY  " + soEnergy.ToString("000");
		
		// Number of captured vehicles among those loaded in Awake, passed as the capture total
		// when asking for bonuses.
		int countBonus = listVehicle.Count(p => p.IsCapture == 1);
		listBonus = new List<Bonus>(Common.ds.getBonusByCapturePicTotal(countBonus, 0));
		
		// The bonus picture appears when at least one bonus row is returned; otherwise it stays
		// hidden as Awake left it.
		foreach(Bonus item in listBonus)
		{
			bonusPicture.SetActive(true);
		}
		
	}
	
	/// <summary>
	/// Puts card _stage at x 0, the next at 7.5 and the previous at -7.5, wrapping over indices 0
	/// to 7, so _stage 7 places index 0 to the right and 6 to the left; the loop then lays the
	/// first card still at the origin and the four after it at 15 to 45.
	/// </summary>
	private void ShowStage(int _stage)
	{

		int stageGreater_1 = 0;
		int stageSmaller_1 = 0;
		
		listStage[_stage].transform.localPosition = new Vector3(0f, 0.8f, 0);
		stageGreater_1 = _stage + 1;
		if(stageGreater_1 > 7)
			stageGreater_1 = 0;
		listStage[stageGreater_1].transform.localPosition = new Vector3(7.5f, 0.8f, 0);
		
		stageSmaller_1 = _stage - 1;
		if(stageSmaller_1 < 0)
			stageSmaller_1 = 7;
		listStage[stageSmaller_1].transform.localPosition = new Vector3(-7.5f, 0.8f, 0);
		
		for(int i = 0; i < listStage.Count; i++)
		{
			// Cards placed above have y 0.8, so only a card left exactly at the origin matches.
			if(listStage[i].transform.localPosition == Vector3.zero)
			{
				listStage[i].transform.localPosition = new Vector3(15f, 0.8f, 0);
				listStage[i + 1].transform.localPosition = new Vector3(22.5f, 0.8f, 0);
				listStage[i + 2].transform.localPosition = new Vector3(30f, 0.8f, 0);
				listStage[i + 3].transform.localPosition = new Vector3(37.5f, 0.8f, 0);
				listStage[i + 4].transform.localPosition = new Vector3(45f, 0.8f, 0);
				break;
			}
		}
	}
	
	/// <summary>
	/// Shifts the strip so stage n's card sits at x 0, using x = -(n - 1) * 7.5; stage 3 gives -15,
	/// and values outside 1 to 8 leave the strip where it is.
	/// </summary>
	private void ChangeStage(int _stage)
	{
		switch(_stage)
		{
		case 1:
			stageContent.transform.localPosition = new Vector3(0f, -0.55f, 0);
			break;
		case 2:
			stageContent.transform.localPosition = new Vector3(-7.5f, -0.55f, 0);
			break;
		case 3:
			stageContent.transform.localPosition = new Vector3(-15f, -0.55f, 0);
			break;
		case 4:
			stageContent.transform.localPosition = new Vector3(-22.5f, -0.55f, 0);
			break;
		case 5:
			stageContent.transform.localPosition = new Vector3(-30f, -0.55f, 0);
			break;
		case 6:
			stageContent.transform.localPosition = new Vector3(-37.5f, -0.55f, 0);
			break;
		case 7:
			stageContent.transform.localPosition = new Vector3(-45f, -0.55f, 0);
			break;
		case 8:
			stageContent.transform.localPosition = new Vector3(-52.5f, -0.55f, 0);
			break;
		}
	}
	
	private void SetBackGroundBtnPlay()
	{
		// A locked current stage shows sprite 14 and disables the Play collider so touches cannot
		// pick it; since ManageButton(true) re-enables that collider, callers run this method
		// after it.
		if(stage.ElementAt(Common.currentStage - 1).IsLock == 1)
		{
			tkBtnPlay.spriteId = 14;
			boxBtnPlay.enabled = false;
		}
		else if(stage.ElementAt(Common.currentStage - 1).IsLock == 0)
		{
			tkBtnPlay.spriteId = 26;
			boxBtnPlay.enabled = true;
		}
	}
	
	void OnEnable()
	{
		// Handlers are added on enable and removed on both disable and destroy; removing a handler
		// that is no longer in a delegate's list has no effect.
		EasyTouch.On_TouchStart += On_TouchStart;
		EasyTouch.On_TouchDown += On_TouchDown;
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
		EasyTouch.On_TouchStart -= On_TouchStart;
		EasyTouch.On_TouchDown -= On_TouchDown;
		EasyTouch.On_TouchUp -= On_TouchUp;
	}

	public void On_TouchStart(Gesture gesture)
	{
		if(Common.isShowDebug == false)
		{
			// The strip position is recorded at every touch start so slide targets are measured
			// from where it rests.
			posXTitle = transTitleContent.position.x;
			// Next, Previous, More Games and Sound require canTouch; Play, Help, Album, Shop,
			// Close, Yes and No do not.
			if(gesture.pickedObject == btnNext && canTouch)
			{
				CON_Sound.instance.PlaySoundSESlide();
				
				ZoomInButton(btnNext, 9);
			}
			else if(gesture.pickedObject == btnPrevious && canTouch)
			{
				CON_Sound.instance.PlaySoundSESlide();
				
				ZoomInButton(btnPrevious, 10);
			}
			else if(gesture.pickedObject == buttonPlay)
			{
				CON_Sound.instance.PlaySoundButtonClickOK();
				
				ZoomInButton(buttonPlay, 1);
			}
			else if(gesture.pickedObject == buttonMoreGame && canTouch)
			{
				// Cleared at once so further taps are ignored until TouchDone sets it back after
				// the action.
				canTouch = false;
				CON_Sound.instance.PlaySoundButtonClickOK();
				
				ZoomInButton(buttonMoreGame, 2);
			}
			else if(gesture.pickedObject == buttonHelp)
			{
				CON_Sound.instance.PlaySoundButtonClickOK();
				
				ZoomInButton(buttonHelp, 3);
			}
			else if(gesture.pickedObject == buttonSound && canTouch)
			{
				canTouch = false;
				CON_Sound.instance.PlaySoundButtonClickOK();
				
				ZoomInButton(buttonSound, 4);
			}
			else if(gesture.pickedObject == buttonAlbum)
			{
				CON_Sound.instance.PlaySoundButtonClickOK();
				
				// Only the pressed sprite is set here; the scene change waits for On_TouchUp.
				tkBtnAlbum.SetSprite(12);
			}
			else if(gesture.pickedObject == buttonShop)
			{
				CON_Sound.instance.PlaySoundButtonClickOK();
				
				tkBtnShop.SetSprite(2);
			}
			else if(gesture.pickedObject == buttonClose)
			{
				CON_Sound.instance.PlaySoundButtonCancel();
				ZoomInButton(buttonClose, 8);
			}
			else if(gesture.pickedObject == buttonYes)
			{
				CON_Sound.instance.PlaySoundButtonClickOK();
				ZoomInButton(buttonYes, 11);
			}
			else if(gesture.pickedObject == buttonNo)
			{
				CON_Sound.instance.PlaySoundButtonCancel();
				ZoomInButton(buttonNo, 12);
			}
		}
	}
	
	/// <summary>
	/// Keeps the pressed sprite on Album and Shop while the finger is held; the other listed
	/// buttons return without change.
	/// </summary>
	public void On_TouchDown(Gesture gesture)
	{
		if(gesture.pickedObject == buttonPlay)
		{
			return;
		}
		else if(gesture.pickedObject == buttonMoreGame ||
				gesture.pickedObject == buttonHelp ||
				gesture.pickedObject == buttonSound )
		{
			return;
		}
		else if(gesture.pickedObject == buttonAlbum)
		{
			tkBtnAlbum.SetSprite(12);
		}
		else if(gesture.pickedObject == buttonShop)
		{
			tkBtnShop.SetSprite(2);
		}
	}
	
	public void On_TouchUp(Gesture gesture)
	{

		// On release, the normal sprite comes back, the target scene name goes into Common.nameUI
		// and the UI_Load scene is loaded.
		if(gesture.pickedObject == buttonAlbum && Common.isShowDebug == false)
		{
			tkBtnAlbum.SetSprite(6);
			Common.nameUI = "UI_Album";
			Application.LoadLevel("UI_Load");
		}
		else if(gesture.pickedObject == buttonShop && Common.isShowDebug == false)
		{
			tkBtnShop.SetSprite(19);
			Common.nameUI = "UI_Shop";
			Application.LoadLevel("UI_Load");
		}
	}

	/// <summary>
	/// Called when a slide tween ends: records where the strip came to rest and accepts touches
	/// again.
	/// </summary>
	public void MoveDone()
	{
		posXTitle = transTitleContent.position.x;
		canTouch = true;
	}
	
	/// <summary>
	/// Waits half a second before accepting touches again after the more-games link or a sound
	/// toggle.
	/// </summary>
	public IEnumerator TouchDone()
	{
		yield return new WaitForSeconds(0.5f);
		canTouch = true;
	}

	void ZoomInButton(GameObject button, int _idButton)
	{
		idButton = _idButton;
		// The button grows to the zoom size and, when that tween completes, ZoomOutButton shrinks
		// it back.
		button.transform.DOScale(Const.ZOOM_BUTTON_SIZE_IN, Const.ZOOM_BUTTON_SPEED).OnComplete(ZoomOutButton);
	}
	
	void ZoomOutButton()
	{
		// Ids map to buttons as On_TouchStart assigns them: 1 to 4 and 8 to 12.
		GameObject tempBtn = null;
		if(idButton == 1)
		{
			tempBtn = buttonPlay;
		}
		else if(idButton == 2)
		{
			tempBtn = buttonMoreGame;
		}
		else if(idButton == 3)
		{
			tempBtn = buttonHelp;
		}
		else if(idButton == 4)
		{
			tempBtn = buttonSound;
		}
		else if(idButton == 8)
		{
			tempBtn = buttonClose;
		}
		else if(idButton == 9)
		{
			tempBtn = btnNext;
		}
		else if(idButton == 10)
		{
			tempBtn = btnPrevious;
		}
		else if(idButton == 11)
		{
			tempBtn = buttonYes;
		}
		else if(idButton == 12)
		{
			tempBtn = buttonNo;
		}
		
		if(idButton == 1)
		{
			// In DOTween a second OnComplete replaces the first, so ZoomDone is the callback that
			// runs when the shrink ends.
			tempBtn.transform.DOScaleX(scaleButtonPlay, Const.ZOOM_BUTTON_SPEED).OnComplete(ZoomOutButton).OnComplete(ZoomDone);
		}
		else
		{
			tempBtn.transform.DOScale(1f, Const.ZOOM_BUTTON_SPEED).OnComplete(ZoomOutButton).OnComplete(ZoomDone);
		}
	}
	
	void ZoomDone()
	{
		if(idButton == 1)
		{
			// Every running tween is killed before leaving the scene, and the selected stage is
			// committed to Common.stage for the play scene.
			DOTween.KillAll();
			CON_SoundTitle.instance.PauseSoundBGTitle();
			Common.stage = Common.currentStage;
			Common.nameUI = "UI_Play";
			Application.LoadLevel("UI_Load");
		}
		else if(idButton == 2)
		{
			if(Application.platform == RuntimePlatform.Android)
				Application.OpenURL(Common.LINK_MORE_GAME_ANDROID);
			
			else if(Application.platform == RuntimePlatform.IPhonePlayer)
				Application.OpenURL(Common.LINK_MORE_GAME_IOS);
			
			StartCoroutine(TouchDone());
		}
		else if(idButton == 3)
		{
			helpScreen.SetActive(true);
			canTouch = false;
			ManageButton(false);
		}
		else if(idButton == 4)
		{//0 : sound off, 1 : sound on 
			// All four flags flip together, the icon uses sprites 0 and 27 as in Start, and
			// UpdateSoundBase stores 1 or 0 as its first argument so Start reads the new setting
			// next time.
			if(CON_Sound.soundOff)
			{
				CON_Sound.soundOff = false;
				CON_SoundPlay.soundOff = false;
				CON_SoundVehicle.soundOff = false;
				CON_SoundBatTinh.soundOff = false;
				
				tkBtnSound.SetSprite(0);
				CON_SoundTitle.instance.ResumeSoundBGTitle();
				
				Common.ds.UpdateSoundBase(1, 1);
			}
			else
			{
				CON_Sound.soundOff = true;
				CON_SoundPlay.soundOff = true;
				CON_SoundVehicle.soundOff = true;
				CON_SoundBatTinh.soundOff = true;
				
				tkBtnSound.SetSprite(27);
				CON_SoundTitle.instance.PauseSoundBGTitle();
				
				Common.ds.UpdateSoundBase(0, 1);
			}
			
			CON_Sound.instance.SoundOff(CON_Sound.soundOff);
			CON_SoundPlay.instance.SoundOff(CON_SoundPlay.soundOff);
			CON_SoundVehicle.instance.SoundOff(CON_SoundVehicle.soundOff);
			CON_SoundBatTinh.instance.SoundOff(CON_SoundBatTinh.soundOff);
			
			StartCoroutine(TouchDone());
		}
		else if(idButton == 6)
		{
			StartCoroutine(TouchDone());
		}
		else if(idButton == 8)
		{
			if(helpScreen.activeSelf)
			{
				helpScreen.SetActive(false);
				canTouch = true;
			}

			// ManageButton(true) also hides buttonClose, and SetBackGroundBtnPlay then disables
			// Play again if the current stage is locked.
			ManageButton(true);
			SetBackGroundBtnPlay();
		}
		else if(idButton == 9 && canTouch)
		{
			canTouch = false;
			// At stage 2 the strip rests at -7.5, so Next moves it to -15 for stage 3; at stage 8
			// it rests at -52.5, and adding 52.5 brings it to 0 for stage 1.
			transTitleContent.DOMoveX(Common.currentStage == 8 ? posXTitle + 7 * sizeSwipe : posXTitle - sizeSwipe, 0.2f).OnComplete(MoveDone);
			// Stages are 1-based and wrap: 8 goes to 1 here and 1 goes to 8 on the previous
			// button, and the strip slides back across the cards to the first or last one.
			if(Common.currentStage == 8)
			{
				Common.currentStage = 1;
			}
			else
			{
				Common.currentStage ++;
			}

			// Background, lane and Play button switch at once, while the strip is still moving
			// during its 0.2 second tween.
			ChangeBackground(stage.ElementAt(Common.currentStage - 1).DestinationImageID);

			ChangeLane(stage.ElementAt(Common.currentStage - 1).RoadImageID);
			
			SetBackGroundBtnPlay();
		}
		else if(idButton == 10 && canTouch)
		{
			canTouch = false;
			// At stage 1 the strip rests at 0 and moves to -52.5, the card of stage 8; otherwise
			// it moves one card to the right.
			transTitleContent.DOMoveX(Common.currentStage == 1 ? posXTitle - 7 * sizeSwipe : posXTitle + sizeSwipe, 0.2f).OnComplete(MoveDone);
			if(Common.currentStage == 1)
			{
				Common.currentStage = 8;
			}
			else
			{
				Common.currentStage --;
			}

			ChangeBackground(stage.ElementAt(Common.currentStage - 1).DestinationImageID);

			ChangeLane(stage.ElementAt(Common.currentStage - 1).RoadImageID);

			SetBackGroundBtnPlay();
		}
		else if(idButton == 11 && canTouch)
		{
			// Yes on the quit popup ends the app; like No, it acts only while canTouch is set.
			Application.Quit();
		}
		else if(idButton == 12 && canTouch)
		{
			popUp.SetActive(false);
			textNotice.gameObject.SetActive(false);
			ManageButton(true);
			SetBackGroundBtnPlay();
		}
	}

	void ChangeBackground(int id)
	{
		tkBackground.spriteId = id;
	}

	void ChangeLane(int id)
	{
		tkNenDuong.spriteId = id;
	}

	/// <summary>
	/// Turns all nine button colliders on or off together and shows the close button exactly while
	/// they are off, as used for the help screen and the quit popup.
	/// </summary>
	public void ManageButton(bool isActive)
	{
		boxBtnAlbum.enabled = isActive;
		boxBtnHelp.enabled = isActive;
		boxBtnMoreGame.enabled = isActive;
		boxBtnPlay.enabled = isActive;
		boxBtnShop.enabled = isActive;
		boxBtnSound.enabled = isActive;
		boxBtnNext.enabled = isActive;
		boxBtnPrevious.enabled = isActive;
		boxBtnDebug.enabled = isActive;

		buttonClose.SetActive(!isActive);
	}
}
