// UI_Load: the load screen, and the five sound managers that the first pass keeps across scenes.
using System.Linq;
using UnityEngine;

static partial class Scenes
{
	static void BuildLoad()
	{
		MainCamera();
		Script<CON_LoadScript>("CON_LoadScript");
		Script<FixFps>("FixFps");
		Sound(Script<CON_Sound>("CON_Sound"));
		Sound(Script<CON_SoundPlay>("CON_SoundPlay")).bgPlay = Enumerable.Range(1, 8).Select(i => new AudioClip { name = "bgPlay" + i }).ToArray();
		Sound(Script<CON_SoundVehicle>("CON_SoundVehicle"));
		Sound(Script<CON_SoundBatTinh>("CON_SoundBatTinh"));
		Sound(Script<CON_SoundTitle>("CON_SoundTitle"));
	}

	// A sound manager's sources are its children, so that they are kept with it.
	static T Sound<T>(T manager) where T : MonoBehaviour => Wire(manager, manager.transform);
}
