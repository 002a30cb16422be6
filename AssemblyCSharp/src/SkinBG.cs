/// <summary>
/// Background skins of the play screen, one per stage in stage order; the value is the sprite id
/// that CON_PlayScript sets.
/// </summary>
public enum SkinBG {
	Grass,
	Carpet,
	Dirt,
	PaperCutting,
	TablePiano,
	TableFood,
	TableBottle,
	TablePaint
}
