/*
 * Maps an item row for SQLite4Unity3d with an auto-incremented integer key; flags such as
 * IsLocked, IsBought and isUsedOnce are stored as ints, not bools.
 */
using SQLite4Unity3d;

public class Item {

	[PrimaryKey, AutoIncrement]
	public int Id { get; set; }
	public string NameVN { get; set; }
	public string NameJP { get; set; }
	public string Description { get; set; }
	public string Hint { get; set; }

	public int IsLocked { get; set; }
	public int IsBought { get; set; }

	public int Price { get; set; }
	public int Energy { get; set; }
	public string Category { get; set; }
	public int UnLockStageId { get; set; }

	public int isUsedOnce { get; set; }

	public int EffectType { get; set; }
	public float TocDo { get; set; }
	public float Heal { get; set; }
	public float BatTu { get; set; }

}
