/*
 * Maps one stage row for SQLite: scores, image IDs and an int lock flag, keyed by an
 * auto-incremented Id.
 */
using SQLite4Unity3d;

public class Stage  {
	[AutoIncrement, PrimaryKey]
	public int Id {get;set;}
	public string Description {get;set;}
	public string Name {get;set;}
	public int BestScore {get;set;}
	public int MapImageID {get;set;}
	public int DestinationImageID {get;set;}
	public int IsLock{get;set;}
	public int PassScore {get;set;}
	public string PassScoreTxt {get;set;}
	public int RoadImageID { get; set; }
}
