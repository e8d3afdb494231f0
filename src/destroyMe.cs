/*
 * Plays its sound if sound is enabled, then destroys itself after one second.
 */
using UnityEngine;

public class destroyMe : MonoBehaviour {
	
	void Start () {
		if(PlayerPrefs.GetInt("mySound") > 0){GetComponent<AudioSource>().Play();}
		else{ GetComponent<AudioSource>().Stop();}
		Destroy(gameObject,1f);
	}
	
	
	void Update () {
	
	}

}
