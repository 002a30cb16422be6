/*
 * Row type for the Bonus table; Id auto-increments on insert.
 */
using UnityEngine;
using SQLite4Unity3d;

public class Bonus  {
	[PrimaryKey, AutoIncrement]
	public int Id { get; set; }
	public int PicTotal {get;set;}
	public int Prize {get;set;}
	public int IsReceive {get;set;}
}
