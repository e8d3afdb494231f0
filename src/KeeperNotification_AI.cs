/*
 * Fixed at a start spot, this keeper reacts to a collider tagged "football" by showing "Saved" and
 * playing the save sound once.
 */
using UnityEngine;
using System.Collections;

public class KeeperNotification_AI : _BaseClass {

	public GUIText  GoalNotification ;
	public AudioClip  saveSound  ;
	public GameObject  Player;
	public GameObject GKPlayer ;
	// Use this for initialization
	private	void Start ()
	{
		// Places the keeper on start at 25.5 units along z.
		transform.position = new Vector3 (0, 0.7f, 25.5f);
	}
	// Update is called once per frame
	private	void Update (){
	}
 	void OnCollisionEnter(Collision coll)
	{
		if (coll.collider.tag == "football")
		{
			GoalNotification.text="Saved";

			// Needs an AudioSource on this object, which is looked up again on every hit.
			this.GetComponent<AudioSource>().PlayOneShot(saveSound);
			StartCoroutine(playerExpressionSad(1.5f));

		}

	}

	IEnumerator playerExpressionSad(float tm)
	{
		yield return new WaitForSeconds (tm);
	}

}
