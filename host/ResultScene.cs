// UI_Result: the result screen (CON_ResultScript), the rewarded video (CON_UnityAdsScript), the
// debug panel, sharing (ShareSocial) and the dialogs of CON_MainCT and CON_Dialog, hidden at start.
using DG.Tweening;
using UnityEngine;

static partial class Scenes
{
	static void BuildResult()
	{
		MainCamera();
		// Made before CON_MainCT, so that its back key and touches see a dialog before CON_MainCT closes it.
		var result = Script<CON_ResultScript>("CON_ResultScript");
		var mainCT = Wire(Script<CON_MainCT>("CON_MainCT"));
		result.textAppNotInstalled = Text<TextMesh>("textAppNotInstalled", mainCT.dialogAppNotInstalled.transform);
		Wire(Script<CON_Dialog>("CON_Dialog"), mainCT.dialogLoginFail.transform);
		Wire(Script<ShareSocial>("ShareSocial"));
		Wire(result);
		Hide(mainCT.dialogNotConnectInternet, mainCT.dialogAppNotInstalled, mainCT.dialogLoginFail);

		var ads = Script<CON_UnityAdsScript>("CON_UnityAdsScript");
		ads.textPlus = Text<TextMesh>("textPlus");
		ads.textPlus.gameObject.AddComponent<DOTweenAnimation>();
		ads.canhHoa_05 = Script<tk2dSpriteAnimator>("canhHoa_05").gameObject;
		ads.canhHoa_10 = Script<tk2dSpriteAnimator>("canhHoa_10").gameObject;
		Wire(ads);
		Hide(ads.noAds);

		var debug = Script<CON_DebugResult>("CON_DebugResult");
		debug.btn_Debug = Button("buttonDebug");
		debug.objResult = result.gameObject;
		debug.objAds = ads.gameObject;
		debug.textCachHoa = ads.textSoLuongHoa;
		debug.textEnergy = ads.textEnergy;
		DebugPanel(debug);
	}
}
