// Stand-in for the Unity engine's Time, Screen, Input, PlayerPrefs, Application and Debug, and, not the engine's
// own, the frame loop (Engine) that the host and the tests run: scene builders by name and one frame at a time.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
		public static ScreenOrientation orientation { get; set; }
	}

	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, Space, Escape }

	public enum TouchPhase { Began }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		// Set by the host: the keys held, and for the coming frame the keys and mouse button 0 that go down, and the touches.
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static bool mouseDown;
		public static Vector3 mousePosition;
		public static readonly List<Touch> touchList = new List<Touch>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool anyKey { get { return held.Count > 0 || mouseDown; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int index) { return touchList[index]; }

		public static float GetAxis(string axisName)
		{
			if (axisName == "Horizontal")
				return (GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.LeftArrow) ? 1f : 0f);
			if (axisName == "Vertical")
				return (GetKey(KeyCode.UpArrow) ? 1f : 0f) - (GetKey(KeyCode.DownArrow) ? 1f : 0f);
			return 0f;
		}
	}

	// Kept in memory; a missing key reads 0 or "".
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key) { object v; prefs.TryGetValue(key, out v); return v as string ?? string.Empty; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name)
		{
			if (Engine.scenes.ContainsKey(name))
				Engine.pendingLevel = name;
			else
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}

	public static class Engine
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static string pendingLevel;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due;
			public float repeat;
		}

		// Drops every object but the DontDestroyOnLoad ones and builds the named scene.
		public static void Load(string level)
		{
			foreach (GameObject go in objects)
			{
				if (go.transform.parent == null && !go.keep)
					go.destroyed = true;
			}
			Sweep();
			Application.loadedLevelName = level;
			scenes[level]();
		}

		// One frame of dt seconds: Start, Update, due Invokes, OnGUI, then destroys and a pending scene load,
		// whose name it returns.
		public static string Step(float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			List<Behaviour> live = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component component in go.components)
				{
					if (component is Behaviour)
						live.Add((Behaviour)component);
				}
			}
			foreach (Behaviour b in live)
			{
				if (Runs(b) && !b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			CallStarted(live, "Update");
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.target.destroyed)
					invokes.Remove(i);
				else if (Time.time >= i.due)
				{
					if (i.repeat > 0f)
						i.due += i.repeat;
					else
						invokes.Remove(i);
					if (!Call(i.target, i.method))
						Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
				}
			}
			CallStarted(live, "OnGUI");
			Sweep();
			Input.down.Clear();
			Input.mouseDown = false;
			Input.touchList.Clear();
			string level = pendingLevel;
			pendingLevel = null;
			if (level != null)
				Load(level);
			return level;
		}

		static void CallStarted(List<Behaviour> live, string method)
		{
			foreach (Behaviour b in live)
			{
				if (Runs(b) && b.started)
					Call(b, method);
			}
		}

		static bool Runs(Behaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		static bool Gone(GameObject go)
		{
			return go.destroyed || (go.transform.parent != null && Gone(go.transform.parent.gameObject));
		}

		static void Sweep()
		{
			foreach (Object o in doomed)
			{
				o.destroyed = true;
				Component component = o as Component;
				if (component != null)
					component.gameObject.components.Remove(component);
			}
			doomed.Clear();
			foreach (GameObject go in objects.ToArray())
			{
				if (Gone(go))
				{
					go.destroyed = true;
					foreach (Component component in go.components)
						component.destroyed = true;
					objects.Remove(go);
				}
			}
		}

		// Calls a method by name, private ones included; false where the object has none. A script's exception
		// is an error line, as in the engine.
		internal static bool Call(Component target, string method, object value = null)
		{
			MethodInfo m;
			string key = target.GetType().FullName + "." + method;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			try
			{
				m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + key);
			}
			return true;
		}
	}
}
