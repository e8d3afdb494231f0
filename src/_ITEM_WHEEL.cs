/*
 * Spins this object about its local Y axis from touch drags that start over objects in layer mask
 * lm, as seen by Cam2d. Update turns drag movement into orbitSpeed, and Y_Direction damps that
 * speed and applies the rotation every frame while isCueMove stays set, from touch Began until
 * Ended.
 */
using UnityEngine;

public class _ITEM_WHEEL : MonoBehaviour
{

    RaycastHit hit;
    float DragTime = 0f;
    public bool isFoldView;
    float lastf0f1Dist = 0f;
    Vector2 lastPos;
    Vector2 startPos;
    Vector2 TempStartPos;
    Vector2 DeltaPos;
    float DragDistance;
    float angle;
    string tempLog;
    public bool isrStart;
    public bool isrEnd;
    Quaternion TempRotation;
    Quaternion SelfRotation;
    public bool isCueAnim;
    bool isFlip;
    bool isSliderEnable;
    float cueTime;
    public Camera Cam2d;
    bool isCueMove;
    public LayerMask lm;
    public float orbitScreenToWorldRatio = 1f;
    private Vector3 orbitSpeed = Vector3.zero;
    private float distWeight = 10f;

    void Start()
    {
        tempLog = "Log in Null";
    }

    void Update()
    {
        if (Input.touchCount > 0)
        {
			 // Unity maps the first touch to Input.mousePosition, so the ray follows touch 0; a
			 // touch that is not over layer lm within 500 units is ignored entirely.
			 Ray ray = Cam2d.ScreenPointToRay(Input.mousePosition);
                  if (Physics.Raycast(ray, out hit, 500f, lm))
                  {
			Touch touch = Input.GetTouch(0);
		             // Check for touch began
		             if (touch.phase == TouchPhase.Began)
		             {
		                 startPos = touch.position;
		                 TempStartPos = touch.position;
		                 isCueMove = true;
		             }
		             // Check for touch ended
				if (touch.phase == TouchPhase.Ended)
		             {
		                 isCueMove = false;
		                 DragTime = 0;
		             }
		            // Main X & Y direction..                          
		             Vector3 dragOrbit = new Vector3(touch.deltaPosition.x, touch.deltaPosition.y, 0);
		             if (touch.phase == TouchPhase.Moved)
		             {
		                 DragTime += Time.deltaTime;
		                 DeltaPos = touch.position - TempStartPos;
                         // Speed builds up with each frame's movement; only its y part drives the
                         // rotation.
                         orbitSpeed += dragOrbit * distWeight * orbitScreenToWorldRatio * (Time.deltaTime / 2.0f);               
		                 lastPos = touch.position;
		                 DragDistance = Vector2.Distance(touch.position, startPos);
		                 float dy = lastPos.y - startPos.y;
		                 float dx = lastPos.x - startPos.x;
		                 // Atan2(dx, dy) measures clockwise from straight up. Subtracting 45 and
		                 // wrapping gives a value from 0 to 360, e.g. a drag straight right gives
		                 // 90, then 45.
		                 angle = Mathf.Atan2(dx, dy) * Mathf.Rad2Deg;
		                 angle = (360f + angle - 45f) % 360f;                
		             } 
                  }            
           }
           if (isCueMove)
           {
                Y_Direction();
           }
    }
    void Y_Direction()
    {
        // Damping is strongest near the start point. At 60 fps the speed keeps about 75% per frame
        // within 150 pixels vertically, about 83% within 250 pixels or after half a second of
        // dragging, and about 92% beyond that.
        if (DeltaPos.y < 150  && DeltaPos.y > -150)
        {
            orbitSpeed = orbitSpeed * (1f - Time.deltaTime * 15f);
        }
        else if (DeltaPos.y < 250 && DeltaPos.y > -250 || DragTime > 0.5f)
        {            
            orbitSpeed = orbitSpeed * (1f - Time.deltaTime * 10f);
        }
        else
        {
            orbitSpeed = orbitSpeed * (1f - Time.deltaTime * 5f);
        }                         
            transform.localRotation *= Quaternion.Euler(0, orbitSpeed.y, 0);
    } 
}
