/*
 * Handles the player character's pickups and its crashes with cars. During a game, each frame
 * casts three short lines (down, left, right) and handles at most one pickup, checked in order:
 * invincibility item, flower (+1), special flower (+10), energy item (+5 or +10). A picked object
 * is deactivated so later frames cannot count it again. Touching a car tagged "Xe" while not
 * invincible stops the player through CON_PlayScript and sets shared flags in Common that block
 * movement input. The TimeBatTu coroutine times the invincibility and clears Common.isBatTu at the
 * end.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class CON_NguoiChoiScript : MonoBehaviour {
	public GameObject batTinh;
	
	public TextMesh textCanhHoa;
	public Transform transTextCong1, transTextCong2, transTextCong3;
	
	public CON_PlayScript playScript;

	public GameObject effectItem;
	public GameObject effect_HasItem;
	public tk2dSpriteAnimator anim_Item;
	
	private Rigidbody2D rigidbody;
	public Transform lineEndLeft, lineStartLeft;
	public Transform lineStartRight, lineEndRight;
	public Transform lineStartDown, lineEndDown;
	
	private bool collisionSen;
	private bool collisionHop;
	private bool collisionEnergy;
	public RaycastHit2D tileHit; 
	
	public TextMesh txtText2;
	public Transform t1, t2;
	
	public tk2dSprite sprite;
	
	void Awake() {
		transTextCong1.gameObject.SetActive(false);
		rigidbody = GetComponent<Rigidbody2D>();
	}
	
	/// <summary>
	/// Linecast returns the first collider on each line. The lines are tried down, then left, then
	/// right, and the method stops at the first hit whose object name equals _nameObject exactly.
	/// tileHit keeps the last hit, so after a true result Update reads the matched object from it.
	/// </summary>
	bool CheckCollision(string _nameObject) {
		tileHit = new RaycastHit2D();
		tileHit = Physics2D.Linecast(lineStartDown.position, lineEndDown.position);
		if (tileHit.transform != null && tileHit.collider != null && tileHit.collider.gameObject.name.Equals(_nameObject)) {
			return true;
		}
		tileHit = new RaycastHit2D();
		tileHit = Physics2D.Linecast(lineStartLeft.position, lineEndLeft.position);
		if (tileHit.transform != null && tileHit.collider != null && tileHit.collider.gameObject.name.Equals(_nameObject)) {
			return true;
		}
		tileHit = new RaycastHit2D();
		tileHit = Physics2D.Linecast(lineStartRight.position, lineEndRight.position);
		if (tileHit.transform != null && tileHit.collider != null && tileHit.collider.gameObject.name.Equals(_nameObject)) {
			return true;
		}
		return false;
	}
	
	void Update () {
		if (Common.isBatTu) {
			// While invincible, the sprite gets a random tint every frame, which makes it flash.
			// Otherwise it is reset to white.
			sprite.color = new Color (Random.value, Random.value, Random.value, 1);
		}else {
			sprite.color = new Color (1, 1, 1, 1);
		}
		
		if (Common.startGame){
			// The item is ignored while isBatTinh is set after a crash.
			if (CheckCollision("Item_Bat_Tu") && !Common.isBatTinh){
				CON_Sound.instance.PlaySoundSEGetBox();
				Common.isBatTu = true;
				
				// Stopping before starting restarts the timer. A second item picked while already
				// invincible gives a full fresh duration instead of two overlapping timers.
				StopCoroutine("TimeBatTu");
				StartCoroutine("TimeBatTu");
				
				effect_HasItem.SetActive(true);
				effect_HasItem.transform.position = tileHit.transform.position;
				
				tileHit.collider.gameObject.SetActive(false);
				effectItem.SetActive(true);
			}
			else if (CheckCollision("CanhSen")){
				CON_Sound.instance.PlaySoundSEGetFlower();
				
				// Hiding the popup first resets one still showing from an earlier flower.
				if (transTextCong1.gameObject.activeInHierarchy) {
					transTextCong1.gameObject.SetActive(false);
				}
				transTextCong1.position = tileHit.collider.gameObject.transform.position;
				transTextCong1.gameObject.SetActive(true);
				// The "+" popup rises one unit over one second, then DoneText1 hides it.
				transTextCong1.DOMoveY(transTextCong1.position.y + 1, 1).OnComplete(DoneText1);
				transTextCong1.GetComponent<DG.Tweening.DOTweenAnimation>().DORestart();
				tileHit.collider.gameObject.SetActive(false);
				// The count is reloaded from the stored table before adding and is capped at 999.
				// For example, stored 995 plus 10 gives 1005, which becomes 999.
				Common.canhHoa = Common.ds.GetTableBase().Flower;
				Common.canhHoa ++;
				if (Common.canhHoa > 999) Common.canhHoa = 999;
				Common.ds.UpdateCanhSen(Common.canhHoa, 1);
				textCanhHoa.text = Common.canhHoa.ToString();
			}
			else if (CheckCollision("CanhSenSpecial")){
				CON_Sound.instance.PlaySoundSEGetFlower();
				
				if (transTextCong3.gameObject.activeInHierarchy) {
					transTextCong3.gameObject.SetActive(false);
				}
				transTextCong3.position = tileHit.collider.gameObject.transform.position;
				transTextCong3.gameObject.SetActive(true);
				transTextCong3.DOMoveY(transTextCong3.position.y + 1, 1).OnComplete(DoneText3);
				transTextCong3.GetComponent<DG.Tweening.DOTweenAnimation>().DORestart();
				tileHit.collider.gameObject.SetActive(false);
				Common.canhHoa = Common.ds.GetTableBase().Flower;
				Common.canhHoa += 10;
				if (Common.canhHoa > 999) Common.canhHoa = 999;
				Common.ds.UpdateCanhSen(Common.canhHoa, 1);
				textCanhHoa.text = Common.canhHoa.ToString();
			}
			else if (CheckCollision("Item_Energy")){
				CON_Sound.instance.PlaySoundSEGetItem();
				
				// The energy popup sits at a fixed local offset on the player, not at the item's
				// position.
				transTextCong2.localPosition = new Vector2 (-0.08f, -0.16f);
				int r = 0;
				// typeItemEnergy 1 gives 5. Any other value gives 10.
				if (Common.typeItemEnergy == 1) {
					txtText2.text = "+5";
					r = 5;
				} else {
					txtText2.text = "+10";
					r = 10;
				}
				// Energy is clamped to tongLuc. For example, with energy 95, r 10 and tongLuc 100:
				// 105 is not below 100, so energy becomes 100.
				if (Common.energy + r < CON_EnergyScript.tongLuc) {
					Common.energy = Common.energy + r;
				}else{
					Common.energy = CON_EnergyScript.tongLuc;
				}
				transTextCong2.gameObject.SetActive(true);
				// DoneText2 receives r but only hides the popup.
				transTextCong2.DOLocalMoveY(1, 1.5f).OnComplete(()=>DoneText2(r));
				transTextCong2.GetComponent<DG.Tweening.DOTweenAnimation>().DORestart();
				tileHit.collider.gameObject.SetActive(false);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Xe" && !Common.isBatTu) {
			playScript.DungDiChuyenNguoiChoiKhiVaCham(true);
			
			transform.DOLocalRotate(new Vector3(0, 0, 90), 0.15f, DG.Tweening.RotateMode.Fast);
			
			Common.idXeVaCham = other.gameObject.GetComponent<CON_XeScript>().idXe;
			Common.speedXeVaCham = other.gameObject.GetComponent<CON_XeScript>().tongThoiGianDi;
			// The lane index comes from the car's parent CON_LanScript and indexes
			// playScript.listLanScript.
			int id = other.transform.parent.GetComponent<CON_LanScript>().idLan;
			playScript.DungXuatHienXeKhiVaCham(id);
			playScript.NCNamNgang();
			playScript.listLanScript[id].LuuIDXeVaCham();
			// When the car is in a different lane from lanDangDung, TaoLaiXe is called on the
			// current lane, but only if the lane type at quangDuongHienThi - 2 is not 99 and that
			// lane has not already created a car.
			if (id != playScript.lanDangDung) {
				if (Common.listLoaiLan[Common.quangDuongHienThi - 2] != 99){
					if(!playScript.listLanScript[playScript.lanDangDung].daTaoXe){
						playScript.listLanScript[playScript.lanDangDung].TaoLaiXe(Common.quangDuongHienThi - 2);
					}
				}
			}
	
			// isBatTinh blocks item pickups in Update. canTouch false blocks movement input, while
			// the pause button stays usable.
			Common.isBatTinh = true;	
			CON_PlayScript.canTouch = false;
			CON_PlayScript.canTouchBtnPause = true;
			CON_SoundBatTinh.instance.PlaySoundVaCham();
			batTinh.SetActive(true);
		}
	}

	/// <summary>
	/// The player is invincible for 4 + addTimeBatTu seconds at the slow clip rate, then for 1 more
	/// second at 40 fps. For example, addTimeBatTu 2 gives 7 seconds in total.
	/// </summary>
	IEnumerator TimeBatTu(){
		anim_Item.ClipFps = 14.5f;
		StartCoroutine("WaitEnableEffect");
		yield return new WaitForSeconds(4 + Common.addTimeBatTu);
		anim_Item.ClipFps = 40;
		CON_SoundPlay.instance.ResumeSoundBGPlay();
		yield return new WaitForSeconds(1);
		effectItem.SetActive(false);
		anim_Item.ClipFps = 14.5f;
		Common.isBatTu = false;
	}
	
	/// <summary>
	/// 0.55 s after the pickup, the background music is paused and the overspeed sound plays.
	/// TimeBatTu resumes the music later.
	/// </summary>
	IEnumerator WaitEnableEffect(){
		yield return new WaitForSeconds(0.55f);
		CON_SoundPlay.instance.PauseSoundBGPlay();
		CON_Sound.instance.PlaySoundSEOverSpeed();
		effect_HasItem.SetActive(false);
	}
	
	void DoneText1(){
		transTextCong1.gameObject.SetActive(false);
	}
	
	void DoneText2(int r){
		transTextCong2.gameObject.SetActive(false);
	}

	void DoneText3(){
		transTextCong3.gameObject.SetActive(false);
	}
}
