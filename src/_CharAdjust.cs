/*
 * Keeps the object at a fixed, flattened scale and resets its rotation to identity every frame.
 */
using UnityEngine;

public class _CharAdjust : MonoBehaviour {

	
	void Start () {

        transform.localScale = new Vector3(0.12f, 0.12f, 5);

	}

    void Update()
    {

        transform.rotation = Quaternion.Euler(0, 0, 0);
    }


	
}
