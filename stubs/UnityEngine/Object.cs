// Stand-in for the game engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): only what the game's scripts call, each member doing its
// plain work. The engine itself, its scenes and art are not here; EngineHost runs the loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool IsNull (Object o)
		{
			return ReferenceEquals (o, null) || o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			if (IsNull (a) || IsNull (b))
				return IsNull (a) && IsNull (b);
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return !IsNull (o);
		}

		public override bool Equals (object o)
		{
			return o is Object other ? this == other : o == null && IsNull (this);
		}

		public override int GetHashCode ()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (this);
		}

		public override string ToString ()
		{
			return name;
		}

		public static T Instantiate<T> (T original) where T : Object
		{
			return (T)EngineHost.Clone (original, null, null);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return EngineHost.Clone (original, position, rotation);
		}

		public static void Destroy (Object obj, float t = 0f)
		{
			if (obj)
				EngineHost.destroyQueue.Add (new KeyValuePair<Object, double> (obj, EngineHost.now + t));
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool active = true;
		internal bool live;
		internal List<Component> components = new List<Component> ();
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			EngineHost.Register (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (value == active)
				return;
			if (value) {
				active = true;
				if (live && activeInHierarchy)
					EngineHost.Enable (this);
			} else {
				if (live && activeInHierarchy)
					EngineHost.Disable (this);
				active = false;
			}
		}

		public T AddComponent<T> () where T : Component
		{
			T c = (T)Activator.CreateInstance (typeof(T), true);
			Attach (c);
			if (live && activeInHierarchy)
				EngineHost.Wake (c);
			return c;
		}

		internal void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
		}

		public T GetComponent<T> () where T : class
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed)
					return t;
			return null;
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive = false) where T : class
		{
			List<T> found = new List<T> ();
			foreach (GameObject go in transform.Tree ())
				if (includeInactive || go.activeInHierarchy)
					found.AddRange (go.components.Where (c => !c.destroyed).OfType<T> ());
			return found.ToArray ();
		}

		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour)
					EngineHost.Call (c, methodName, value);
		}

		public static GameObject Find (string name)
		{
			// Matches the whole name only; Unity also accepts a slash-separated path such as a
			// parent and child name, which this stub never matches.
			return EngineHost.Scene ().FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag)
		{
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindWithTag (tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			// A tag that is not defined gives an empty array here, while Unity throws.
			return EngineHost.Scene ().Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive = false) where T : class
		{
			return gameObject.GetComponentsInChildren<T> (includeInactive);
		}

		public void SendMessage (string methodName, object value = null)
		{
			gameObject.SendMessage (methodName, value);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (value == isEnabled)
					return;
				isEnabled = value;
				if (gameObject != null && gameObject.live && gameObject.activeInHierarchy && awoken)
					EngineHost.Call (this, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine (this, routine);
			c.Step ();
			if (!c.done)
				EngineHost.coroutines.Add (c);
			return c;
		}

		public Coroutine StartCoroutine (string methodName, object value = null)
		{
			return StartCoroutine ((IEnumerator)EngineHost.Call (this, methodName, value));
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	/// <summary>Position, rotation and scale, local to the parent; world values are derived.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			// Only moves this transform between the child lists; local position, rotation and
			// scale are kept, so the world pose follows the new parent, whereas Unity's setter
			// keeps the world pose and changes the local values.
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public Vector3 lossyScale {
			get { return parent == null ? localScale : Vector3.Scale (parent.lossyScale, localScale); }
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale (parent.lossyScale, localPosition); }
			set { localPosition = parent == null ? value : Vector3.Scale (Quaternion.Inverse (parent.rotation) * (value - parent.position), Vector3.Inverse (parent.lossyScale)); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Transform Find (string childName)
		{
			// Looks only at direct children by exact name; Unity also accepts a slash-separated
			// path down the hierarchy.
			return children.FirstOrDefault (t => t.gameObject.name == childName && !t.destroyed);
		}

		public void Translate (Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Translate (float x, float y, float z)
		{
			Translate (new Vector3 (x, y, z));
		}

		internal IEnumerable<GameObject> Tree ()
		{
			yield return gameObject;
			foreach (Transform child in children.ToArray ())
				foreach (GameObject go in child.Tree ())
					yield return go;
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored: AddComponent here never adds the required component, as Unity does
		/// when the attribute is on the class.
		/// </summary>
		public RequireComponent (Type type)
		{
		}
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>A running coroutine: nested IEnumerators are run to their end before the outer one resumes.</summary>
	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		internal double resumeAt;
		internal int frame;
		internal Coroutine waitFor;
		internal bool done;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push (routine);
		}

		internal bool Ready {
			get { return EngineHost.frameCount > frame && EngineHost.now >= resumeAt && (waitFor == null || waitFor.done); }
		}

		internal void Step ()
		{
			waitFor = null;
			while (stack.Count > 0) {
				IEnumerator top = stack.Peek ();
				bool more;
				try {
					more = top.MoveNext ();
				} catch (Exception e) {
					Debug.LogException (e);
					break;
				}
				if (!more) {
					stack.Pop ();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) {
					stack.Push (nested);
					continue;
				}
				frame = EngineHost.frameCount;
				resumeAt = y is WaitForSeconds w ? EngineHost.now + w.seconds : 0;
				waitFor = y as Coroutine;
				return;
			}
			done = true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.UI
{
}
