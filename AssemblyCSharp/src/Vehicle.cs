/*
 * Maps a vehicle row for SQLite4Unity3d with an auto-incremented key. Besides the names and text,
 * it holds int flags, StageId and SpeedId values, and float scale and position values.
 */
using SQLite4Unity3d;

public class Vehicle {

	[PrimaryKey, AutoIncrement]
	public int Id { get; set; }
	public string NameVN { get; set; }
	public string NameJP { get; set; }
	public string Description { get; set; }
	public string Hint { get; set; }

	public int IsNew { get; set;}

	public int IsCapture { get; set; }

	public int ImageID { get; set; }

	public int StageId { get; set; }

	public int IsRare { get; set; }

	public int Rare { get; set; }

	public int SpeedId { get; set; }

	/// <summary>
	/// The capture-prefixed fields below hold a second, separate set of these four scale and
	/// position values.
	/// </summary>
	public float ScaleX { get; set; }
	public float ScaleY { get; set; }

	public float PositionX { get; set; }
	public float PositionY { get; set; }

	public int IsCurrentCapture { get; set; }

	public int rate { get; set;}
	public int lineA { get; set;}
	public int lineB { get; set;}
	public int lineC { get; set;}
	public int lineD { get; set;}
	public int lineE { get; set;}
	public float captureScaleX { get; set; }
	public float captureScaleY { get; set; }
    public float capturePositionX { get; set; }
    public float capturePositionY { get; set; }
}
