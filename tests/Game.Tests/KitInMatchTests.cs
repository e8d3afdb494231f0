/*
 * Starts a match of team 3 against team 9 with SPECIAL_TSHIRT set to 4, then checks the kit
 * materials in both turn states. While IsPlayerTurn is true, the keeper material shows the jersey
 * and the player material the team-9 shirt. Once swiping opens with IsPlayerTurn false, they swap
 * and the keeper shorts change from 3 to 9.
 */
using UnityEngine;
using Xunit;

public class KitInMatchTests
{
	[Fact]
	public void TheBoughtJerseyGoesOnWhicheverModelIsTheUsersAndTheOtherWearsTheOpponentsKit ()
	{
		_FoolBallManager fm = Match.Start (3, 9);
		PlayerPrefs.SetInt ("SPECIAL_TSHIRT", 4);
		Match.Until (() => fm.IsPlayerTurn);
		Assert.Equal ("S_TShirt4", fm.MAT_GK_TShirt.mainTexture.name);
		Assert.Equal ("TShirt9", fm.MAT_Player_TShirt.mainTexture.name);
		Assert.Equal ("Shorts3", fm.MAT_GK_Shorts.mainTexture.name);
		Match.Until (() => fm.isCanSwipe && !fm.IsPlayerTurn);
		Assert.Equal ("S_TShirt4", fm.MAT_Player_TShirt.mainTexture.name);
		Assert.Equal ("TShirt9", fm.MAT_GK_TShirt.mainTexture.name);
		Assert.Equal ("Shorts9", fm.MAT_GK_Shorts.mainTexture.name);
	}
}
