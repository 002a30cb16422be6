public class Base  
{
	public string Id { get; set; }
	public int SoundOn {get;set;}
	public int Energy {get;set;}
	public int Flower {get;set;}
	public int Level {get;set;}
	public int ViewAds {get;set;}
	public int IsFirst {get;set;}
	//Speed 
	public float TocDo {get;set;}
	public float Heal {get;set;}
	public float BatTu {get;set;}
	// first use HealItem in the Game
	public int FirstUse {get;set;}///0 :first use 1: second use
}
