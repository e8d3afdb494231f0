// Stand-in for the game engine's device and application services: Application (scene-load
// requests, platform, network, URLs), Time, Screen, typed in-memory PlayerPrefs, Debug's log, and
// Input, which the host sets as a device would (touches also drive the mouse, as on a phone).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, Android }

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public class AsyncOperation : YieldInstruction
	{
	}

	public static class Application
	{
		public static RuntimePlatform platform;
		public static NetworkReachability internetReachability;
		public static string loadedLevelName;
		/// <summary>The scene asked for this frame, loaded at its end.</summary>
		public static string requested;
		public static string openedURL;
		public static bool quitRequested;

		internal static void Reset ()
		{
			platform = RuntimePlatform.Android;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			loadedLevelName = requested = openedURL = null;
			quitRequested = false;
		}

		public static void LoadLevel (string name)
		{
			requested = name;
		}

		public static void LoadLevel (int index)
		{
			requested = EngineHost.sceneNames [index];
		}

		public static AsyncOperation LoadLevelAsync (int index)
		{
			LoadLevel (index);
			return new AsyncOperation ();
		}

		public static void OpenURL (string url)
		{
			openedURL = url;
		}

		public static void Quit ()
		{
			quitRequested = true;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
		public static float time;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			object v;
			return values.TryGetValue (key, out v) && v is int i ? i : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static string GetString (string key, string defaultValue = "")
		{
			object v;
			return values.TryGetValue (key, out v) && v is string s ? s : defaultValue;
		}

		public static void SetString (string key, string value)
		{
			values [key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Debug
	{
		/// <summary>Everything the scripts logged or printed, in order.</summary>
		public static List<string> logs = new List<string> ();

		public static void Log (object message)
		{
			logs.Add ("" + message);
		}

		public static void LogException (Exception exception)
		{
			logs.Add (exception.GetType ().Name + ": " + exception.Message);
		}
	}

	public enum KeyCode { Space, Escape, Home, Menu, G, I, Mouse0 }

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		static bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		static HashSet<KeyCode> keys = new HashSet<KeyCode> (), keysDown = new HashSet<KeyCode> ();
		static List<Touch> current = new List<Touch> ();

		internal static void Reset ()
		{
			mousePosition = Vector3.zero;
			held = new bool[3];
			down = new bool[3];
			up = new bool[3];
			keys.Clear ();
			keysDown.Clear ();
			current.Clear ();
		}

		/// <summary>Clears what lasts one frame: button and key presses and releases, and ended touches.</summary>
		internal static void EndFrame ()
		{
			down = new bool[3];
			up = new bool[3];
			keysDown.Clear ();
			current.RemoveAll (t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < current.Count; i++)
				current [i] = new Touch { phase = TouchPhase.Stationary, position = current [i].position };
		}

		/// <summary>Host: the first finger in the given phase at a screen point, for the next frame.</summary>
		public static void SetTouch (TouchPhase phase, Vector2 position)
		{
			Vector2 last = current.Count > 0 ? current [0].position : position;
			Touch t = new Touch { phase = phase, position = position, deltaPosition = phase == TouchPhase.Began ? Vector2.zero : position - last };
			if (current.Count == 0)
				current.Add (t);
			else
				current [0] = t;
			SetMouse (0, position, phase == TouchPhase.Began ? true : phase == TouchPhase.Ended ? false : (bool?)null);
		}

		/// <summary>Host: moves the mouse, and presses (true) or releases (false) a button.</summary>
		public static void SetMouse (int button, Vector3 position, bool? pressed)
		{
			mousePosition = position;
			if (pressed == true && !held [button])
				down [button] = true;
			if (pressed == false && held [button])
				up [button] = true;
			if (pressed.HasValue)
				held [button] = pressed.Value;
		}

		/// <summary>Host: presses (true) or releases (false) a key.</summary>
		public static void SetKey (KeyCode key, bool pressed)
		{
			if (pressed && keys.Add (key))
				keysDown.Add (key);
			if (!pressed)
				keys.Remove (key);
		}

		public static bool GetMouseButtonDown (int button)
		{
			return down [button];
		}

		public static bool GetMouseButtonUp (int button)
		{
			return up [button];
		}

		public static bool GetKey (KeyCode key)
		{
			return key == KeyCode.Mouse0 ? held [0] : keys.Contains (key);
		}

		public static bool GetKey (string name)
		{
			return name == "mouse 0" ? held [0] : keys.Any (k => k.ToString ().ToLower () == name);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return keysDown.Contains (key);
		}

		public static int touchCount { get { return current.Count; } }

		public static Touch[] touches { get { return current.ToArray (); } }

		public static Touch GetTouch (int index)
		{
			return current [index];
		}
	}

	public enum TouchScreenKeyboardType { Default }

	/// <summary>The on-screen keyboard; the host types into the one open and says when it is done.</summary>
	public class TouchScreenKeyboard
	{
		public string text;
		public bool done;
		public static TouchScreenKeyboard visible;

		public static TouchScreenKeyboard Open (string text, TouchScreenKeyboardType type, bool autocorrection, bool multiline, bool secure, bool alert)
		{
			visible = new TouchScreenKeyboard { text = text };
			return visible;
		}
	}
}
