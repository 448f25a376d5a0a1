/*
 * Trigger that starts ladder or wall climbing through shared Constants flags. On a ladder, a hand
 * collider starts the ladder-end animation when no climb is running and canMoveUp is set. The
 * player body sets is_onladderTop unless it is hanging, and any other collider clears that flag.
 * On a wall, a hand starts the climbWall animation.
 */
using UnityEngine;

public class DetectClimbPlayer : MonoBehaviour {
	public Animator anim;
	public bool is_ladder;

	void OnTriggerEnter(Collider other){

		if (is_ladder) {
			if (other.CompareTag (Constants.playerHand) && !Constants.isWallClimbing && Constants.canMoveUp) {

				
					Constants.isWallClimbing = true;

						anim.SetBool ("ClimbOnLadderEnd", true);
			}else if(other.CompareTag (Constants.TANK3D_TAG_PLAYER) && !Constants.isHangingWithObject){

				Constants.is_onladderTop = true;
			}else{
				Constants.is_onladderTop = false;
			}
			
		} else {//climb wall
			if (other.CompareTag (Constants.playerHand) && !Constants.isWallClimbing) {
				Constants.isWallClimbing = true;

					anim.SetBool ("climbWall", true);
          		}
			
		}





	}
	
	void OnTriggerExit(Collider other){
		if (other.CompareTag (Constants.TANK3D_TAG_PLAYER))
			Constants.is_onladderTop = false;
	}

}
