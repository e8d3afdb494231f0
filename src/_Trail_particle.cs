using UnityEngine;

/// <summary>
/// Spawns a copy of the trail prefab where the first touch begins.
/// </summary>
public class _Trail_particle : MonoBehaviour
{

    public Transform trail;
    private GameObject clone;

    void Start()
    {

    }

    // Read once a frame, as touch phases are: a physics step may not run in the frame a touch
    // begins, or may run twice.
    public void Update()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                Vector3 tPos = Input.GetTouch(0).position;
                // Five units in front of the camera, where the trail then follows the finger.
                tPos.z = 5;
                Vector3 dispPos = Camera.main.ScreenToWorldPoint(tPos);

                clone = Instantiate(trail.gameObject, dispPos, Quaternion.identity) as GameObject;
            }

        }

    }
}
