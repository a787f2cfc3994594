// Stand-in for the Unity engine's components and resources that the game's scripts use: GUI textures and texts,
// animations, sounds, particles, rigidbodies and colliders. Nothing is drawn, simulated or heard: sounds print
// their name, and each animation clip plays once, for one second at speed 1.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		// The position is in screen fractions and the inset in pixels.
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		public int fontSize;
		public Color color;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!states.TryGetValue(name, out state))
					states[name] = state = new AnimationState();
				return state;
			}
		}

		// A clip that is already playing goes on; the others stop.
		public void CrossFade(string animation, float fadeLength)
		{
			foreach (KeyValuePair<string, AnimationState> state in states)
			{
				if (state.Key != animation)
					state.Value.playing = false;
			}
			AnimationState clip = this[animation];
			if (!clip.playing)
			{
				clip.playing = true;
				clip.normalizedTime = 0f;
			}
		}

		public bool IsPlaying(string name)
		{
			return this[name].playing;
		}

		void Update()
		{
			foreach (AnimationState state in states.Values)
			{
				if (state.playing && (state.normalizedTime += Time.deltaTime * state.speed) >= 1f)
					state.playing = false;
			}
		}
	}

	public class AnimationState
	{
		public float speed = 1f;
		public float normalizedTime;
		internal bool playing;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Debug.Log("sound " + clip.name);
		}
	}

	public static class Resources
	{
		// A clip where Resources/<path>.wav ships beside the game, else null.
		public static Object Load(string path)
		{
			if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav")))
				return null;
			AudioClip clip = new AudioClip();
			clip.name = path;
			return clip;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		// A force over one physics step of 0.02 s on a mass of 1.
		public void AddForce(Vector3 force)
		{
			velocity += force * 0.02f;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class MeshCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
	}

	public class Collision
	{
		public GameObject gameObject;
		public Rigidbody rigidbody;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}
}
