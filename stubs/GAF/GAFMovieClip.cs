// Stand-in for the GAF animation player: a placeholder timeline of named sequences, each with a
// first and last frame, played at 30 frames a second, looping the current sequence and calling
// each trigger when its frame is reached. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;
using GAFInternal.Core;

namespace GAFInternal.Core
{
	public class GAFBaseClip : MonoBehaviour { }
}

namespace GAF.Core
{
	public class GAFMovieClip : GAFBaseClip
	{
		private const float FRAME_DURATION = 1f / 30f;

		public class Settings
		{
			public int spriteLayerValue;
		}

		public Settings settings = new Settings();

		private Dictionary<string, (int first, int last)> _sequences = new Dictionary<string, (int, int)>();
		private List<(Action<GAFBaseClip> callback, uint frame)> _triggers = new List<(Action<GAFBaseClip>, uint)>();
		private (int first, int last) _current;
		private float _frameTimer;
		private bool _isPlaying;

		public string CurrentSequence { get; private set; }
		public int CurrentFrame { get; private set; }

		/// <summary>
		/// The timeline's part, given by the host in place of the animation asset.
		/// </summary>
		public void AddSequence(string name, int first, int last) { _sequences[name] = (first, last); }

		public void setSequence(string name, bool play)
		{
			_current = _sequences[name];
			CurrentSequence = name;
			CurrentFrame = _current.first;
			_frameTimer = 0f;
			_isPlaying = play;
		}

		public void addTrigger(Action<GAFBaseClip> callback, uint frame) { _triggers.Add((callback, frame)); }

		// Nothing is drawn, so there is nothing to rebuild.
		public void reload() { }

		void Update()
		{
			if (!_isPlaying)
				return;

			_frameTimer += Time.deltaTime;
			while (_frameTimer >= FRAME_DURATION)
			{
				_frameTimer -= FRAME_DURATION;
				CurrentFrame = CurrentFrame >= _current.last ? _current.first : CurrentFrame + 1;
				foreach (var trigger in _triggers.ToArray())
				{
					if (trigger.frame == CurrentFrame)
						trigger.callback(this);
				}
			}
		}

		protected override void OnCloned()
		{
			settings = new Settings { spriteLayerValue = settings.spriteLayerValue };
			_triggers = new List<(Action<GAFBaseClip>, uint)>();
		}
	}
}
