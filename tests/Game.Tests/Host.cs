using UnityEngine;

[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Helpers the tests share: a fresh engine, and taps on what a camera sees.</summary>
static class Host
{
	public static void Fresh ()
	{
		EngineHost.Reset ();
	}

	/// <summary>A main camera at the origin looking along z, as the menu scenes have.</summary>
	public static Camera MainCamera ()
	{
		GameObject cam = GamePlayScene.Make ("Main Camera", null, "MainCamera");
		return cam.AddComponent<Camera> ();
	}

	/// <summary>A button collider with the tag, in front of the main camera.</summary>
	public static GameObject Button (string tag, float x = 0, float y = 0, float z = 10)
	{
		GameObject b = GamePlayScene.Make (tag, null, tag, x, y, z);
		b.AddComponent<BoxCollider> ();
		return b;
	}

	/// <summary>Taps the screen point where the camera sees the object's centre.</summary>
	public static void TapOn (GameObject target, Camera cam = null)
	{
		Vector3 v = (cam ?? Camera.main).WorldToViewportPoint (target.transform.position);
		GamePlayScene.Tap (new Vector2 (v.x * Screen.width, v.y * Screen.height));
	}
}
