// Stand-in for Unity's platform services: Application, PlayerPrefs (kept in a file in
// persistentDataPath), WWW (local files only), Input (the Android back key), Screen,
// QualitySettings, Debug and the on-screen keyboard.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string persistentDataPath = ".";
		public static string dataPath = ".";
		public static int targetFrameRate;
		public static void OpenURL(string url) => Console.WriteLine("url: " + url);
		public static void Quit() => Engine.QuitRequested = true;
		public static void LoadLevel(string name) => Engine.RequestLoad(name);
		public static AsyncOperation LoadLevelAsync(string name) => Engine.RequestLoadAsync(name);
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;
		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

		// Read again when the save folder changes.
		static Dictionary<string, string> Values
		{
			get
			{
				if (loadedFrom == FilePath) return values;
				loadedFrom = FilePath;
				return values = File.Exists(FilePath)
					? File.ReadAllLines(FilePath).Select(l => l.Split('\t', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
					: new Dictionary<string, string>();
			}
		}

		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); Save(); }
		public static void Save() => File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
	}

	/// <summary>Reads "jar:file://A!/B" as file B inside folder (or zip) A, and "file://P" as P, at once.</summary>
	public sealed class WWW
	{
		public byte[] bytes { get; }
		public bool isDone => true;

		public WWW(string url)
		{
			if (url.StartsWith("jar:file://"))
			{
				var parts = url.Substring("jar:file://".Length).Split("!/", 2);
				if (Directory.Exists(parts[0])) bytes = File.ReadAllBytes(Path.Combine(parts[0], parts[1]));
				else
				{
					using var zip = ZipFile.OpenRead(parts[0]);
					using var s = zip.GetEntry(parts[1]).Open();
					var m = new MemoryStream();
					s.CopyTo(m);
					bytes = m.ToArray();
				}
			}
			else bytes = File.ReadAllBytes(url.StartsWith("file://") ? url.Substring("file://".Length) : url);
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		static bool backKey;
		internal static bool pressNext;
		/// <summary>The back key is down and up in the same frame.</summary>
		public static bool GetKeyDown(KeyCode key) => backKey;
		public static bool GetKeyUp(KeyCode key) => backKey;
		/// <summary>The Android back key (Escape) in the next frame.</summary>
		public static void PressBack() => pressNext = true;
		internal static void BeginFrame() { backKey = pressNext; pressNext = false; }
		internal static void EndFrame() => backKey = false;
	}

	public static class Screen
	{
		public static int width => 720;
		public static int height => 1280;
		public static int sleepTimeout;
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class QualitySettings
	{
		public static int vSyncCount, antiAliasing, shadowCascades;
		public static float shadowDistance;
		public static int GetQualityLevel() => 0;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine("log: " + message);
		public static void LogError(object message) => Console.WriteLine("error: " + message);
	}

	public sealed class TouchScreenKeyboard
	{
		public bool active;
	}
}
