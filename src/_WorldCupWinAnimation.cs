using UnityEngine;
using System.Collections;

public class _WorldCupWinAnimation : MonoBehaviour {

	public GameObject CroseFadeTransition;
	int INDEX_HairStyle;
	public GameObject[] Model_Player_HairStyle;

	/// <summary>
	/// Music plays when mySound is exactly 1, not merely above 0.
	/// </summary>
	void Start () {
		if(PlayerPrefs.GetInt("mySound") == 1){
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().loop= true;
		}else{
			GetComponent<AudioSource>().loop= false;
			GetComponent<AudioSource>().Stop();
		}
		// After 6 seconds it spawns the fade, then waits one more second before loading
		// EndWorldCup.
		StartCoroutine(WaitForReload(6f));
		// As in the match, a bought piece n (1 to 10) shows hair model n - 1 and none (0) shows
		// model 0.
		INDEX_HairStyle = PlayerPrefs.GetInt("SPECIAL_HAIRSTYLE");
		for(int _i=0;_i<10; _i++){
			Model_Player_HairStyle[_i].SetActive(false);
		}
		Model_Player_HairStyle[INDEX_HairStyle > 0 ? INDEX_HairStyle - 1 : 0].SetActive(true);
	}

	IEnumerator WaitForReload(float tm){
		yield return new WaitForSeconds(tm);
		Instantiate(CroseFadeTransition);
		yield return new WaitForSeconds(1f);
		Application.LoadLevel ("EndWorldCup");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
