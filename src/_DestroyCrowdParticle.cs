using UnityEngine;

public class _DestroyCrowdParticle : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Removes the particle object after 3 seconds.
        Destroy(this.gameObject, 3);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
