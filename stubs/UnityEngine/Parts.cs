// Stand-in for the game engine's data-only parts (Renderer, Material, Texture, GUIText, TextMesh,
// GUITexture, Animation, AudioSource, AudioClip, AudioListener) and its perspective Camera. They
// keep what is set and remember what was played; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture (string name)
		{
			this.name = name;
		}
	}

	public class Texture2D : Texture
	{
		public Texture2D (string name) : base (name)
		{
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material;
		public bool enabled = true;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		/// <summary>Inside the screen rect: the transform's x and y as a viewport position plus pixelInset.</summary>
		public bool HitTest (Vector3 screenPosition)
		{
			Vector3 p = transform.position;
			return new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains (screenPosition);
		}
	}

	public enum WrapMode { Default, Once, Loop }

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		/// <summary>The clip last played or faded to, null once stopped.</summary>
		public string playing;
		[NonSerialized]
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		public AnimationState this [string clip] {
			get {
				if (!states.ContainsKey (clip))
					states [clip] = new AnimationState ();
				return states [clip];
			}
		}

		public bool Play (string clip)
		{
			playing = clip;
			return true;
		}

		public void CrossFade (string clip, float fadeLength = 0.3f)
		{
			playing = clip;
		}

		public void Stop ()
		{
			playing = null;
		}

		public bool IsPlaying (string clip)
		{
			return playing == clip;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool loop;
		public bool isPlaying;
		/// <summary>Every clip played with PlayOneShot, in order.</summary>
		public List<AudioClip> oneShots = new List<AudioClip> ();

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip, float volumeScale = 1f)
		{
			oneShots.Add (clip);
		}
	}

	public class AudioListener : Behaviour
	{
	}

	/// <summary>A perspective camera looking along its transform's forward (z) axis.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main {
			get {
				return EngineHost.Scene ().Where (g => g.tag == "MainCamera" && g.activeInHierarchy)
					.Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled);
			}
		}

		Vector3 Direction (Vector3 screen)
		{
			float tan = (float)Math.Tan (fieldOfView * Math.PI / 360);
			float aspect = Screen.width / (float)Screen.height;
			return new Vector3 ((2 * screen.x / Screen.width - 1) * tan * aspect, (2 * screen.y / Screen.height - 1) * tan, 1);
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray (transform.position, transform.rotation * Direction (position));
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return transform.position + transform.rotation * (Direction (position) * position.z);
		}

		public Vector3 WorldToViewportPoint (Vector3 position)
		{
			Vector3 local = Quaternion.Inverse (transform.rotation) * (position - transform.position);
			float tan = (float)Math.Tan (fieldOfView * Math.PI / 360);
			float aspect = Screen.width / (float)Screen.height;
			return new Vector3 ((local.x / (local.z * tan * aspect) + 1) / 2, (local.y / (local.z * tan) + 1) / 2, local.z);
		}
	}
}
