/*
 * Trigger volume that reacts to the player's first entry by jamming joystick input, firing a move
 * animation, turning the player toward the sit position and playing a camera path. The chair
 * variant instead turns on a second sit collider. Each branch turns off its own box collider after
 * the player hits it, so it fires only once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class detectPlayerForLevel8 : MonoBehaviour {
	public Follow camFollow;
	public CameraPathAnimator playerAnimatorpath;
	public GameObject playerSitPosition;
	public bool isFinalSitting;
	public bool isChairCollider;
	public GameObject playerSitCollider;
	public CameraRotationScript camRotate;

	void Start () {
	}

	void Update () {

	}
	void OnTriggerEnter(Collider other)
	{
		if (!isChairCollider) {
			if (other.CompareTag (Constants.TANK3D_TAG_PLAYER) && !isFinalSitting) {

				// Saves the camera follow's current lerp factor in a shared constant before
				// lowering it to 0.1.
				Constants.prevLerpFac = camFollow.lerpFactor;
				camFollow.lerpFactor = 0.1f;
				GetComponent<BoxCollider> ().enabled = false;
				other.gameObject.GetComponent<Controller3DExample> ().JamJoystick = true;
				other.gameObject.GetComponent<Animator> ().SetTrigger("MovePlayer");	
				other.gameObject.transform.LookAt (playerSitPosition.transform.position);
				playerAnimatorpath.gameObject.SetActive (true);
				playerAnimatorpath.Play ();
			} else if (other.CompareTag (Constants.TANK3D_TAG_PLAYER)) {
				GetComponent<BoxCollider> ().enabled = false;
			}

                    
		} else {
			if (other.CompareTag (Constants.TANK3D_TAG_PLAYER)) {
				GetComponent<BoxCollider> ().enabled = false;
				playerSitCollider.GetComponent<BoxCollider> ().enabled = true;
                      
			}

					
		}  	
	}
	/// <summary>
	/// Waits startDelay seconds, then rotates the camera by angle over time.
	/// </summary>
	IEnumerator cameraRotationStart(float angle, float time, float startDelay){
		yield return new WaitForSeconds (startDelay);
		camRotate.Rotate (angle, time);
	}
}
