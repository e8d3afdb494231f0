/*
 * Acts as a trigger zone for the AI keeper. On Start it finds the keeper by tag and the manager by
 * object name, then rolls an animation speed whose range widens as difficulty drops. When a ball
 * tagged "football" enters while it is not the player's turn, it retags the ball and chooses a
 * dive either from this zone's own tag or at random. It plays that dive once and, one second
 * later, cross-fades back to a looping idle.
 */
using UnityEngine;
using System.Collections;

public class _PreBallTriggerEnter : MonoBehaviour {
	enum Anim { left, right, lefthigh, righthigh, leftlow, rightlow, up, down, saveright, saveleft,
				 a_m_left,a_m_right
				}
    private Anim AnimStatus = Anim.up;
    public GameObject Player_GK;
	/// <summary>
	/// Kept as 1.5 when the difficulty is outside 1 to 7, since the switch has no default.
	/// </summary>
	float animspeed=1.5f;
	_FoolBallManager fm;
	
	int DifLevel;
	float AI_Radius;
	int RandMovement,RandAnim;
	
	void Start () {
		Player_GK = GameObject.FindWithTag("aigoalkeeper");
		fm = GameObject.Find("_FootBallManager").GetComponent<_FoolBallManager>();
		// Lower levels widen the range around the base: level 7 gives 1.5–1.7, while level 1 gives
		// 0.6–3.
		switch(fm.DifficultyLevel){
			case 7:
				animspeed=Random.Range(1.5f,1.7f);
			break;	
			case 6:
				animspeed=Random.Range(1.4f,1.8f);
			break;
			case 5:
				animspeed=Random.Range(1.2f,1.9f);
			break;
			case 4:
				animspeed=Random.Range(1.1f,2.4f);
			break;
			case 3:
				animspeed=Random.Range(0.8f,2.6f);
			break;
			case 2:
				animspeed=Random.Range(0.7f,2.8f);
			break;
			case 1:
				animspeed=Random.Range(0.6f,3f);
			break;
		}
		DifLevel = fm.DifficultyLevel;
	}
	
	void Update () {
	}
	
	void OnTriggerEnter(Collider coll){
		if(coll.GetComponent<Collider>().tag=="football" && !fm.IsPlayerTurn){
				
			
			// The new tag makes the check above fail for any later entry of the same ball, so one
			// ball triggers only one dive.
			coll.GetComponent<Collider>().tag="footballx";
			
			// Integer Random.Range excludes the maximum: RandMovement is 0–3 and RandAnim is 0–13.
			RandMovement = Random.Range(0,4);
			RandAnim = Random.Range(0,14);
			
			// A random dive happens only when RandMovement is 2 or 3 (half the time) and DifLevel
			// is below 4. For example, DifLevel 3 with RandMovement 2 dives at random, while
			// DifLevel 5 always uses the zone tag.
			if(RandMovement>1 && DifLevel<4){
				SelectRandAnim();
			}
			else
			{
				// The dive comes from this zone's own tag, not from the ball's tag.
				if (transform.tag == "a_up") {
				    AnimStatus = Anim.up;

				} else if(transform.tag=="a_down"){

                    AnimStatus = Anim.down;

                }else if(transform.tag=="a_lowerleft"){

                        AnimStatus = Anim.leftlow;

                }else if(transform.tag=="a_lowerright"){

                        AnimStatus = Anim.rightlow;
  
                }else if(transform.tag=="a_highleft"){

                    AnimStatus = Anim.lefthigh;


                }else if(transform.tag=="a_highright"){

                           AnimStatus = Anim.righthigh;

                }else if(transform.tag=="a_left"){
                    
                    AnimStatus = Anim.left;


                }else if(transform.tag=="a_right"){

                           AnimStatus = Anim.right;


                }else if(transform.tag=="a_saveright"){

                           AnimStatus = Anim.saveright;

                }
                else if(transform.tag=="a_saveleft"){

                    AnimStatus = Anim.saveleft;

                }else if(transform.tag=="a_jump_r"){

                    AnimStatus = Anim.a_m_right;

                }else if(transform.tag=="a_jump_l"){

                    AnimStatus = Anim.a_m_left;

                }
                else
				{
					// A zone with none of the listed tags dives up.
					AnimStatus = Anim.up;
                }

			}
			PlaySaveAnimation();
			
		}
	}
	
	
	/// <summary>
	/// Each RandAnim value, 0 to 13, picks a dive.
	/// </summary>
	void SelectRandAnim(){
		// rightlow and leftlow each appear twice (cases 2 and 6, 3 and 7), so each has a 2 in 14
		// chance; every other dive has 1 in 14.
		switch(RandAnim){
				case 0:
                    AnimStatus = Anim.up;
				break;
				
				case 1:
                    AnimStatus = Anim.down;
				break;
				case 2:
                    AnimStatus = Anim.rightlow;
				break;
				case 3:
                    AnimStatus = Anim.leftlow;
				break;
				case 4:
                    AnimStatus = Anim.righthigh;
				break;
				case 5:
                    AnimStatus = Anim.lefthigh;
				break;
				case 6:
                     AnimStatus = Anim.rightlow;
				break;
				case 7:
                     AnimStatus = Anim.leftlow;
				break;
				case 9:
                     AnimStatus = Anim.left;
				break;
				case 10:
                     AnimStatus = Anim.right;
				break;
				case 11:
                     AnimStatus = Anim.saveleft;
				break;
				case 12:
                     AnimStatus = Anim.saveright;
				break;
				case 13:
                     AnimStatus = Anim.a_m_left;
				break;
				case 8:
                     AnimStatus = Anim.a_m_right;
				break;
			
				
		}
	}
	
	void PlaySaveAnimation(){
		// Once plays the dive a single time; waitForIdleAnimation later switches back to Loop.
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
					// With the default animspeed of 1.5, side jumps run at 1.5 × 2.5 = 3.75.
					Player_GK.GetComponent<Animation>()["ch_jump_l"].speed=animspeed * 2.5f;
                break;
            case Anim.right:
				Player_GK.GetComponent<Animation>().CrossFade("ch_jump_r");
					Player_GK.GetComponent<Animation>()["ch_jump_r"].speed=animspeed * 2.5f;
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
            default:
				Player_GK.GetComponent<Animation>().CrossFade("ch_idle");
                break;
        }
		
		// The idle switch waits one second whatever the clip length; WaitForSeconds uses scaled
		// time, so it stalls while Time.timeScale is 0.
		StartCoroutine(waitForIdleAnimation(1));
	}
	
	IEnumerator waitForIdleAnimation(float tm){
		yield return new WaitForSeconds(tm);
		// A 0.2-second blend into idle, after which Loop keeps idle cycling until the next dive.
		Player_GK.GetComponent<Animation>().CrossFade("ch_idle",0.2f);
		Player_GK.GetComponent<Animation>().wrapMode=WrapMode.Loop;
	}
}
