/*
 * Plays AchUnlockIn each time the object is enabled and, through a coroutine, AchUnlockOut five
 * seconds later; Start sizes the background inset to 1/2.5 of screen width and a quarter of its
 * height.
 */
using UnityEngine;
using System.Collections;

public class AchievementDisplay : MonoBehaviour {

	public GUITexture AchieveBG;
	private float width;
	private float height;

	// Use this for initialization
	void Start () {
		width = Screen.width;
		height = Screen.height;
		
		AchieveBG.pixelInset = new Rect(0, 0, width/2.5f, height/4f);
	}
	
	void OnEnable () {
		
		gameObject.GetComponent<Animation>().Play("AchUnlockIn");
		
		StartCoroutine (waitforUnlockOutAnim (5f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator waitforUnlockOutAnim(float TIMER)
	{
		yield return new WaitForSeconds(TIMER);
		
		gameObject.GetComponent<Animation>().Play("AchUnlockOut");		
		
	}
}
