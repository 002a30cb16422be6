// UI_Title: the stage cards, the buttons and dialogs of CON_TitleScript, the debug panel, the
// banner ad, SetVibrato and testStatusBtn.
using System.Linq;
using UnityEngine;

static partial class Scenes
{
	static void BuildTitle()
	{
		MainCamera();
		var title = Script<CON_TitleScript>("CON_TitleScript");
		var stageContent = Obj("stageContent");
		title.stageContent = stageContent;
		title.listStage = Enumerable.Range(1, 8).Select(i => StageCard(i, stageContent.transform)).ToList();
		title.buttonAlbum = Obj("buttonAlbum");
		title.buttonShop = Obj("buttonShop");
		title.buttonAlbum.AddComponent<PolygonCollider2D>();
		title.buttonShop.AddComponent<PolygonCollider2D>();
		var popUp = Obj("popUp");
		title.popUp = popUp;
		title.textNotice = Text<TextMesh>("textNotice", popUp.transform);
		title.buttonYes = Button("buttonYes", popUp.transform);
		title.buttonNo = Button("buttonNo", popUp.transform);
		Wire(title);

		var debug = Script<CON_DEBUG>("CON_DEBUG");
		debug.objTitle = title.gameObject;
		debug.btn_Debug = title.buttonDebug;
		debug.textCachHoa = title.textSoLuongHoa;
		debug.textEnergy = title.textEnergy;
		DebugPanel(debug);

		Script<Ads>("Ads").Android_Banner = "YOUR_BANNER_AD_UNIT_ID";
		Script<SetVibrato>("SetVibrato");
		Script<testStatusBtn>("testStatusBtn");
	}

	// A card of the stage strip, with the children that LoadStage looks up.
	static GameObject StageCard(int stage, Transform strip)
	{
		var card = Obj("stage" + stage, strip, 7.5f * (stage - 1), 0.8f);
		Obj("Map", card.transform);
		Text<TextMesh>("textDescription", card.transform);
		Text<tk2dTextMesh>("TextRoad", card.transform);
		Text<TextMesh>("textBest", card.transform);
		return card;
	}
}
