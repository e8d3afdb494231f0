using UnityEngine;

/// <summary>
/// Moves Tp to follow the pointer 10 units in front of the main camera.
/// </summary>
public class TrailSwipe : MonoBehaviour {

	public	GameObject Tp;
	bool isMove;

	public float moveSpeed;
	Vector3 mousePos ;
	float[] TracPos =new float[0];

	public bool isGoalKeeper ;

	public GameObject GoalKeeper;

	Vector3	oldPos ;
	Vector2 newpos ;
	string logs;
	string temp;
 Vector2 deltaPosition; 
 Vector2 afterDeltaPosition; 
 float angle;
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		if(Input.GetKey (KeyCode.Mouse0))
		{
			mousePos = Input.mousePosition;
			
			Tp.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(mousePos.x, mousePos.y, 10));
			}
	}

}
