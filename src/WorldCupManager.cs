/*
 * Sets up each World Cup round. The StartRound methods write the round number, 1 to 6, to
 * RoundName and read an opponent id from the VersesPlayer slot for that round. They store that id
 * as AIName and AITexture, then show the player's flag and the opponent's flag from MatArray.
 * Stored team ids are 1-based, so id n uses MatArray[n - 1] and must lie between 1 and
 * MatArray.Length. ShowVersesMenu only turns the verses menu on.
 */
using UnityEngine;

public class WorldCupManager : MonoBehaviour {

	#region Declarations
	public GameObject VersesMenu, VersesFlag1, VersesFlag2;
	public Material[] MatArray;
	#endregion

	#region Structures
	void Start () 
	{

	}
	public void ShowVersesMenu()
	{
		VersesMenu.SetActive(true);
	}
	#endregion
	
	#region Derived Methods
	void Update () 
	{
	
	}
	#endregion
	
	#region Custom Methods
	public void StartRound1()
	{
		PlayerPrefs.SetInt("RoundName", 1);
		int aiNum = 2;
		// Round 1 always reads slot 2; PlayerPrefs.GetInt returns 0 for a missing key, which would
		// make the index below -1.
		int rdm = PlayerPrefs.GetInt("VersesPlayer" + aiNum);
		PlayerPrefs.SetInt("AIName", rdm);
		PlayerPrefs.SetInt("AITexture", rdm);
		int team1 = PlayerPrefs.GetInt("VersesFlag1Tex");
		
		// A team id of 3 selects MatArray[2].
		VersesFlag1.GetComponent<Renderer>().material = MatArray[team1 - 1];
		VersesFlag2.GetComponent<Renderer>().material = MatArray[rdm - 1];
	}

	public void StartRound2()
	{
		PlayerPrefs.SetInt("RoundName", 2);
		int aiNum = 3;
		int rdm = PlayerPrefs.GetInt("VersesPlayer" + aiNum);
		PlayerPrefs.SetInt("AIName", rdm);
		PlayerPrefs.SetInt("AITexture", rdm);
		int team1 = PlayerPrefs.GetInt("VersesFlag1Tex");
		
		
		VersesFlag1.GetComponent<Renderer>().material = MatArray[team1 - 1];
		VersesFlag2.GetComponent<Renderer>().material = MatArray[rdm - 1];
	}

	
	public void StartRound16()
	{
		PlayerPrefs.SetInt("RoundName", 3);
		// Int Random.Range excludes its upper bound, so this picks slot 4, 5, 6 or 7; the quarter
		// and semi final pick 8 to 11 and 12 to 15.
		int aiNum = Random.Range(4, 8);
		int rdm = PlayerPrefs.GetInt("VersesPlayer" + aiNum);
		PlayerPrefs.SetInt("AIName", rdm);
		PlayerPrefs.SetInt("AITexture", rdm);
		int team1 = PlayerPrefs.GetInt("VersesFlag1Tex");
		
		
		VersesFlag1.GetComponent<Renderer>().material = MatArray[team1 - 1];
		VersesFlag2.GetComponent<Renderer>().material = MatArray[rdm - 1];
	}
	
	public void StartQuarterFinalRound()
	{
		PlayerPrefs.SetInt("RoundName", 4);
		int aiNum = Random.Range(8, 12);
		int rdm = PlayerPrefs.GetInt("VersesPlayer" + aiNum);
		PlayerPrefs.SetInt("AIName", rdm);
		PlayerPrefs.SetInt("AITexture", rdm);
		int team1 = PlayerPrefs.GetInt("VersesFlag1Tex");
		
		
		VersesFlag1.GetComponent<Renderer>().material = MatArray[team1 - 1];
		VersesFlag2.GetComponent<Renderer>().material = MatArray[rdm - 1];
	}
	
	public void StartSemiFinalRound()
	{
		PlayerPrefs.SetInt("RoundName", 5);
		int aiNum = Random.Range(12, 16);
		int rdm = PlayerPrefs.GetInt("VersesPlayer" + aiNum);
		PlayerPrefs.SetInt("AIName", rdm);
		PlayerPrefs.SetInt("AITexture", rdm);
		int team1 = PlayerPrefs.GetInt("VersesFlag1Tex");

		
		VersesFlag1.GetComponent<Renderer>().material = MatArray[team1 - 1];
		VersesFlag2.GetComponent<Renderer>().material = MatArray[rdm - 1];
	}
	
	public void StartFinalRound()
	{
		PlayerPrefs.SetInt("RoundName", 6);
		// The final draws from sixteen slots, 16 to 31.
		int aiNum = Random.Range(16, 32);
		int rdm = PlayerPrefs.GetInt("VersesPlayer" + aiNum);
		PlayerPrefs.SetInt("AIName", rdm);
		PlayerPrefs.SetInt("AITexture", rdm);
		int team1 = PlayerPrefs.GetInt("VersesFlag1Tex");
		
		
		VersesFlag1.GetComponent<Renderer>().material = MatArray[team1 - 1];
		VersesFlag2.GetComponent<Renderer>().material = MatArray[rdm - 1];
	}
	#endregion
}
