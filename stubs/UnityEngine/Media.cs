// Stand-in for the Unity engine (not Unity itself): timed sound, film and animation playback.
// Nothing is heard or seen; each plays for its length in game time.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		/// <summary>Seconds, set by the host.</summary>
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake;
		public float minVolume;
		public float maxVolume = 1f;
		bool playing;
		float startTime;

		public void Play()
		{
			playing = clip != null;
			startTime = Time.time;
			if (playing) Engine.Started("sound " + name + ":" + clip.name);
		}

		public void Stop() { playing = false; }

		/// <summary>For the clip's length, or until Stop while it loops.</summary>
		public bool isPlaying { get { return playing && (loop || Time.time < startTime + clip.length); } }
	}

	public class MovieTexture : Texture
	{
		/// <summary>Seconds, set by the host.</summary>
		public float duration = 1f;
		public bool loop;
		bool playing;
		float startTime;

		public void Play() { playing = true; startTime = Time.time; Engine.Started("film " + name); }
		public void Stop() { playing = false; }
		public bool isPlaying { get { return playing && (loop || Time.time < startTime + duration); } }
	}

	public enum QueueMode { CompleteOthers }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class AnimationEvent
	{
		public float time;
		public string functionName;
		public SendMessageOptions messageOptions;
	}

	public class AnimationClip : Object
	{
		public float frameRate = 30f;
		/// <summary>Seconds, set by the host.</summary>
		public float length = 1f;
		readonly List<AnimationEvent> added = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent e) { added.Add(e); }
		/// <summary>A copy of the clip's events.</summary>
		public AnimationEvent[] events { get { return added.ToArray(); } }
	}

	public class AnimationState
	{
		public float speed = 1f;
		internal string name;
		internal AnimationClip clip;
		internal float start, length, time;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		readonly Queue<AnimationState> queued = new Queue<AnimationState>();
		AnimationState current;

		/// <summary>A clip of (last - first) frames of the source clip, at its frame rate.</summary>
		public void AddClip(AnimationClip source, string newName, int firstFrame, int lastFrame)
		{
			states[newName] = new AnimationState { name = newName, clip = source, start = firstFrame / source.frameRate, length = (lastFrame - firstFrame) / source.frameRate };
		}

		/// <summary>A removed clip that plays stops.</summary>
		public void RemoveClip(string clipName)
		{
			if (IsPlaying(clipName)) current = null;
			states.Remove(clipName);
		}
		public int GetClipCount() { return states.Count; }
		public AnimationState this[string stateName] { get { AnimationState s; states.TryGetValue(stateName, out s); return s; } }

		/// <summary>Starts the clip, or lets it run on from where it is if it already plays.</summary>
		public bool Play(string stateName)
		{
			AnimationState s = this[stateName];
			if (s == null) return false;
			queued.Clear();
			if (current != s)
			{
				s.time = s.speed < 0 ? s.length : 0;
				Engine.Started("clip " + name + ":" + stateName);
			}
			current = s;
			return true;
		}

		/// <summary>CompleteOthers waits for the clip that plays to end.</summary>
		public void PlayQueued(string stateName, QueueMode mode)
		{
			if (current == null) Play(stateName);
			else if (this[stateName] != null) queued.Enqueue(this[stateName]);
		}

		public void Stop() { current = null; queued.Clear(); }
		public bool IsPlaying(string stateName) { return current != null && current.name == stateName; }
		public bool isPlaying { get { return current != null; } }

		/// <summary>The engine's playAutomatically: the object's own clip starts with it.</summary>
		internal void AutoPlay()
		{
			if (clip == null) return;
			states[clip.name] = new AnimationState { name = clip.name, clip = clip, length = clip.length };
			Play(clip.name);
		}

		internal void Advance(float deltaTime)
		{
			AnimationState s = current;
			if (s == null) return;
			float before = s.time;
			s.time += deltaTime * s.speed;
			foreach (AnimationEvent e in s.clip.events)
			{
				float at = e.time - s.start;
				if (s.speed >= 0 ? (at >= before && at < s.time) : (at <= before && at > s.time)) SendMessage(e.functionName);
			}
			if (current == s && (s.time >= s.length || s.time < 0))
			{
				current = null;
				if (queued.Count > 0) Play(queued.Dequeue().name);
			}
		}

		void SendMessage(string method)
		{
			foreach (Component c in gameObject.components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (m != null) Engine.Call(c, m);
			}
		}
	}
}
