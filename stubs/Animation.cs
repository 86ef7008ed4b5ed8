// Stand-in written for this project for the engine's legacy animation (Animation, AnimationState,
// AnimationClip): no pose moves; it keeps which named state plays and since when, for IsPlaying.
// A state is made on first use from the clip of that name, or lasts 1 second without one.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum WrapMode { Default, Loop }

	public class AnimationClip : Object {
		public float length = 1;
		public WrapMode wrapMode;
	}

	public class AnimationState {
		public float speed = 1, length, time, weight;
		public bool enabled;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour {
		public AnimationClip clip;
		AnimationClip[] clips = new AnimationClip[0];
		// Runtime state: each copy makes its own.
		[NonSerialized] Dictionary<string, AnimationState> states;
		[NonSerialized] string playing;
		[NonSerialized] float startedAt;

		public void AddClip(AnimationClip c, string newName){
			AnimationClip[] l = new AnimationClip[clips.Length + 1];
			clips.CopyTo(l, 0);
			l[clips.Length] = c.name == newName ? c : new AnimationClip { name = newName, length = c.length, wrapMode = c.wrapMode };
			clips = l;
		}

		public AnimationState this[string name] {
			get {
				if (states == null) states = new Dictionary<string, AnimationState>();
				AnimationState s;
				if (!states.TryGetValue(name, out s)){
					AnimationClip c = clip != null && clip.name == name ? clip : Array.Find(clips, e => e != null && e.name == name);
					s = new AnimationState { length = c != null ? c.length : 1, wrapMode = c != null ? c.wrapMode : WrapMode.Default };
					states[name] = s;
				}
				return s;
			}
		}

		public bool Play(){ return clip != null && Play(clip.name); }
		public bool Play(string name){
			if (!IsPlaying(name)){ playing = name; startedAt = Time.time; this[name].time = 0; }
			this[name].enabled = true;
			this[name].weight = 1;
			return true;
		}
		public void CrossFade(string name){ Play(name); }
		public void CrossFade(string name, float fadeLength){ Play(name); }
		public void Stop(){ playing = null; }
		public void Sample(){}

		// The last state played, until Stop, or until its length has passed (at its speed) when it does not loop.
		public bool IsPlaying(string name){
			if (playing != name) return false;
			AnimationState s = this[name];
			return s.wrapMode == WrapMode.Loop || (Time.time - startedAt) * s.speed < s.length;
		}
	}
}
