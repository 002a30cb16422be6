/*
 * Gameplay constants and shared settings. The const fields are fixed at compile time, while the
 * static ones, such as MOVE_SPEED and LEVEL, can be changed at runtime by any class. tyleWidth is
 * computed from the screen size once, when the class is first used.
 */
using UnityEngine;
using System.Collections.Generic;
using SQLite4Unity3d;


public class Const {


// float
	public const float MOVE_SIZE_X=0.5f;
	public const float MOVE_SIZE_Y=1.6625f;
	public const float MOVING_SIZE_Y=0.554f;
	public const float MOVE_SPEED_2=1.2f;
	public const float ZOOM_BUTTON_SIZE_IN=0.9f;
	public const float ZOOM_BUTTON_SPEED=0.1f;


	public static float MOVE_SPEED = 0.15f;
	public static float MOVE_SPEED_3 = 0.15f;
	public static float MOVE_SPEED_4 = 0.5f;
	
	// int
	public const int TONG_LANXE=9;

	public static int LEVEL = 0;
	public static int SO_LAN_XE_CHAY_DAU=3;

	// string
	public const string TEXT_STAGE = "Stage";
	public const string TEXT_ENERGY = "ENERGY";
	public static string TEXT_BACK_TITLE="ゲームを終了して\nメインメニューに\n戻りますか？";
	public static string TEXT_RESTART="ステージの最初から\nやり直しますか？";

	public static Vector3 thumbBtnPosition_Shop=Vector3.zero;
	public static Vector3 scrollPosition_Shop=Vector3.zero;
	public static Vector3 thumbBtnPosition_Album=Vector3.zero;
	public static Vector3 scrollPosition_Album=Vector3.zero;

	public static int adViewId;///admod

	// array
	public static float[] arrLine=new float[]{-3f , -1.5f ,0f , 1.5f , 3f};
	public static int SL_LOAD=0;

	/// <summary>
	/// Holds 24 IDs: the last three entries of each of the eight LIST_ID_XE_STAGE arrays, grouped
	/// by stage.
	/// </summary>
	public static List<int> listXeHiem=new List<int>(new int[] { 
		20,21,39,16,
		15,25,19,34,
		18,30,31,105,
		72,73,91,
		68,67,77,
		71,86,70,
		82,83,102
		
	});
// static
	public static float tyleWidth=Screen.height/1.77f/Screen.width;

	/// <summary>
	/// Each stage array holds 13 vehicle IDs, and the last three of every array also appear in
	/// listXeHiem.
	/// </summary>
	public static int[] LIST_ID_XE_STAGE_1={1,2,3,5,9,10,12,28,37,38,39,20,21}; 
	public static int[] LIST_ID_XE_STAGE_2={51,52,4,7,13,22,14,23,26,24,16,15,25}; 
	public static int[] LIST_ID_XE_STAGE_3={6,17,32,49,44,40,42,33,27,35,19,34,18}; 
	public static int[] LIST_ID_XE_STAGE_4={8,11,29,36,41,43,45,46,47,48,30,31,105}; 
	public static int[] LIST_ID_XE_STAGE_5={53,54,55,57,61,62,64,80,89,90,91,72,73}; 
	public static int[] LIST_ID_XE_STAGE_6={103,104,56,59,65,74,66,75,78,76,68,67,77}; 
	public static int[] LIST_ID_XE_STAGE_7={58,69,84,101,96,92,94,85,79,87,71,86,70}; 
	public static int[] LIST_ID_XE_STAGE_8={60,63,81,88,93,95,97,98,99,100,82,83,102}; 

}
