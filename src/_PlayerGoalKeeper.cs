/*
 * Lets the player steer the keeper while fm allows it to move. In the macOS editor, holding the
 * mouse does this, and on Android, dragging a touch does. Each active frame plays the dive held in
 * AnimStatus on Player_GK, then raycasts from this object's camera against lm, and the tag of the
 * hit collider picks the next dive. Releasing sets isTouchByPlayer and clears fm.IsGoalKeeperMove,
 * so no more input is read until ResetKeeper runs.
 */
using UnityEngine;

public class _PlayerGoalKeeper : _BaseClass {
	
	/// <summary>
	/// Each value maps to one clip in PlaySaveAnimation.
	/// </summary>
	enum Anim { left, right, lefthigh, righthigh, leftlow, rightlow, up, down, saveright, saveleft,a_m_left,a_m_right }
    /// <summary>
    /// Starts as up, so the first frame of a hold plays ch_save_up.
    /// </summary>
    private Anim AnimStatus = Anim.up;
    public GameObject Player_GK;
    public float moveSpeed;
    private Vector3 mousePos;
	public _FoolBallManager fm;
    Ray ray;
    RaycastHit hit;
    public LayerMask lm;

    /// <summary>
    /// Once true, Update skips all input until ResetKeeper sets it back to false.
    /// </summary>
    public bool isTouchByPlayer;
	
	/// <summary>
	/// Base speed scaled per clip: side jumps run at 0.8 × 2.5 = 2.0, low dives at 0.8 × 2.2 =
	/// 1.76, jump saves at 1.6, and the other clips at 0.8.
	/// </summary>
	float animspeed = 0.8f;
	
	int ExpressionIndex;
    // Use this for initialization
    void Start () {
		ResetKeeper();
		getGoalKeeperReady();
    }
	
	// Update is called once per frame
	void Update () {
			if(!isTouchByPlayer){
			// Only the macOS editor and Android are handled; on any other platform Update reads no
			// input.
			if (Application.platform == RuntimePlatform.OSXEditor) {
					PerformAnimationTrigger();
					if(Input.GetMouseButtonUp(0) && fm.IsGoalKeeperMove){
						isTouchByPlayer=true;
						fm.IsGoalKeeperMove=false;
						
					} 
			}else if (Application.platform == RuntimePlatform.Android) {
		            // Only the Moved phase steers the dive, so a finger held still changes
		            // nothing.
		            if (Input.touchCount > 0)
						if (Input.GetTouch (0).phase == TouchPhase.Moved)
							PerformAnimationTrigger ();
					 
		            if (Input.touchCount > 0)
						if (Input.GetTouch (0).phase == TouchPhase.Ended &&  fm.IsGoalKeeperMove ){
							isTouchByPlayer=true;
							fm.IsGoalKeeperMove=false;
						}
			}
		}
    }

    void PerformAnimationTrigger(){
		// Needs the button held and both manager flags set.
		if (Input.GetKey("mouse 0") && fm.IsPlayerTurn && fm.IsGoalKeeperMove)
        {
			
             // This plays the dive chosen on an earlier frame, because the raycast below updates
             // AnimStatus only after this call.
             PlaySaveAnimation();
             // Requires a Camera on this object; the ray reaches 500 units and only hits layers in
             // lm.
             ray = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition); 

                if (Physics.Raycast(ray, out hit, 500, lm))
                {
                    // A hit collider with none of these tags falls back to up.
                    if (hit.collider.tag == "a_up")
					{
						AnimStatus = Anim.up;	
					}
            		else if(hit.collider.tag=="a_down")
					{
						AnimStatus=Anim.down;
                    }
            		else if(hit.collider.tag=="a_lowerleft")
					{
						AnimStatus=Anim.leftlow;
                    }
            		else if(hit.collider.tag=="a_lowerright")
					{
						AnimStatus=Anim.rightlow;
                    }
            		else if(hit.collider.tag=="a_highleft")
					{
						AnimStatus=Anim.lefthigh;		                        
                    }
            		else if(hit.collider.tag=="a_highright")
					{
						AnimStatus=Anim.righthigh;
                    }
            		else if(hit.collider.tag=="a_left")
					{
						AnimStatus=Anim.left;						
                    }
            		else if(hit.collider.tag=="a_right")
					{
						AnimStatus=Anim.right;							
                    }
            		else if(hit.collider.tag=="a_saveright")
					{
						AnimStatus=Anim.saveright;	
                    }
            		else if(hit.collider.tag=="a_saveleft")
					{
						AnimStatus=Anim.saveleft;
                    }
            		else if(hit.collider.tag=="a_jump_r")
					{
						AnimStatus=Anim.a_m_right;
                    }
            		else if(hit.collider.tag=="a_jump_l")
					{
						AnimStatus=Anim.a_m_left;
                    }
                    else
					{
						AnimStatus = Anim.up;
                    }
							// Called on every hit, including the fallback case.
							fm.ExpressionCamera(2);
                }
		}
    }

    public void ResetKeeper()
    {
        isTouchByPlayer = false;
        
    }
	
	void PlaySaveAnimation(){
		// This calls the manager's getGoalKeeperReady, not the method of the same name in this
		// class.
		fm.getGoalKeeperReady();
		// Once makes every dive play a single time rather than repeat.
		Player_GK.GetComponent<Animation>().wrapMode=WrapMode.Once;
        switch (AnimStatus)
        {
            case Anim.up:
				Player_GK.GetComponent<Animation>().CrossFade("ch_save_up");
                break;
           	case Anim.down:
				Player_GK.GetComponent<Animation>().CrossFade("ch_save_down");
                break;
            case Anim.left:
				Player_GK.GetComponent<Animation>().CrossFade("ch_jump_l");
					Player_GK.GetComponent<Animation>()["ch_jump_l"].speed=animspeed * 2.5f;
                break;
            case Anim.right:
				Player_GK.GetComponent<Animation>().CrossFade("ch_jump_r");
					Player_GK.GetComponent<Animation>()["ch_jump_r"].speed=animspeed* 2.5f;
                break;
            case Anim.lefthigh:
				Player_GK.GetComponent<Animation>().CrossFade("ch_high_l");
					Player_GK.GetComponent<Animation>()["ch_high_l"].speed=animspeed;
                break;
            case Anim.righthigh:
				Player_GK.GetComponent<Animation>().CrossFade("ch_high_r");
					Player_GK.GetComponent<Animation>()["ch_high_r"].speed=animspeed;
                break;
            case Anim.leftlow:
				Player_GK.GetComponent<Animation>().CrossFade("ch_mid_d_l");
					Player_GK.GetComponent<Animation>()["ch_mid_d_l"].speed=animspeed*2.2f;
                break;
            case Anim.rightlow:
				Player_GK.GetComponent<Animation>().CrossFade("ch_mid_d_r");
					Player_GK.GetComponent<Animation>()["ch_mid_d_r"].speed=animspeed*2.2f;
                break;		
			case Anim.saveleft:
				Player_GK.GetComponent<Animation>().CrossFade("ch_save_low_l");
					Player_GK.GetComponent<Animation>()["ch_save_low_l"].speed=animspeed;
                break;		
			case Anim.saveright:
				Player_GK.GetComponent<Animation>().CrossFade("ch_save_low_r");
					Player_GK.GetComponent<Animation>()["ch_save_low_r"].speed=animspeed;
                 break;
            case Anim.a_m_right:
				Player_GK.GetComponent<Animation>().CrossFade("ch_save_jump_r");
					Player_GK.GetComponent<Animation>()["ch_save_jump_r"].speed=animspeed*2;
                break;
            case Anim.a_m_left:
				Player_GK.GetComponent<Animation>().CrossFade("ch_save_jump_l");
					Player_GK.GetComponent<Animation>()["ch_save_jump_l"].speed=animspeed*2;
                break;
            // Every Anim value has its own case, so idle only plays for a value outside the enum.
            default:
				Player_GK.GetComponent<Animation>().CrossFade("ch_idle");
                break;
        }
	}
	public void AutoKeeperAnimation(){
		// Only acts when the player never took control and it is the player's turn.
		if(!isTouchByPlayer && fm.IsPlayerTurn){
				fm.ExpressionCamera(2);
		}
	}
	
	public void getGoalKeeperReady(){
		Rigidbody[] rigidbodies=Player_GK.GetComponentsInChildren<Rigidbody>();
		Collider[] colliders=Player_GK.GetComponentsInChildren<Collider>();
		
		// Every rigidbody under Player_GK becomes kinematic without gravity, so the physics engine
		// does not pull the bones while the animation drives them.
		foreach (Rigidbody rb in rigidbodies){
			rb.useGravity=false;
			rb.isKinematic=true;
		}
	}
	
    
}
