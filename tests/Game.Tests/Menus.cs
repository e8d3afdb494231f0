using UnityEngine;

/// <summary>
/// Menu scenes for the tests: a main camera at the origin looking along z, and buttons (colliders
/// with their tag, an animation and a material) laid out on a grid in front of it so each one
/// can be tapped where the camera sees it.
/// </summary>
static class Menus
{
	static int placed;

	public static Camera Start ()
	{
		Host.Fresh ();
		return Camera ();
	}

	/// <summary>The menu scene's main camera, named as the scripts look it up.</summary>
	public static Camera Camera ()
	{
		placed = 0;
		GameObject cam = GamePlayScene.Make ("Main Camera", null, "MainCamera");
		cam.AddComponent<GoogleMobileAdsScript> ();
		return cam.AddComponent<Camera> ();
	}

	/// <summary>A button with the tag, in its own place on the grid.</summary>
	public static GameObject Button (string tag, GameObject parent = null)
	{
		GameObject b = GamePlayScene.Part (tag, parent);
		b.tag = tag;
		b.transform.position = new Vector3 (-7 + 2 * (placed % 8), -3.5f + 2 * (placed / 8), 10);
		b.AddComponent<BoxCollider> ();
		placed++;
		return b;
	}

	public static void Tap (GameObject button, Camera cam = null)
	{
		Host.TapOn (button, cam);
	}

	/// <summary>Taps the button, then waits out its half-second pulse and the action after it.</summary>
	public static void Press (GameObject button, float wait = 0.6f)
	{
		Tap (button);
		EngineHost.Advance (wait);
	}
}
