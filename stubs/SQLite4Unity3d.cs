// Stand-in for SQLite4Unity3d, the Unity build of sqlite-net. The game's project takes the real
// sqlite-net from the NuGet package sqlite-net-pcl (namespace SQLite, made global there), so this
// file only declares the namespace for the scripts' `using SQLite4Unity3d;`. An empty namespace
// exists only inside its own compilation, so the game's project compiles this file itself.
namespace SQLite4Unity3d { }
