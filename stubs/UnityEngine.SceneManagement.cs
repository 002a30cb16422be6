// Stand-in for UnityEngine.SceneManagement, which one script imports but none uses; scenes load
// through Application.LoadLevel. Compiled into the game's project, as an empty namespace exists
// only inside its own compilation.
namespace UnityEngine.SceneManagement { }
