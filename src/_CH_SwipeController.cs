/*
 * Drives one ball in challenge mode from swipe to respawn. Until released, a mouse press in the
 * OSX editor or a touch move on Android that hits the lm layers starts a drag with gravity off.
 * Each dragged frame projects the pointer onto dragplan and records a point in tracPos. On
 * release, gravity returns, the player's kick clip plays after 1 s, and a second later the ball
 * gets moveTo as its velocity. On Android, FixedUpdate then steers it along the recorded points.
 * Box contacts are reported to the manager, and two seconds later the ball destroys itself and
 * asks for a new one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class _CH_SwipeController : MonoBehaviour {

	// Use this for initialization
    private bool isDragging;

    public float dragDamper = 5.0f;
    public float addToY = 5;

    private float dist = 5.0f;


    public Plane dragplan;
    private Vector3 moveTo;

    private RaycastHit hit;
    private Ray ray;

    private RaycastHit hit_target;
    private Ray ray_target;

    /// <summary>
    /// This cursor into tracPos moves one point per physics step in FixedUpdate and is never reset,
    /// since each ball is used once.
    /// </summary>
    private int i = 0;

    private float zforce = 5;
    private float yval = 0;

    private bool isDone = false;

    public GameObject Player;

    private bool isKicked = false;

    /// <summary>
    /// Holds the points recorded while dragging, in order. FixedUpdate replays them as steering
    /// targets.
    /// </summary>
    private List<Vector3> tracPos = new List<Vector3>();


    public LayerMask lm;

    private Camera CurrentCamera;
    private Vector3 keeperMoveTo;

    public GameObject touchPlan;

    private GameObject MC;

    public AudioClip KickSound;
    public AudioClip TargetSound;
    public AudioClip DangerSound;
    public AudioClip MissSound;

    private bool isNotified = false;
    public GameObject GameNotification;

    /// <summary>
    /// Becomes true on release. After that, Update skips all input, so each ball takes exactly one
    /// swipe.
    /// </summary>
    public bool isTouchByPlayer = false;

  
    private Vector3 KickHitPoint;
    private Vector3 newPos;

    private float newDist;
    private bool doKick = false;
    private bool isHitTarget = false;
    public GameObject CHManager;
    private bool isCallNewChance = false;
    public GameObject BallStack;

    public GameObject ShockWave;
    private bool isWaveParticle = false;

    public GameObject FireParticle;

    /// <summary>
    /// Set only in the Android branch, so path following in FixedUpdate runs only for touch swipes.
    /// An editor drag keeps the single velocity set in WaitForPhysicsActivity.
    /// </summary>
    private bool isSwipe = false;


  
	void Start () {

        FireParticle.SetActive(false);
        isTouchByPlayer = false;
        this.GetComponent<Rigidbody>().useGravity = true;
        Player = GameObject.FindWithTag("Player");
        CHManager = GameObject.FindWithTag("CHmanager");

        BallStack = GameObject.FindWithTag("ballstack");
	}
	
	// Update is called once per frame
	void Update () {

        if (!isTouchByPlayer)
        {

            // Both platform branches and the drag tracking below use this one ray from the pointer
            // position.
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Application.platform == RuntimePlatform.OSXEditor)
            {
                if (Input.GetMouseButtonDown(0))
                {


                    // Only colliders on the lm layers within 1000 units start a drag.
                    if (Physics.Raycast(ray, out hit, 1000, lm))
                    {

                        isDragging = true;
                        this.GetComponent<Rigidbody>().useGravity = false;

                        if (hit.collider.tag == "touchplan")
                        {
                            // The plane's normal is up, so only height matters. Here the forward
                            // offset leaves the plane at the ball's own height, while the Android
                            // branch lifts it by addToY.
                            dragplan = new Plane(Vector3.up, this.transform.position + Vector3.forward * addToY);

                        }
                    }

                    if (Physics.Raycast(ray, out hit))
                    {


                    }
                }

                if (Input.GetMouseButtonUp(0) && isDragging && !isKicked)
                {

                    isDragging = false;
                    this.GetComponent<Rigidbody>().useGravity = true;
                    isTouchByPlayer = true;

                    // The kick animation and launch wait for this one-second delay after release,
                    // then another second in WaitForPhysicsActivity.
                    StartCoroutine(WaitForRePlay(1));
                }

            }


            //Mobile Touch



            if (Application.platform == RuntimePlatform.Android)
            {
                if (Input.touchCount > 0)
                {

                    // No drag starts while time is frozen, as it is after game over.
                    if (Input.GetTouch(0).phase == TouchPhase.Moved && Time.timeScale > 0)
                    {
                        if (Physics.Raycast(ray, out hit, 1000, lm))
                        {

                            isSwipe = true;

                            isDragging = true;
                            this.GetComponent<Rigidbody>().useGravity = false;

                            if (hit.collider.tag == "touchplan")
                            {
                                dragplan = new Plane(Vector3.up, this.transform.position + Vector3.up * addToY);

                            }
                        }

                    }


                }

                if (Input.touchCount > 0)
                {

                    if (Input.GetTouch(0).phase == TouchPhase.Ended && isDragging && !isKicked && Time.timeScale >0)
                    {

                        isDragging = false;
                        this.GetComponent<Rigidbody>().useGravity = true;
                        isTouchByPlayer = true;

                        StartCoroutine(WaitForRePlay(1));

                    }

                }
            }

            if (isDragging && Time.timeScale > 0)
            {
                if (Input.GetKey("mouse 0") && Physics.Raycast(ray, out hit))
                {

                    // Height comes from whatever the pointer ray hits, scaled by 4; a hit at y 0.5
                    // gives 2.
                    yval = hit.point.y * 4;

                }

                bool hitDist = dragplan.Raycast(ray, out dist);

                // Only plane hits in front of the camera and closer than 100 units are recorded.
                if (hitDist && dist < 100 && dist > 0)
                {
                    moveTo = ray.GetPoint(dist);



                    // The x comes from the plane hit, the y from yval, and z is fixed at 15. A
                    // plane hit at (1.2, 0, 8) with yval 2 records (1.2, 2, 15).
                    moveTo = new Vector3(moveTo.x, yval, 15);

                    tracPos.Add(moveTo);

                }
            }



        }
       
	}

    IEnumerator WaitForRePlay(float tm)
    {


        yield return new WaitForSeconds(tm);

        Player.GetComponent<Animation>().Play("ch_kick");
        Player.GetComponent<Animation>().wrapMode = WrapMode.Once;

        StartCoroutine(WaitForPhysicsActivity(1));

    }


    IEnumerator WaitForPhysicsActivity(float tm)
    {


        yield return new WaitForSeconds(tm);

        // The last recorded point is used directly as a velocity, so (1.2, 2, 15) sends the ball
        // 15 units per second forward.
        this.GetComponent<Rigidbody>().velocity = moveTo;
        isDone = true;

        if (PlayerPrefs.GetInt("mySound") > 0)
        {
            this.GetComponent<AudioSource>().PlayOneShot(KickSound);
        }

        // The fire effect switches on once, at the first launch.
        if (!isKicked)
        {
            FireParticle.SetActive(true);
            isKicked = true;
        }



    }

    void FixedUpdate()
    {


        // Path following starts only after the launch and stops while time is frozen.
        if (isDone && isSwipe && Time.timeScale > 0)
        {
            if (tracPos.Count > i)
            {
                moveTo = tracPos[i];
                i++;

                // Once every recorded point has been consumed, the velocity is left to physics.
                Vector3 vel = moveTo - transform.position;

                // Vector3.Lerp clamps t to 1, so with dragDamper at 5 the velocity becomes vel
                // outright. A ball at the origin heading for (1.2, 2, 15) gets exactly that
                // velocity.
                this.GetComponent<Rigidbody>().velocity = Vector3.Lerp(this.GetComponent<Rigidbody>().velocity, vel, dragDamper);
            }

        }

    }



    void OnCollisionEnter(Collision coll)
    {

       
        // isWaveParticle lets the shock wave and the idle clip play once per ball, on its first
        // target, danger, box or miss contact.
        if ((coll.collider.tag == "target" || coll.collider.tag == "danger" || coll.collider.tag == "box" || coll.collider.tag == "miss") && !isWaveParticle)
        {
            isWaveParticle = true;
            Instantiate(ShockWave);

            Player.GetComponent<Animation>().Play("ch_kick_idle");
            Player.GetComponent<Animation>().wrapMode = WrapMode.Once;

        }


        if (coll.collider.tag == "target")
        {

            // The manager adds coins and may advance the round and reload the scene.
            CHManager.SendMessage("LevelUpdate");

            if (PlayerPrefs.GetInt("mySound") > 0)
            {
                this.GetComponent<AudioSource>().PlayOneShot(TargetSound);
            }

            StartCoroutine(WaitForNewBall(2f));
        }

        if (coll.collider.tag == "danger")
        {
            if (PlayerPrefs.GetInt("mySound") > 0)
            {
                this.GetComponent<AudioSource>().PlayOneShot(DangerSound);
            }

            // The manager zeroes the saved level and round, so the next scene load starts at level
            // 1.
            CHManager.SendMessage("GameOverMessage");

            StartCoroutine(WaitForNewBall(2f));
        }


        if (coll.collider.tag == "box" || coll.collider.tag == "box" || coll.collider.tag == "miss")
        {

            if (PlayerPrefs.GetInt("mySound") > 0)
            {
                this.GetComponent<AudioSource>().PlayOneShot(MissSound);
            }

           

            // Every scoring contact starts a WaitForNewBall, so bounces can queue several of them.
            StartCoroutine(WaitForNewBall(2f));
        }

    }
    /// <summary>
    /// isCallNewChance ensures that only the first of the queued coroutines destroys the ball and
    /// asks for a replacement.
    /// </summary>
    IEnumerator WaitForNewBall(float tm)
    {

        yield return new WaitForSeconds(tm);

        if (!isCallNewChance)
        {
            isCallNewChance = true;
            Destroy(this.gameObject, 0.05f);
            CHManager.SendMessage("InstantiateBall");
        }
    }

    void OnTriggerEnter(Collider coll)
    {

        

    }

    /// <summary>
    /// Removes the stack found by the ballstack tag; GetNewChance spawns a fresh stack together
    /// with the next ball.
    /// </summary>
    void OnDestroy()
    {

        Destroy(BallStack);

    }


}
