// Stand-in for Unity's built-in components: audio, animation, light, particles, camera and colliders.
// They keep their state and draw or play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioListener : Behaviour { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute, playOnAwake;
		public float volume = 1f, pitch = 1f;
		/// <summary>
		/// Unlike Unity, isPlaying stays true after Play until Stop or Pause, even past the end of
		/// a clip that doesn't loop.
		/// </summary>
		public bool isPlaying { get; private set; }
		public AudioClip lastOneShot;
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; }
	}

	public class AnimationState
	{
		public string name;
		public float length = 1f, speed = 1f, normalizedSpeed = 1f, time;
	}

	public class Animation : Behaviour
	{
		public readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string clip = "";
		public string lastPlayed;
		float endTime = -1f;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public bool isPlaying { get { return Time.time < endTime; } }
		public bool Play() { return Play(clip); }
		/// <summary>
		/// Unity returns false for a name with no clip; this always returns true.
		/// </summary>
		public bool Play(string name)
		{
			AnimationState s = this[name];
			lastPlayed = name;
			float speed = s.speed * s.normalizedSpeed;
			endTime = Time.time + (speed > 0f ? s.length / speed : s.length);
			return true;
		}
		public void Stop() { endTime = -1f; }
		public bool IsPlaying(string name) { return isPlaying && lastPlayed == name; }
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1f;
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 1f;
		public static Camera main
		{
			get
			{
				// Unity matches the MainCamera tag only; this also takes an object named Main
				// Camera.
				foreach (GameObject go in Engine.AllObjects())
					if (go.activeInHierarchy && (go.tag == "MainCamera" || go.name == "Main Camera") && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				return null;
			}
		}
		public Vector3 WorldToScreenPoint(Vector3 p) { return new Vector3((p.x + 1f) * Screen.width / 2f, (p.y + 1f) * Screen.height / 2f, p.z); }
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal bool Overlaps(Collider other)
		{
			Vector3 a = transform.position + center, b = other.transform.position + other.center;
			return System.Math.Abs(a.x - b.x) * 2f <= size.x + other.size.x
				&& System.Math.Abs(a.y - b.y) * 2f <= size.y + other.size.y
				&& System.Math.Abs(a.z - b.z) * 2f <= size.z + other.size.z;
		}
	}

	public class BoxCollider : Collider { }

	public class Font : Object { }
}
