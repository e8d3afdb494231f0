/*
 * Checks the goal, miss, save and keeper notices and the touch and mouse swipe trails by building
 * scene objects by hand, advancing simulated time and then reading back animations, sounds, texts
 * and positions. Post places a named object with a box collider and audio source at height 1 and
 * depth 5, and Ball starts a gravity-free football one unit in front of a point, moving toward it.
 * The cases in each test run one after another on a shared scene, so each later case depends on
 * what the earlier ones left behind.
 */
using UnityEngine;
using Xunit;

public class NoticeTests
{
	/// <summary>A ball tagged football rolling into whatever stands at the given point.</summary>
	static Rigidbody Ball (Vector3 at)
	{
		// Starting one unit short along z with a z speed of 8, the ball arrives in under 1/8 s,
		// which is inside the 0.2 s that every caller advances before asserting.
		GameObject ball = GamePlayScene.Make ("Ball", null, "football", at.x, at.y, at.z - 1);
		ball.AddComponent<SphereCollider> ().radius = 0.11f;
		Rigidbody body = ball.AddComponent<Rigidbody> ();
		// Gravity is off so the ball keeps a straight line along z to the target instead of
		// dropping below it.
		body.useGravity = false;
		body.velocity = new Vector3 (0, 0, 8);
		return body;
	}

	static T Post<T> (string name, float x) where T : MonoBehaviour
	{
		// Every post shares height 1 and depth 5 and differs only in x, so posts placed at x 0, 10
		// and 20 stand apart and a ball aimed at one misses the others.
		GameObject post = GamePlayScene.Make (name, null, null, x, 1, 5);
		post.AddComponent<BoxCollider> ();
		// The AudioSource is added before T, so the bar case can read the sounds it recorded
		// through GetComponent on the same object.
		post.AddComponent<AudioSource> ();
		return post.AddComponent<T> ();
	}

	[Fact]
	public void TheNetShakesAndTheMissAndSaveNoticesShowWhenTheBallArrives ()
	{
		Host.Fresh ();
		GameObject player = GamePlayScene.Make ("Player", null);
		player.AddComponent<Animation> ();
		// The miss, bar and keeper cases share this one notice text and check it right after their
		// own ball arrives, so their order matters.
		GUIText notice = GamePlayScene.Text ("Notice", null);

		GoalPost goal = Post<GoalPost> ("Goal", 0);
		goal.GoalPostNet = GamePlayScene.Make ("Net", null);
		goal.GoalPostNet.AddComponent<Animation> ();
		Rigidbody toGoal = Ball (goal.transform.position);
		// Within 0.2 s the net must be looping goal_net_anim at speed 1.2, and the ball must have
		// slowed from 8 to at most 0.5.
		EngineHost.Advance (0.2f);
		Animation net = goal.GoalPostNet.GetComponent<Animation> ();
		Assert.True (net.IsPlaying ("goal_net_anim") && net.wrapMode == WrapMode.Loop);
		Assert.Equal (1.2f, net ["goal_net_anim"].speed);
		Assert.True (toGoal.velocity.magnitude <= 0.5f);
		// At 2.2 s in total the net plays once instead of looping; by 3.2 s the ball has been
		// destroyed, and Unity's bool conversion of a destroyed object gives false.
		EngineHost.Advance (2f);
		Assert.Equal (WrapMode.Once, net.wrapMode);
		EngineHost.Advance (1f);
		Assert.False (toGoal);

		_MissCollider miss = Post<_MissCollider> ("Miss", 10);
		miss.GoalNotification = notice;
		Rigidbody toMiss = Ball (miss.transform.position);
		EngineHost.Advance (0.2f);
		// The miss notice reads Missed at 0.2 s and Try Again by 0.7 s, the ball has slowed to at
		// most 2, and it is gone by 3.2 s.
		Assert.Equal ("Missed", notice.text);
		Assert.True (toMiss.velocity.magnitude <= 2f);
		EngineHost.Advance (0.5f);
		Assert.Equal ("Try Again", notice.text);
		EngineHost.Advance (2.5f);
		Assert.False (toMiss);

		// The bar case also needs the player, whose Animation must be playing ch_kick_sad a second
		// after the save, and a clip that must show up in the bar's recorded one-shots.
		_GoalPostDefault bar = Post<_GoalPostDefault> ("Bar", 20);
		bar.GoalNotification = notice;
		bar.Player = player;
		bar.saveSound = GamePlayScene.Clip ("Save");
		Ball (bar.transform.position);
		EngineHost.Advance (0.2f);
		Assert.Equal ("Saved", notice.text);
		Assert.Contains (bar.saveSound, bar.GetComponent<AudioSource> ().oneShots);
		EngineHost.Advance (0.8f);
		Assert.True (player.GetComponent<Animation> ().IsPlaying ("ch_kick_sad"));

		// One keeper is built for each notification kind; the notice is cleared first so the Saved
		// check can't pass on the bar case's leftover text.
		foreach (bool ai in new[] { true, false }) {
			notice.text = "";
			GameObject keeper = GamePlayScene.Make ("Keeper", null);
			keeper.AddComponent<BoxCollider> ();
			AudioSource sound = keeper.AddComponent<AudioSource> ();
			if (ai)
				keeper.AddComponent<KeeperNotification_AI> ().GoalNotification = notice;
			else
				keeper.AddComponent<KeeperNotification_Player> ().GoalNotification = notice;
			// One frame after it is added, each keeper sits at height 0.7, at depth 25.5 for the
			// AI kind or 25.8 for the player kind.
			EngineHost.Advance (0.02f);
			Assert.Equal (new Vector3 (0, 0.7f, ai ? 25.5f : 25.8f), keeper.transform.position);
			Ball (keeper.transform.position);
			EngineHost.Advance (0.2f);
			Assert.Equal ("Saved", notice.text);
			// A save must play exactly one sound; the keeper is then destroyed so the next pass's
			// ball meets only the new keeper.
			Assert.Single (sound.oneShots);
			Object.Destroy (keeper);
		}
	}
}

public class TrailTests
{
	[Fact]
	public void ATrailAppearsAtTheTouchFollowsItAndGoesWhenTheTouchEnds ()
	{
		Host.Fresh ();
		// The MainCamera tag is the one Unity's Camera.main looks up, and the trail prefab is
		// tagged trail so that clones can be counted by tag below.
		GameObject camera = GamePlayScene.Make ("Main Camera", null, "MainCamera");
		Camera cam = camera.AddComponent<Camera> ();
		GameObject trail = GamePlayScene.Make ("Trail", null, "trail");
		trail.AddComponent<_Trail_particle_move> ();
		camera.AddComponent<_Trail_particle> ().trail = EngineHost.Prefab (trail).transform;
		GameObject pointer = GamePlayScene.Make ("Pointer", null);
		camera.AddComponent<TrailSwipe> ().Tp = pointer;
		EngineHost.Advance (0.02f);

		// Expected positions come from the same camera: the trail clone sits under the touch at
		// depth 5 and the pointer at depth 10.
		Input.SetTouch (TouchPhase.Began, new Vector2 (300, 200));
		EngineHost.Advance (0.02f);
		GameObject clone = GameObject.Find ("Trail(Clone)");
		Assert.NotNull (clone);
		Assert.Equal (cam.ScreenToWorldPoint (new Vector3 (300, 200, 5)), clone.transform.position);
		Input.SetTouch (TouchPhase.Moved, new Vector2 (500, 400));
		EngineHost.Advance (0.02f);
		Assert.Equal (cam.ScreenToWorldPoint (new Vector3 (500, 400, 5)), clone.transform.position);
		Assert.Equal (cam.ScreenToWorldPoint (new Vector3 (500, 400, 10)), pointer.transform.position);
		// After the touch ends, the clone still exists at 0.5 s and is gone by 1.1 s.
		Input.SetTouch (TouchPhase.Ended, new Vector2 (500, 400));
		EngineHost.Advance (0.5f);
		Assert.True (clone);
		EngineHost.Advance (0.6f);
		Assert.False (clone);
		// A frame that spans two physics steps, here with time running twice as fast, still
		// makes one trail for one touch.
		Time.timeScale = 2;
		Input.SetTouch (TouchPhase.Began, new Vector2 (300, 200));
		EngineHost.Advance (0.02f);
		Assert.Single (GameObject.FindGameObjectsWithTag ("trail"));

		// The scene is rebuilt for the editor platform, where SwipeTrail works from the mouse;
		// pressing at (100, 100) makes a clone of the prefab.
		Host.Fresh ();
		Application.platform = RuntimePlatform.OSXEditor;
		camera = GamePlayScene.Make ("Main Camera", null, "MainCamera");
		camera.AddComponent<Camera> ();
		SwipeTrail swipe = camera.AddComponent<SwipeTrail> ();
		swipe.trailPrefab = EngineHost.Prefab (GamePlayScene.Make ("MouseTrail", null, "trail"));
		swipe.trailPrefab.AddComponent<_Trail_particle_move> ();
		EngineHost.Advance (0.02f);
		Input.SetMouse (0, new Vector3 (100, 100, 0), true);
		EngineHost.Advance (0.02f);
		GameObject mouseTrail = GameObject.Find ("MouseTrail(Clone)");
		Assert.NotNull (mouseTrail);
		// After a move to (700, 500), with null as the third argument, the trail must sit under
		// the mouse at depth 5.
		Input.SetMouse (0, new Vector3 (700, 500, 0), null);
		EngineHost.Advance (0.02f);
		Assert.Equal (camera.GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (700, 500, 5)), mouseTrail.transform.position);
		// A release and a new press in the same frame must still leave only one object tagged
		// trail, and after the final release the clone is gone within 2.1 s.
		Input.SetMouse (0, new Vector3 (700, 500, 0), false);
		Input.SetMouse (0, new Vector3 (700, 500, 0), true);
		EngineHost.Advance (0.02f);
		Assert.Single (GameObject.FindGameObjectsWithTag ("trail"));
		Input.SetMouse (0, new Vector3 (700, 500, 0), false);
		EngineHost.Advance (2.1f);
		Assert.False (mouseTrail);
	}
}
