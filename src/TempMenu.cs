/*
 * Stretches the background over the whole screen and loads the "UI" scene when a click lands on
 * the Go texture.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(AudioListener))]
public class TempMenu : MonoBehaviour {
	
	public GUITexture bg ;
	float width ;
	float height ;
	public GUITexture Go ;
	// Use this for initialization
	void Start () {
		
		width = Screen.width;
		height = Screen.height;
		bg.pixelInset = new Rect(0,0, width, height);
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			Vector3 pixel = Input.mousePosition;
			
			// HitTest takes screen pixel coordinates, which is what Input.mousePosition gives.
			if(Go.HitTest(pixel))
			{

				Application.LoadLevel("UI");

			}
		}
	}
}
