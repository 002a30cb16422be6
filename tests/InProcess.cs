using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game's code in this process against a fresh save folder.</summary>
static class InProcess
{
	public static string NewSaveFolder()
	{
		var dir = Path.Combine(Path.GetTempPath(), "vnr-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Application.persistentDataPath = dir;
		Application.dataPath = AppContext.BaseDirectory;
		return dir;
	}

	/// <summary>What the calls printed to Console.Out.</summary>
	public static string Printed(Action calls)
	{
		var old = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try { calls(); }
		finally { Console.SetOut(old); }
		return output.ToString().Replace("\r\n", "\n");
	}

	/// <summary>Copies the shipped database into a new save folder and opens it, as the load screen does.</summary>
	public static DataService OpenDatabase(string name = "VietNamRoad_v3_Default_New.db")
	{
		NewSaveFolder();
		return Common.ds = new DataService(name);
	}
}
