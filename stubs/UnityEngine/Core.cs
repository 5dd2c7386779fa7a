// Stand-in for the Unity engine: values, maths, time, screen, input, resources and prefs, with
// only the members that the scripts call. Input and Resources are fed by the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		/// <summary>
		/// This stub compares components exactly, unlike Unity, whose == also counts vectors within
		/// a tiny distance of each other as equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

		public override bool Equals(object other) { return other is Vector3 v && this == v; }
		public override int GetHashCode() { return HashCode.Combine(x, y, z); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public static int RoundToInt(float f) { return (int)Math.Round(f); }

		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }

		public static float MoveTowards(float current, float target, float maxDelta)
		{
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
	}

	public static class Random
	{
		private static System.Random _random = new System.Random();

		public static void InitState(int seed) { _random = new System.Random(seed); }

		// The maximum is left out.
		public static int Range(int min, int max) { return max <= min ? min : _random.Next(min, max); }

		// Both ends are in.
		public static float Range(float min, float max) { return min + (max - min) * (_random.Next(0, (1 << 24) + 1) / (float)(1 << 24)); }
	}

	public static class Time
	{
		public static float time { get { return (float)Engine._time; } }
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is a fixed 1080 by 1920 in this stub, unlike Unity, which reports the current
		/// screen or window size.
		/// </summary>
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public static class Input
	{
		private static bool _down;
		private static bool _up;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && _down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && _up; }

		/// <summary>
		/// The host's tap: a press and release at a screen point, seen by the next frame.
		/// </summary>
		public static void Tap(float x, float y)
		{
			mousePosition = new Vector3(x, y, 0f);
			_down = _up = true;
		}

		internal static void Clear() { _down = _up = false; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> _assets = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object
		{
			return _assets.TryGetValue(path, out Object asset) ? asset as T : null;
		}

		/// <summary>
		/// The host's part: what Load gives for the path.
		/// </summary>
		public static void Register(string path, Object asset) { _assets[path] = asset; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the process in this stub, unlike Unity, which keeps
		/// PlayerPrefs across runs.
		/// </summary>
		internal static readonly Dictionary<string, int> _values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) { return _values.TryGetValue(key, out int value) ? value : defaultValue; }

		public static void SetInt(string key, int value) { _values[key] = value; }
	}

	public sealed class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public sealed class SerializeField : Attribute { }
}
