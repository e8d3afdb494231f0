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

    public void FixedUpdate()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                Vector3 tPos = Input.GetTouch(0).position;
                Vector3 dispPos = Camera.main.ScreenToWorldPoint(tPos);

                clone = Instantiate(trail.gameObject, dispPos, Quaternion.identity) as GameObject;
            }

        }

    }
}
