using UnityEngine;

public class ReloadMyLevel : MonoBehaviour {
	public GUITexture reload;
	public GameObject Ball;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		
		if (Input.GetKeyDown (KeyCode.I)) {
		Instantiate(Ball);
					}

		if (Input.GetMouseButtonDown(0))
		{
			Vector3 pixel = Input.mousePosition;
			
			if(reload.HitTest(pixel))
			{
				
			}
		}
	}
	
}
