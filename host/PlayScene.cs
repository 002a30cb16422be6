// UI_Play: not built yet.
static partial class Scenes
{
	static void BuildPlay()
	{
		MainCamera();
	}
}
