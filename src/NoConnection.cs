using UnityEngine;

/// <summary>
/// Only a left click whose ray hits a collider tagged OkBtn hides this dialog.
/// </summary>
public class NoConnection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.collider.gameObject.tag == "OkBtn")
				{
				    gameObject.SetActive(false);
				}
			}
		}
	}
}
