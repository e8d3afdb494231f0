/*
 * Handles clicks on the challenge-mode menu. Each click casts a ray from the mouse position,
 * limited by the lm layer mask, and acts on the tag of the collider it hits. The chplay tag plays
 * the out animation and then loads the scene. The chback tag hides this menu and turns the
 * mode-select and logo objects back on.
 */
using UnityEngine;
using System.Collections;

public class _HandleCHMenu : MonoBehaviour {
	
	RaycastHit hit;
	public LayerMask lm;
	
	public AudioClip ButtonClickSound;
	public GameObject ModeSelectObj, LogoObj;

	public GoogleMobileAdsScript AdObj;

	void Start () {
		
	}
	
	void Update () {
		Ray ScreenTouch = Camera.main.ScreenPointToRay (Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ScreenTouch , out hit, Mathf.Infinity, lm)){
			
			if(hit.collider.tag == "chplay"){
				if(PlayerPrefs.GetInt("mySound") > 0){GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);}
				transform.GetComponent<Animation>().Play ("CHModeOut");
				StartCoroutine(WaitForOutAnim ());
				
			}
			
			if(hit.collider.tag == "chback"){
				
				if(PlayerPrefs.GetInt("mySound") > 0){GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);}
				
				gameObject.SetActive(false);
				
				ModeSelectObj.SetActive(true);
				LogoObj.SetActive(true);
				
			}
			
			print ("Collider"+hit.collider.tag);
		}
	}
	
	/// <summary>
	/// Waits one second so CHModeOut can play before the ChallengeMode scene replaces this one.
	/// </summary>
	IEnumerator WaitForOutAnim(){
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("ChallengeMode");
	}
}
