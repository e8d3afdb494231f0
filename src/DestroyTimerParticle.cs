/*
 * Plays its attached sound only when mySound is positive, then destroys the object after two
 * seconds.
 */
using UnityEngine;

public class DestroyTimerParticle : MonoBehaviour {

    void Start ()
    {
		if (PlayerPrefs.GetInt ("mySound") > 0) {
			GetComponent<AudioSource> ().Play ();
		} 
		else {
			GetComponent<AudioSource> ().Stop ();
		}

        Destroy(gameObject, 2);
    }

	void Update () {
	
	}
}
