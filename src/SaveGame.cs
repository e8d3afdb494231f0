/*
 * Wraps PlayerPrefs keys for the player profile, match counts, coins and textures, with a static
 * Instance set in Awake. Each setter writes straight to PlayerPrefs; each getter reads the key,
 * stores it in the matching field and returns it, so the field initializers are replaced on first
 * read. Start writes fixed profile and match values every time it runs.
 */
using UnityEngine;

public class SaveGame : MonoBehaviour 
{
	private static SaveGame _instance = null; //Used for the local instance
	/// <summary>
	/// Holds whichever instance ran Awake last; it is null until an Awake has run.
	/// </summary>
	public static SaveGame Instance		//Used to declare the class as a Singleton		
	{
		get
		{
			return _instance;
		}
	}
	private int aiTex;
	
	//Declaring the variables that will hold the values that will be saved locally
	#region variables
	private string playerName = "PlayerName";
	private string playerSkill = "Pro";
	private int TotalCoins;
	
	private int TotalMatches = 10;
	private int MatchesWon =(5);
	private int MatchesLost = (5);
	private int playerTex = 2;
	private int CountSound = 1;
	
	private int TexturesUnlocked = 1;
	#endregion
	private SaveGame()
	{
	}
	
	void Awake ()
	{
		_instance = this;
		// The int overload of Random.Range excludes the upper bound, giving 2 to 8; GetAITex
		// replaces this with the stored value.
		aiTex = Random.Range (2, 9);
	}
	
	void Start () 
	{
		// Overwrites any stored name, skill and match counts on each scene start; coins, textures
		// and the AI texture are left as stored.
		SetProfileName("Player Name");
		SetProfileSkill("Pro");
		SetTotalMatches(10);
		SetMatchesWon(5);
		SetMatchesLost(5);
	}
	
	void Update()
	{
	}
	#region SetProfileName
	public void SetProfileName(string name)
	{
		PlayerPrefs.SetString("ProfileName", name);
	}
	
	public string GetProfileName()
	{
		return playerName = PlayerPrefs.GetString("ProfileName");
	}
	
	#endregion
	
	#region SetProfileSkill
	public void SetProfileSkill(string skill)
	{
		PlayerPrefs.SetString("PlayerSkill", skill);
		
	}
	
	public string GetProfileSkill()
	{
		
		return playerSkill = PlayerPrefs.GetString("PlayerSkill");
	}
	
	#endregion
	
	#region SetTotalMatches
	public void SetTotalMatches(int totalMatch)
	{
		PlayerPrefs.SetInt("TotalMatches", totalMatch);
	}
	
	public int GetTotalMatches()
	{
		return TotalMatches = PlayerPrefs.GetInt("TotalMatches");
	}
	#endregion
	
	#region SetMatchesWon
	public void SetMatchesWon(int matchesWon)
	{
		PlayerPrefs.SetInt("MatchesWon", matchesWon);
	}
	
	public int GetMatchesWon()
	{
		return MatchesWon = PlayerPrefs.GetInt("MatchesWon");
	}
	#endregion
	
	#region SetMatchesLost
	public void SetMatchesLost(int matchesLost)
	{
		PlayerPrefs.SetInt("MatchesLost", matchesLost);
	}
	
	public int GetMatchesLost()
	{
		return MatchesLost = PlayerPrefs.GetInt("MatchesLost");
	}
	#endregion
	
	#region SetTexturesUnlocked
	
	public void SetTexturesUnlocked(int texturesUnlocked)
	{
		PlayerPrefs.SetInt ("TexturesUnlocked", texturesUnlocked);
	}
	
	public int GetTexturesUnlocked()
	{
		// TexturesUnlocked is not written in Start, so it reads 0 until SetTexturesUnlocked is
		// called.
		return TexturesUnlocked = PlayerPrefs.GetInt ("TexturesUnlocked");
	}
	
	#endregion
	
	#region SetCoins
	public void SetCoins(int totalCoins)
	{
		PlayerPrefs.SetInt("TotalCoins", totalCoins);
		
	}
	
	public int GetCoins()
	{
		// PreloadMenuScript seeds this key to 100 on the first run.
		return TotalCoins = PlayerPrefs.GetInt("TotalCoins");
		
	}
	#endregion	
	#region SetProfileTex
	public void SetProfileTex(int texture)
	{
		PlayerPrefs.SetInt ("PlayerTexture", texture);
	}
	
	public int GetProfileTex()
	{
		return playerTex = PlayerPrefs.GetInt ("PlayerTexture");
	}
	
	#region SetAITex
	public void SetAITex(int aitexture)
	{
		PlayerPrefs.SetInt("AITexture",aitexture);
	}
	
	public int GetAITex()
	{
		return aiTex=PlayerPrefs.GetInt("AITexture");
	}
	#endregion
	#endregion
}
