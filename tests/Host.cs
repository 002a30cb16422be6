using System;
using System.Diagnostics;
using System.IO;
using SQLite;

/// <summary>Starts the host as a user does: a save folder and a script of commands.</summary>
static class Host
{
	public const string NewDb = "VietNamRoad_v3_Default_New.db";

	public static string NewSave()
	{
		var dir = Path.Combine(Path.GetTempPath(), "vnr-host-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	/// <summary>Everything the host printed until the script ended (or the game quit).</summary>
	public static string Run(string save, params string[] commands)
	{
		var start = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "Host.dll")}\" \"{save}\"")
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
			WorkingDirectory = save
		};
		using var host = Process.Start(start);
		var errors = host.StandardError.ReadToEndAsync();
		host.StandardInput.Write(string.Join("\n", commands) + "\n");
		host.StandardInput.Close();
		var output = host.StandardOutput.ReadToEnd();
		host.WaitForExit();
		errors.Wait();
		return output;
	}

	/// <summary>A fresh save folder after a first start, with the database changed as given.</summary>
	public static string Started(string sql = null)
	{
		var save = NewSave();
		Run(save, "quit");
		if (sql != null) Sql(save, sql);
		return save;
	}

	public static void Sql(string save, string sql, string db = NewDb)
	{
		using var c = new SQLiteConnection(Path.Combine(save, db));
		foreach (var statement in sql.Split(';', StringSplitOptions.RemoveEmptyEntries)) c.Execute(statement);
	}

	public static T Value<T>(string save, string sql)
	{
		using var c = new SQLiteConnection(Path.Combine(save, NewDb));
		return c.ExecuteScalar<T>(sql);
	}
}
