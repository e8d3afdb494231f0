/*
 * Builds a scene with one object per self-running effect script: crowd frames, three fading GUI
 * textures, sound, timer and particle removers, looped and idle animations, a character adjuster,
 * a spinner and a ball aimed at a keeper collider. It then advances engine time in fixed steps and
 * checks each effect at set moments. The timeline runs 2 s in the frame loop, then 1 s, 1.2 s and
 * 1 s. The removal checks depend on where they fall, so changing a step length changes which
 * objects should still exist. Fading gives each fade object a GUITexture and its script, with
 * LoadingSplitter set through reflection.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests
{
	static GameObject Fading<T> (string name, float splitter) where T : MonoBehaviour
	{
		GameObject go = GamePlayScene.Make (name, null);
		// Alpha starts at 1 only for the object named "Loading" and at 0 for the others. The later
		// alpha checks measure against these starting values: Loading falls below 1, Cross reaches
		// 1 and FadeOut stays at 0.
		go.AddComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, name == "Loading" ? 1 : 0);
		T fade = go.AddComponent<T> ();
		// The field is looked up by name, so every script type passed as T needs a public field
		// called LoadingSplitter. Otherwise GetField returns null and the SetValue call throws.
		typeof(T).GetField ("LoadingSplitter").SetValue (fade, splitter);
		return go;
	}

	[Fact]
	public void CrowdFramesChangeFadesRunTheirCourseAndEffectsRemoveThemselves ()
	{
		Host.Fresh ();
		PlayerPrefs.SetInt ("mySound", 1);
		CrowdAnimScript crowd = GamePlayScene.Make ("Crowd", null).AddComponent<CrowdAnimScript> ();
		crowd.Crowd1 = new Material ();
		crowd.Crowd2 = new Material ();
		crowd.Crowd1Tex = GamePlayScene.Art ("CrowdA", 8);
		crowd.Crowd2Tex = GamePlayScene.Art ("CrowdB", 8);
		GameObject loading = Fading<LoadingGamePlay> ("Loading", 1.5f);
		GameObject cross = Fading<_CroseFadeTransition> ("Cross", 1f);
		GameObject fadeOut = Fading<_fadeOut> ("FadeOut", 0.5f);
		GameObject sound = GamePlayScene.Make ("Sound", null);
		AudioSource audio = sound.AddComponent<AudioSource> ();
		sound.AddComponent<destroyMe> ();
		GameObject timer = GamePlayScene.Make ("Timer", null);
		timer.AddComponent<AudioSource> ();
		timer.AddComponent<DestroyTimerParticle> ();
		GamePlayScene.Make ("CrowdParticle", null).AddComponent<_DestroyCrowdParticle> ();
		GameObject looped = GamePlayScene.Make ("Looped", null);
		looped.AddComponent<Animation> ();
		looped.AddComponent<_AddAnimation> ();
		GameObject keeper = GamePlayScene.Make ("Keeper", null);
		keeper.AddComponent<Animation> ();
		keeper.AddComponent<_KeeperController> ();
		GameObject adjusted = GamePlayScene.Make ("Adjusted", null);
		adjusted.transform.rotation = Quaternion.Euler (0, 40, 0);
		adjusted.AddComponent<_CharAdjust> ();
		GameObject spinner = GamePlayScene.Make ("Spinner", null);
		spinner.AddComponent<PlayerRotationScript> ();
		GameObject ball = GamePlayScene.Make ("Ball", null, null, 0, 0, 1.2f);
		ball.AddComponent<SphereCollider> ();
		ball.AddComponent<Rigidbody> ().useGravity = false;
		ball.AddComponent<DestroyBall> ();
		GamePlayScene.Make ("GKeeper", null, "gkeeper", 0, 0, 0).AddComponent<BoxCollider> ();

		var frames = new System.Collections.Generic.HashSet<string> ();
		// 50 steps of 0.04 s make 2 s of engine time. The crowd texture name is sampled each step,
		// and the frame check needs at least two different names.
		for (int i = 0; i < 50; i++) {
			EngineHost.Advance (0.04f);
			if (crowd.Crowd1.mainTexture != null)
				frames.Add (crowd.Crowd1.mainTexture.name);
		}
		Assert.True (frames.Count > 1);
		// Substring(6) skips the first six characters, the length of both "CrowdA" and "CrowdB",
		// so the two materials must match in whatever follows.
		Assert.Equal (crowd.Crowd1.mainTexture.name.Substring (6), crowd.Crowd2.mainTexture.name.Substring (6));
		Assert.True (audio.isPlaying);
		Assert.Null (GameObject.Find ("Sound"));
		Assert.True (looped.GetComponent<Animation> ().IsPlaying ("loop") && looped.GetComponent<Animation> ().wrapMode == WrapMode.Loop);
		Assert.True (keeper.GetComponent<Animation> ().IsPlaying ("ch_idle"));
		Assert.Equal (new Vector3 (0.12f, 0.12f, 5), adjusted.transform.localScale);
		Assert.Equal (Vector3.forward, adjusted.transform.rotation * Vector3.forward);
		Assert.NotEqual (Vector3.forward, spinner.transform.rotation * Vector3.forward);
		Assert.Equal (1f, loading.GetComponent<GUITexture> ().color.a);
		Assert.Equal (1f, cross.GetComponent<GUITexture> ().color.a, 2);
		Assert.Equal (new Rect (0, 0, 1280, 720), cross.GetComponent<GUITexture> ().pixelInset);
		Assert.Equal (0f, fadeOut.GetComponent<GUITexture> ().color.a, 2);
		// Time reaches 3 s after the next step and 4.2 s after the one after it. The ball is
		// expected to exist at 3 s and to be gone by 4.2 s.
		ball.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, -2);
		EngineHost.Advance (1f);
		Assert.Null (GameObject.Find ("Timer"));
		Assert.True (loading.GetComponent<GUITexture> ().color.a < 1);
		Assert.NotNull (GameObject.Find ("Ball"));
		EngineHost.Advance (1.2f);
		Assert.Null (GameObject.Find ("CrowdParticle"));
		Assert.Null (GameObject.Find ("Ball"));
		Assert.NotNull (GameObject.Find ("Loading"));
		// At 5.2 s in total, all three fade objects are expected to be removed, while Loading
		// still existed at 4.2 s.
		EngineHost.Advance (1f);
		Assert.Null (GameObject.Find ("Loading"));
		Assert.Null (GameObject.Find ("Cross"));
		Assert.Null (GameObject.Find ("FadeOut"));
	}
}
