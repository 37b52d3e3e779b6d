// Stand-in for the Unity engine's audio (AudioClip, AudioSource, AudioListener), written from what
// src/ calls. Nothing is heard: each clip started is recorded for the host to print. Not Unity's code.
namespace UnityEngine {
	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; Engine.sounds.Add(clip ? clip.name : "(no clip)"); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip shot) { Engine.sounds.Add(shot ? shot.name : "(no clip)"); }
	}

	public static class AudioListener {
		public static float volume = 1;
	}
}
