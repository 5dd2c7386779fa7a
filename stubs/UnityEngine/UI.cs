// Stand-in for Unity's UI: texts, images and buttons hold their values; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
	}

	public class Text : Graphic
	{
		public string text { get; set; } = "";
		/// <summary>
		/// fontSize starts at 0 in this stub; Unity's Text starts at 14.
		/// </summary>
		public int fontSize { get; set; }
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
		public float fillAmount { get; set; } = 1f;
	}

	public class Button : Behaviour
	{
		public UnityEvent onClick { get; private set; } = new UnityEvent();

		protected internal override void OnCloned() { onClick = new UnityEvent(); }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		private readonly List<UnityAction> _listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { _listeners.Add(call); }

		public void Invoke()
		{
			foreach (UnityAction call in _listeners)
				call();
		}
	}
}
