// Stand-in for Unity's player loop (Unity itself is not rebuilt): the scene's behaviours with the values the
// serializer gives them, Awake/OnEnable/Start, then frames of Update, coroutines and OnGUI at a fixed time step.
// Input is given by the number of a control drawn in the last frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 30f;

		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static bool started;
		static int frameCount;

		internal static int pendingClick = -1;
		internal static int pendingType = -1;
		internal static string pendingText;

		// The labels, controls and textures of the last frame, in draw order.
		public static List<GUIItem> Drawn = new List<GUIItem>();

		// Adds a behaviour to the scene; its fields hold what Unity's serializer would create.
		public static T Add<T>(string name) where T : MonoBehaviour, new()
		{
			T behaviour = new T();
			behaviour.name = name;
			Serialize(behaviour, 0);
			behaviours.Add(behaviour);
			return behaviour;
		}

		// Loads the scene: Awake, then OnEnable, for each behaviour; Start comes before the first Update.
		public static void Load()
		{
			Time.time = 0;
			Random.generator = new System.Random(0);
			foreach (MonoBehaviour behaviour in behaviours)
			{
				Call(behaviour, "Awake");
				if (behaviour.enabled)
					Call(behaviour, "OnEnable");
			}
		}

		// Unloads the scene: OnDisable for each behaviour, then nothing is left.
		public static void Unload()
		{
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.enabled)
					Call(behaviour, "OnDisable");
			behaviours.Clear();
			coroutines.Clear();
			Drawn = new List<GUIItem>();
			started = false;
			frameCount = 0;
		}

		public static void Frame()
		{
			if (!started)
			{
				started = true;
				foreach (MonoBehaviour behaviour in behaviours.ToArray())
					if (behaviour.enabled)
						Call(behaviour, "Start");
			}
			frameCount++;
			Time.deltaTime = FrameTime;
			Time.time += FrameTime;

			foreach (MonoBehaviour behaviour in behaviours.ToArray())
				if (behaviour.enabled)
					Call(behaviour, "Update");

			foreach (Coroutine coroutine in coroutines.ToArray())
				if (!coroutine.done && Ready(coroutine))
					Step(coroutine);
			coroutines.RemoveAll(c => c.done);

			GUI.BeginFrame();
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
				if (behaviour.enabled)
					Call(behaviour, "OnGUI");
			Drawn = GUI.EndFrame();
			pendingClick = -1;
			pendingType = -1;
		}

		// Runs at least this many seconds of frames, then on while a web request is awaited.
		public static void Run(float seconds)
		{
			float end = Time.time + seconds;
			while (Time.time < end || (coroutines.Exists(Busy) && Time.time < end + 30f))
				Frame();
		}

		// The control with this number returns true in the next frame.
		public static void Click(int control)
		{
			pendingClick = control;
		}

		// The text control with this number returns this text in the next frame.
		public static void Enter(int control, string text)
		{
			pendingType = control;
			pendingText = text;
		}

		internal static Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { routine = routine };
			coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		static void Step(Coroutine coroutine)
		{
			try
			{
				if (!coroutine.routine.MoveNext())
				{
					coroutine.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				coroutine.done = true;
				return;
			}
			coroutine.waitFor = coroutine.routine.Current;
			coroutine.readyFrame = frameCount + 1;
			WaitForSeconds wait = coroutine.waitFor as WaitForSeconds;
			if (wait != null)
				coroutine.readyTime = Time.time + wait.seconds;
		}

		static bool Ready(Coroutine coroutine)
		{
			if (frameCount < coroutine.readyFrame)
				return false;
			if (coroutine.waitFor is WaitForSeconds)
				return Time.time >= coroutine.readyTime;
			if (coroutine.waitFor is Coroutine)
				return ((Coroutine)coroutine.waitFor).done;
			if (coroutine.waitFor is WWW)
				((WWW)coroutine.waitFor).Wait();
			return true;
		}

		static bool Busy(Coroutine coroutine)
		{
			Coroutine inner = coroutine.waitFor as Coroutine;
			return !coroutine.done && (coroutine.waitFor is WWW || (inner != null && (inner.done || Busy(inner))));
		}

		static void Call(object target, string method)
		{
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (info == null)
				return;
			try
			{
				info.Invoke(target, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}

		// Unity's serializer: a public (or [SerializeField]) field that it would create from the scene holds a fresh value.
		static void Serialize(object target, int depth)
		{
			if (depth > 7)
				return;
			foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null)
					continue;
				Type type = field.FieldType;
				object value = field.GetValue(target);
				if (value == null)
				{
					if (type == typeof(string))
						value = string.Empty;
					else if (type == typeof(GUIStyle))
						value = new GUIStyle();
					else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
						value = Activator.CreateInstance(type);
					else if (Serializable(type))
						value = Activator.CreateInstance(type);
					field.SetValue(target, value);
				}
				if (value != null && Serializable(type))
					Serialize(value, depth + 1);
			}
		}

		static bool Serializable(Type type)
		{
			return type.IsClass && Attribute.IsDefined(type, typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type)
				&& type != typeof(string) && !type.IsArray && !type.IsGenericType && type.GetConstructor(Type.EmptyTypes) != null;
		}
	}
}
