/*
 * Drives the goalkeeper's save. GoalKeeperMoveTo limits the target to the goal line, picks a
 * random save speed and sets isSave. Half a second later a coroutine crossfades the save clip
 * chosen by AnimStatus, and 2.2 seconds after that it returns to a looping idle. resetKeeper
 * clears isSave after one second, ResetKeeper puts the target back at the centre position, and
 * getGoalKeeperReady makes every child rigidbody kinematic so only animation moves the body.
 */
using UnityEngine;
using System.Collections;

public class KeeperMovement : _BaseClass
{
	private enum Anim
	{
		left,
		right,
		lefthigh,
		righthigh,
		leftlow,
		rightlow,
		up,
		down,
		saveleft, 
		saveright
	}
	
	public GameObject GoalKeeper;
	private bool isSave;
	private Vector3 moveTo;
	private float saveSpeed;
	public GameObject Player_GK;
	
	private Anim AnimStatus = Anim.up;

	private string collname;
	RaycastHit hit;
	Ray ray;
	
	public LayerMask lm;

	// Use this for initialization
	void Start () 
	{
	}
	
	void FixedUpdate () 
	{
	}
	
	public void ResetKeeper()
	{
		moveTo = new Vector3(0.0f, 0.7f, 25.5f);
	}

	public void resetKeeper()
	{
		StartCoroutine(waitForResetKeeper(1.0f));
	}
	
	IEnumerator waitForResetKeeper(float tm)
	{
		yield return new WaitForSeconds(tm);
		isSave = false;
	}
	
	public void GoalKeeperMoveTo(Vector3 moveTo)
	{
		StartCoroutine(waitForSaveAnimation());

		// Targets above 2 are pulled down to 1.7, so 3.0 becomes 1.7 while 1.9 is kept; z is
		// always the line at 25.5.
		if(moveTo.y > 2.0f)
		{
			moveTo.y = 1.7f;
		}
		moveTo.z = 25.5f;
		
		// With int arguments the upper bound is excluded, so rand is 1, 2 or 3, and case 3 gives
		// the narrowest and slowest speed range.
		int rand = Random.Range(1,4);
		switch(rand)
		{
		case 1:	saveSpeed = Random.Range(2.0f, 9.0f);			
			break;
		case 2:	saveSpeed = Random.Range(2.0f, 8.0f);			
			break;
		case 3: saveSpeed = Random.Range(2.0f, 4.0f);
			break;
		default: saveSpeed = Random.Range(1.0f, 5.0f);
			break;
		}
		// The parameter shadows the field, so this.moveTo is needed to store the adjusted target.
		this.moveTo = moveTo;		
		isSave = true;

	}

	IEnumerator waitForSaveAnimation()
	{
		yield return new WaitForSeconds(0.5f);
		switch(AnimStatus)
		{
		case Anim.up : Player_GK.GetComponent<Animation>().CrossFade("ch_gk_save_up");
		
			break;
		case Anim.down:  Player_GK.GetComponent<Animation>().CrossFade("ch_gk_save_down");
			
			break;
		case Anim.left :  Player_GK.GetComponent<Animation>().CrossFade("ch_gk_save_jump_l");
		   
			break;
		case Anim.right: Player_GK.GetComponent<Animation>().CrossFade("ch_gk_save_jump_r");
		   
			break;
		case Anim.lefthigh: Player_GK.GetComponent<Animation>().CrossFade("ch_gk_high_l");
			Player_GK.GetComponent<Animation>()["ch_gk_high_l"].speed = 1.30f;
			
			break;
		case Anim.righthigh: Player_GK.GetComponent<Animation>().CrossFade("ch_gk_high_r");
		   	Player_GK.GetComponent<Animation>()["ch_gk_high_r"].speed = 1.30f;
			break;
		case Anim.leftlow: Player_GK.GetComponent<Animation>().CrossFade("ch_gk_save_low_l");
			   Player_GK.GetComponent<Animation>()["ch_gk_save_low_l"].speed = 0.70f;
			break;
		case Anim.rightlow:  Player_GK.GetComponent<Animation>().CrossFade("ch_gk_save_low_r");
		  Player_GK.GetComponent<Animation>()["ch_gk_save_low_r"].speed = 0.70f;
			break;
		case Anim.saveleft:  Player_GK.GetComponent<Animation>().CrossFade("ch_gk_save_left");   
		   Player_GK.GetComponent<Animation>()["ch_gk_save_left"].speed = 0.70f;
			break;
		case Anim.saveright: Player_GK.GetComponent<Animation>().CrossFade("ch_gk_save_right");
		   Player_GK.GetComponent<Animation>()["ch_gk_save_right"].speed = 0.70f;
			break;
		default:Player_GK.GetComponent<Animation>().CrossFade("ch_gk_idle");
		 		
			break;
		}
		// Once makes the save clip stop at its end; waitForIdleAnimation then switches back to the
		// looping idle.
		Player_GK.GetComponent<Animation>().wrapMode = WrapMode.Once;
		StartCoroutine(waitForIdleAnimation(2.2f));
	}
	
	//In order Kinematic and Gravity false for both for Idle Animation
	public void getGoalKeeperReady()
	{
		// Covers the keeper and all its children, so no body part falls or is pushed by physics
		// while clips play.
		Rigidbody[] rigids = Player_GK.GetComponentsInChildren<Rigidbody>();
		foreach(Rigidbody rigi in rigids)
		{
			rigi.useGravity = false;
			rigi.isKinematic = true;
		}
	}
	
	IEnumerator waitForIdleAnimation(float tm)
	{
		yield return new WaitForSeconds(tm);
		Player_GK.GetComponent<Animation>().Play("ch_gk_idle");
		Player_GK.GetComponent<Animation>().wrapMode = WrapMode.Loop;	
	}
	
}
