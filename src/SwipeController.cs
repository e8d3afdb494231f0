/*
 * Drives a ball kicked either by a player swipe or by an AI call, and reports where it ends up.
 * While the player drags, Update records target points. On release, two chained one-second
 * coroutines play the kick animation and set isDone, after which FixedUpdate steers the ball
 * through those points. takeBallKick instead launches the ball with a random velocity. Collisions
 * and triggers set the manager's HitIndex and score, with isNotified letting only the first
 * outcome report, and the ball destroys itself four seconds after the kick.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
		
public class SwipeController : _BaseClass {

	private bool isDragging;
	private Vector3 moveTo;
	/// <summary>
	/// This is a horizontal plane addToY above the ball, rebuilt whenever a drag begins on a
	/// "touchplan" collider. Drag points are taken where the pointer ray meets it.
	/// </summary>
	public Plane dragplan;
	RaycastHit hit;
	Ray ray;
	RaycastHit hit_target;
	Ray ray_target;

	private	int		i;
	List<Vector3> tracPos= new List<Vector3>();
	
	
	private float yval;
	private bool isDone;
	
	public GameObject Player;
	private bool isKicked;
	/// <summary>
	/// Used as the Lerp factor in FixedUpdate. Lerp clamps it to 1, so the default of 5 sets the
	/// velocity straight to the target step.
	/// </summary>
	public float dragDamper =5;
	public float addToY = 5f;
	
	float dist= 5.0f;
	public LayerMask lm ;
	float zforce = 5.0f;
	private	Camera CurrentCamera;
	
	Vector3 keeperMoveTo ;
	private	GameObject MC;
	public _FoolBallManager fm ; // This is the Ball Controller ;)
	public _PlayerGoalKeeper pgk ;
	public AudioClip KickSound ;
	public AudioClip MissSound ;
	public AudioClip BallSaveSound ;
	public AudioClip GoalPostSound ;
	private bool isNotified ;
	public GameObject GameNotification ;
	public bool isTouchByPlayer ;
	public GameObject BallParticle ;
	public GameObject HitParticle ;
	private float TouchTime ;
	private string Log = "";
	private float KickSpeed;
	private float PlayerSpeed;
	void Start()
	{
		this.GetComponent<Rigidbody>().useGravity = true;
		fm = GameObject.Find ("_FootBallManager").GetComponent<_FoolBallManager> ();
		pgk = GameObject.Find ("Camera_GoalKeeper").GetComponent<_PlayerGoalKeeper> ();
		Player = GameObject.FindWithTag ("Player");
		fm.HitIndex = 0;
		BallParticle.SetActive (false);
		KickSpeed = PlayerKickSpeed;
		
	}
	
	void Update() {

		// Once a release or an AI kick sets isTouchByPlayer, no further input is read for this
		// ball.
		if (!isTouchByPlayer)
		{
		if (!fm.isGameEnd ) {
			if(fm.isCanSwipe)
			{
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);

				// Only the OSX editor reads mouse buttons and only Android reads touches, so on
				// any other platform no drag can begin here.
				if (Application.platform == RuntimePlatform.OSXEditor)
				{
					if (Input.GetMouseButtonDown(0) && Time.timeScale >0)
					{
						fm.IsGameReset = false;
						if(Physics.Raycast(ray, out hit,1000, lm)) {
							isDragging = true;
							this.GetComponent<Rigidbody>().useGravity = false;

							if(hit.collider.tag =="touchplan")
							{
								dragplan = new Plane(Vector3.up, transform.position + (Vector3.up * addToY));
							}
						}
					}
					if (Input.GetMouseButtonUp (0) && isDragging && !fm.TimeOut) {
				
					
					if(isKicked==false && Time.timeScale >0)
					{
							isDragging = false;
							this.GetComponent<Rigidbody>().useGravity = true;
							isTouchByPlayer = true;
							fm.PlayKickIntro();

							StartCoroutine (WaitForRePlay (1.0f));


					}
				}
				}
			
			if (Application.platform == RuntimePlatform.Android)
			{
			if (Input.touchCount >0) {
				if (Input.GetTouch(0).phase==TouchPhase.Moved && Time.timeScale >0) {
						// Time in the Moved phase adds up across frames and is never reset for
						// this ball. Past 0.4 seconds of dragging, the kick is released as if the
						// finger had lifted.
						TouchTime+=Time.deltaTime;
						fm.IsGameReset = false;
					if(Physics.Raycast(ray, out hit,1000, lm)) {
						isDragging = true;
						this.GetComponent<Rigidbody>().useGravity = false;

						if(hit.collider.tag =="touchplan")
						{
							dragplan = new Plane(Vector3.up, transform.position + (Vector3.up * addToY));
						}
					}

					if(TouchTime >0.4 && isDragging==true)
					{
					
						TouchFoulAction();
					}
				
				}
				
				
			}
			
			if (Input.touchCount >0) {
				if (Input.GetTouch(0).phase==TouchPhase.Ended &&isDragging ==true && !fm.TimeOut) {

					if(isKicked==false)
					{
									isDragging = false;
									this.GetComponent<Rigidbody>().useGravity = true;
									isTouchByPlayer = true;
									fm.PlayKickIntro();
									StartCoroutine (WaitForRePlay (1.0f));
						
					}
				}
			}
			}
			
			if(isDragging && Time.timeScale >0)
			{

             // Height comes from any collider under the pointer, scaled by 4: a hit at y 0.5 gives
             // a target y of 2. Between hits, the last height is kept.
             if(Input.GetKey("mouse 0") && Physics.Raycast(ray, out hit))
             {
             yval = hit.point.y * 4.0f;
              }
				if ( dragplan.Raycast(ray, out dist) && dist<100 && dist>0 ) //dist>0 means along the positve direction of the ray.
				{
				     //finally, get your world spot here.
     
				 moveTo = ray.GetPoint(dist);
					// The plane supplies only x. With KickSpeed 15, every target lies at z 15 and
					// at the scaled hit height.
					moveTo = new Vector3(moveTo.x , yval, KickSpeed);
					tracPos.Add(moveTo);
				}
			}
				
	}
		}
		} 
		}
	private float PlayerKickSpeed
	{
		get
		{
			// Random.Range with ints excludes its maximum, so level 7 gives 14 to 17 and level 4
			// gives 10 or 11. Any other level keeps the previous PlayerSpeed, which is 0 on the
			// first read.
			switch(PlayerPrefs.GetInt("PDIF"))
			{
			case 7:
				PlayerSpeed =  Random.Range(14, 18);
				break;
			case 6:
				PlayerSpeed =  Random.Range(13, 16);
				break;
			case 5:
				PlayerSpeed =  Random.Range(12, 14);
				break;
			case 4:
				PlayerSpeed =  Random.Range(10, 12);
				break;
			}
			
			return PlayerSpeed;
		}
	}

	void TouchFoulAction()
	{
		isDragging = false;
		this.GetComponent<Rigidbody>().useGravity = true;
		isTouchByPlayer = true;
		fm.PlayKickIntro();
		StartCoroutine (WaitForRePlay (1.0f));
	}
	
	/// <summary>
	/// This is the first step after release: after tm seconds it clears isKicked, plays the kick
	/// animation, then waits another second in WaitForPhysicsActivity.
	/// </summary>
	IEnumerator WaitForRePlay(float tm)
	{		yield return new WaitForSeconds (tm);
		isKicked = false;
		fm.KickAnimatonPlay();
		StartCoroutine (WaitForPhysicsActivity (1.0f));
		}

	/// <summary>
	/// This is the AI kick path, and isKicked blocks a second call. It never sets isDone, so on its
	/// own it leaves FixedUpdate idle.
	/// </summary>
	public void  takeBallKick ()
	{
		if (isKicked == false) {
			isTouchByPlayer = true;
            fm.turnResponder();
			fm.TotalKick =1;
			fm.HitIndex=0;
			isKicked = true;
			fm.KickAnimatonPlay ();
			
			StartCoroutine (WaitForAIKick (1.1f));
			Destroy(this.gameObject,4f);
		}
	}

	

	/// <summary>
	/// Sets velocity by fm.DifficultyLevel, and levels outside 1 to 7 leave it unchanged. At level
	/// 7, x is drawn from -2.2 to 4, y is 5.6 and z is drawn from 15 to 22.
	/// </summary>
	IEnumerator WaitForAIKick(float tm)
	{
		yield return new WaitForSeconds (tm);
		BallParticle.SetActive (true);
		fm.IsGoalKeeperMove = true;
		if(PlayerPrefs.GetInt("mySound") ==1)
		{
		this.GetComponent<AudioSource>().PlayOneShot(KickSound, 1f);
		}
if(fm.DifficultyLevel ==7)
	{
		this.GetComponent<Rigidbody>().velocity = new Vector3(Random.Range(-2.2f, 4f),5.6f, Random.Range(15f, 22f));}
		if(fm.DifficultyLevel == 6)
				{
		this.GetComponent<Rigidbody>().velocity = new Vector3(Random.Range(-2.3f, 4f),5.8f, Random.Range(12f, 20f));}
		if(fm.DifficultyLevel == 5)
	{
		this.GetComponent<Rigidbody>().velocity = new Vector3(Random.Range(-2.8f, 4f),6.1f, Random.Range(10f, 18f));}

		if(fm.DifficultyLevel == 4)
		{
		this.GetComponent<Rigidbody>().velocity = new Vector3(Random.Range(-3f, 4f),6.2f, Random.Range(12f, 14f));}

		if(fm.DifficultyLevel ==3)
		{
		this.GetComponent<Rigidbody>().velocity = new Vector3(Random.Range(-3.4f, 4f),6.0f, Random.Range(11f, 12f));}

		if(fm.DifficultyLevel == 2)
		{
		this.GetComponent<Rigidbody>().velocity = new Vector3(Random.Range(-3.6f, 4f),Random.Range(5.9f, 6.1f), Random.Range(10f, 14f));}

		if(fm.DifficultyLevel == 1)
		{
		this.GetComponent<Rigidbody>().velocity = new Vector3(Random.Range(-3.8f, 4f),Random.Range(5.7f, 6f), Random.Range(9f, 14f));}
		
	}
	
	IEnumerator WaitForPhysicsActivity(float tm)
	{
		yield return new WaitForSeconds (tm);
		BallParticle.SetActive (true);
		isDone = true;

			if(PlayerPrefs.GetInt("mySound") ==1)
			{
			this.GetComponent<AudioSource>().PlayOneShot(KickSound, 1f);
			}


		// Unless takeBallKick ran meanwhile, isKicked is still false from WaitForRePlay. In that
		// case the counters are reset and the ball is destroyed 4 seconds later.
		if(isKicked==false)
		{
			fm.TotalKick=1;
			fm.HitIndex=0;
			fm.turnResponder();
			isKicked = true;
			Destroy(this.gameObject,4f);
				}

	}

	void OnApplicationPause()
	{
	}

	 void FixedUpdate() {
		if(isDone)
		{
			if(fm.isCanSwipe)
			{
				if(Time.timeScale >0)
				{
				if(tracPos.Count >i)
					{				
						moveTo = tracPos[i];
						i++;
						
						// The gap to the target becomes the velocity: from (0, 0.7, 0) toward (1,
						// 2, 15) it gives (1, 1.3, 15) with the default damper.
						Vector3 vel = (moveTo - transform.position);
							print("vel1 "+ this.GetComponent<Rigidbody>().velocity  +"vel2 "+ vel);
						this.GetComponent<Rigidbody>().velocity =  Vector3.Lerp(this.GetComponent<Rigidbody>().velocity, vel, dragDamper);
					} 
				}
			}
		}
						
	}
	
	
	
	void OnCollisionEnter(Collision coll)
	{
		// A keeper hit sets HitIndex 1 and knocks the ball back every time. The sound, score and
		// notification happen only once.
		if (coll.collider.tag == "goalkeeper")
		{

			fm.HitIndex=1;
			transform.GetComponent<Rigidbody>().velocity = new Vector3(0,0 ,-10);
			if(isNotified == false)
			{

				if(PlayerPrefs.GetInt("mySound") ==1)
				{
				this.GetComponent<AudioSource>().PlayOneShot(KickSound, 1f);
				}

				fm.currentScore = 0;
				isNotified = true;
				Instantiate(GameNotification);
				pgk.AutoKeeperAnimation();
			}
			
		}

		// A miss reports HitIndex 2 and score 0, sends the ball back at 10 along -z and spawns the
		// hit particle.
		if (coll.collider.tag == "miss")
		{

			if(isNotified == false)
			{

				fm.HitIndex=2;
				fm.currentScore = 0;

				if(PlayerPrefs.GetInt("mySound") ==1)
				{
				this.GetComponent<AudioSource>().PlayOneShot(GoalPostSound, 1f);
				}
				
				isNotified = true;

				Instantiate(GameNotification);
				pgk.AutoKeeperAnimation();
					transform.GetComponent<Rigidbody>().velocity = new Vector3(0,0 ,-10);
				Instantiate(HitParticle,  transform.position, Quaternion.identity);
				
			}
			
		}

		if (coll.collider.tag == "goal")
		{
						
			
			if(isNotified == false)
			{
				transform.GetComponent<Rigidbody>().velocity = new Vector3(0,0 ,-5);
				fm.HitIndex=3;
						fm.currentScore = 1;
						
						if(PlayerPrefs.GetInt("mySound") ==1)
						{
						this.GetComponent<AudioSource>().PlayOneShot(BallSaveSound, 1f);
						}
						
						isNotified = true;
						Instantiate(GameNotification);
						pgk.AutoKeeperAnimation();
			Instantiate(HitParticle,  transform.position, Quaternion.identity);
			
			}
						
		}
		
	}
	
	void OnTriggerEnter(Collider coll)
	{
			if (coll.GetComponent<Collider>().tag == "miss")
				{
			
			
			
			if(isNotified == false)
			{
				fm.HitIndex=2;
				fm.currentScore = 0;
				
				if(PlayerPrefs.GetInt("mySound") ==1)
				{
				this.GetComponent<AudioSource>().PlayOneShot(GoalPostSound, 1f);
				}
				
				isNotified = true;
				
				Instantiate(GameNotification);
				pgk.AutoKeeperAnimation();

				transform.GetComponent<Rigidbody>().velocity = new Vector3(0,0 ,-5);
			}
			
		}
		
	}
	
	/// <summary>
	/// If the ball is destroyed before any outcome was reported, the score is set to 0.
	/// </summary>
	void OnDestroy()
	{
		

		if(isNotified == false)
		{ fm.currentScore =0;
			isNotified = true;

		}

	}

	void OnGUI()
	{
	}
	
}
