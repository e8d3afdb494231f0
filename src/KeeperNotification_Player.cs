/*
 * Fixed at a start spot, this keeper reacts to a collider tagged "football" by showing "Saved" and
 * playing the save sound once.
 */
using UnityEngine;
using System.Collections;

public class KeeperNotification_Player: _BaseClass {
	
	public GUIText  GoalNotification ;
	public AudioClip  saveSound  ;
	public GameObject  Player;
	public GameObject GKPlayer ;
	// Use this for initialization
	private	void Start ()
	{
		// Starts at 25.8 along z, 0.3 further out than the AI keeper's spot.
		transform.position = new Vector3 (0, 0.7f, 25.8f);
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
