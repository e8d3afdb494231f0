/*
 * Reacts when a ball tagged football or footballx hits this collider: the net animation loops at
 * 1.2 speed for two seconds and then switches to play once, while the ball is slowed to at most
 * 0.5 and destroyed after three seconds.
 */
using UnityEngine;
using System.Collections;

public class GoalPost : MonoBehaviour {
	
	public AudioClip goalSound;
	public GameObject GoalPostNet;
	
	public GameObject Player, GKPlayer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision coll)
	{
		if(coll.collider.tag == "football" || coll.collider.tag == "footballx")
		{
			GoalPostNet.GetComponent<Animation>().Play("goal_net_anim");
			GoalPostNet.GetComponent<Animation>()["goal_net_anim"].speed = 1.2f;
			GoalPostNet.GetComponent<Animation>().wrapMode = WrapMode.Loop;
			StartCoroutine(waitForCrowdAnimation(2.0f));
			coll.rigidbody.velocity = Vector3.ClampMagnitude(coll.rigidbody.velocity, 0.5f);
			Destroy(coll.gameObject, 3);
		}
		
		
	}
	
	IEnumerator waitForCrowdAnimation(float tm)
	{
		yield return new WaitForSeconds(tm);
		GoalPostNet.GetComponent<Animation>().wrapMode = WrapMode.Once;
	}
}
