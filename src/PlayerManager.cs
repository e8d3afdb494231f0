/*
 * Mirrors the saved profile onto the screen: every frame, Update reads skill, match counts and
 * name from the SaveGame singleton and writes them into the five GUIText fields, so the text
 * follows any change to the saved values.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
	//
	// Editor Declarations
	//
	public GUIText Skill;
	public GUIText MatchesWon;
	public GUIText MatchesLost;
	public GUIText TotalMatches;
	public GUIText PlayerName;
	
	//
	// Private Declarations
	//
	private string playerName;
	private string skillVal;
	private int matchWonVal;
	private int matchLostVal;
	private int totalMatchVal;

	void Start () {

	}

	void Update ()
	{
		skillVal = SaveGame.Instance.GetProfileSkill();
		matchWonVal = SaveGame.Instance.GetMatchesWon();
		matchLostVal = SaveGame.Instance.GetMatchesLost();
		totalMatchVal = SaveGame.Instance.GetTotalMatches();
		playerName = SaveGame.Instance.GetProfileName();
		
		Skill.text = skillVal;
		// Concatenating with an empty string turns each int into its decimal text, e.g. 12 becomes
		// "12".
		MatchesWon.text = "" + matchWonVal;
		MatchesLost.text = "" + matchLostVal;
		TotalMatches.text = "" + totalMatchVal;
		PlayerName.text = playerName;
	}
}
