/*
 * Covers the screen with a GUITexture, waits 2 seconds, fades its alpha from 1 to 0 over
 * LoadingSplitter seconds, and removes itself 5 seconds after start.
 */
using UnityEngine;
using System.Collections;

public class LoadingGamePlay : MonoBehaviour
{
	private		float		fadeTime;
	private		float		width;
	private		float		height;

	private bool isLoaded;
	public	float	loadingTime ;
	public float LoadingSplitter ;

	private bool isCrossFadeIn;
	private bool isCrossFadeOut;
	// Use this for initialization
	private	void Start ()
	{
		width = Screen.width;
		height = Screen.height;
		transform.GetComponent<GUITexture> ().pixelInset = new Rect(0,0, width, height);
		StartCoroutine (WaitForFadeOut (2f));
		Destroy (this.gameObject, 5f);
	}
	// Update is called once per frame
	private	void Update ()
	{
		if (isCrossFadeOut == true) {

			// fadeTime reaches 1 after LoadingSplitter seconds: with 2, the fade ends 4 seconds
			// after start, before the 5-second Destroy.
			fadeTime += Time.deltaTime/LoadingSplitter;
			
			if (transform.GetComponent<GUITexture> ().color.a > 0) {
				transform.GetComponent<GUITexture> ().color = new Color (0.5f, 0.5f, 0.5f, Mathf.Lerp (1f, 0f, fadeTime));
				
			}
		}


	}

	IEnumerator WaitForFadeOut(float tm)
	{
		yield return new WaitForSeconds (tm);
		{
			isCrossFadeOut=true;
		}

	}
}
