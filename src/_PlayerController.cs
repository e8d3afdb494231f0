/*
 * Loops the kicker's idle animation from the start, and setAIKick finds the object tagged football
 * and triggers its kick.
 */
using UnityEngine;

public class _PlayerController : MonoBehaviour
{
    public _FoolBallManager fm;
    SwipeController FootBall;

    void Start()
    {
        transform.GetComponent<Animation>().Play("ch_kick_idle");
        transform.GetComponent<Animation>().wrapMode = WrapMode.Loop;

    }

    void Update()
    {

    }

    public void setAIKick()
    {
        FootBall = GameObject.FindWithTag("football").GetComponent<SwipeController>();
        FootBall.takeBallKick();
    }
}
