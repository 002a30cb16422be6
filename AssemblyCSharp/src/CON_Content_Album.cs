/*
 * Shows the vehicle album screen: a scrolling list of up to 50 rows and a detail panel for the
 * selected vehicle. Awake builds the rows, fills them from the vehicle data and calls LoadData.
 * LoadData sets the photo counter, pays out picture-count bonuses and sets the background. Start
 * and On_TouchStart both fill the detail panel from the index held in Common.currentAlbumIndex.
 * Button taps run a scale-in, scale-out tween chain that ends in ZoomDone, which acts on the
 * button recorded in idButton. The static Common flags isShowDialog, oldIdAlbum and oldColorAlbum
 * are shared with other screens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;

public class CON_Content_Album : MonoBehaviour{
	
	public TextMesh textHint;
	public TextMesh textSoLuongAnh;
	public TextMesh textDescription;
	public TextMesh textName;
	public TextMesh textPopUp;
	public TextMesh textPicBonus;

	/// <summary>
	/// Holds vehicles with Id 1 to 50 in database order; row i and the detail panel both index into
	/// it.
	/// </summary>
	private List<Vehicle> listVehicle;
	/// <summary>
	/// Static, so every instance shares it; Awake replaces it with a fresh list each time it runs.
	/// </summary>
	public static List<Transform> listPositionContent;
	public List<GameObject> listStar;

	private tk2dSprite tkCheck;
	private tk2dSprite tkXe;
	private tk2dSprite tkBackground;
	private tk2dSprite tkTextSprite;
	private tk2dSprite tkTextSprite_2;

	public GameObject buttonBack;
	public GameObject xe;
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	public GameObject star4;
	public GameObject star5;
	public GameObject BG3;
	public GameObject itemContent;
	public GameObject blackBG;
	public GameObject buttonOK;
	public GameObject textSprite;
	public GameObject textSprite_2;
	/// <summary>
	/// Records which button started the current tween, 1 for back and 2 for OK, so the completion
	/// callbacks know what to do.
	/// </summary>
	private int idButton;
	
	private IEnumerable<Stage> stage;
	/// <summary>
	/// Position of the bonus popup currently on screen within listBonus; ZoomDone advances it on
	/// each OK press.
	/// </summary>
	private int countOK;
	private List<Bonus> listBonus;
	private IEnumerable<Base> info;
	private List<Bonus> listPicBonus;
	private int limitContent = 50; 
	/// <summary>
	/// Y offset for the next row; Awake lowers it by 1.13 after each row is placed.
	/// </summary>
	private float toaDoYitemContent = -0.22f;

	private int dataSound;

	/// <summary>
	/// Sets up the rows, the cached sprite components and the data before Start runs, so Start can
	/// use tkXe and listVehicle.
	/// </summary>
	public void Awake () {

		listPositionContent = new List<Transform>();
		blackBG.SetActive(false);
		// Rows stack downward 1.13 units apart: row 0 at y -0.22, row 1 at -1.35, row 49 at
		// -55.59.
		for(int i = 0; i < limitContent; i++) {
			GameObject obj = Instantiate (itemContent);
			obj.transform.parent = transform;
			obj.transform.localPosition = new Vector3(-3.1f, toaDoYitemContent, 0);
			listPositionContent.Add (obj.transform);
			toaDoYitemContent = toaDoYitemContent -1.13f;
		}


		// Keeps only Ids 1 to 50, matching the 50 rows built above.
		listVehicle = Common.ds.ThongTinPhuongTien().Where(p => p.Id > 0 && p.Id < 51).ToList ();
		for(var i = 0; i < listVehicle.Count; i++) {
			// Passes the vehicle's Id minus one, so CustomizeListObject reads listVehicle at that
			// index rather than at i.
			CustomizeListObject(listPositionContent[i], listVehicle[i].Id - 1);
		}

		tkXe = xe.GetComponent<tk2dSprite>();
		tkBackground = BG3.GetComponent<tk2dSprite>();
		tkTextSprite = textSprite.GetComponent<tk2dSprite>();
		tkTextSprite_2 = textSprite_2.GetComponent<tk2dSprite>();
		
		// Both text overlays start hidden; only ChangeTextSprite turns them on, for specific album
		// numbers.
		textSprite.SetActive(false);
		textSprite_2.SetActive(false);
		
		// Must come after tkBackground is fetched, because LoadData ends by calling
		// ChangeBackgroundAlbum.
		LoadData();
	}
	
	/// <summary>
	/// Fills the detail panel for Common.currentAlbumIndex, then applies the saved sound setting to
	/// every sound controller.
	/// </summary>
	void Start () {

		listStar = new List<GameObject>();
		int rare = listVehicle[Common.currentAlbumIndex].Rare;
		if (listVehicle[Common.currentAlbumIndex].IsCapture == 0) {
			// Ids are padded to two digits, so Id 7 shows as "07" and Id 12 stays "12".
			textName.text = (listVehicle[Common.currentAlbumIndex].Id.ToString().Length == 1 ? "0" + listVehicle[Common.currentAlbumIndex].Id.ToString () : listVehicle[Common.currentAlbumIndex].Id.ToString ()) + "   ? ? ? ? ? ? ? ? ? ? ? ?";
			textDescription.text = listVehicle [Common.currentAlbumIndex].Hint;
			// A vehicle not yet captured gets sprite 50 at a fixed scale and position instead of
			// its own image.
			tkXe.SetSprite(50);
			tkXe.scale = new Vector3(1f, 1f, 1);
			tkXe.transform.localPosition = new Vector3 (0, 2.385f, 0);
			star1.SetActive(false);
			star2.SetActive(false);
			star3.SetActive(false);
			star4.SetActive(false);
			star5.SetActive(false);
		} else if (listVehicle [Common.currentAlbumIndex].IsCapture == 1) {
			textName.text = (listVehicle [Common.currentAlbumIndex].Id.ToString().Length == 1 ? "0" + listVehicle [Common.currentAlbumIndex].Id.ToString () : listVehicle [Common.currentAlbumIndex].Id.ToString ()) + "   " + listVehicle [Common.currentAlbumIndex].NameJP;
			// Index 24 gets a smaller name font than the others.
			if(Common.currentAlbumIndex == 24)
				textName.fontSize = 23;
			else
				textName.fontSize = 24;

			textDescription.text = listVehicle [Common.currentAlbumIndex].Description;

			tkXe.gameObject.SetActive(true);
			tkXe.SetSprite(listVehicle [Common.currentAlbumIndex].ImageID);
			tkXe.scale = new Vector3 (listVehicle[Common.currentAlbumIndex].ScaleX, listVehicle[Common.currentAlbumIndex].ScaleY, 1);
			tkXe.transform.localPosition = new Vector3 (listVehicle[Common.currentAlbumIndex].PositionX, listVehicle[Common.currentAlbumIndex].PositionY, 0);

			textSprite.SetActive(false);
			textSprite_2.SetActive(false);
			// Takes a one-based album number, so index 31 becomes number 32.
			ChangeTextSprite(Common.currentAlbumIndex + 1);

			
			// The star count equals rare; a value outside 1 to 5 leaves the stars as they already
			// were.
			if (rare == 1) {
				star1.SetActive(true);
				star2.SetActive(false);
				star3.SetActive(false);
				star4.SetActive(false);
				star5.SetActive(false);
			} else if (rare == 2) {
				star1.SetActive(true);
				star2.SetActive(true);
				star3.SetActive(false);
				star4.SetActive(false);
				star5.SetActive(false);
			} else if (rare == 3) {
				star1.SetActive(true);
				star2.SetActive(true);
				star3.SetActive(true);
				star4.SetActive(false);
				star5.SetActive(false);
			} else if (rare == 4) {
				star1.SetActive(true);
				star2.SetActive(true);
				star3.SetActive(true);
				star4.SetActive(true);
				star5.SetActive(false);
			} else if (rare == 5) {
				star1.SetActive(true);
				star2.SetActive(true);
				star3.SetActive(true);
				star4.SetActive(true);
				star5.SetActive(true);
			}
		}

		CON_SoundTitle.instance.ResumeSoundBGTitle ();
		// SoundOn 1 unmutes all four controllers and resumes the title music, while 0 mutes them
		// and pauses it. Any other value leaves the static flags unchanged, but the SoundOff calls
		// below still apply them.
		Common.amThanh = Common.ds.GetTableBase().SoundOn;
		dataSound = Common.amThanh;
		if(dataSound == 1) {
			CON_Sound.soundOff = false;
			CON_SoundPlay.soundOff = false;
			CON_SoundVehicle.soundOff = false;
			CON_SoundBatTinh.soundOff = false;
			CON_SoundTitle.instance.ResumeSoundBGTitle();
			
		} else if(dataSound == 0) {
			CON_Sound.soundOff = true;
			CON_SoundPlay.soundOff = true;
			CON_SoundVehicle.soundOff = true;
			CON_SoundBatTinh.soundOff = true;
			CON_SoundTitle.instance.PauseSoundBGTitle();
		}
		
		CON_Sound.instance.SoundOff(CON_Sound.soundOff);
		CON_SoundPlay.instance.SoundOff(CON_SoundPlay.soundOff);
		CON_SoundVehicle.instance.SoundOff(CON_SoundVehicle.soundOff);
		CON_SoundBatTinh.instance.SoundOff(CON_SoundBatTinh.soundOff);

	}


	/// <summary>
	/// Updates the counter and bonus hint, grants any bonuses returned for the current photo count,
	/// and sets the stage background.
	/// </summary>
	public void LoadData () {
		//so luong anh hien tai
		var soLuongAnh = listVehicle.Count (p => p.IsCapture == 1);
		// The "00" format pads the count, so 7 captured shows "07/50".
		textSoLuongAnh.text = soLuongAnh.ToString ("00") + "/50";
		
		listBonus = Common.ds.getBonusByCapturePicTotal(soLuongAnh, 0).ToList();
		info = Common.ds.ThongTinBase ();
		
		// Each returned bonus adds its Prize to the Flower value of the first base record and is
		// marked with setIsReceiveBonus. It also opens the popup and sets isShowDialog, which
		// blocks row taps and the back button until the popup is dismissed.
		foreach(var e in listBonus) {	
			Common.ds.UpdateCanhSen(info.ElementAt(0).Flower + e.Prize, 1);
			Common.ds.setIsReceiveBonus(1, e.Id);
			blackBG.SetActive(true);
			// The popup starts on the first bonus; OK presses handled in ZoomDone step countOK
			// through the rest.
			textPopUp.text = "You just got " + listBonus.ElementAt(0).PicTotal + " photos! \n" + listBonus.ElementAt(0).Prize + " lotus flowers received";
			Common.isShowDialog = true;
		}
		
		listPicBonus = Common.ds.getPicTotalBonus().ToList();
		// Finds the first threshold at or above the current count. With 12 photos and a next
		// threshold of 15, the hint shows 3. Counts of exactly 5, 15 and 30 show fixed values
		// instead, and 50 hides both texts.
		for(var i = 0; i < listPicBonus.Count; i++) {
			if(soLuongAnh <= listPicBonus[i].PicTotal) {
				if(soLuongAnh == 5)
					textPicBonus.text = 10.ToString();
				else if(soLuongAnh == 15)
					textPicBonus.text = 15.ToString();
				else if(soLuongAnh == 30)
					textPicBonus.text = 20.ToString();
				else if(soLuongAnh == 50) {
					textPicBonus.gameObject.SetActive(false);
					textHint.gameObject.SetActive(false);
				} else
					textPicBonus.text = (listPicBonus[i].PicTotal - soLuongAnh) + "";
				// Set in every matched case, including 50, where the text object has just been
				// hidden.
				textHint.text = "MORE PHOTOS UNTIL FULL BONUS";
				break;
			}
		}
		
		stage = Common.ds.ThongTinCacManChoi ();
		// Common.stage is one-based, so stage 1 reads element 0.
		ChangeBackgroundAlbum(stage.ElementAt(Common.stage - 1).DestinationImageID);
	}


	/// <summary>
	/// Handles the Android back key. Without a dialog it goes to the loading scene with UI_Title as
	/// the target; with a dialog open it only closes the dialog. The flag is tested before it is
	/// cleared, so one press never does both.
	/// </summary>
	void Update() {
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyUp (KeyCode.Escape)) {
				if(!Common.isShowDialog) {
					Common.nameUI = "UI_Title";
					// Stops running tweens so no callback fires on objects destroyed by the scene
					// change.
					DG.Tweening.DOTween.KillAll (false);
					Application.LoadLevel ("UI_Load");
				}
				
				if(blackBG.activeSelf) {
					Common.isShowDialog = false;
					blackBG.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Fills one row through its child objects named ID, Row, ItemName and New. The row at
	/// Common.currentAlbumIndex gets sprite 5 and the blue text colour; other rows alternate sprite
	/// 1 on even indices and 10 on odd ones, with white text.
	/// </summary>
	private void CustomizeListObject(Transform contentRoot, int itemId){
		contentRoot.Find ("ID").GetComponent<TextMesh> ().text = listVehicle [itemId].Id.ToString().Length == 1 ? "0" + listVehicle [itemId].Id.ToString() : listVehicle [itemId].Id.ToString();
		if (itemId == Common.currentAlbumIndex) {
			contentRoot.Find ("Row").GetComponent<tk2dSprite> ().SetSprite (5);
			contentRoot.Find ("ID").GetComponent<TextMesh> ().color = new Color32 (70, 155, 175, 255);
			contentRoot.Find ("ItemName").GetComponent<TextMesh> ().color = new Color32 (70, 155, 175, 255);
	
		} else {
			if(itemId % 2 == 0) {
				contentRoot.Find ("Row").GetComponent<tk2dSprite> ().SetSprite (1);
			}
			else	{
				contentRoot.Find ("Row").GetComponent<tk2dSprite> ().SetSprite (10);
			}
			contentRoot.Find ("ID").GetComponent<TextMesh> ().color = new Color32(255, 255, 255, 255); ;
			contentRoot.Find ("ItemName").GetComponent<TextMesh> ().color =  new Color32(255, 255, 255, 255); ;
		}

		if (listVehicle[itemId].IsCapture == 0) {
			// Uncaptured vehicles show a placeholder name at font size 26.
			contentRoot.Find ("ItemName").GetComponent<TextMesh> ().text = "? ? ? ? ? ? ? ? ? ? ? ? ";
			contentRoot.Find ("ItemName").GetComponent<TextMesh> ().fontSize = 26;
		} else if (listVehicle[itemId].IsCapture == 1) {
			contentRoot.Find ("ItemName").GetComponent<TextMesh> ().text = listVehicle[itemId].NameJP.ToString ();
			// These indices use a smaller name font than the default of 28.
			if(itemId == 21 || itemId == 25 || itemId == 26 || itemId == 27 || itemId == 28)
				contentRoot.Find ("ItemName").GetComponent<TextMesh> ().fontSize = 25;
			else
				contentRoot.Find ("ItemName").GetComponent<TextMesh> ().fontSize = 28;
		}

		// The New marker follows the vehicle's IsNew flag; values other than 0 or 1 leave it
		// untouched.
		if (listVehicle [itemId].IsNew == 0) {
			contentRoot.Find ("New").gameObject.SetActive(false);
		} else if (listVehicle [itemId].IsNew == 1) {
			contentRoot.Find ("New").gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Subscribes to EasyTouch while enabled. OnDisable and OnDestroy both unsubscribe, and
	/// removing a handler that is no longer attached has no effect.
	/// </summary>
	void OnEnable(){
		EasyTouch.On_TouchStart += On_TouchStart;
		EasyTouch.On_TouchDown += On_TouchDown;
		EasyTouch.On_TouchUp += On_TouchUp;
	}
	
	void OnDisable(){
		UnsubscribeEvent();
	}

	
	public void OnDestroy() {
		UnsubscribeEvent();
	}
	
	public void UnsubscribeEvent(){
		EasyTouch.On_TouchStart-= On_TouchStart;
		EasyTouch.On_TouchDown -= On_TouchDown;
		EasyTouch.On_TouchUp -= On_TouchUp;
	}

	/// <summary>
	/// Ignored while a dialog is open. It finds the row whose Row child was touched, restores the
	/// previously highlighted row, highlights the new one and refills the detail panel as Start
	/// does.
	/// </summary>
	public void On_TouchStart (Gesture gesture) {
		if(!Common.isShowDialog) {
			for (int i = 0; i < listPositionContent.Count; i++) {
				if (gesture.pickedObject == listPositionContent[i].transform.Find("Row").gameObject) {
					CON_Sound.instance.PlaySoundSEChoose();
					// oldIdAlbum is -1 when no tap has been recorded; in that case row 0 is reset
					// to sprite 1, the even-row default.
					if(Common.oldIdAlbum != -1) {
						((listPositionContent[Common.oldIdAlbum]).transform.Find("Row")).GetComponent<tk2dSprite>().SetSprite(Common.oldColorAlbum);
						((listPositionContent[Common.oldIdAlbum]).transform.Find("ID")).GetComponent<TextMesh>().color = new Color32(255, 255, 255, 255);
						((listPositionContent[Common.oldIdAlbum]).transform.Find("ItemName")).GetComponent<TextMesh>().color = new Color32(255, 255, 255, 255);
					}
					else {
						((listPositionContent[0]).transform.Find("Row")).GetComponent<tk2dSprite>().SetSprite(1);
						((listPositionContent[0]).transform.Find("ID")).GetComponent<TextMesh>().color = new Color32(255, 255, 255, 255);
						((listPositionContent[0]).transform.Find("ItemName")).GetComponent<TextMesh>().color = new Color32(255, 255, 255, 255);
					}
					// Saves the row's current sprite before it is overwritten with 5, so the next
					// tap can restore it.
					Common.oldColorAlbum = (((listPositionContent[i]).transform.Find("Row")).GetComponent<tk2dSprite>().spriteId);
					((listPositionContent[i]).transform.Find("Row")).GetComponent<tk2dSprite>().SetSprite(5);
					((listPositionContent[i]).transform.Find("ID")).GetComponent<TextMesh>().color = new Color32(70, 155, 175, 255);
					((listPositionContent[i]).transform.Find("ItemName")).GetComponent<TextMesh>().color = new Color32(70, 155, 175, 255);
					// The index comes from the row's ID text: "07" parses to 7, giving index 6.
					// oldIdAlbum keeps the row position i.
					Common.currentAlbumIndex = int.Parse(((listPositionContent[i]).transform.Find("ID")).GetComponent<TextMesh>().text.ToString()) - 1;
					Common.oldIdAlbum = i;
			
					var rare = listVehicle[Common.currentAlbumIndex].Rare;
					if(listVehicle[Common.currentAlbumIndex].IsCapture == 0) {
						textName.text = (listVehicle [Common.currentAlbumIndex].Id.ToString().Length == 1 ? "0" + listVehicle [Common.currentAlbumIndex].Id.ToString () : listVehicle [Common.currentAlbumIndex].Id.ToString ()) + "   ? ? ? ? ? ? ? ? ? ? ? ?";
						textDescription.text = listVehicle [Common.currentAlbumIndex].Hint;
						tkXe.SetSprite(50);
						tkXe.scale = new Vector3(1f, 1f, 1);
						tkXe.transform.localPosition = new Vector3 (0, 2.385f, 0);
						star1.SetActive(false);
						star2.SetActive(false);
						star3.SetActive(false);
						star4.SetActive(false);
						star5.SetActive(false);
					} else if(listVehicle [Common.currentAlbumIndex].IsCapture == 1) {
						textName.text = (listVehicle [Common.currentAlbumIndex].Id.ToString().Length == 1 ? "0" + listVehicle [Common.currentAlbumIndex].Id.ToString () : listVehicle [Common.currentAlbumIndex].Id.ToString ()) + "   " + listVehicle [Common.currentAlbumIndex].NameJP;
						if(Common.currentAlbumIndex == 24)
							textName.fontSize = 23;
						else
							textName.fontSize = 24;

						textDescription.text = listVehicle [Common.currentAlbumIndex].Description;
						tkXe.SetSprite(listVehicle [Common.currentAlbumIndex].ImageID);
						tkXe.scale = new Vector3 (listVehicle[Common.currentAlbumIndex].ScaleX, listVehicle[Common.currentAlbumIndex].ScaleY, 1);
						tkXe.transform.localPosition = new Vector3 (listVehicle[Common.currentAlbumIndex].PositionX, listVehicle[Common.currentAlbumIndex].PositionY, 0);
			
						textSprite.SetActive(false);
						textSprite_2.SetActive(false);
						ChangeTextSprite(Common.currentAlbumIndex + 1);

			
						if (rare == 1) {
							star1.SetActive(true);
							star2.SetActive(false);
							star3.SetActive(false);
							star4.SetActive(false);
							star5.SetActive(false);
						} else if (rare == 2) {
							star1.SetActive(true);
							star2.SetActive(true);
							star3.SetActive(false);
							star4.SetActive(false);
							star5.SetActive(false);
						} else if (rare == 3) {
							star1.SetActive(true);
							star2.SetActive(true);
							star3.SetActive(true);
							star4.SetActive(false);
							star5.SetActive(false);
						} else if (rare == 4) {
							star1.SetActive(true);
							star2.SetActive(true);
							star3.SetActive(true);
							star4.SetActive(true);
							star5.SetActive(false);
						} else if (rare == 5) {
							star1.SetActive(true);
							star2.SetActive(true);
							star3.SetActive(true);
							star4.SetActive(true);
							star5.SetActive(true);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Subscribed but does nothing.
	/// </summary>
	public void On_TouchDown (Gesture gesture) {}

	/// <summary>
	/// Back responds only when no dialog is open, while OK responds at any time.
	/// </summary>
	public void On_TouchUp (Gesture gesture) {
		if (gesture.pickedObject == buttonBack && !Common.isShowDialog) {
			CON_Sound.instance.PlaySoundSEChoose();
			ZoomInButton (buttonBack, 1);
		} else if(gesture.pickedObject == buttonOK) {
			CON_Sound.instance.PlaySoundButtonClickOK();
			ZoomInButton(buttonOK, 2);
		}
	}
	
	/// <summary>
	/// Scales the button to the zoom size, then ZoomOutButton takes over once the tween finishes.
	/// </summary>
	private void ZoomInButton (GameObject button, int _idButton) {
		idButton = _idButton;
		button.transform.DOScale (Const.ZOOM_BUTTON_SIZE_IN, Const.ZOOM_BUTTON_SPEED).OnComplete (ZoomOutButton);
	}
	
	private void ZoomOutButton () {
		
		GameObject button = null;
		if(idButton == 1) 
			button = buttonBack;
		else if(idButton == 2)  
			button = buttonOK;

		// Scales back to 1; when that finishes, ZoomDone acts on the stored idButton.
		button.transform.DOScale (1.0f, Const.ZOOM_BUTTON_SPEED).OnComplete (ZoomOutButton).OnComplete(ZoomDone);
	}
	
	/// <summary>
	/// Back leaves for the loading scene. For OK with three bonuses, countOK goes 0 to 1 to 2 on
	/// the first two presses, each showing the next bonus; the third press, with countOK equal to
	/// Count - 1, closes the popup.
	/// </summary>
	private void ZoomDone () {
		if(idButton == 1) {
			Common.nameUI = "UI_Title";
			DG.Tweening.DOTween.KillAll (false);
			Application.LoadLevel ("UI_Load");
		}
		else if(idButton == 2) {
			if(countOK == listBonus.Count - 1){
				blackBG.SetActive(false);
				Common.isShowDialog = false;
			} else {
				countOK++;
				textPopUp.text = "You just got " + listBonus.ElementAt(countOK).PicTotal + " photos! \n" + listBonus.ElementAt(countOK).Prize + " lotus flowers received";
			}
		}
	}

	/// <summary>
	/// Sets spriteId directly, switching the background image to that sprite.
	/// </summary>
	public void ChangeBackgroundAlbum(int id) {
		tkBackground.spriteId = id;
	}
	
	/// <summary>
	/// Takes the one-based album number. Callers hide both overlays first, so numbers without a
	/// case keep them hidden. Numbers 32 to 34 share one two-overlay layout, while 35 and 49 use
	/// only the first overlay.
	/// </summary>
	private void ChangeTextSprite(int id) {
		switch (id) {
		case 32:
			textSprite.SetActive(true);
			textSprite_2.SetActive(true);
			tkTextSprite.spriteId = 51;
			tkTextSprite_2.spriteId = 58;
			textSprite.transform.localPosition = new Vector3(-0.13f, 2.98f, 0);
			textSprite_2.transform.localPosition = new Vector3(0.25f, 3.47f, 0);
			break;
		case 33:
			textSprite.SetActive(true);
			textSprite_2.SetActive(true);
			tkTextSprite.spriteId = 51;
			tkTextSprite_2.spriteId = 58;
			textSprite.transform.localPosition = new Vector3(-0.13f, 2.98f, 0);
			textSprite_2.transform.localPosition = new Vector3(0.25f, 3.47f, 0);
			break;
		case 34:
			textSprite.SetActive(true);
			textSprite_2.SetActive(true);
			tkTextSprite.spriteId = 51;
			tkTextSprite_2.spriteId = 58;
			textSprite.transform.localPosition = new Vector3(-0.13f, 2.98f, 0);
			textSprite_2.transform.localPosition = new Vector3(0.25f, 3.47f, 0);
			break;
		case 35:
			textSprite.SetActive(true);
			tkTextSprite.spriteId = 54;
			textSprite.transform.localPosition = new Vector3(0.55f, 3f, 0);
			break;
		case 38:
			textSprite.SetActive(true);
			textSprite_2.SetActive(true);
			tkTextSprite.spriteId = 55;
			tkTextSprite_2.spriteId = 52;
			textSprite.transform.localPosition = new Vector3(0.75f, 2.98f, 0);
			textSprite_2.transform.localPosition = new Vector3(0.74f, 3.82f, 0);
			break;
		case 39:
			textSprite.SetActive(true);
			textSprite_2.SetActive(true);
			tkTextSprite.spriteId = 55;
			tkTextSprite_2.spriteId = 56;
			textSprite.transform.localPosition = new Vector3(0.75f, 2.98f, 0);
			textSprite_2.transform.localPosition = new Vector3(0.74f, 3.84f, 0);
			break;
		case 49:
			textSprite.SetActive(true);
			tkTextSprite.spriteId = 57;
			textSprite.transform.localPosition = new Vector3(0.82f, 3.54f, 0);
			break;
		default:
			break;
		}
	}
}
