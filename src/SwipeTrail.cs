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
	
	// Read once a frame, as the press is: a physics step may not run in the frame it happens.
	void Update () {
		
		if(Input.GetKey("mouse 0") )
		{
			mousePos = Input.mousePosition;
			// Five units in front of the camera, where the trail then follows the pointer.
			mousePos.z = 5;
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
