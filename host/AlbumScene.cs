// UI_Album: CON_Content_Album with its texts, stars, vehicle and text sprites, the bonus pop-up and
// the itemContent row prefab; the Interestitial on an object tagged UI_Album.
static partial class Scenes
{
	static void BuildAlbum()
	{
		MainCamera();
		var album = Script<CON_Content_Album>("CON_Content_Album");
		album.itemContent = RowPrefab("ID", "ItemName", "Row", "New");
		Popup("blackBG", "textPopUp", "buttonOK");
		Wire(album);
		Interstitial("UI_Album");
	}
}
