/*
 * Reads the saved level and try count. Once more than two tries are recorded, it advances the
 * level (capped at 3) and resets the count. It then marks one random "box" red as "target" and,
 * depending on the level, 3 to 5 others blue as "danger".
 */
using UnityEngine;

public class _RandomTarget : MonoBehaviour {

	public GameObject[] NormalBox,DangerBox;
	int NormalRand,DangerRand;
	
	int LevelIndex;
	int TryIndex;

	
	// Use this for initialization
	void Start () {
		LevelIndex = PlayerPrefs.GetInt("LEVELNO");
		if(LevelIndex<1)LevelIndex = 1;
		
		TryIndex = PlayerPrefs.GetInt("TRYINDEX");
		if(TryIndex>2){
			if(LevelIndex<3)
				LevelIndex++;
			PlayerPrefs.SetInt("TRYINDEX",0);
		}
		
		switch(LevelIndex){
			case 1:
				print("Level No 1");
				LoadLevel(1,3);
				PlayerPrefs.SetInt("LEVELNO",1);
				break;	
			case 2:
				print("Level No 2");
				LoadLevel(2,4);
				PlayerPrefs.SetInt("LEVELNO",2);
				break;
			case 3:
				print("Level No 3");
				LoadLevel(3,5);
				PlayerPrefs.SetInt("LEVELNO",3);
				break;
				
				
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void LoadLevel(int CurrentLevel,int DangerIndex){
		NormalBox = GameObject.FindGameObjectsWithTag("box");		
		// The index is 0–20, so the scene needs at least 21 objects tagged "box".
		NormalRand=Random.Range(0,21);
		
		NormalBox[NormalRand].GetComponent<Renderer>().material.color=Color.red;
		NormalBox[NormalRand].gameObject.tag="target";	
		
		for(int i=0;i<DangerIndex;i++){
			// The search runs again on each pass, so boxes already retagged as target or danger
			// drop out and are never picked twice.
			DangerBox = GameObject.FindGameObjectsWithTag("box");
			DangerRand=Random.Range(0,DangerBox.Length);
			
			DangerBox[DangerRand].GetComponent<Renderer>().material.color=Color.blue;
			DangerBox[DangerRand].gameObject.tag="danger";
		}
	}
}
