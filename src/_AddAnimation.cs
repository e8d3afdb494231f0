using UnityEngine;

/// <summary>
/// Plays the "loop" clip and sets it to repeat.
/// </summary>
public class _AddAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.GetComponent<Animation> ().Play ("loop");
		transform.GetComponent<Animation> ().wrapMode = WrapMode.Loop;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
