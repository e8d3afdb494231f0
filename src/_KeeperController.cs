using UnityEngine;

/// <summary>
/// Loops the keeper's idle clip from the start. The clip name must exist on the Animation
/// component.
/// </summary>
public class _KeeperController : MonoBehaviour
{

    bool isMyturn;

    // Use this for initialization
    void Start()
    {
        transform.GetComponent<Animation>().Play("ch_idle");
        transform.GetComponent<Animation>().wrapMode = WrapMode.Loop;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
