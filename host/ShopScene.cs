// UI_Shop: CON_Content_Shop with its texts and buttons, the buy and use pop-ups and the itemContent
// row prefab; the Interestitial on an object tagged UI_Shop. Also the helpers the album shares.
using UnityEngine;

static partial class Scenes
{
	static void BuildShop()
	{
		MainCamera();
		var shop = Script<CON_Content_Shop>("CON_Content_Shop");
		shop.itemContent = RowPrefab("ID", "ItemName", "Row", "Check", "textSoLuongCanThiet");
		Popup("blackBG", "textBuy", "textPlus", "buttonYes", "buttonNo", "buttonOK");
		Popup("popUpUse", "textUse", "buttonUseYes", "buttonUseNo", "buttonUseOk");
		Wire(shop);
		Hide(shop.buttonUse, shop.textBuy.gameObject, shop.textPlus.gameObject, shop.textUse.gameObject);
		Interstitial("UI_Shop");
	}

	/// <summary>A list row for Instantiate: Row is the touchable one, ID, ItemName and text* are texts.</summary>
	static GameObject RowPrefab(params string[] children)
	{
		var row = Obj("itemContent");
		foreach (var name in children)
			if (name == "Row") Button(name, row.transform);
			else if (name == "Check" || name == "New") Obj(name, row.transform);
			else Text<TextMesh>(name, row.transform);
		Engine.MakePrefab(row);
		return row;
	}

	/// <summary>A dialog with its texts (text*) and buttons, for Wire to find by name.</summary>
	static void Popup(string name, params string[] children)
	{
		var popup = Obj(name);
		foreach (var child in children)
			if (child.StartsWith("text")) Text<TextMesh>(child, popup.transform);
			else Button(child, popup.transform);
	}

	static void Interstitial(string tag) => new GameObject("Interestitial") { tag = tag }.AddComponent<Interestitial>();
}
