/*
 * Handles a football hitting the miss area. It caps the ball's speed at 2, shows Missed, changes
 * the text to Try Again after half a second and destroys the ball three seconds after impact.
 */
using UnityEngine;
using System.Collections;

public class _MissCollider : MonoBehaviour {
    public GUIText GoalNotification;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision coll)
    {
        if (coll.collider.tag == "football")
        {

            coll.rigidbody.velocity = Vector3.ClampMagnitude(coll.rigidbody.velocity, 2f);
            GoalNotification.text = "Missed";
            StartCoroutine(waitForNewKick(0.5f));
            Destroy(coll.gameObject, 3f);
        }
    }

    IEnumerator waitForNewKick(float tm)
    {
        yield return new WaitForSeconds(tm);
        GoalNotification.text = "Try Again";
    }
}
