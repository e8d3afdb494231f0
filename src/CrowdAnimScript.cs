/*
 * Every 0.2 s, picks a random frame 0–7 and, while the timer is between 0 and 0.1, puts it on both
 * crowd materials; each array needs eight textures.
 */
using UnityEngine;

public class CrowdAnimScript : MonoBehaviour {

	public Material Crowd1;
	public Material Crowd2;

	public Texture[] Crowd1Tex;
	public Texture[] Crowd2Tex;

	private int RandIndex = 0;
	private float mTimer = 0.2f;

	// Use this for initialization
	void Start () {
		RandIndex = Random.Range(0, 8);
	}
	
	// Update is called once per frame
	void Update () {
		mTimer -= Time.deltaTime;
		if(mTimer < 0.1f && mTimer > 0)
		{
			Crowd1.mainTexture = Crowd1Tex[RandIndex];
			Crowd2.mainTexture = Crowd2Tex[RandIndex];
		}
		else if(mTimer < 0)
		{
			RandIndex = Random.Range(0, 8);
			mTimer = 0.2f;
		}
	}
}
