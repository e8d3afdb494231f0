using UnityEngine;

/// <summary>
/// Spawns a trail prefab at the pointer on press, unless an object tagged "trail" already exists.
/// </summary>
public class SwipeTrail : MonoBehaviour {

	private GameObject trailParticle ;
	public GameObject trailPrefab ;
	private Vector3 mousePos ;  
	
	// Use this for initialization
	void Start () 
	{
	}
	
	void FixedUpdate () {
		
		if(Input.GetKey("mouse 0") )
		{
			mousePos = Input.mousePosition;
			// With a perspective camera the z of the mouse position is 0, so this returns the
			// camera position.
			mousePos = GetComponent<Camera>().ScreenToWorldPoint(mousePos);
			
			
		}
		if(Input.GetMouseButtonDown(0))
		{
			GameObject tgs = GameObject.FindWithTag("trail");
			
			if(!tgs)
			{
				
				trailParticle= Instantiate(trailPrefab, mousePos, Quaternion.identity ) as GameObject ;
				
			}
			
		}
		
	}
	
}
