/*
 * Spawns moving vehicles along one lane and places static listTransCNV objects and obj_CanhSen at
 * fixed x slots. Start calls TaoTanSuatXeChay for the first lanes. It picks a vehicle type from
 * Common.quangDuong and Common.stage, then uses InvokeRepeating to run TaoXeChay every tanSuat
 * seconds. TaoXeChay takes an idle object from Common.listOBJPhuongTien, parents it to the lane,
 * starts it and moves it to Common.listOBJPhuongTienDangChay. The two DungTaoTanSuatXeChay methods
 * cancel that schedule, and so does Update once the game ends. TaoCNV and TaoSen share
 * listPosXCanhHoa, so a slot TaoCNV uses is removed before TaoSen picks one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class CON_LanScript : MonoBehaviour
{

	public int idLan;
	private float vSen { get; set; }
	public Transform[] listTransCNV;
	private float tanSuat;
	/// <summary>
	/// The five local x slots used by TaoCNV. CreateListPosCanhHoa fills listPosXCanhHoa with the
	/// same literal values, so List.Remove in TaoCNV finds a match by exact float equality.
	/// </summary>
	private float[] listPosXSetCNV = { -3f, -1.5f, 0, 1.5f, 3f };
	public TextMesh id;
	private int indextLan;
	private int idXe;
	private float tongTG;
	private Vehicle xeTemp;
	private bool isInvoke;
	public bool checkLanDangDung = false;
	/// <summary>
	/// Spawn positions (1..10) within each cycle of ten spawns at which the vehicle starts with
	/// ChayTamDung instead of Chay. TaoLanTamDung fills this list.
	/// </summary>
	protected List<int> dsSttXeTamDung;
	int id_prite_LanAnToan = 117;
	private Transform thisTransform;
	private bool xeHiem;
	private CON_PlayScript playScript;
	public GameObject obj_CanhSen;
	public GameObject obj_CanhSen_Special;
	private List<float> listPosXCanhHoa;
	private GameObject obj_Item_BatTu;
	private GameObject obj_Item_Energy;
	public tk2dSprite sprite;
	public List<tk2dSprite> listTk2d;
	public int spriteLan;
	/// <summary>
	/// Set on the first spawn. While it is true, TaoTanSuatXeChay and TaoLaiXe skip
	/// InvokeRepeating, so the lane does not get a second repeating schedule.
	/// </summary>
	private bool isLanDaXuatHienXe;
	public bool isHaveCVN;
	/// <summary>
	/// Sprite ids TaoCNV draws from at random. The first two are fixed and the last two are set per
	/// Common.stage in Awake; a stage outside 1..8 leaves the last two at 0.
	/// </summary>
	private int[] listIDImageCVN = new int[4];
	private CON_LanScript thisCs;
	public bool isRev;
	/// <summary>
	/// Chosen in TaoTanSuatXeChay from the parity of Const.SL_LOAD. It decides the spawn side, the
	/// facing and the speed formula in TaoXeChay.
	/// </summary>
	bool chan;
	int ad;
	/// <summary>
	/// Counts spawns from 1 to 10 and then wraps to 0. Each value is matched against
	/// dsSttXeTamDung.
	/// </summary>
	int demXeTrongLan;
	public bool daTaoXe;


	/// <summary>
	/// Caches references and fills listPosXCanhHoa and listIDImageCVN before Start, because Start's
	/// TaoCNV and TaoSen read them. An object tagged "Play" must exist, or the GetComponent call on
	/// null throws.
	/// </summary>
	void Awake()
	{
		
		for (int i = 0; i < listTransCNV.Length; i++) {
			listTransCNV[i].gameObject.SetActive (false);
		}
		thisCs = GetComponent<CON_LanScript> ();
		dsSttXeTamDung = new List<int> ();
		thisTransform = transform;
		playScript = GameObject.FindWithTag ("Play").GetComponent<CON_PlayScript> ();
		CreateListPosCanhHoa ();
		obj_Item_BatTu = GameObject.FindWithTag ("ItemBatTu");
		obj_Item_Energy = GameObject.FindWithTag ("ItemEnergy");
		listIDImageCVN [0] = 13;
		listIDImageCVN [1] = 14;
		// Stages 1/5, 2/6, 3/7 and 4/8 share the same image pairs.
		switch (Common.stage) {
		case 1:
			listIDImageCVN [2] = 12;
			listIDImageCVN [3] = 15;
			break;
		case 2:
			listIDImageCVN [2] = 122;
			listIDImageCVN [3] = 123;
			break;
		case 3:
			listIDImageCVN [2] = 121;
			listIDImageCVN [3] = 120;
			break;
		case 4:
			listIDImageCVN [2] = 118;
			listIDImageCVN [3] = 119;
			break;
		case 5:
			listIDImageCVN [2] = 12;
			listIDImageCVN [3] = 15;
			break;
		case 6:
			listIDImageCVN [2] = 122;
			listIDImageCVN [3] = 123;
			break;
		case 7:
			listIDImageCVN [2] = 121;
			listIDImageCVN [3] = 120;
			break;
		case 8:
			listIDImageCVN [2] = 118;
			listIDImageCVN [3] = 119;
			break;
		}
	}

	/// <summary>
	/// Lanes up to Const.SO_LAN_XE_CHAY_DAU start spawning at once. SL_LOAD is incremented after
	/// the call, so lane 0 reads parity 0 (chan true) and the next lane reads 1. TaoCNV runs before
	/// TaoSen so that its slots are already taken out of listPosXCanhHoa.
	/// </summary>
	void Start()
	{
		id.text = idLan + ": " + Common.listLoaiLan [idLan];
		if (idLan <= Const.SO_LAN_XE_CHAY_DAU) {
			TaoTanSuatXeChay (idLan);
			Const.SL_LOAD++;
		}
		if (Common.listLoaiLan [idLan] == 99) {
			TaoCNV ();
		}
		if (idLan == playScript.lanHoaSen) {
			TaoSen ();
		}
	
	
		// Both items are single tagged objects shared by all lanes, so each lane's Start hides
		// them again.
		obj_Item_BatTu.SetActive (false);
		obj_Item_Energy.SetActive (false);
		isLanDaXuatHienXe = false;
	}

	void OnEnable()
	{
	}

	/// <summary>
	/// The rate is read in steps of ten: rate 30 gives three distinct positions drawn from 1..10,
	/// since the int Random.Range upper bound is exclusive. A rate below 10 gives none. The rate
	/// must be at most 100, because only ten distinct values exist for the loop to collect.
	/// </summary>
	protected void TaoLanTamDung(int _xacSuatTamDung)
	{
		dsSttXeTamDung = new List<int> ();
		int soLanTamDung = _xacSuatTamDung / 10;
		while (dsSttXeTamDung.Count < soLanTamDung) {
			int temp = Random.Range (1, 11);
			bool check = dsSttXeTamDung.Exists (x => x == temp);
			if (!check) {
				dsSttXeTamDung.Add (temp);
			}
		}
	}

	public void ChangeImageLan()
	{
		sprite.spriteId = id_prite_LanAnToan;
	}

	/// <summary>
	/// Skips scheduling when (quangDuong + 3) is a multiple of LanAnToan(stage) and quangDuong is
	/// non-zero, or when the lane type is 98 or 99. For example, with laneSafe 5 and quangDuong 7,
	/// 10 % 5 == 0, so no vehicles spawn. Otherwise it sets the interval, the vehicle, the stop
	/// positions and the travel time, then starts the repeat.
	/// </summary>
	public void TaoTanSuatXeChay(int indextLan)
	{
		if (Const.SL_LOAD % 2 == 0) {
			chan = true;
		} else {
			chan = false;
		}

		this.indextLan = indextLan;
		id.text = indextLan + ": " + Common.listLoaiLan [indextLan];
		int laneSafe = Common.LanAnToan (Common.stage);
		if ((Common.quangDuong + 3) % laneSafe == 0 && Common.quangDuong != 0)
			return;
		int loaiLan = Common.listLoaiLan [indextLan];
		if (loaiLan == 98 || loaiLan == 99)
			return;
		tanSuat = Common.TanSuatLan (loaiLan);
		tanSuat = Common.LamTron (tanSuat);
		// TinhIDXe returns a 1-based index from 1 to 13, hence the idXe - 1 used on each stage
		// table.
		idXe = TinhIDXe (Common.quangDuong);

		// For a stage outside 1..8, the id stays 1.
		int idTemp = 1;
		switch (Common.stage) {
		case 1:
			idTemp = Const.LIST_ID_XE_STAGE_1 [idXe - 1];
			break;
		case 2:
			idTemp = Const.LIST_ID_XE_STAGE_2 [idXe - 1];
			break;
		case 3:
			idTemp = Const.LIST_ID_XE_STAGE_3 [idXe - 1];
			break;
		case 4:
			idTemp = Const.LIST_ID_XE_STAGE_4 [idXe - 1];
			break;
		case 5:
			idTemp = Const.LIST_ID_XE_STAGE_5 [idXe - 1];
			break;
		case 6:
			idTemp = Const.LIST_ID_XE_STAGE_6 [idXe - 1];
			break;
		case 7:
			idTemp = Const.LIST_ID_XE_STAGE_7 [idXe - 1];
			break;
		case 8:
			idTemp = Const.LIST_ID_XE_STAGE_8 [idXe - 1];
			break;
		default:
			break;
		}

		// Find returns null when no vehicle has this Id, and the rate read that follows then
		// throws.
		xeTemp = Common.listPhuongTien.Find (x => x.Id == idTemp);
		if (xeTemp.rate > 0) {
			TaoLanTamDung (xeTemp.rate);
		}
		// Used as the vehicle's total travel time. TaoXeChay divides the distance by it, and
		// TaoXeThuong waits this long plus one second.
		tongTG = Common.ds.GetVehicleSpeed (xeTemp.SpeedId).Value;
		// A delay of 0 makes the first spawn happen right away.
		if (!isLanDaXuatHienXe)
			InvokeRepeating("TaoXeChay", 0, tanSuat);
	}

	/// <summary>
	/// Repeats the vehicle choice of TaoTanSuatXeChay without its early returns, without the chan
	/// update and without scheduling. LuuIDXeVaCham uses it to replace xeTemp while the current
	/// schedule keeps running.
	/// </summary>
	void TaoLaiXeThuong()
	{
		
		int loaiLan = Common.listLoaiLan [indextLan];
		tanSuat = Common.TanSuatLan (loaiLan);
		tanSuat = Common.LamTron (tanSuat);
		idXe = TinhIDXe (Common.quangDuong);

		int idTemp = 1;
		switch (Common.stage) {
		case 1:
			idTemp = Const.LIST_ID_XE_STAGE_1 [idXe - 1];
			break;
		case 2:
			idTemp = Const.LIST_ID_XE_STAGE_2 [idXe - 1];
			break;
		case 3:
			idTemp = Const.LIST_ID_XE_STAGE_3 [idXe - 1];
			break;
		case 4:
			idTemp = Const.LIST_ID_XE_STAGE_4 [idXe - 1];
			break;
		case 5:
			idTemp = Const.LIST_ID_XE_STAGE_5 [idXe - 1];
			break;
		case 6:
			idTemp = Const.LIST_ID_XE_STAGE_6 [idXe - 1];
			break;
		case 7:
			idTemp = Const.LIST_ID_XE_STAGE_7 [idXe - 1];
			break;
		case 8:
			idTemp = Const.LIST_ID_XE_STAGE_8 [idXe - 1];
			break;
		default:
			break;
		}

		xeTemp = Common.listPhuongTien.Find (x => x.Id == idTemp);
		if (xeTemp.rate > 0) {
			TaoLanTamDung(xeTemp.rate);
		}
		tongTG = Common.ds.GetVehicleSpeed(xeTemp.SpeedId).Value;

	}

	/// <summary>
	/// Restarts spawning with the tanSuat and xeTemp chosen earlier. It does nothing if no vehicle
	/// was ever chosen. Unlike TaoTanSuatXeChay, its skip test also requires lane type 99.
	/// </summary>
	public void TaoLaiXe(int indextLan)
	{

		this.indextLan = indextLan;
		id.text = indextLan + ": " + Common.listLoaiLan [indextLan];
		int laneSafe = Common.LanAnToan (Common.stage);
		if ((Common.quangDuong + 3) % laneSafe == 0 && Common.quangDuong != 0 &&  Common.listLoaiLan[indextLan] == 99)
			return;
		if (!isLanDaXuatHienXe && xeTemp != null)
			InvokeRepeating("TaoXeChay", 0, tanSuat);
	}

	/// <summary>
	/// After a collision, the lane goes on spawning the collided vehicle Common.idXeVaCham. If
	/// either that id or this lane's last pick is in Const.listXeHiem, it makes a fresh regular
	/// pick instead.
	/// </summary>
	public void LuuIDXeVaCham()
	{
		bool checkXeHiem = Const.listXeHiem.Exists (element => element == Common.idXeVaCham);
		if (!xeHiem && !checkXeHiem) {
			xeTemp = Common.listPhuongTien.Find (x => x.Id == Common.idXeVaCham);
		} else {
			TaoLaiXeThuong ();
		}

	}
	/// <summary>
	/// Runs on each InvokeRepeating tick. A lane flagged isHaveCVN cancels its own invokes and
	/// coroutines and spawns nothing.
	/// </summary>
	public void TaoXeChay()
	{
		if (isHaveCVN) {
			StopAllCoroutines ();
			CancelInvoke ();
		}
		if (!isHaveCVN) {
			isLanDaXuatHienXe = true;
			daTaoXe = true;
			if (Common.listOBJPhuongTien.Count > 0) {

				// The counter is incremented before the check. With dsSttXeTamDung {2,5,9}, the
				// 2nd, 5th and 9th spawn of each ten use ChayTamDung; the reset after the 10th
				// makes the next spawn number 1.
				demXeTrongLan++;
				bool check = dsSttXeTamDung.Exists (x => x == demXeTrongLan);
				if (demXeTrongLan == 10) {
					demXeTrongLan = 0;
				}
				isInvoke = true;
				GameObject temp = null;
				// Takes the first inactive pool object whose tween is null or not playing.
				// Inactive objects whose tween is still playing are passed over.
				for (int i = 0; i < Common.listOBJPhuongTien.Count; i++) {
					if (!Common.listOBJPhuongTien [i].activeInHierarchy) {
						if (Common.listOBJPhuongTien [i].GetComponent<CON_XeScript> ().tween == null) {
							temp = Common.listOBJPhuongTien [i];
							break;
						} else {
							if (!Common.listOBJPhuongTien [i].GetComponent<CON_XeScript> ().tween.IsPlaying ()) {
								temp = Common.listOBJPhuongTien [i];
								break;
							}
							continue;
						}
					}
				}
				// With no free object, this tick spawns nothing, but demXeTrongLan has already
				// advanced.
				if (temp == null)
					return;
				// Parenting makes the spawn position local to the lane and lets
				// DungTaoTanSuatXeChay's child loop deactivate the vehicle.
				temp.transform.SetParent (this.transform);
				// The even-parity side starts at x = 4 with no rotation. The other side starts at
				// x = -4, rotated 180° about y, which mirrors the local axis.
				if (chan) {
					temp.name = "Xe";
					temp.transform.localRotation = Quaternion.Euler(0, 0, 0);
					temp.transform.localPosition = new Vector2 (4f, -0.75f);
				} else {
					temp.name = "Xe_2";
					temp.transform.localRotation = Quaternion.Euler(0, 180, 0);
					temp.transform.localPosition = new Vector2 (-4f, -0.75f);
				}
				temp.SetActive (true);
				if (temp.tag == "XeKhongChoDam") {
					temp.tag = "Xe";
				}
				CON_XeScript conTemp = temp.GetComponent<CON_XeScript> ();
				conTemp.dangBatTinh = false;
				conTemp.idXe = xeTemp.Id;
				conTemp.tongThoiGianDi = tongTG;
				conTemp.chan = chan;
				conTemp.viTriXuatPhat = temp.transform.localPosition.x;
				if (chan) {
					// Speed is the distance to x = -11 divided by the travel time. For example, x
					// = 4 with tongTG 5 gives (4 + 11) / 5 = 3. The mirrored case, -(-4) + 11,
					// covers the same 15 units.
					conTemp.vanTocXe = (temp.transform.localPosition.x - -11f) / conTemp.tongThoiGianDi;
				}else
					conTemp.vanTocXe = (-temp.transform.localPosition.x - -11f) / conTemp.tongThoiGianDi;
				conTemp.SetLayer (indextLan);
				conTemp.cs_Parent = thisCs;

				if (check && xeTemp.rate > 0) {
					conTemp.ChayTamDung (xeTemp);
				} else {
					conTemp.Chay ();
				}
				// Moving the object to the running list keeps later pool scans from choosing it
				// again.
				Common.listOBJPhuongTien.Remove (temp);
				Common.listOBJPhuongTienDangChay.Add (temp);
				// After a rare pick spawns once, the repeat is cancelled and TaoXeThuong later
				// makes a fresh pick.
				if (xeHiem) {
					CancelInvoke("TaoXeChay");
					isLanDaXuatHienXe = false;
					StartCoroutine ("TaoXeThuong");
				}
			}
		}
	}

	/// <summary>
	/// Waits the travel time plus one second, then lets TaoTanSuatXeChay choose again and
	/// reschedule. It is started by name so that DungTaoTanSuatXeChayVaCham can stop it by name.
	/// </summary>
	IEnumerator TaoXeThuong()
	{
		yield return new WaitForSeconds(tongTG + 1f);
		TaoTanSuatXeChay (indextLan);
	}

	/// <summary>
	/// Picks a 1-based vehicle index from the band of quangDuong + 3. Within a band the odds are
	/// 30/20/20/20/10% over five consecutive indices, starting at 1 for 0..24 and moving up one per
	/// band. For example, 60 becomes 63, which falls in 50..99, and a roll of 55 gives 5. From 200,
	/// a small share of rolls on 0..100 gives 11, 12 or 13, which sets xeHiem, unless the previous
	/// pick already set it. Values below -3 fall into the last branch. The bands from 100 to 199
	/// leave xeHiem unchanged.
	/// </summary>
	int TinhIDXe(int quangDuong)
	{
		int result = 1;
		int tempInt = 0;
		quangDuong += 3;
		if (quangDuong >= 0 && quangDuong <= 24) {

			tempInt = UnityEngine.Random.Range (0, 100);
			if (tempInt < 100) {
				xeHiem = false;
				tempInt = Random.Range (0, 100);
				if (tempInt < 30) {
					result = 1;
				} else if (tempInt >= 30 && tempInt < 50) {
					result = 2;
				} else if (tempInt >= 50 && tempInt < 70) {
					result = 3;
				} else if (tempInt >= 70 && tempInt < 90) {
					result = 4;
				} else if (tempInt >= 90 && tempInt < 100) {
					result = 5;
				}
			}
		} else if (quangDuong >= 25 && quangDuong <= 49) {
			tempInt = Random.Range (0, 100);
			xeHiem = false;
			if (tempInt < 30) {
				result = 2;
			} else if (tempInt >= 30 && tempInt < 50) {
				result = 3;
			} else if (tempInt >= 50 && tempInt < 70) {
				result = 4;
			} else if (tempInt >= 70 && tempInt < 90) {
				result = 5;
			} else if (tempInt >= 90 && tempInt < 100) {
				result = 6;
			}
		} else if (quangDuong >= 50 && quangDuong <= 99) {
			xeHiem = false;
			tempInt = Random.Range (0, 100);
			if (tempInt < 30) {
				result = 3;
			} else if (tempInt >= 30 && tempInt < 50) {
				result = 4;
			} else if (tempInt >= 50 && tempInt < 70) {
				result = 5;
			} else if (tempInt >= 70 && tempInt < 90) {
				result = 6;
			} else if (tempInt >= 90 && tempInt < 100) {
				result = 7;
			}
		} else if (quangDuong >= 100 && quangDuong <= 149) {
			tempInt = Random.Range (0, 100);
			if (tempInt < 30) {
				result = 4;
			} else if (tempInt >= 30 && tempInt < 50) {
				result = 5;
			} else if (tempInt >= 50 && tempInt < 70) {
				result = 6;
			} else if (tempInt >= 70 && tempInt < 90) {
				result = 7;
			} else if (tempInt >= 90 && tempInt < 100) {
				result = 8;
			}
		} else if (quangDuong >= 150 && quangDuong <= 199) {
			tempInt = Random.Range (0, 100);
			if (tempInt < 30) {
				result = 5;
			} else if (tempInt >= 30 && tempInt < 50) {
				result = 6;
			} else if (tempInt >= 50 && tempInt < 70) {
				result = 7;
			} else if (tempInt >= 70 && tempInt < 90) {
				result = 8;
			} else if (tempInt >= 90 && tempInt < 100) {
				result = 9;
			}
		} else if (quangDuong >= 200 && quangDuong <= 499) {
			// Random.Range(0, 101) yields 0..100, so rolls of 98, 99 and 100 (3 of 101) reach the
			// rare branch.
			tempInt = Random.Range (0, 101);
			if (tempInt < 98) {
				xeHiem = false;
				tempInt = Random.Range (0, 100);
				if (tempInt < 30) {
					result = 5;
				} else if (tempInt >= 30 && tempInt < 50) {
					result = 6;
				} else if (tempInt >= 50 && tempInt < 70) {
					result = 7;
				} else if (tempInt >= 70 && tempInt < 90) {
					result = 8;
				} else if (tempInt >= 90 && tempInt < 100) {
					result = 9;
				}

			} else
			if (!xeHiem) {
				tempInt = Random.Range (0, 10);
				xeHiem = true;
				if (tempInt < 5) {
					result = 11;
				} else {
					result = 12;
				}
			} else {
				result = 7;
				xeHiem = false;
			}
		} else {
			tempInt = Random.Range (0, 101);
			if (tempInt < 97) {
				xeHiem = false;
				tempInt = Random.Range (0, 100);
				if (tempInt < 30) {
					result = 6;
				} else if (tempInt >= 30 && tempInt < 50) {
					result = 7;
				} else if (tempInt >= 50 && tempInt < 70) {
					result = 8;
				} else if (tempInt >= 70 && tempInt < 90) {
					result = 9;
				} else if (tempInt >= 90 && tempInt < 100) {
					result = 10;
				}


			} else if (!xeHiem) {
				// Rolls of 0 and 1 give 11, and a roll of 2 gives 12. A roll of 3 gives 13 only
				// past a distance threshold: 1000 on stage 8 and 500 otherwise.
				tempInt = Random.Range (0, 4);
				xeHiem = true;
				if (tempInt < 2) {
					result = 11;
				} else if (tempInt == 2) {
					result = 12;
				} else {
					if(Common.stage == 8) {
					Debug.Log("A");
					result = ((Common.quangDuong <= 1000) ? 12 : 13);
					} else {
						result = ((Common.quangDuong <= 500) ? 12 : 13);
						Debug.Log(result);
					}

				}
			} else {
				result = 8;
				xeHiem = false;
			}
		}
		return result;
	}


	/// <summary>
	/// Hides the label while still refreshing its text.
	/// </summary>
	public void SetText(int indext)
	{
		id.gameObject.SetActive (false);
		id.text = indext + ": " + Common.listLoaiLan [indext];
	}

	/// <summary>
	/// Skips placement when (quangDuong + 6) is a multiple of LanAnToan(stage). Otherwise SoCNV
	/// gives a count from 1 to 4, and that many objects go to distinct slots, found by rejection
	/// loops. Each gets a random image from listIDImageCVN, and its slot is removed from
	/// listPosXCanhHoa. Any other count places nothing.
	/// </summary>
	public void TaoCNV()
	{
		int laneSafe = Common.LanAnToan (Common.stage);
		if ((Common.quangDuong + 6) % laneSafe == 0 && Common.quangDuong != 0)
			return;
		int loaiCVN = Common.SoCNV (Common.stage);
		int randomImage = 0;
		int randomPos = 0;
		if (loaiCVN == 1) {
			randomImage = UnityEngine.Random.Range (0, 4);
			randomPos = UnityEngine.Random.Range (0, 5);
			listPosXCanhHoa.Remove (listPosXSetCNV[randomPos]);
			listTransCNV [0].localPosition = new Vector2 (listPosXSetCNV[randomPos], 0f);
			// Records the world x, read after the local position is set, in the shared
			// Common.listObjetIntLan.
			Common.listObjetIntLan.Add (listTransCNV [0].position.x);
			listTransCNV[0].gameObject.GetComponent<tk2dSprite>().SetSprite(listIDImageCVN[randomImage]);
			listTransCNV [0].gameObject.SetActive (true);
			listTransCNV [1].gameObject.SetActive (false);
			listTransCNV [2].gameObject.SetActive (false);
			listTransCNV [3].gameObject.SetActive (false);
		}
		if (loaiCVN == 2) {
			randomImage = UnityEngine.Random.Range (0, 4);
			randomPos = UnityEngine.Random.Range (0, 5);
			listPosXCanhHoa.Remove (listPosXSetCNV[randomPos]);
			listTransCNV [0].localPosition = new Vector2 (listPosXSetCNV[randomPos], 0f);
			Common.listObjetIntLan.Add (listTransCNV [0].position.x);
			listTransCNV[0].gameObject.GetComponent<tk2dSprite>().SetSprite(listIDImageCVN[randomImage]);
			listTransCNV [0].gameObject.SetActive (true);
			randomImage = UnityEngine.Random.Range (0, 4);
			int randomTempPos = randomPos;
			while (randomTempPos == randomPos) {
				randomTempPos = UnityEngine.Random.Range (0, 5);
			}
			listPosXCanhHoa.Remove (listPosXSetCNV[randomTempPos]);
			listTransCNV [1].localPosition = new Vector2 (listPosXSetCNV[randomTempPos], 0f);
			Common.listObjetIntLan.Add (listTransCNV [1].position.x);
			listTransCNV[1].gameObject.GetComponent<tk2dSprite>().SetSprite(listIDImageCVN[randomImage]);
			listTransCNV [1].gameObject.SetActive (true);
			listTransCNV [2].gameObject.SetActive (false);
			listTransCNV [3].gameObject.SetActive (false);
		}
		if (loaiCVN == 3) {
			randomImage = UnityEngine.Random.Range (0, 4);
			randomPos = UnityEngine.Random.Range (0, 5);
			listPosXCanhHoa.Remove (listPosXSetCNV[randomPos]);
			listTransCNV [0].localPosition = new Vector2 (listPosXSetCNV[randomPos], 0f);
			Common.listObjetIntLan.Add (listTransCNV [0].position.x);
			listTransCNV[0].gameObject.GetComponent<tk2dSprite>().SetSprite(listIDImageCVN[randomImage]);
			listTransCNV [0].gameObject.SetActive (true);
			randomImage = UnityEngine.Random.Range (0, 4);
			int randomTempPos = randomPos;
			while (randomTempPos == randomPos) {
				randomTempPos = UnityEngine.Random.Range (0, 5);
			}
			listPosXCanhHoa.Remove (listPosXSetCNV[randomTempPos]);
			listTransCNV [1].localPosition = new Vector2 (listPosXSetCNV[randomTempPos], 0f);
			Common.listObjetIntLan.Add (listTransCNV [1].position.x);
			listTransCNV[1].gameObject.GetComponent<tk2dSprite>().SetSprite(listIDImageCVN[randomImage]);
			listTransCNV [1].gameObject.SetActive (true);
			randomImage = UnityEngine.Random.Range (0, 4);
			int randomTempPos2 = randomTempPos;
			while (randomTempPos2 == randomPos || randomTempPos2 == randomTempPos) {
				randomTempPos2 = UnityEngine.Random.Range (0, 5);
			}
			listPosXCanhHoa.Remove (listPosXSetCNV[randomTempPos2]);
			listTransCNV [2].localPosition = new Vector2 (listPosXSetCNV[randomTempPos2], 0f);
			Common.listObjetIntLan.Add (listTransCNV [2].position.x);
			listTransCNV[2].gameObject.GetComponent<tk2dSprite>().SetSprite(listIDImageCVN[randomImage]);
			listTransCNV [2].gameObject.SetActive (true);
			listTransCNV [3].gameObject.SetActive (false);
		}
		if (loaiCVN == 4) {
			randomImage = UnityEngine.Random.Range (0, 4);
			randomPos = UnityEngine.Random.Range (0, 5);
			listPosXCanhHoa.Remove (listPosXSetCNV [randomPos]);
			listTransCNV [0].localPosition = new Vector2 (listPosXSetCNV [randomPos], 0f);
			Common.listObjetIntLan.Add (listTransCNV [0].position.x);
			listTransCNV [0].gameObject.GetComponent<tk2dSprite> ().SetSprite (listIDImageCVN [randomImage]);
			listTransCNV [0].gameObject.SetActive (true);
			randomImage = UnityEngine.Random.Range (0, 4);
			int randomTempPos = randomPos;
			while (randomTempPos == randomPos) {
				randomTempPos = UnityEngine.Random.Range (0, 5);
			}
			listPosXCanhHoa.Remove (listPosXSetCNV [randomTempPos]);
			listTransCNV [1].localPosition = new Vector2 (listPosXSetCNV [randomTempPos], 0f);
			Common.listObjetIntLan.Add (listTransCNV [1].position.x);
			listTransCNV [1].gameObject.GetComponent<tk2dSprite> ().SetSprite (listIDImageCVN [randomImage]);
			listTransCNV [1].gameObject.SetActive (true);
			randomImage = UnityEngine.Random.Range (0, 4);
			int randomTempPos2 = randomTempPos;
			while (randomTempPos2 == randomPos || randomTempPos2 == randomTempPos) {
				randomTempPos2 = UnityEngine.Random.Range (0, 5);
			}
			listPosXCanhHoa.Remove (listPosXSetCNV [randomTempPos2]);
			listTransCNV [2].localPosition = new Vector2 (listPosXSetCNV [randomTempPos2], 0f);
			Common.listObjetIntLan.Add (listTransCNV [2].position.x);
			listTransCNV [2].gameObject.GetComponent<tk2dSprite> ().SetSprite (listIDImageCVN [randomImage]);
			listTransCNV [2].gameObject.SetActive (true);
			randomImage = UnityEngine.Random.Range (0, 4);
			int randomTempPos3 = randomTempPos2;
			while (randomTempPos3 == randomPos || randomTempPos3 == randomTempPos || randomTempPos3 == randomTempPos2) {
				randomTempPos3 = UnityEngine.Random.Range (0, 5);
			}
			listPosXCanhHoa.Remove (listPosXSetCNV [randomTempPos3]);
			listTransCNV [3].localPosition = new Vector2 (listPosXSetCNV [randomTempPos3], 0f);
			Common.listObjetIntLan.Add (listTransCNV [3].position.x);
			listTransCNV [3].gameObject.GetComponent<tk2dSprite> ().SetSprite (listIDImageCVN [randomImage]);
			listTransCNV [3].gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Places obj_CanhSen on a random remaining slot, remembers it in vSen and removes it. Any item
	/// at the same world position is hidden; Unity's Vector3 == compares approximately. After a
	/// removal the count is below five, so the list is rebuilt and holds all five slots again when
	/// the method returns.
	/// </summary>
	public void TaoSen()
	{
		if (listPosXCanhHoa.Count > 0) {
			int randomPos = Random.Range (0, listPosXCanhHoa.Count);
			obj_CanhSen.SetActive (true);
			obj_CanhSen.transform.localPosition = new Vector3 (listPosXCanhHoa [randomPos], obj_CanhSen.transform.localPosition.y, -1f);
			vSen = listPosXCanhHoa [randomPos];
			listPosXCanhHoa.RemoveAt (randomPos);

			if (obj_Item_BatTu.transform.position == obj_CanhSen.transform.position) {
				obj_Item_BatTu.SetActive (false);
			}
			if (obj_Item_Energy.transform.position == obj_CanhSen.transform.position) {
				obj_Item_Energy.SetActive (false);
			}

		}
		if (listPosXCanhHoa.Count < 5) {
			CreateListPosCanhHoa ();
		}
	}

	/// <summary>
	/// Retries until it finds a slot different from vSen, and borrows the y position from
	/// obj_CanhSen. The list must hold some value other than vSen; an empty list makes the index
	/// throw.
	/// </summary>
	public void TaoSenSpecial()
	{
		bool checkPos = false;
		int randomPos = 0;
		while (!checkPos) {
			checkPos = true;
			int temp = Random.Range (0, listPosXCanhHoa.Count);
			if (listPosXCanhHoa [temp] == vSen) {
				checkPos = false;
			}
			randomPos = temp;
		}
		obj_CanhSen_Special.SetActive (true);
		obj_CanhSen_Special.transform.localPosition = new Vector3 (listPosXCanhHoa [randomPos], obj_CanhSen.transform.localPosition.y, -1f);
	}

	/// <summary>
	/// Replaces the list rather than clearing it, which restores all five slots.
	/// </summary>
	public void CreateListPosCanhHoa()
	{
		listPosXCanhHoa = new List<float> ();
		listPosXCanhHoa.Add (-3f);
		listPosXCanhHoa.Add (-1.5f);
		listPosXCanhHoa.Add (0);
		listPosXCanhHoa.Add (1.5f);
		listPosXCanhHoa.Add (3f);

	}

	/// <summary>
	/// Cancels the schedule, clears the flags, and deactivates every child, including parented
	/// vehicles, the listTransCNV objects and the label. A pending TaoXeThuong is left running.
	/// </summary>
	public void DungTaoTanSuatXeChay()
	{
		isInvoke = false;
		daTaoXe = false;
		isLanDaXuatHienXe = false;
		CancelInvoke("TaoXeChay");
		foreach(Transform child in thisTransform){
			child.gameObject.SetActive(false);
		}

	}

	/// <summary>
	/// Cancels the schedule and the pending TaoXeThuong but leaves the children active.
	/// </summary>
	public void DungTaoTanSuatXeChayVaCham()
	{
		isInvoke = false;
		daTaoXe = false;
		isLanDaXuatHienXe = false;
		CancelInvoke("TaoXeChay");
		StopCoroutine ("TaoXeThuong");
	}

	public bool CheckInvokeRun()
	{

		return isInvoke;
	}

	/// <summary>
	/// Restores spriteLan, undoing ChangeImageLan, and parks the listTransCNV objects at x = 4,
	/// hidden. listPosXCanhHoa is not refilled here.
	/// </summary>
	public void ResetCNV()
	{
		sprite.spriteId = spriteLan;
		for (int i = 0; i < listTransCNV.Length; i++) {
			listTransCNV [i].localPosition = new Vector2 (4, listTransCNV[i].localPosition.y);
			listTransCNV [i].gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Cancels again on every frame while endGame holds, so schedules started after the end are
	/// stopped too.
	/// </summary>
	void Update()
	{
		if (playScript.endGame) {
			CancelInvoke ("TaoXeChay");
		}
	}
}
