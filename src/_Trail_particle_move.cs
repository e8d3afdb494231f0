/*
 * Moves a trail object to follow the pointer five units in front of the main camera. In the macOS
 * editor, holding the left mouse button places the object under the cursor and calls Destroy with
 * a two-second delay. On a device, FixedUpdate follows the first touch while it moves, and Update
 * destroys the object one second after that touch ends.
 */
using UnityEngine;

public class _Trail_particle_move : MonoBehaviour
{

    public Camera maincam;
    Vector3 mousePos;

    void Start()
    {
        maincam = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
    }

    void Update()
    {
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            if (Input.GetKey("mouse 0"))//mouse 0 is automatically sets to left button and 1 is for right
            {
                mousePos = Input.mousePosition;
                // z is the distance from the camera at which ScreenToWorldPoint places the point.
                mousePos.z = 5;
                mousePos = maincam.ScreenToWorldPoint(mousePos);
                transform.position = mousePos;
                Destroy(this.gameObject, 2f);
            }


        }

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                Destroy(this.gameObject, 1f);
            }
        }

    }

    void FixedUpdate()
    {

        if (Input.touchCount > 0)
        {

            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Vector3 tPos = Input.GetTouch(0).position;
                tPos.z = 5;
                Vector3 dispPos = maincam.ScreenToWorldPoint(tPos);
                transform.position = dispPos;
            }
        }

    }
}
