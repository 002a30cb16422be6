// UI_Result: not built yet.
static partial class Scenes
{
	static void BuildResult()
	{
		MainCamera();
	}
}
