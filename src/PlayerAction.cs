using UnityEngine;

/// <summary>
/// Exposes hit and death sounds as inspector fields.
/// </summary>
public class PlayerAction : MonoBehaviour {
	
	//sound for when we're hit
	public AudioClip hitSound;
	
	//sound for when we're killed
	public AudioClip deathSound;
	
	//Start is called just before any of the
	//update methods is called the first time.
	void Start () {
		
	}
	
	//Update is called every frame
	void Update () {
		
		if (Input.GetMouseButtonDown (0)) {
			
		}
	}
	
}
