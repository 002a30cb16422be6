/*
 * Opens a SQLite database in Application.persistentDataPath, copying it from the packaged assets
 * when missing, and exposes reads, inserts and parameterized UPDATEs over the Stage, Item,
 * Vehicle, Base, Bonus and Speed tables. Every method, static or instance, uses one static
 * connection set by the name-taking constructor, so that constructor must run first. updateDB
 * pushes the lists cached in Common back to the database row by row, so those lists must be loaded
 * beforehand.
 */
using System.Collections;

using System.Collections.Generic;
using SQLite4Unity3d;
using System.Linq;
using UnityEngine;
using System.IO;

public class DataService  {

	/// <summary>
	/// Shared by every method here; each run of the name-taking constructor replaces it.
	/// </summary>
	public static SQLiteConnection _connection;
	

	public static SQLiteConnection _connection_1;
	public int RoadImageID {get; set;}
	public int PassScore { get; set; }

	public string PassScoreTxt { get; set; }
	
	private int[] roadImageID = new int[]{31, 29, 32, 35, 34, 33, 30, 14};
	/// <summary>
	/// The database is copied from the packaged assets via a jar:file URL only when no file exists
	/// at the target path. An existing file, with its saved progress, is therefore never
	/// overwritten.
	/// </summary>
	public DataService(string DatabaseName){
		
		var dbPath = string.Format(@"{0}/{1}", Application.persistentDataPath, DatabaseName);
		if(!File.Exists(dbPath)){
			WWW loadDB = new WWW ("jar:file://" + Application.dataPath + "!/" + "assets/" + DatabaseName);
			// Spins until the request finishes, so the constructor blocks its caller until the
			// packaged bytes are available.
			while(!loadDB.isDone) {}
			// then save to Application.persistentDataPath
			File.WriteAllBytes(dbPath, loadDB.bytes);
		}
		_connection = new SQLiteConnection(dbPath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create, false);
	}

	/// <summary>
	/// Leaves the static connection untouched, so an instance made this way works only after the
	/// other constructor has run.
	/// </summary>
	public DataService(){}

	/// <summary>
	/// Issues one UPDATE per cached row, in the order Bonus, Stage, Item, Vehicle, Base. Only the
	/// columns passed to the UpdateTable methods are saved, so fields such as Base.SoundOn or
	/// Vehicle.IsNew changed in memory are not persisted here. There is no transaction, so a null
	/// list stops the loop with earlier tables already written.
	/// </summary>
	public static void updateDB() {
			for(int i=0;i<Common.listBonus.Count;i++){
				UpdateTableBonus(Common.listBonus[i].Id,Common.listBonus[i].IsReceive);
			}

			for(int i=0;i<Common.listStage.Count;i++){
				UpdateTableStage(Common.listStage[i].Id,Common.listStage[i].IsLock,Common.listStage[i].BestScore);
			}
			for(int i=0;i<Common.listItem.Count;i++){
				UpdateTableItem(Common.listItem[i].Id,Common.listItem[i].IsLocked,Common.listItem[i].IsBought);
			}	
			for(int i=0;i<Common.listVechicle.Count;i++){
				UpdateTableVehicle(Common.listVechicle[i].Id,Common.listVechicle[i].IsCapture);
			}	

			for(int i=0;i<Common.listBase.Count;i++){
				UpdateTableBase(Common.listBase[i].Id,Common.listBase[i].Flower,Common.listBase[i].Energy,Common.listBase[i].Level,Common.listBase[i].IsFirst);
			}
	}

	/// <summary>
	/// CreateTable only creates a table that is missing, so existing rows survive repeated calls.
	/// </summary>
	public void CreateDB() {
		_connection.CreateTable<Stage>();
		_connection.CreateTable<Item>();
		_connection.CreateTable<Vehicle>();
		_connection.CreateTable<Base>();
		_connection.CreateTable<Bonus>();
		_connection.CreateTable<Speed>();
	}

	/// <summary>
	/// Values bind to the ? markers in order, so the id goes last; an UPDATE yields no rows, and
	/// the returned list is discarded.
	/// </summary>
	public static void UpdateTableStage(int _id,int _IsLock, int _BestScore) {
		_connection.Query<Stage>("UPDATE Stage SET IsLock = ? ,BestScore=? WHERE Id = ?",_IsLock,_BestScore,_id);

	}

	public static void UpdateTableItem(int _id,int _IsLocked, int _IsBought) {
		_connection.Query<Item>("UPDATE Item SET IsLocked = ? ,IsBought=? WHERE Id = ?",_IsLocked,_IsBought,_id);
	}

	public static void UpdateTableVehicle(int _id,int _IsCapture) {
		_connection.Query<Vehicle>("UPDATE Vehicle SET IsCapture = ? WHERE Id = ?",_IsCapture,_id);

	}

	public static void UpdateTableBonus(int _id,int _IsReceive) {
		_connection.Query<Bonus>("UPDATE Bonus SET IsReceive = ? WHERE Id = ?",_IsReceive,_id);

	}

	public static void UpdateTableBase(string _id,int _Flower,int _Energy, int _Level, int _IsFirst) {
		_connection.Query<Base>("UPDATE Base SET Flower = ?,Energy = ?,Level = ?,IsFirst = ? WHERE Id = ?",_Flower,_Energy,_Level,_IsFirst,_id);
	}

	/// <summary>
	/// Table&lt;T&gt;() returns a lazy query; nothing is read until it is enumerated, and each
	/// enumeration runs the SELECT again.
	/// </summary>
	public IEnumerable<Vehicle> ThongTinPhuongTien () {
		return _connection.Table<Vehicle> ();
	}

	public IEnumerable<Item> ThongTinItem () {
		return _connection.Table<Item> ();
	}

	public IEnumerable<Bonus> ThongTinBonus () {
		return _connection.Table<Bonus> ();
	}

	public IEnumerable<Speed> ThongTinSpeed () {
		return _connection.Table<Speed> ();
	}
	
	public IEnumerable<Stage> ThongTinCacManChoi () {
		return _connection.Table<Stage> ();	
	}

	public IEnumerable<Base> ThongTinBase () {
		return _connection.Table<Base> ();	
	}

	public IEnumerable<Item> ThongTinSanVat () {
		return _connection.Table<Item>();
	}

	/// <summary>
	/// ElementAt(0) takes the first row of an unordered SELECT, and on an empty table it throws
	/// instead of returning null.
	/// </summary>
	public Base GetTableBase(){
		return _connection.Table<Base> ().ElementAt (0);
	}

	public Stage GetTableStage(){
		return _connection.Table<Stage> ().ElementAt (0);
	}

	public Bonus GetTableBonus(){
		return _connection.Table<Bonus> ().ElementAt (0);
	}

	/// <summary>
	/// Calling UpdateAllPhuongTienThanhCu first leaves this vehicle as the only row with
	/// IsCurrentCapture = 1.
	/// </summary>
	public void UpdatePhuongTienMoi(int _id) {
		_connection.Query<Vehicle>("UPDATE Vehicle SET IsNew = 1 , IsCapture=1, IsCurrentCapture = 1 WHERE Id = ?",_id);
	}

	/// <summary>
	/// Clears the current capture flag of all vehicles
	/// </summary>
	public void UpdateAllPhuongTienThanhCu() {
		_connection.Query<Vehicle>("UPDATE Vehicle SET IsCurrentCapture = 0");
	}

	public void UpdateIsNewPhuongTien(int _id) {
		_connection.Query<Vehicle>("UPDATE Vehicle SET IsNew = 0 WHERE Id = ?",_id);
	}

	/// <summary>
	/// For example, with _ID 7, a vehicle with IsNew 1 and IsCurrentCapture 0 is returned unless
	/// its Id is 7.
	/// </summary>
	public IEnumerable<Vehicle> SelectPhuongTienIsNew(int _ID) {
		return _connection.Query<Vehicle>("SELECT * from Vehicle WHERE IsNew = 1 and IsCurrentCapture = 0 AND Id!=?",_ID);
	}

	public void UpdateSanVatMoi(int _isBought,int _id) {
		_connection.Query<Item>("UPDATE Item SET IsBought = ? WHERE Id = ?", _isBought , _id);
	}

	/// <summary>
	/// ViewAds
	/// </summary>
	public void UpdateViewAds(int _viewAds,int _id) {
		_connection.Query<Base>("UPDATE Base SET ViewAds = ? WHERE Id = ?",_viewAds , _id);
	}

	/// <summary>
	/// Updates the energy base.
	/// </summary>
	/// <param name="_energy">Energy.</param>
	/// <param name="_id">Identifier.</param>
	public void UpdateEnergyBase(int _energy,int _id) {
		_connection.Query<Base>("UPDATE Base SET Energy = ? WHERE Id = ?",_energy , _id);
	}

	/// <summary>
	/// Updates the flower count.
	/// </summary>
	/// <param name="_flower">Flower.</param>
	/// <param name="_id">Identifier.</param>
	public void UpdateCanhSen(int _flower,int _id) {
		_connection.Query<Base>("UPDATE Base SET Flower = ? WHERE Id = ?",_flower , _id);
	}

	/// <summary>
	/// Update the sound base
	/// </summary>
	/// <param name="_sound">If set to 1 </param>
	/// <param name="_id">Identifier.</param>
	public void UpdateSoundBase(int _sound,int _id) {
		_connection.Query<Base>("UPDATE Base SET SoundOn = ? WHERE Id = ?",_sound , _id);
	}
	
	/// <summary>
	/// The Where lambda is translated into a SQL WHERE on StageId, so the filtering happens in the
	/// database.
	/// </summary>
	public IEnumerable<Vehicle> GetVehicleWithStage(int _stage) {

		return _connection.Table<Vehicle>().Where(v => v.StageId == _stage);
	}

	public void UpdateUnLockStage(int stage) {
		_connection.Query<Stage>("UPDATE Stage SET IsLock = 0 WHERE Id = ?",stage);
	}

	public void UpdateUnLockItem(int item) {
		_connection.Query<Item>("UPDATE Item SET IsLocked = 0 WHERE Id = ?",item);
	}

	/// <summary>
	/// Has no WHERE clause, so every Base row gets the value; UpdateFirstUseItem does the same.
	/// </summary>
	public void UpdateHelpScreen(int isFirst) {
		_connection.Query<Base>("UPDATE Base SET IsFirst = ?",isFirst);
		
	}
	public void UpdateBestScore(int bestScore,int stage) {
		_connection.Query<Stage>("UPDATE Stage SET BestScore = ? WHERE Id = ?",bestScore,stage);

	}
	public void UpdateUseItem(int _isUsedOnce,int _id) {
		_connection.Query<Item>("UPDATE Item SET isUsedOnce = ? WHERE Id = ?",_isUsedOnce, _id);
	}
	/// <summary>
	/// Update speed vehicle
	/// </summary>
	/// <param name="_tocDo">Toc do.</param>
	/// <param name="_id">Identifier.</param>
	public void UpdateSpeedBase(float _tocDo,int _id) {
		_connection.Query<Base>("UPDATE Base SET TocDo = ? WHERE Id = ?",_tocDo , _id);
	}

	/// <summary>
	/// Heal: 
	/// </summary>
	/// <param name="_heal">Heal.</param>
	/// <param name="_id">Identifier.</param>
	public void UpdateHealBase(float _heal,int _id) {
		_connection.Query<Base>("UPDATE Base SET Heal = ? WHERE Id = ?",_heal , _id);
	}

	public void UpdateTimeBatTu(float _batTu,int _id) {
		_connection.Query<Base>("UPDATE Base SET BatTu = ? WHERE Id = ?",_batTu , _id);
	}

	/// <summary>
	/// 0:first use 1:second use
	/// </summary>
	/// <param name="isFirstUse"></param>
	public void UpdateFirstUseItem(int isFirstUse) {
		_connection.Query<Base>("UPDATE Base SET FirstUse = ?",isFirstUse );
	}

	// CreateStage
	public Stage CreateStage(string _name, string _description, int _bestScore,
	                         int _mapImageID, int _destinationImage, int _isLock,int _passScore,string _passScoreTxt, int _roadImageId) {
		var Stage = new Stage{
			Name = _name,
			Description = _description,
			BestScore = _bestScore,
			MapImageID = _mapImageID,
			DestinationImageID = _destinationImage,
			IsLock = _isLock,
			PassScore = _passScore,
			PassScoreTxt = _passScoreTxt,
			RoadImageID=_roadImageId
		};
		_connection.Insert(Stage);
		return Stage;
	}


	// CreateItem
	public Item CreateItem(
		string _nameVn, string _nameJp, string _description, string _hint,
		int _isLock,int _isBought, int _price, int _energy,
		string _category, int _unLockStageId,int _isUsedOnce,
		int _effectType, float _tocDo, float _heal ,float _batTu) {
		var Item = new Item {
			NameVN=_nameVn,
			NameJP=_nameJp,
			Description=_description,
				Hint=_hint,
				IsLocked = _isLock,
			Price = _price,
			IsBought=_isBought,
			Energy = _energy,
			Category = _category,
			UnLockStageId = _unLockStageId,
			isUsedOnce= _isUsedOnce,
			EffectType=_effectType,
			TocDo=_tocDo,
			Heal=_heal,
			BatTu=_batTu
		};
		_connection.Insert(Item);
		return Item;
	}



	// CreateBonus
	public Bonus CreateBonus(int _picTotal, int _prize,int _isReceive) {
		var Bonus = new Bonus {
			PicTotal = _picTotal,
			Prize = _prize,
			IsReceive=_isReceive
		};
		// Bonus.Id is AutoIncrement, so Insert stores the generated key back into this object, and
		// the returned Bonus carries it.
		_connection.Insert(Bonus);
		return Bonus;
	}

	public Speed CreateSpeed(string _name,float _value) {
		var Speed = new Speed {
			Name = _name,
			Value = _value
		};
		_connection.Insert(Speed);
		return Speed;
	}


	// CreateBase
	public Base CreateBase(string _id , int _soundOn, int _energy,int _flower, int _level,int _viewAds, int _isFirst,
	                       float _tocDo, float _heal, float _batTu,int _firstUse) {
		var Base = new Base {
			Id = _id,
			SoundOn = _soundOn,
			Energy = _energy,
			Flower=_flower,
			Level = _level,
			ViewAds = _viewAds,
			IsFirst = _isFirst,
			TocDo=_tocDo,
			Heal=_heal,
			BatTu=_batTu,
			FirstUse=_firstUse
		};
		_connection.Insert(Base);
		return Base;
	}


	public Vehicle CreateVehicle(
		string _nameVn, string _name, string _description, string _hint, 
		int _isNew, int _isCaptured, int _imageID, int _stageID, 
		int _isRare, int _rare, int _speedld, float _scaleX, float _scaleY, 
		float _positionX, float _positionY, 
		int _isCapture, int _rate, 
		int _lineA, int _lineB, int _lineC, int _lineD, int _lineE,
		float _captureScaleX, float _captureScaleY,
		float _capturePositionX, float _capturePositionY
		) {
		// _isCaptured fills IsCapture, while _isCapture fills IsCurrentCapture, so callers must
		// keep these two similar parameters in their positions.
		var Vehicle = new Vehicle {
			NameVN=_nameVn,
			NameJP=_name,
			Description=_description,
			Hint=_hint, 
			IsNew = _isNew,
			IsCapture = _isCaptured, 
			ImageID = _imageID, 
			StageId = _stageID, 
			IsRare = _isRare,
			Rare = _rare,
			SpeedId = _speedld, 
			ScaleX = _scaleX, 
			ScaleY = _scaleY, 
			PositionX = _positionX, 
			PositionY = _positionY,
			IsCurrentCapture = _isCapture,
			rate=_rate,
			lineA=_lineA,
			lineB=_lineB,
			lineC=_lineC,
			lineD=_lineD,
			lineE=_lineE,
			captureScaleX=_captureScaleX,
			captureScaleY=_captureScaleY,
			capturePositionX=_capturePositionX,
			capturePositionY=_capturePositionY
		};
		_connection.Insert(Vehicle);
		return Vehicle;
		
	}



	/// <summary>
	/// Throws when no Speed row has that Id, since ElementAt(0) has nothing to return;
	/// GetVehicleWithID behaves the same.
	/// </summary>
	public Speed GetVehicleSpeed(int SpeedId) {
		return _connection.Table<Speed>().Where(sp => sp.Id == SpeedId).ElementAt(0);
	}

	public Vehicle GetVehicleWithID(int id) {
		return _connection.Table<Vehicle>().Where(ve => ve.Id == id).ElementAt(0);
	}

	/// <summary>
	/// Returns bonuses whose PicTotal threshold has been reached. With capturePicTotal 12 and
	/// isReceive 0, unreceived rows with PicTotal 5 or 10 come back, but a row with 15 does not.
	/// </summary>
	public IEnumerable<Bonus> getBonusByCapturePicTotal(int capturePicTotal, int isReceive) {
		return _connection.Query<Bonus>("select * from Bonus where PicTotal <= ? and IsReceive = ?;", capturePicTotal, isReceive);
	}

	public void setIsReceiveBonus(int isReceive, int bonusId) {
		_connection.Query<Bonus>("update Bonus set IsReceive = ? where Id = ?;", isReceive, bonusId);
	}

	/// <summary>
	/// Only the PicTotal column is selected, so the other properties of the returned Bonus objects
	/// keep their default values.
	/// </summary>
	public IEnumerable<Bonus> getPicTotalBonus() {
		return _connection.Query<Bonus>("select PicTotal from Bonus");
	}

	public IEnumerable<Stage> DebugUnLockStage(int idStage){
		return _connection.Query<Stage>("update Stage set IsLock=0 where Id=?",idStage);
	}
	
	/// <summary>
	/// Restores starting progress. Base keeps ViewAds and FirstUse, and vehicles keep
	/// IsCurrentCapture.
	/// </summary>
	public void resetData() {
		// reset Base
		_connection.Query<Base>("Update Base set SoundOn = 1, Energy = 20, Flower = 0, Level = 1, IsFirst = 1, TocDo = 0.15, Heal = 5, BatTu = 0");
		
		// reset Stage
		_connection.Query<Stage>("Update Stage set BestScore = 0;");
		// Stage 1 is not touched, so it stays as it was while stages 2 to 8 are locked.
		_connection.Query<Stage>("Update Stage set IsLock = 1 where Id BETWEEN 2 and 8;");
		
		// reset Vehicle
		_connection.Query<Vehicle>("Update Vehicle set IsNew = 0, IsCapture = 0;");
		
		// reset Item
		_connection.Query<Item>("Update Item set IsBought = 0, IsLocked = 1, isUsedOnce = 0 where Id BETWEEN 5 and 28;");
		// Items 1 to 4 and 29 to 30 end unlocked but unbought, and their isUsedOnce is left
		// unchanged.
		_connection.Query<Item>("Update Item set IsBought = 0, IsLocked = 0 where Id BETWEEN 1 and 4;");
		_connection.Query<Item>("Update Item set IsBought = 0, IsLocked = 0 where Id BETWEEN 29 and 30;");
		
		// reset Bonus
		_connection.Query<Bonus>("Update Bonus set IsReceive = 0;");
	}
}
