// Stands in for the Unity engine's player loop, time, input, log and level loading. The host (the
// example or a test) builds the scene, sets the input and runs the frames through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float dueTime;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static int frameCount;
		static double clock, fixedClock;

		/// <summary>
		/// Empties the scene and starts time and input anew.
		/// </summary>
		public static void NewScene()
		{
			objects.Clear();
			routines.Clear();
			Input.ResetInputAxes();
			frameCount = 0;
			clock = fixedClock = 0;
			Time.time = Time.deltaTime = 0;
		}

		/// <summary>
		/// Runs one frame of the given length: Start, the fixed steps that are due, Update, then
		/// the coroutines that are due.
		/// </summary>
		public static void RunFrame(float seconds)
		{
			frameCount++;
			clock += seconds;
			Time.time = (float)clock;
			CallAll("Start", true);
			Time.deltaTime = Time.fixedDeltaTime;
			while (clock - fixedClock >= Time.fixedDeltaTime - 1e-6)
			{
				fixedClock += Time.fixedDeltaTime;
				CallAll("FixedUpdate", false);
			}
			Time.deltaTime = seconds;
			CallAll("Update", false);
			Resume(r => !(r.body.Current is WaitForEndOfFrame) && r.frame < frameCount && Time.time >= r.dueTime);
			Resume(r => r.body.Current is WaitForEndOfFrame);
			Input.keysDown.Clear();
		}

		/// <summary>
		/// Calls the method on each enabled component of an active object: Start on those not
		/// started yet, the others on those started.
		/// </summary>
		static void CallAll(string methodName, bool start)
		{
			foreach (MonoBehaviour b in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
			{
				if (!b.enabled || b.started == start || !objects.Contains(b.gameObject) || !b.gameObject.activeInHierarchy) continue;
				b.started = true;
				Call(b, methodName, null);
			}
		}

		/// <summary>
		/// Calls the method of that name, public or private, with no parameter or the one value.
		/// </summary>
		internal static bool Call(Component target, string methodName, object value)
		{
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return false;
			object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
			method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			return true;
		}

		/// <summary>
		/// Runs a coroutine up to its next yield and keeps it until that yield is due.
		/// </summary>
		internal static void Step(MonoBehaviour owner, IEnumerator body)
		{
			if (!body.MoveNext()) return;
			WaitForSeconds wait = body.Current as WaitForSeconds;
			routines.Add(new Routine { owner = owner, body = body, frame = frameCount, dueTime = Time.time + (wait == null ? 0 : wait.seconds) });
		}

		static void Resume(Func<Routine, bool> due)
		{
			foreach (Routine r in routines.Where(due).ToList())
			{
				routines.Remove(r);
				if (objects.Contains(r.owner.gameObject)) Step(r.owner, r.body);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}

	public enum KeyCode
	{
		None,
		E
	}

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static void ResetInputAxes()
		{
			axes.Clear();
			keysDown.Clear();
		}

		/// <summary>The host's part: holds an axis at a value until it is set again.</summary>
		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		/// <summary>The host's part: the key is down in the next frame only.</summary>
		public static void PressKey(KeyCode key)
		{
			keysDown.Add(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; }

		/// <summary>
		/// Every object not kept by DontDestroyOnLoad leaves the scene.
		/// </summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Engine.objects.RemoveAll(o => !o.keptOnLoad);
		}
	}
}
