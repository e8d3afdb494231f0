/*
 * Treats a football hitting the post as a save. It sets the notification to Saved, plays the save
 * sound through this object's AudioSource and, 0.8 seconds later, plays the sad kick animation on
 * Player.
 */
using UnityEngine;
using System.Collections;

public class _GoalPostDefault : MonoBehaviour {
    public GUIText GoalNotification;
    public AudioClip saveSound;
    public GameObject Player;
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
            GoalNotification.text = "Saved";
            GetComponent<AudioSource>().PlayOneShot(saveSound);
            StartCoroutine(playerExpressionSad(0.8f));
        }
    }
    IEnumerator playerExpressionSad(float tm)
    {
        yield return new WaitForSeconds(tm);
        Player.GetComponent<Animation>().Play("ch_kick_sad");
    }

}
