/*
 * Counts Space key presses and, each frame once there are any, prints a message for one, two, or
 * three or more hits.
 */
using UnityEngine;

public class LogicTest : MonoBehaviour {

	private int hitCount =0;


	void Start () {
	}
	
	void Update () {

		if (Input.GetKeyDown (KeyCode.Space)) {
				hitCount++;
						}

		if (hitCount > 2) {
			print(" I am getting 3 hits");
			return;
				}

		if (hitCount > 1) {
			print(" I am getting 2 hits");
			return;
		}


		if (hitCount > 0) {
			print(" I am getting 1 hit");
				return;
					}
	}



}
