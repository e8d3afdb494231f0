using UnityEngine;

/// <summary>
/// Tells the player each kick's outcome as text. P_ messages are for the player's kicks, GK_ ones
/// for the player's keeping turns.
/// </summary>
public class GameMessanger : MonoBehaviour {

	public GUIText GoalNotification;

	public void P_Goal_Message () {
		GoalNotification.text = "Goal";
	}

	public void P_Fail_Message () {
		GoalNotification.text = "Saved";
	}

	public void P_Missed_Message () {
		GoalNotification.text = "Missed";
	}

	public void P_TimeOut_Message () {
		GoalNotification.text = "Time Out";
	}

	public void P_GoldenGoal_Message () {
		GoalNotification.text = "Golden Goal";
	}

	public void GK_Saved_Message () {
		GoalNotification.text = "Saved";
	}

	public void GK_Fail_Message () {
		GoalNotification.text = "Goal";
	}

	public void GK_TimeOut_Message () {
		GoalNotification.text = "Time Out";
	}
}
