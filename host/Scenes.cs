// The scene builders' registry and their small helpers. A builder creates what the scene's
// scripts expect and wires their public fields, as a Unity scene would.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	static int sceneStart;

	public static void Register()
	{
		Add("UI_Load", BuildLoad);
		Add("UI_Title", BuildTitle);
		Add("UI_Play", BuildPlay);
		Add("UI_Result", BuildResult);
		Add("UI_Shop", BuildShop);
		Add("UI_Album", BuildAlbum);
	}

	static void Add(string name, Action build) =>
		Engine.RegisterScene(name, () => { sceneStart = Engine.Objects.Count; build(); });

	/// <summary>A new object with a blank sprite.</summary>
	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0)
	{
		var go = new GameObject(name);
		go.AddComponent<tk2dSprite>();
		go.transform.SetParent(parent);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Button(string name, Transform parent = null, float x = 0, float y = 0)
	{
		var go = Obj(name, parent, x, y);
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	/// <summary>This scene's object of that name, or a new one; a button (button*, btn*) gets a BoxCollider2D.</summary>
	static GameObject Named(string name, Transform parent) =>
		Engine.Objects.Skip(sceneStart).FirstOrDefault(o => o.name == name)
		?? (name.StartsWith("button") || name.StartsWith("btn") ? Button(name, parent) : Obj(name, parent));

	static T Script<T>(string name, Transform parent = null) where T : Component, new() => Obj(name, parent).AddComponent<T>();

	static T Text<T>(string name, Transform parent = null) where T : Component, new() => Script<T>(name, parent);

	/// <summary>
	/// Fills each public field of the script that no builder set: an object named like the field
	/// (this scene's one, if any) with the component the field asks for; another script of the
	/// game is the one in the scene; a clip or a texture is a blank placeholder.
	/// </summary>
	static T Wire<T>(T script, Transform parent = null) where T : MonoBehaviour
	{
		foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			var t = f.FieldType;
			if (!typeof(UnityEngine.Object).IsAssignableFrom(t) || (UnityEngine.Object)f.GetValue(script) != null) continue;
			object value;
			if (t == typeof(AudioClip)) value = new AudioClip { name = f.Name };
			else if (t == typeof(Texture2D)) value = new Texture2D(64, 64);
			else if (t.Assembly == typeof(Common).Assembly) value = Engine.Objects.Skip(sceneStart).Select(o => o.GetComponent(t)).FirstOrDefault(c => c != null);
			else if (t == typeof(GameObject)) value = Named(f.Name, parent);
			else if (t == typeof(Transform)) value = Named(f.Name, parent).transform;
			else { var go = Named(f.Name, parent); value = go.GetComponent(t) ?? go.AddComponent(t); }
			f.SetValue(script, value);
		}
		return script;
	}

	/// <summary>A debug panel: its buttons are its children, hidden until its debug button opens it.</summary>
	static void DebugPanel(MonoBehaviour debug)
	{
		Wire(debug, debug.transform);
		foreach (Transform child in debug.transform) child.gameObject.SetActive(false);
	}

	static void MainCamera()
	{
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<tk2dCamera>();
	}

	static void Hide(params GameObject[] objects)
	{
		foreach (var o in objects) o.SetActive(false);
	}
}
