// Stand-in for Unity's audio: a clip is a blank placeholder and a source keeps its state only.
namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		bool paused;
		public AudioClip clip;
		public bool loop, mute;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; paused = false; }
		public void Stop() { isPlaying = false; paused = false; }
		public void Pause() { if (isPlaying) { isPlaying = false; paused = true; } }
		public void UnPause() { if (paused) { paused = false; isPlaying = true; } }
		public void PlayOneShot(AudioClip oneShot) { }
	}
}
