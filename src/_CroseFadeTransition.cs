/*
 * Stretches its GUITexture over the full screen and fades it in. The object destroys itself after
 * 5 seconds.
 */
using UnityEngine;

public class _CroseFadeTransition : MonoBehaviour {

    private float fadeTime;

    float width = 0;
    float height = 0;

    bool isLoaded = false;
    public float loadingTime;
    public float LoadingSplitter;
    

	void Start () {

        width = Screen.width;
        height = Screen.height;


        
        this.transform.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, width, height);

        Destroy(this.gameObject, 5);
	}
	
	
	void Update () {

        // The fade length in seconds equals LoadingSplitter; with 2, alpha reaches 1 after 2
        // seconds and the color then stays unchanged.
        fadeTime += Time.deltaTime / LoadingSplitter;
        



        if (this.transform.GetComponent<GUITexture>().color.a < 1)
        this.transform.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, Mathf.Lerp(0, 1, fadeTime));
            
	
	}
}
