// Plain stand-in for the Unity engine (Unity itself is not rebuilt): the members the game's scripts call,
// with the frame loop and coroutines in Host.cs and an IMGUI that draws nothing in Gui.cs.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class MonoBehaviour : Object
	{
		public bool enabled = true;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.StartCoroutine(routine);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal object waitFor;
		internal int readyFrame;
		internal float readyTime;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.Error.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + message);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 640 by 1136 here. Unity reports the real screen or window size, so every layout
		/// computed from these values fits this one size only.
		/// </summary>
		public static int width { get { return 640; } }
		public static int height { get { return 1136; } }
	}

	public enum RuntimePlatform { OSXEditor, Android, LinuxPlayer }

	public static class Application
	{
		/// <summary>
		/// Always LinuxPlayer here, unlike Unity, which reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static void Quit()
		{
			Environment.Exit(0);
		}
	}

	// No font or other assets ship, so nothing is found.
	public static class Resources
	{
		public static Object Load(string path)
		{
			return null;
		}
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0, so each run draws the same numbers, unlike Unity, which seeds its
		/// generator differently on each start.
		/// </summary>
		internal static System.Random generator = new System.Random(0);

		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}
	}

	public static class Mathf
	{
		public static float Pow(float f, float p)
		{
			return (float)Math.Pow(f, p);
		}

		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static int Clamp(int value, int min, int max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static int FloorToInt(float f)
		{
			return (int)Math.Floor(f);
		}

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp(t, 0f, 1f);
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static bool operator ==(Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector2 && this == (Vector2)other; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode(); }
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public Vector2 center { get { return new Vector2(x + width / 2, y + height / 2); } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	// Art is not drawn: a texture is known by its name.
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Font : Object
	{
	}

	public class Material : Object
	{
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }

		public TextAsset(string text)
		{
			this.text = text;
		}
	}
}
