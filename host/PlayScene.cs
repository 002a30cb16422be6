// UI_Play: the road and its lanes, the player with its probes, the two items, the energy clock, the
// countdown, the stun overlay, the pause screen and its dialogs, and the photo slide. The lane and
// vehicle prefabs are outside the scene; CON_PlayScript makes the copies. Geometry: design.md,
// "Play geometry" (the CNV probe ahead reaches -1.8, so that it meets a CNV of the next lane).
using DG.Tweening;
using UnityEngine;

static partial class Scenes
{
	static void BuildPlay()
	{
		MainCamera();
		var play = Script<CON_PlayScript>("CON_PlayScript");
		play.gameObject.tag = "Play";
		Script<CON_ThietLapLanScript>("CON_ThietLapLanScript");
		play.transBGLan = new GameObject("transBGLan").transform;
		play.lanxePrefab = LanePrefab();
		play.xePrefab = VehiclePrefab();
		play.obj_Item_BatTu = Item("Item_Bat_Tu", "ItemBatTu");
		play.obj_Item_Energy = Item("Item_Energy", "ItemEnergy");
		play.anim_Item_Energy = play.obj_Item_Energy.GetComponent<tk2dSpriteAnimator>();
		play.sprite_Item_Energy = play.obj_Item_Energy.GetComponent<tk2dSprite>();

		var player = Player();
		play.nguoiChoi = player.gameObject;
		play.arrTransLineStart = new[] { Point("lineStartAhead", player.transform, 0, -1.2f) };
		play.arrTransLineEnd = new[] { Point("lineEndAhead", player.transform, 0, -1.8f) };
		play.lineStartRigh = Point("lineStartRigh", player.transform, 0.2f, -0.5f);
		play.lineEndRigh = Point("lineEndRigh", player.transform, 0.9f, -0.5f);

		// The buttons are kept off the road, away from the player's probes.
		play.bgFooter = Obj("bgFooter", null, 0, -5);
		foreach (var name in new[] { "buttonSangTrai", "buttonLenTren", "buttonSangPhai" }) Button(name, play.bgFooter.transform);
		play.buttonPause = PauseButton("buttonPause", null, 3, 5);
		play.buttonPauseDOAnim = play.buttonPause.GetComponent<DOTweenAnimation>();
		play.helpScreen = Obj("helpScreen");
		play.buttonCloseHelp = Button("buttonCloseHelp", play.helpScreen.transform);
		play.pauseScreen = Obj("pauseScreen");
		foreach (var name in new[] { "buttonRePlay", "buttonReStart", "buttonQuit" }) PauseButton(name, play.pauseScreen.transform);
		play.textBestScore = Text<TextMesh>("textBestScore", play.pauseScreen.transform);
		play.textQuangDuong = Text<tk2dTextMesh>("textQuangDuong");

		var chupAnh = Script<CON_ChupAnhScript>("CON_ChupAnhScript");
		chupAnh.flash = Obj("flash");
		chupAnh.flash.AddComponent<DOTweenAnimation>();
		Slide(chupAnh, 1);
		Slide(chupAnh, 2);

		var batTinh = Script<CON_BatTinhScript>("batTinh");
		play.batTinh = batTinh.gameObject;
		Wire(batTinh, batTinh.transform);

		var batDau = Script<CON_BatDauScript>("batDauScreen");
		play.batDauScreen = batDau.gameObject;
		var energy = Script<CON_EnergyScript>("CON_EnergyScript");
		energy.transButtonPause = play.buttonPause.transform;
		Wire(energy);
		Wire(batDau, batDau.transform);
		Wire(player);
		Wire(play);

		var pause = Script<CON_PauseScript>("CON_PauseScript");
		pause.dialogReStart = Dialog("dialogReStart", "buttonYESRe", "buttonNORe");
		pause.dialogQuit = Dialog("dialogQuit", "buttonYESQ", "buttonNOQ");
		Wire(pause);

		Hide(play.helpScreen, play.batDauScreen, play.batTinh, chupAnh.flash, batDau.demSo1, batDau.demSo2, batDau.demSo3, batDau.demSoGo,
			player.effectItem, player.effect_HasItem, player.transTextCong2.gameObject, player.transTextCong3.gameObject);
	}

	// The player: a Rigidbody2D for trigger messages, its box, and the pick-up probes. It is on
	// layer 2 (Ignore Raycast), so that the probes that start inside its box don't hit it.
	static CON_NguoiChoiScript Player()
	{
		var player = Script<CON_NguoiChoiScript>("nguoiChoi");
		var go = player.gameObject;
		go.layer = 2;
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<tk2dSpriteAnimator>();
		var box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(0.6f, 1.2f);
		box.offset = new Vector2(0, -0.6f);
		player.sprite = go.GetComponent<tk2dSprite>();
		player.lineStartDown = Point("lineStartDown", go.transform, 0, -0.2f);
		player.lineEndDown = Point("lineEndDown", go.transform, 0, -1.0f);
		player.lineStartLeft = Point("lineStartLeft", go.transform, -0.2f, -0.5f);
		player.lineEndLeft = Point("lineEndLeft", go.transform, -0.9f, -0.5f);
		player.lineStartRight = Point("lineStartRight", go.transform, 0.2f, -0.5f);
		player.lineEndRight = Point("lineEndRight", go.transform, 0.9f, -0.5f);
		player.transTextCong1 = RisingText("transTextCong1");
		player.transTextCong2 = RisingText("transTextCong2");
		player.transTextCong3 = RisingText("transTextCong3");
		player.txtText2 = Text<TextMesh>("txtText2", player.transTextCong2);
		player.anim_Item = Obj("effectItem").AddComponent<tk2dSpriteAnimator>();
		return player;
	}

	// A lane: its sprite, four CNV obstacles, a petal and a special petal (hidden), and its id text.
	static GameObject LanePrefab()
	{
		var lane = Script<CON_LanScript>("lanxePrefab");
		lane.sprite = lane.GetComponent<tk2dSprite>();
		lane.listTransCNV = new Transform[4];
		for (int i = 0; i < 4; i++) lane.listTransCNV[i] = Box("CNV", lane.transform, 1, 1).transform;
		lane.obj_CanhSen = Box("CanhSen", lane.transform, 0.8f, 0.8f);
		lane.obj_CanhSen_Special = Box("CanhSenSpecial", lane.transform, 0.8f, 0.8f);
		lane.id = Text<TextMesh>("id", lane.transform);
		Hide(lane.obj_CanhSen, lane.obj_CanhSen_Special);
		Engine.MakePrefab(lane.gameObject);
		return lane.gameObject;
	}

	// A vehicle, inactive: its sprite, animator, renderer, box, two text sprites and the laugh.
	static GameObject VehiclePrefab()
	{
		var xe = Script<CON_XeScript>("xePrefab");
		xe.gameObject.AddComponent<tk2dSpriteAnimator>();
		xe.gameObject.AddComponent<Renderer>();
		xe.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(1.6f, 0.8f);
		xe.textSprite = Obj("textSprite", xe.transform);
		xe.textSprite_2 = Obj("textSprite_2", xe.transform);
		xe.objHaha = Obj("objHaha", xe.transform);
		xe.objHaha.AddComponent<tk2dSpriteAnimator>();
		Hide(xe.gameObject);
		Engine.MakePrefab(xe.gameObject);
		return xe.gameObject;
	}

	static GameObject Item(string name, string tag)
	{
		var item = Box(name, null, 0.8f, 0.8f);
		item.tag = tag;
		item.AddComponent<Rigidbody2D>();
		item.AddComponent<tk2dSpriteAnimator>();
		item.AddComponent<Con_ItemBonus_Manger>();
		return item;
	}

	// A "+1", "+5/+10" or "+10" that rises over a pick-up.
	static Transform RisingText(string name)
	{
		var popup = Obj(name);
		popup.AddComponent<DOTweenAnimation>();
		return popup.transform;
	}

	static GameObject Box(string name, Transform parent, float width, float height)
	{
		var go = Obj(name, parent);
		go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return go;
	}

	static Transform Point(string name, Transform parent, float x, float y)
	{
		var point = new GameObject(name).transform;
		point.SetParent(parent);
		point.localPosition = new Vector3(x, y, 0);
		return point;
	}

	// A button of the pause screen: DOTweenAnimation for its press, ButtonScale for its width.
	static GameObject PauseButton(string name, Transform parent, float x = 0, float y = 0)
	{
		var button = Button(name, parent, x, y);
		button.AddComponent<DOTweenAnimation>();
		button.AddComponent<ButtonScale>();
		return button;
	}

	// A confirm dialog with its two buttons, drawn on the Dialog sorting layer.
	static GameObject Dialog(string name, string yes, string no)
	{
		var dialog = Obj(name);
		dialog.AddComponent<Renderer>();
		dialog.AddComponent<SetLayerScript>().dialog = true;
		foreach (var button in new[] { yes, no }) Button(button, dialog.transform).AddComponent<DOTweenAnimation>();
		return dialog;
	}

	// Photo slide n: its place off screen, the vehicle's name, picture and "new" mark.
	static void Slide(CON_ChupAnhScript chupAnh, int n)
	{
		var slide = Obj("transSlide" + n, null, -4.65f, 1.5f * n).transform;
		var name = Text<TextMesh>("textTenXe" + n, slide);
		var picture = Obj("anhXe" + n, slide).GetComponent<tk2dSprite>();
		var iconNew = Obj("iconNew" + n, slide);
		if (n == 1) { chupAnh.transSlide1 = slide; chupAnh.textTenXe1 = name; chupAnh.anhXe1 = picture; chupAnh.iconNew1 = iconNew; }
		else { chupAnh.transSlide2 = slide; chupAnh.textTenXe2 = name; chupAnh.anhXe2 = picture; chupAnh.iconNew2 = iconNew; }
	}
}
