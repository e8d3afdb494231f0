/*
 * Records a drag over the ball as a path of points and, about two seconds after release, replays
 * that path by steering the ball's rigidbody one point per physics step. Update handles input only
 * while isTouchByPlayer is false. A press or touch that hits the lm layers starts a drag and turns
 * gravity off, and each dragged frame appends a point to tracPos. Release turns gravity back on
 * and starts the WaitForRePlay then WaitForPhysicsActivity chain. That chain sets isDone, which
 * lets FixedUpdate walk tracPos with the index i; it also plays the kick sound, spawns HitParticle
 * once and destroys the ball four seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class CH_SwipeController : MonoBehaviour 
{
	private bool isDragging = false;
	
	private Vector3 moveTo;
	
	public float dragDamper = 5f;
	
	public Plane dragplan;
	
	public float addToY = 5f;

	RaycastHit hit;
	Ray ray;

	RaycastHit hit_target;
	Ray ray_target;
	
	float dist = 5.0f;
	List<Vector3> tracPos = new List<Vector3>();
	int i = 0;
	
	float zforce = 5.0f;
	
	float yval = 0.0f;
	private bool isDone = false;
	
	public GameObject Player;
	
	private bool isKicked = false;
	
	public LayerMask lm;
	
	private Camera CurrentCamera;
	
	private Vector3 keeperMoveTo;
	
	private GameObject MC;
	
	public AudioClip KickSound;
	public AudioClip HitSound;
	
	private bool isNotified = false;
	
	public bool isTouchByPlayer = false;

	public GameObject HitParticle;
	private Vector3 KickHitPoint;
	// Use this for initialization
	void Start () {
		
		isTouchByPlayer = true;
		GetComponent<Rigidbody>().useGravity = true;
		
		Player = GameObject.FindWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!isTouchByPlayer)
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			// EDITOR PLATFORM
			if(Application.platform == RuntimePlatform.OSXEditor)
			{	
			if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit,1000,lm)){
				isDragging = true;
				GetComponent<Rigidbody>().useGravity = false;
				if(hit.collider.tag == "touchplan")
				{	
					// A horizontal plane addToY above the ball; later rays from the pointer are
					// cut against it to get each point's x.
					dragplan = new Plane(Vector3.up, transform.position+Vector3.up*addToY);
				}
			}
			
			
			
			if(Input.GetMouseButtonUp(0) && isDragging && !isKicked)
			{
				isDragging = false;
				GetComponent<Rigidbody>().useGravity = true;
				
					isTouchByPlayer = true;
				StartCoroutine(WaitForRePlay(1.0f));
				
			}
				
			} // End EDITOR PLATFORM
			
			// ANDROID PLATFORM
			if(Application.platform == RuntimePlatform.Android)
			{
				if(Input.touchCount > 0) 
				{
					if( Input.GetTouch(0).phase == TouchPhase.Moved && Physics.Raycast(ray, out hit,1000,lm))
					{
						isDragging = true;
						GetComponent<Rigidbody>().useGravity = false;
						if(hit.collider.tag == "touchplan")
						{	
							dragplan = new Plane(Vector3.up, transform.position+Vector3.up*addToY);
						}			
						
					}
				}
				
				if(Input.touchCount > 0)
				{
					if(Input.GetTouch(0).phase == TouchPhase.Ended && isDragging && !isKicked)
					{
						isDragging = false;
						GetComponent<Rigidbody>().useGravity = true;
						isTouchByPlayer = true;
					
						StartCoroutine(WaitForRePlay(1.0f));
					}
				}
			} // End ANDROID PLATFORM	
			
			if(isDragging)
			{
				if(Input.GetKey("mouse 0") && Physics.Raycast(ray, out hit)){
					// Height comes from any collider under the pointer, scaled by four: a hit at y
					// 0.5 gives yval 2.
					yval = (hit.point.y)*4 ;
				}
				
				bool hitdist = dragplan.Raycast(ray, out dist);
				if(hitdist && dist <100 && dist >0)
				{            
					moveTo = ray.GetPoint(dist);
					// Only x comes from the plane; y is yval and z is fixed at 10, so every
					// recorded point lies at depth 10.
					moveTo = new Vector3(moveTo.x, yval, 10);
					tracPos.Add(moveTo);
				}
			}
		}
		
	}
	
	IEnumerator WaitForRePlay(float tm)
	{
		yield return new WaitForSeconds(tm);
		isKicked = false;
		
		StartCoroutine(WaitForPhysicsActivity(1.0f));
	}
	
	IEnumerator WaitForPhysicsActivity(float tm)
	{
		yield return new WaitForSeconds(tm);
		isDone = true;
		GetComponent<AudioSource>().PlayOneShot(KickSound);
		if(!isKicked)
		{
			Instantiate(HitParticle, this.transform.position, Quaternion.identity);
			isKicked = true;
			Destroy(this.gameObject, 4);
		}
	}
	
	void OnApplicationPause()
	{
	}
	
	void FixedUpdate()
	{
		if(isDone)
		{
			if(tracPos.Count > i)
			{
				moveTo = tracPos[i];
				i++;
				
				Vector3 vel = moveTo - transform.position;
				// Vector3.Lerp clamps its factor to 1, so with dragDamper 5 the velocity becomes
				// the offset to the next point outright.
				GetComponent<Rigidbody>().velocity = Vector3.Lerp(GetComponent<Rigidbody>().velocity, vel, dragDamper);
			}
			
			
		}
	}
	
	void OnCollisionEnter(Collision coll)
	{
	}
	
	void OnDestroy()
	{
		if(!isNotified)
		{
			isNotified = true;
		}
	}
}
