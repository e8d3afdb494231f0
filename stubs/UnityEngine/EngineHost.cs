// Stand-in for the game engine's player loop: the host's side of the engine. It keeps the scene's
// objects, calls the scripts' messages by name as the engine does (Awake, OnEnable, Start, Update,
// FixedUpdate, OnDisable, OnDestroy), runs coroutines, destroys at the end of a frame and loads
// scenes through the builders the host registers. Advance(seconds) moves the game on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		static List<GameObject> objects = new List<GameObject> ();
		static Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>> ();
		internal static double now;
		internal static int frameCount;
		static bool inStep;
		static float fixedTime;

		/// <summary>Build order of the scenes, for Application.LoadLevel(index).</summary>
		public static string[] sceneNames = { "Preload", "UI" };

		/// <summary>Clears every object, setting, input and registered scene, as a fresh start of the game.</summary>
		public static void Reset ()
		{
			objects.Clear ();
			builders.Clear ();
			coroutines.Clear ();
			destroyQueue.Clear ();
			now = 0;
			frameCount = 0;
			fixedTime = 0;
			Time.timeScale = 1f;
			Time.deltaTime = 0f;
			Application.Reset ();
			PlayerPrefs.DeleteAll ();
			Input.Reset ();
			Screen.width = 1280;
			Screen.height = 720;
			Debug.logs.Clear ();
			Social.Active = new UnityEngine.SocialPlatforms.Local ();
			Random.InitState (0);
		}

		/// <summary>The builder that makes a scene's objects when the game loads it by name.</summary>
		public static void RegisterScene (string name, Action builder)
		{
			builders [name] = builder;
		}

		/// <summary>Takes an object out of the scene, as an asset to instantiate (a prefab).</summary>
		public static GameObject Prefab (GameObject go)
		{
			foreach (GameObject g in go.transform.Tree ())
				objects.Remove (g);
			return go;
		}

		/// <summary>Loads a scene now: the current objects go and the builder makes the new ones.</summary>
		public static void LoadScene (string name)
		{
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null)
					DestroyNow (go);
			Application.loadedLevelName = name;
			Action builder;
			if (builders.TryGetValue (name, out builder))
				builder ();
		}

		/// <summary>Moves the game on by the given seconds of real time, in frames of Time.fixedDeltaTime.</summary>
		public static void Advance (float seconds)
		{
			int frames = Math.Max (1, (int)Math.Round (seconds / Time.fixedDeltaTime, MidpointRounding.AwayFromZero));
			for (int i = 0; i < frames; i++)
				Frame ();
		}

		static void Frame ()
		{
			inStep = true;
			frameCount++;
			foreach (GameObject go in objects.ToArray ())
				if (!go.live && (go.transform.parent == null || go.transform.parent.gameObject.live))
					WakeTree (go);
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.started && b.awoken) {
					b.started = true;
					if (Call (b, "Start", null) is IEnumerator e)
						b.StartCoroutine (e);
				}
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			now += Time.deltaTime;
			Time.time = (float)now;
			fixedTime += Time.deltaTime;
			while (Time.timeScale > 0 && fixedTime >= Time.fixedDeltaTime - 1e-6f) {
				fixedTime -= Time.fixedDeltaTime;
				float dt = Time.deltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour b in Behaviours ())
					if (b.started)
						Call (b, "FixedUpdate", null);
				Physics.Step (Time.fixedDeltaTime);
				Time.deltaTime = dt;
			}
			foreach (MonoBehaviour b in Behaviours ())
				if (b.started)
					Call (b, "Update", null);
			foreach (Coroutine c in coroutines.ToArray ())
				if (!c.done && c.owner.gameObject.activeInHierarchy && c.Ready)
					c.Step ();
			coroutines.RemoveAll (c => c.done);
			foreach (KeyValuePair<Object, double> d in destroyQueue.ToArray ())
				if (d.Value <= now) {
					destroyQueue.Remove (d);
					if (d.Key is GameObject go)
						DestroyNow (go);
					else if (d.Key is Component comp && comp)
						DestroyComponent (comp);
				}
			string scene = Application.requested;
			Application.requested = null;
			if (scene != null)
				LoadScene (scene);
			Input.EndFrame ();
			inStep = false;
		}

		static IEnumerable<MonoBehaviour> Behaviours ()
		{
			foreach (GameObject go in objects.ToArray ())
				if (go.live && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray ())
						if (c is MonoBehaviour b && b.enabled && !b.destroyed && go.activeInHierarchy)
							yield return b;
		}

		internal static IEnumerable<GameObject> Scene ()
		{
			return objects.Where (g => !g.destroyed);
		}

		internal static void Register (GameObject go)
		{
			objects.Add (go);
		}

		static void WakeTree (GameObject root)
		{
			foreach (GameObject go in root.transform.Tree ())
				go.live = true;
			if (root.activeInHierarchy)
				Enable (root);
		}

		/// <summary>Awake (the first time) and OnEnable for every component of a subtree that is now active.</summary>
		internal static void Enable (GameObject root)
		{
			foreach (GameObject go in root.transform.Tree ())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray ())
						Wake (c);
		}

		internal static void Wake (Component c)
		{
			if (!c.awoken) {
				c.awoken = true;
				Call (c, "Awake", null);
			}
			if (c is Behaviour b && b.enabled)
				Call (c, "OnEnable", null);
		}

		internal static void Disable (GameObject root)
		{
			foreach (GameObject go in root.transform.Tree ())
				if (go.activeInHierarchy) {
					foreach (Component c in go.components.ToArray ())
						if (c is Behaviour b && b.enabled && c.awoken)
							Call (c, "OnDisable", null);
					coroutines.RemoveAll (co => co.owner.gameObject == go);
				}
		}

		static void DestroyNow (GameObject root)
		{
			if (root.destroyed)
				return;
			if (root.live && root.activeInHierarchy)
				Disable (root);
			foreach (GameObject go in root.transform.Tree ().ToArray ()) {
				foreach (Component c in go.components.ToArray ())
					if (c.awoken)
						Call (c, "OnDestroy", null);
				foreach (Component c in go.components)
					c.destroyed = true;
				go.destroyed = true;
				objects.Remove (go);
				coroutines.RemoveAll (co => co.owner.gameObject == go);
			}
			root.transform.parent = null;
		}

		static void DestroyComponent (Component c)
		{
			if (c is Behaviour b && b.enabled && c.awoken && c.gameObject.activeInHierarchy)
				Call (c, "OnDisable", null);
			if (c.awoken)
				Call (c, "OnDestroy", null);
			c.destroyed = true;
			c.gameObject.components.Remove (c);
			coroutines.RemoveAll (co => co.owner == c);
		}

		/// <summary>
		/// Calls a script's method by name, private and inherited ones included, as the engine's
		/// messages do; an exception the script throws is logged and the game goes on.
		/// </summary>
		internal static object Call (Component target, string name, object value)
		{
			if (!(target is MonoBehaviour))
				return null;
			Type type = target.GetType ();
			string key = type.FullName + "." + name + (value == null ? "" : "+");
			MethodInfo m;
			if (!methods.TryGetValue (key, out m)) {
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where (x => x.Name == name && x.GetParameters ().Length <= 1)
						.OrderBy (x => (x.GetParameters ().Length == 1) == (value != null) ? 0 : 1).FirstOrDefault ();
				methods [key] = m;
			}
			if (m == null)
				return null;
			try {
				return m.Invoke (target, m.GetParameters ().Length == 1 ? new[] { value } : null);
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
				return null;
			}
		}

		/// <summary>
		/// Instantiate: copies a whole object with its children and components, names it
		/// "name(Clone)" and points the fields that referred inside the original at the copy's parts.
		/// A script's public fields are copied; its private fields start as a new script's do.
		/// </summary>
		internal static Object Clone (Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = CopyTree (source, null, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) {
				copy.transform.position = position.Value;
				copy.transform.rotation = rotation.Value;
			}
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component from && !(from is Transform)) {
					for (Type t = from.GetType (); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (!f.IsDefined (typeof(NonSerializedAttribute), false) && (!(from is MonoBehaviour) || f.IsPublic))
								f.SetValue (pair.Value, Remap (f.GetValue (from), map));
					if (from is Behaviour b)
						((Behaviour)pair.Value).enabled = b.enabled;
				}
			if (inStep) {
				foreach (GameObject go in copy.transform.Tree ())
					go.live = true;
				if (copy.activeInHierarchy)
					Enable (copy);
			}
			return map [original];
		}

		static GameObject CopyTree (GameObject from, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject to = new GameObject (from.name);
			to.tag = from.tag;
			to.layer = from.layer;
			to.active = from.active;
			to.transform.parent = parent;
			to.transform.localPosition = from.transform.localPosition;
			to.transform.localRotation = from.transform.localRotation;
			to.transform.localScale = from.transform.localScale;
			map [from] = to;
			map [from.transform] = to.transform;
			foreach (Component c in from.components)
				if (!(c is Transform)) {
					Component n = (Component)Activator.CreateInstance (c.GetType (), true);
					n.name = c.name;
					to.Attach (n);
					map [c] = n;
				}
			foreach (Transform child in from.transform.children)
				CopyTree (child.gameObject, to.transform, map);
			return to;
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.ContainsKey (o))
				return map [o];
			if (value is Array a) {
				Array n = (Array)a.Clone ();
				for (int i = 0; i < n.Length; i++)
					n.SetValue (Remap (a.GetValue (i), map), i);
				return n;
			}
			if (value is IList list && value.GetType ().IsGenericType) {
				IList n = (IList)Activator.CreateInstance (value.GetType ());
				foreach (object item in list)
					n.Add (Remap (item, map));
				return n;
			}
			return value;
		}
	}
}
