using UnityEngine;

/// <summary>
/// Removes the ball two seconds after it touches the keeper.
/// </summary>
public class DestroyBall : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision coll)
	{
		if(coll.collider.tag == "gkeeper")
		{
			Destroy(this.gameObject, 2.0f);
		}
	}	
}
