/*
 * Game-wide state lives here as static fields that other classes read and overwrite directly, so
 * values are shared across scenes without any instance. Some lists start empty, while others, such
 * as listStage and listBase, stay null until something assigns them. The methods are stateless
 * lookups keyed by lane type or stage. TanSuatLan and LanAnToan return 0 for keys they do not
 * cover, while SoCNV returns its raw random roll.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SQLite4Unity3d;

public class Common {

	public static bool isBatTu=false;

	// Manage for Road
	public static int typeItemEnergy=0;
	public static int canhHoa=0;
	public static int resultManKetQua=1; //1: tat ca cac lan dung

	// Stage
	public static int stage=1;
	public static int currentStage=1; //id stage when in the game
	public static int quangDuong=0; // so luot  mennu lookup  
	public static int quangDuongHienThi=0; /// display for gui
	public static int quangDuongThucTe=0; /// luot actual
	/// <summary>
	/// Starting values; speed 0.15 and heal 5 match what DataService.resetData writes into
	/// Base.TocDo and Base.Heal.
	/// </summary>
	public static int energy=25;
	public static float speed=0.15f;
	public static float heal=5f;
	public static float addTimeBatTu=0f;
	public static bool startGame;
	public static bool isShowDialog=false;
	
	public static string LINK_FB_PICTURE_SHARE="http://games.example/vietnameseroad/vnrIcon.png";
	public static string LINK_FB_SHARE="http://games.example/vietnameseroad/vietnameseroad.html";

	public static string LINK_FB_NAME_SHARE="[VIETNAMESE ROAD] The impossible mission - go accord Vietnam street during rush hour. #cyvavel #vietnamese_road";
	public static string LINK_FB_DESCRIPTION_SHARE= "GAME Vietnamese Road";
	public static string TEXT_SHARE = "Share social game Vietnamese Road";
	
	public static string TEXT_TWITTER_NOT_INSTALLED = "Twitter \n is not installed";
	public static string TEXT_LINE_NOT_INSTALLED = "Line \n is not installed";
	
	public static string LINK_MORE_GAME_ANDROID="http://apps.example/appinfo/";
	public static string LINK_MORE_GAME_IOS="http://apps.example/appinfo/";

	// Shop
	public static int currentShopIndex=0;
	public static int oldColorShop=-1;
	public static int oldIdShop=-1;

	// Album
	public static int currentAlbumIndex=0;
	public static int oldColorAlbum=-1;
	public static int oldIdAlbum=-1;
	
	// List
	public static List<Stage> listStage;
	public static List<Item> listItem;
	public static List<Vehicle> listVechicle;
	public static List<Vector3> ds_LuuThuTu=new List<Vector3>(); //luu lai array[row][col] gan xe vao
	public static List<Vector3> ds_LuuPositionContent=new List<Vector3>(); //luu lai position cua content truoc khi bi mat
	public static List<int> ds_sttItemShow=new List<int>();
	public static List<Bonus> listBonus;
	public static List<Base> listBase;
	public static List<int> listLoaiLan=new List<int>();

	// GameObject
	public static List<GameObject> listOBJPhuongTien=new List<GameObject>();///all
	public static List<GameObject> listOBJPhuongTienDangChay=new List<GameObject>();///xe is running now,not destroy
	public static string nameUI="UI_Title";
	public static bool isBatTinh=false;
	public static int giamEnergy=1;
	public static bool isShowDebug=false;
	public static int idXeVaCham=0; // xe va cham vao xe nao
	public static bool checkLanDangDung=false;
	public static int firstVisibleItem=0;
	public static int lastVisibleItem=0;

	// Advertisement
	public static bool canShowAds=false;
	public static bool firtInGame=false;
	public static int ads=1;
	
	// Table manager
	public static DataService ds;
	public static List<Vehicle> listPhuongTien;
	public static bool isCurrentCapture=false;
	public static bool isClickButtonPause=false;
	public static List<float> listObjetIntLan=new List<float>();
	public static List<float> listPosXCanhHoa;
	public static float speedXeVaCham;
	public static int demXemQuangCao=0;
	public static int amThanh;/// enable sound
	
	/// <summary>
	/// Five x positions 1.5 apart and centred on 0, the same values as Const.arrLine.
	/// </summary>
	public static float[] listPositionItem =  new float[]{-3f , -1.5f ,0f , 1.5f , 3f};

	public static bool daoChieu=false;
	public static List<int> saveIDXe;///danh gia cac xe chay qua de check co ra duoc canh hoa hay ko

	/// <summary>
	/// Math.Round works on the widened double and sends ties to the even digit, so 1.25f gives 1.2,
	/// while 1.35f, stored slightly above 1.35, gives 1.4.
	/// </summary>
	public static float LamTron(float x){
		return (float)System.Math.Round(x, 1);
	}

	/// <summary>
	/// Lane types 1 and 3 return the fixed values 4 and 3. Types 2, 4 and 5 draw a float with
	/// Random.Range, which includes both bounds, so type 5 yields something from 2.5 to 4. Any
	/// other type returns 0.
	/// </summary>
	public static float TanSuatLan(int loaiLan){
		float tanSuat=0;
		if(loaiLan==1){
			tanSuat=4;
		}else if(loaiLan==2){
			tanSuat=UnityEngine.Random.Range(4f,5f);
		}else if(loaiLan==3){
			tanSuat=3;
		}else if(loaiLan==4){
			tanSuat=UnityEngine.Random.Range(3f,4f);
		}else if(loaiLan==5){
			tanSuat=UnityEngine.Random.Range(2.5f,4f);
		}
		return tanSuat;
	}

	/// <summary>
	/// Stages 1 to 4 map to 20, 25, 30 and 40, stages 5 to 8 repeat that sequence, and any other
	/// stage returns 0.
	/// </summary>
	public static int LanAnToan(int stage){
		int so=0;
		if(stage==1){
			so=20;
		}else if(stage==2){
			so=25;
		}else if(stage==3){
			so=30;
		}else if(stage==4){
			so=40;
		}else if(stage==5){
			so=20;
		}else if(stage==6){
			so=25;
		}else if(stage==7){
			so=30;
		}else if(stage==8){
			so=40;
		}

		return so;
	}

	/// <summary>
	/// Rolls an integer from 0 to 99, since the int overload of Random.Range excludes its upper
	/// bound, then buckets it by stage thresholds. Stage 1 gives 0 at 20%, 1 at 70% and 2 at 10%.
	/// For a stage outside 1 to 8, the raw roll itself is returned.
	/// </summary>
	public static int SoCNV(int stage){
		int so=UnityEngine.Random.Range(0,100);
		if (stage==1) {
			if (so < 20) {
				so = 0;
			} else if (so >= 20 && so < 90) {
				so = 1;
			} else {
				so = 2;
			}
		} else if (stage == 2) {
			if (so < 10) {
				so = 0;
			} else if (so >= 10 && so < 60) {
				so = 1;
			} else {
				so = 2;
			}
		} else if (stage == 3) {
			// Stage 3 never yields 0: 40% give 1, 50% give 2 and 10% give 3.
			if (so < 40) {
				so = 1;
			} else if (so >= 40 && so < 90) {
				so = 2;
			} else {
				so = 3;
			}
		} else if (stage == 4 || stage == 5 || stage == 6|| stage == 7|| stage == 8) {
			// Stages 4 to 8 share one split; for example, a roll of 65 falls in 60–89 and returns
			// 3.
			if (so < 20) {
				so = 1;
			} else if (so >= 20 && so < 60) {
				so = 2;
			} else if (so >= 60 && so < 90) {
				so = 3;
			} else {
				so = 4;
			}
		}
		return so;
	}
}
