// Stand-in for the Unity engine: the object model (objects, game objects, components, transforms)
// with only the members that the scripts call. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool _destroyed;

		public string name { get; set; }

		internal virtual bool IsDestroyed { get { return _destroyed; } }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.IsDestroyed;
			bool bNull = (object)b == null || b.IsDestroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsDestroyed; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name; }

		public static GameObject Instantiate(GameObject original) { return Engine.Clone(original); }

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		internal Object Copy() { return (Object)MemberwiseClone(); }

		// Called on a clone made by Instantiate, to give it state of its own.
		protected internal virtual void OnCloned() { }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal bool _activeSelf = true;

		public Transform transform { get; internal set; }

		internal GameObject() { Engine.Register(this); }

		public GameObject(string name, params Type[] components) : this()
		{
			this.name = name;
			Attach(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
			foreach (Type type in components)
			{
				if (!typeof(Transform).IsAssignableFrom(type))
					AddComponent(type);
			}
		}

		public bool activeSelf { get { return _activeSelf; } }

		public bool activeInHierarchy { get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (value == _activeSelf)
				return;
			_activeSelf = value;
			if (activeInHierarchy)
				Engine.Activate(this);
		}

		internal void Attach(Component component)
		{
			component._gameObject = this;
			if (component is Transform t)
				transform = t;
			_components.Add(component);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			Attach(component);
			if (activeInHierarchy)
				Engine.Wake(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in _components)
			{
				if (component is T found)
					return found;
			}
			return default(T);
		}

		// Itself first, then the children depth first.
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		private void Collect<T>(List<T> found)
		{
			foreach (Component component in _components)
			{
				if (component is T t)
					found.Add(t);
			}
			foreach (Transform child in transform._children)
				child.gameObject.Collect(found);
		}
	}

	public class Component : Object
	{
		internal GameObject _gameObject;

		public GameObject gameObject { get { return _gameObject; } }
		public Transform transform { get { return _gameObject.transform; } }

		internal override bool IsDestroyed { get { return _destroyed || _gameObject._destroyed; } }

		public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		private bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value)
					return;
				_enabled = value;
				if (value && this is MonoBehaviour mono && mono._awoken && gameObject.activeInHierarchy)
					Engine.Send(mono, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool _awoken;
		internal bool _started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public void StopAllCoroutines() { Engine.StopCoroutines(this); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour _owner;
		internal IEnumerator _routine;
		internal double _resumeAt;
		internal bool _done;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float _seconds;

		public WaitForSeconds(float seconds) { _seconds = seconds; }
	}

	public class Transform : Component
	{
		internal Transform _parent;
		internal List<Transform> _children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Transform parent { get { return _parent; } }

		public Vector3 position { get { return _parent == null ? localPosition : _parent.position + localPosition; } }

		// The local position is kept.
		public void SetParent(Transform parent)
		{
			if (_parent != null)
				_parent._children.Remove(this);
			_parent = parent;
			if (parent != null)
				parent._children.Add(this);
		}

		public void Translate(Vector3 translation) { localPosition += translation; }
	}

	public class RectTransform : Transform
	{
		public Vector2 anchorMin { get; set; }
		public Vector2 anchorMax { get; set; }
		public Vector2 offsetMin { get; set; }
		public Vector2 offsetMax { get; set; }
	}
}
