/*
 * Trigger zone that shows the climb HUD button when the player enters and hides it, clearing
 * is_onladderBase, when the player leaves. If the player arrives while hanging and moving down
 * (animator value below -0.2, or isClimbingDown for pipes), climbing starts at once through
 * AttackAnimationEventReciever and the button is not shown.
 */
using UnityEngine;

public class EnableClimbButton : MonoBehaviour {

  public GameObject HudButton;
	public GameObject climbDown;

	public bool is_Ladder;

	public bool is_onLadderTop;

	public Controller3DExample controller3D;

  // Use this for initialization
  void Start () {

  }
  
  // Update is called once per frame
  void Update () {
    
  }
  
  void OnTriggerEnter(Collider other)
  {
    
    if(other.CompareTag(Constants.TANK3D_TAG_PLAYER))
		{
			climbDown.SetActive(false);
			if(is_Ladder)
			{ 
				
				    
				    if(Constants.isHangingWithObject && other.gameObject.GetComponent<Animator>().GetFloat("MoveWithLadder") < -0.2f){//climb down on ladder
				  	other.gameObject.GetComponent<AttackAnimationEventReciever>().startLadderClimbing();
				  	}
				  else{
					            HudButton.SetActive(true);
						// Only the bottom ladder trigger sets is_onladderBase; the top one clears
						// it.
						if(!is_onLadderTop){
						Constants.is_onladderBase = true;

						}else{

						Constants.is_onladderBase = false;
							}					
				  }
		  
		}else{



				if(Constants.isHangingWithObject)
				{

						if(other.gameObject.GetComponent<Animator>().GetFloat("MoveWithPipes") < -0.2f || Constants.isClimbingDown)
						{
								other.gameObject.GetComponent<AttackAnimationEventReciever>().startClimbing();
								
						}else{
				// While the climb tutorial preference is 0, the joystick is locked and the player
				// is turned to face this trigger before the button appears.
				if (PreferenceManager.getClimbTutorial () == 0) {
								controller3D.JamJoystick = true;
								other.gameObject.transform.LookAt (transform.position);
						}

						HudButton.SetActive(true);
					}
				}else{

					if (PreferenceManager.getClimbTutorial () == 0) {
										controller3D.JamJoystick = true;
										other.gameObject.transform.LookAt (transform.position);
								}

				HudButton.SetActive(true);
				}



		}
      
    }
  }
  
  void OnTriggerExit(Collider other)
  {
    if(other.CompareTag(Constants.TANK3D_TAG_PLAYER))
    {
      HudButton.SetActive(false);
			Constants.is_onladderBase = false;

		
    }
  }
   
  
}
