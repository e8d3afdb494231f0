/*
 * Covers the screen with a grey GUITexture that fades in toward alpha 0.8 and back out, and
 * destroys itself after five seconds. Update advances fadeTime by deltaTime / LoadingSplitter and
 * lerps the alpha up or down, depending on which flag is set.
 */
using UnityEngine;
using System.Collections;

public class _fadeOut : MonoBehaviour
{
    float fadeTime;
    float width,height;
    bool isLoaded;
    public float loadingTime, LoadingSplitter;

    bool isCrossFadeIn, isCrossFadeOut;
    // Use this for initialization
    void Start()
    {
        width = Screen.width;
        height = Screen.height;
        GetComponent <GUITexture>().pixelInset = new Rect(0, 0, width, height);
        Destroy(this.gameObject, 5f);

        isCrossFadeIn = true;
        isCrossFadeOut = false;
        // One coroutine switches to fade-out 0.2 s in and resets fadeTime once.
        StartCoroutine(WaitForFadeOut(.2f));
    }

    // Update is called once per frame
    void Update()
    {
        if (isCrossFadeIn)
        {
            // LoadingSplitter sets the fade speed: with 0.5, fadeTime reaches 1 after half a
            // second, so at 0.2 s the alpha is Lerp(0, 0.8, 0.4) = 0.32.
            fadeTime += Time.deltaTime / LoadingSplitter;
            // The guard stops changes once 0.8 is reached, and Mathf.Lerp clamps fadeTime above 1,
            // so the alpha never overshoots.
            if (GetComponent<GUITexture>().color.a < 0.8f)
            {
                GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, Mathf.Lerp(0, 0.8f, fadeTime));
            }
        }

        if (isCrossFadeOut)
        {
            fadeTime += Time.deltaTime / LoadingSplitter;
            if (GetComponent<GUITexture>().color.a > 0)
            {
                GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, Mathf.Lerp(0.8f, 0, fadeTime));
            }
        }
    }
    IEnumerator WaitForFadeOut(float tm)
    {
        yield return new WaitForSeconds(tm);
        isCrossFadeIn = false;
        isCrossFadeOut = true;
        fadeTime = 0;
    }
}
