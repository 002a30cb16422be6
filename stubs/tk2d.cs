// Stand-in for the 2D Toolkit plug-in (tk2d): sprites, animators, text and the camera keep their
// state; nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public int spriteId;
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
	public void SetSprite(int newSpriteId) => spriteId = newSpriteId;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	string clip;
	bool playing;
	public float ClipFps;
	public bool Paused { get; private set; }
	public void Play() { playing = true; Paused = false; }
	public void Play(string name) { clip = name; Play(); }
	public void Pause() => Paused = true;
	public void Resume() => Paused = false;
	public bool IsPlaying(string name) => playing && clip == name;
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}

public class tk2dCamera : MonoBehaviour { }
