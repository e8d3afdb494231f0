/*
 * Makes a box react to the ball according to the tag that _ChallengeManager.LoadLevel gave it. A
 * ball hit on a danger box takes 5 seconds off the challenge clock and shows a red popup. A hit on
 * a target adds 10 seconds with a white popup, and a plain box only shows a hit effect. Each of
 * these hits enlarges the collider, and WaitForNormal puts it back to unit size a second later.
 * Touching the ground destroys the box with an explosion, whatever its tag. Clock changes reach
 * the manager found by the CHmanager tag through SendMessage.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class _BoxController : MonoBehaviour {


	// Use this for initialization
    public GameObject CHManager;
    /// <summary>
    /// Set on the first football contact and never cleared, so each box scores, penalises or
    /// flashes at most once, even after its tag changes.
    /// </summary>
    private bool isCollide;
    public GameObject Blustparticle;
    public GameObject TimeParticle;
    public GameObject HitParticle;
    public GameObject Explosion;
    public GameObject ScorePop;
    public _ChallengeManager CM;
    private Vector3 pos;
    float width = 0;
    float height = 0;

    int GameFontSize = 0;

	void Start () {

        width = Screen.width;
        height = Screen.height;

        // Font size steps by screen width; for example, 1366 wide gives 42, and popups use twice
        // that, 84.
        if (width > 1920)
        {
            GameFontSize = 64;
        }
        else if (width > 1280)
        {
            GameFontSize = 42;
        }
        else if (width > 800)
        {
            GameFontSize = 25;
        }
        else
        {
            GameFontSize = 16;

        }

        // Start needs an object tagged CHmanager carrying _ChallengeManager, because both
        // CHManager and CM are used in every scoring hit.
        CHManager = GameObject.FindWithTag("CHmanager");
        CM = CHManager.GetComponent<_ChallengeManager>();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision coll)
    {

        if (this.transform.tag == "danger")
        {

            if (coll.collider.tag == "football" && isCollide == false) { isCollide = true; 

                // GUIText is placed in viewport space, so the box's world position is converted to
                // 0..1 viewport coordinates for the popup.
                GameObject o = (GameObject)Instantiate(ScorePop, Camera.main.WorldToViewportPoint(transform.position), Quaternion.identity);

                o.GetComponent<GUIText>().text = "-" + 5;
                o.GetComponent<GUIText>().color = Color.red;

                o.GetComponent<GUIText>().fontSize = GameFontSize * 2;

                // Arrives at _ChallengeManager.TimeDecrement.
                CHManager.SendMessage("TimeDecrement", 5);
                Instantiate(Blustparticle, this.transform.position, Quaternion.identity);

                // The collider grows to 1.7 here and stays that way until WaitForNormal runs one
                // second later.
                this.transform.GetComponent<BoxCollider>().size = new Vector3(1.7F, 1.7f, 1.7f);

                StartCoroutine(WaitForNormal());
            }

            // This is checked apart from the football test, so a danger box that falls to the
            // ground explodes whether or not it was hit.
            if (coll.collider.tag == "ground")
            {
                Instantiate(Explosion, this.transform.position, Quaternion.identity);
                Destroy(this.gameObject);
            }
        }

        if (this.transform.tag == "box")
        {

            if (coll.collider.tag == "football" && isCollide == false)
            {
                isCollide = true;

                Instantiate(HitParticle, this.transform.position, Quaternion.identity);
                // Plain boxes grow only to 1.3, against 1.7 for danger and target boxes.
                this.transform.GetComponent<BoxCollider>().size = new Vector3(1.3f, 1.3f, 1.3f);
                StartCoroutine(WaitForNormal());
            }

            if (coll.collider.tag == "ground")
            {
                pos = new Vector3(transform.position.x, -1.6f, transform.position.z);
                
                Instantiate(Explosion, this.transform.position, Quaternion.identity);
                Destroy(this.gameObject);
            }
        }


        if (this.transform.tag == "target")
        {
            if (coll.collider.tag == "football" && isCollide == false)
            {
                isCollide = true;
                GameObject o = (GameObject)Instantiate(ScorePop, Camera.main.WorldToViewportPoint(transform.position), Quaternion.identity);

                this.transform.GetComponent<BoxCollider>().size = new Vector3(1.7F, 1.7f, 1.7f);

                Instantiate(TimeParticle, this.transform.position, Quaternion.identity);

                if (CM.GameTime < 60)
                {
                    o.GetComponent<GUIText>().text = "+" + 10;
                    o.GetComponent<GUIText>().color = Color.white;

                    // Arrives at _ChallengeManager.TimeIncrement; both branches of this test do
                    // the same thing.
                    CHManager.SendMessage("TimeIncrement", 10);
                }
                else
                {
                    o.GetComponent<GUIText>().text = "+" + 10;
                    o.GetComponent<GUIText>().color = Color.white;

                    CHManager.SendMessage("TimeIncrement", 10);
                }


              
                o.GetComponent<GUIText>().fontSize = GameFontSize * 2;

                StartCoroutine(WaitForNormal());
            }


            if (coll.collider.tag == "ground")
            {
                Instantiate(Explosion, this.transform.position, Quaternion.identity);
                Destroy(this.gameObject);
            }
        }
    }

    /// <summary>
    /// Restores the unit collider one second after any scoring hit, whatever size the hit set.
    /// </summary>
    IEnumerator WaitForNormal()
    {
        
        yield return new WaitForSeconds(1);

        this.GetComponent<BoxCollider>().size = new Vector3(1f, 1f, 1f);
    }


}
