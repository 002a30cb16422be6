/*
 * Copies a bundled SQLite database into the persistent data folder on first use, opens it through
 * a static connection, and loads five tables into Common lists. The constructor that takes a name
 * must run before overideData, which closes that shared connection after reading.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using UnityEngine;

//add library
using SQLite4Unity3d;

public class Dataservice2{
    public static SQLiteConnection _connection_1;

    public Dataservice2()
    {
    }

    //constructor
    public Dataservice2(string DatabaseName) {

        var dbPath = string.Format(@"{0}/{1}", Application.persistentDataPath, DatabaseName);

        // The copy only happens when no file exists yet, so later runs keep the saved database.
        if (!File.Exists(dbPath))
        {
            var load = new WWW("jar:file://" + Application.dataPath + "!/assets/" + DatabaseName);
            // Busy-waits on the calling thread until the packaged file has been fully read.
            while (!load.isDone)
            {

            }
            File.WriteAllBytes(dbPath, load.bytes);
        }

        _connection_1 = new SQLiteConnection(dbPath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create, false);
    }

    public void overideData() {
        // ToList reads each table now, before the connection is closed below.
        Common.listStage = ThongTinCacManChoiOver().ToList();
        Common.listItem = ThongTinItemOver().ToList();
        Common.listVechicle = ThongTinPhuongTienOver().ToList();
        Common.listBonus = ThongTinBonusOver().ToList();
        Common.listBase = ThongTinBaseOver().ToList();

        _connection_1.Close();
    }

    public IEnumerable<Stage> ThongTinCacManChoiOver()
    {
        return _connection_1.Table<Stage>();
    }

    public IEnumerable<Item> ThongTinItemOver()
    {
        return _connection_1.Table<Item>();
    }

    public IEnumerable<Vehicle> ThongTinPhuongTienOver()
    {
        return _connection_1.Table<Vehicle>();
    }

    public IEnumerable<Bonus> ThongTinBonusOver()
    {
        return _connection_1.Table<Bonus>();
    }

    public IEnumerable<Base> ThongTinBaseOver()
    {
        return _connection_1.Table<Base>();
    }

}
