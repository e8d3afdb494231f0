using UnityEngine;

/// <summary>
/// Fades this flag sprite when its tag equals the saved FLAGINDEX; rechecked every frame so it
/// follows changes to the pref.
/// </summary>
public class DisableFlag : MonoBehaviour {

	int index;

	UISprite UIS;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		index = PlayerPrefs.GetInt("FLAGINDEX");
		// Unset FLAGINDEX reads as 0, so no "1".."32" tag matches and everything stays opaque.
		if(transform.tag == "" + index)
		{
			UIS = transform.Find("UISprite").GetComponent<UISprite>();
			UIS.alpha = 0.2f;
		}
		else
		{
			UIS = transform.Find("UISprite").GetComponent<UISprite>();
			UIS.alpha = 1f;
		}
	}
}
