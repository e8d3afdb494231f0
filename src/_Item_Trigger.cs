/*
 * Enlarges an item tagged ch1 to ch10 when it enters the trigger and sends its number to SM
 * through SendMessage as SetDetailsTexture. Any collider that leaves is shrunk back to 0.18,
 * whatever its tag.
 */
using UnityEngine;

public class _Item_Trigger : MonoBehaviour {
	
	string Log;
	public _SelectionManager SM;
	void Start () {
		Log = string.Empty;
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnTriggerEnter(Collider coll)
	{
		for(int i =1;i<11;i++)
		{
			if(coll.GetComponent<Collider>().tag == "ch"+i)
			{
				SM.SendMessage("SetDetailsTexture",i);
				coll.transform.localScale = new Vector3 (0.25f,0.25f,5f);
				
			}
		}
		
	}
	void OnTriggerExit(Collider coll)
	{
		for(int i =1;i<11;i++)
		{
			coll.transform.localScale = new Vector3 (0.18f,0.18f,5f);
			
		}
		
	}

    void OnGUI()
    {
    }
	
}
