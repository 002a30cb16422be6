// The console host: it does the engine's part. It builds each scene, runs frames at 60 a second of
// game time and turns the commands typed on standard input into touches, keys and waits.
// Start: dotnet run --project host -- [SAVE_DIR]
using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each command runs its own frames before the next input line is read.
/// </summary>
static class Program
{
	static int Main(string[] args)
	{
		// The save directory comes from the first argument or ./save, made absolute and created
		// before any scene reads it.
		Application.persistentDataPath = Path.GetFullPath(args.Length > 0 ? args[0] : "save");
		Directory.CreateDirectory(Application.persistentDataPath);
		Application.dataPath = AppContext.BaseDirectory;
		// Android, so that the scripts' back-key branches, such as CON_ResultScript.Update, run.
		Application.platform = RuntimePlatform.Android;
		Scenes.Register();
		Engine.SceneLoaded += (name, built) => Console.WriteLine("== scene " + name + (built ? "" : " (no builder here: empty scene)"));
		Engine.LoadScene("UI_Load");
		// Half a second lets UI_Load run its first frames before the first command.
		Engine.RunSeconds(0.5f);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			// A null separator splits on any whitespace and empty entries are dropped, so a blank
			// line gives no words.
			var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			if (words[0] == "quit") break;
			// Guard takes a function, so the action returns null.
			Engine.Guard(() => { Run(words); return null; });
		}
		return 0;
	}

	static void Run(string[] w)
	{
		switch (w[0])
		{
			// tap alone touches a null target; tap NAME [K] and hold NAME SECONDS [K] pick the
			// K-th active object of that name.
			case "tap" when w.Length == 1: Touch(null, 0); break;
			case "tap": Touch(Find(w[1], w.Length > 2 ? int.Parse(w[2]) : 1), 0); break;
			case "hold": Touch(Find(w[1], w.Length > 3 ? int.Parse(w[3]) : 1), float.Parse(w[2])); break;
			case "back": Input.PressBack(); Engine.Frame(); Engine.RunSeconds(0.5f); break;
			case "wait": Engine.RunSeconds(float.Parse(w[1])); break;
			// Pauses and resumes the app, one frame each, as a switch away and back.
			case "suspend":
				Engine.SendApplicationPause(true);
				Engine.Frame();
				Engine.SendApplicationPause(false);
				Engine.Frame();
				break;
			// Fixes UnityEngine.Random so lane batches and other random choices repeat from run to
			// run.
			case "seed": UnityEngine.Random.InitState(int.Parse(w[1])); break;
			case "show" when w.Length == 1: Show(); break;
			case "show": ShowObjects(w[1]); break;
			default: Console.WriteLine("host: unknown command " + w[0]); break;
		}
	}

	/// <summary>The k-th (from 1) active object of that name.</summary>
	static GameObject Find(string name, int k)
	{
		// A k of 1 is the first match; a k past the matches gives null, which Touch then receives
		// as its target.
		var found = Engine.Objects.Where(o => o.name == name && o.activeInHierarchy).Skip(k - 1).FirstOrDefault();
		if (found == null) Console.WriteLine($"host: no active object {name} ({k})");
		return found;
	}

	/// <summary>Touch start, down while held, up; then half a second.</summary>
	static void Touch(GameObject target, float holdSeconds)
	{
		EasyTouch.Touch(target, EasyTouch.Phase.Start);
		Engine.Frame();
		// The Down frame count is holdSeconds / FrameTime rounded, at least one; at 60 frames a
		// second, 0.5 gives 30 and 0 gives 1.
		for (int i = 0; i < Math.Max(1, Math.Round(holdSeconds / Engine.FrameTime)); i++)
		{
			EasyTouch.Touch(target, EasyTouch.Phase.Down);
			Engine.Frame();
		}
		EasyTouch.Touch(target, EasyTouch.Phase.Up);
		Engine.Frame();
		Engine.RunSeconds(0.5f);
	}

	/// <summary>
	/// An object counts when it is active and has an enabled Collider2D.
	/// </summary>
	static bool Touchable(GameObject o) => o.activeInHierarchy && o.GetComponent<Collider2D>() is Collider2D c && c.enabled;

	static void Show()
	{
		foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy))
		{
			// TextMesh is read before tk2dTextMesh, and newlines are escaped so each object prints
			// on one line.
			var text = o.GetComponent<TextMesh>()?.text ?? o.GetComponent<tk2dTextMesh>()?.text;
			if (text != null) Console.WriteLine(o.name + ": " + text.Replace("\n", "\\n"));
		}
		Console.WriteLine("touchable: " + string.Join(" ", Engine.Objects.Where(Touchable).Select(o => o.name)));
	}

	static void ShowObjects(string name)
	{
		// Unlike Show, this lists inactive objects too.
		foreach (var o in Engine.Objects.Where(o => o.name == name))
			Console.WriteLine($"{o.name}: active {(o.activeInHierarchy ? "yes" : "no")}, position {o.transform.position}, " +
				$"sprite {o.GetComponent<tk2dSprite>()?.spriteId.ToString() ?? "none"}, collider {(o.GetComponent<Collider2D>() is Collider2D c ? (c.enabled ? "on" : "off") : "none")}");
	}
}
