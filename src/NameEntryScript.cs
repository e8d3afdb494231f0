using UnityEngine;

public class NameEntryScript : MonoBehaviour
{
	//--------------------------------------------------
	//	Public Declarations
	//--------------------------------------------------
	public GameObject ProfileMenu;
	public GameObject EditBg;
	public GUIText EditText;
	private TouchScreenKeyboard keyboard;
	private string text;

	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Runs every frame, so the saved profile name always mirrors whatever the edit field
		// currently shows.
		SaveGame.Instance.SetProfileName(EditText.text);
		
		// Scripts to handle the on-screen touch buttons
        // ray cast sources:  http://docs.unity3d.com/Documentation/ScriptReference/Physics.Raycast.html
        //                    http://answers.unity3d.com/questions/174977/screenpointtoray-and-raycast-not-working-properly.html
        //
        // Handles mouse clicks (main testing method)
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown (0) && Physics.Raycast(ray, out hit))        {
			// Name field and Done button functions
			//----------------------------
			if (hit.collider.gameObject.tag == "EditText")
			{
				// The keyboard stays referenced after it closes, so its text keeps being read on
				// later frames.
				keyboard = TouchScreenKeyboard.Open("Player Name", TouchScreenKeyboardType.Default, false, false, false, false);
			}
			if (hit.collider.gameObject.tag == "DoneBtn")
			{
				// Done only swaps menus; the name is already stored each frame from the edit
				// field.
				ProfileMenu.SetActive(true);
				gameObject.SetActive(false);
			}
		}

		if (keyboard != null)
		{
			text = keyboard.text;
			if (keyboard.done)
			{
				print("User input is: " + text);
				// The field changes only once the keyboard reports done, so partial input is never
				// shown.
				EditText.text = text;
			}
		}

	}
}
