/*
 * Maps a named float speed value to a SQLite row with an auto-incremented key.
 */
using SQLite4Unity3d;

public class Speed {

	[AutoIncrement, PrimaryKey]
	public int Id {get;set;}
	public string Name {get;set;}
	public float Value {get;set;}

}
