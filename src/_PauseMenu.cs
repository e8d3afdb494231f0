/*
 * Freezes game time while this menu exists and sizes its background, title and two square buttons
 * from the screen size. A left click either resumes play or sends a message and loads the "UI"
 * scene.
 */
using UnityEngine;

public class _PauseMenu : MonoBehaviour {
	public GUITexture bg;
	public GUITexture PauseTitle;
	public GUITexture BtnResume,BtnHome;
	
	private float width,height;
	
	public GameObject CBManager;
	
	// Use this for initialization
	void Start () {

		CBManager = GameObject.FindWithTag("cbm");
		
		Time.timeScale=0;
		width=Screen.width;
		height=Screen.height;
		
		bg.pixelInset = new Rect(0, 0, width, height);
		PauseTitle.pixelInset = new Rect(0,0,width/3f,height/12f);
		
		BtnResume.pixelInset = new Rect(0,0,height/6f,height/6f);
		BtnHome.pixelInset = new Rect(0,0,height/6f,height/6f);
		
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			Vector3 MousePos=Input.mousePosition;
			
			
			// Time scale goes back to 1 before the menu is destroyed; otherwise the game would
			// stay frozen.
			if(BtnResume.HitTest(MousePos)){				
				Time.timeScale=1;
				Destroy(this.gameObject);
			}
			
			if(BtnHome.HitTest(MousePos)){
				Time.timeScale=1;
				CBManager.SendMessage("showChartBoost");
				Application.LoadLevel("UI");
				Destroy(this.gameObject);
			}
		}
		
	}
}
