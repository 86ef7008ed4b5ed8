// Stand-in written for this project for the engine's sound (AudioClip, AudioSource, AudioListener):
// nothing is heard; a source plays until its clip's length has passed.
using System;

namespace UnityEngine {
	public class AudioClip : Object {
		public float length { get; private set; }
		// Silent placeholder clip of lengthSamples / frequency seconds.
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream){
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop;
		[NonSerialized] bool started;
		[NonSerialized] float startedAt;

		public void Play(){ started = clip != null; startedAt = Time.time; }
		public void Stop(){ started = false; }
		public bool isPlaying { get { return started && clip != null && (loop || Time.time - startedAt < clip.length); } }

		// Plays nothing; a null clip is ignored, as the engine does.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position){}
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume){}
	}

	public class AudioListener : Behaviour {
		public static float volume = 1;
		public static bool pause;
	}
}
