// Stand-in for the Unity engine: the components the scripts use. Nothing is drawn or heard:
// an Animator keeps the triggers set on it and an AudioSource the clips it played, so that they
// can be read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public List<string> Triggers { get; private set; } = new List<string>();

		public void SetTrigger(string name) { Triggers.Add(name); }

		protected internal override void OnCloned() { Triggers = new List<string>(); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool isPlaying { get; private set; }
		public List<AudioClip> Played { get; private set; } = new List<AudioClip>();

		public void Play()
		{
			isPlaying = true;
			Played.Add(clip);
		}

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip clip, float volumeScale) { Played.Add(clip); }

		protected internal override void OnCloned() { Played = new List<AudioClip>(); }
	}

	public class Sprite : Object { }

	public class Renderer : Component
	{
		public int sortingOrder { get; set; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	public class TrailRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
	}

	public class Collider2D : Behaviour { }

	public class CircleCollider2D : Collider2D
	{
		public float radius { get; set; } = 0.5f;
	}
}
