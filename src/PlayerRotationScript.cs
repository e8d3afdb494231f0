using UnityEngine;

public class PlayerRotationScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		Quaternion newRotation = new Quaternion(transform.rotation.x, transform.rotation.y, transform.rotation.z, transform.rotation.w);
		// The target is always 10 degrees past the current yaw, so the object never stops turning.
		newRotation *= Quaternion.Euler(0, 10, 0);
		// Slerp with 5 * deltaTime covers a fraction of those 10 degrees, giving a steady spin
		// that depends on frame rate.
		transform.rotation = Quaternion.Slerp (transform.rotation,newRotation, 5* Time.deltaTime);
	}
}
