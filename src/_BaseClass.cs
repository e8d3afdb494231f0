using UnityEngine;
using UnityEngine.SceneManagement;

public class _BaseClass : MonoBehaviour {

	// Use this for initialization

    public static bool IsPlayerTurn = false;
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// The static turn flag is never read or changed here.
    /// </summary>
    public void changeTurn() {
        
        print(string.Empty);
    }

}
