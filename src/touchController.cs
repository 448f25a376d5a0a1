/*
 * Splits the screen at half its width. A finger that begins on the left drives the vehicle, and
 * one that begins on the right turns the turret. Each LateUpdate finds both tracked fingers and
 * compares their positions with where they began, against thresholds scaled by screen size. It
 * then calls ShipController methods, and with no left finger the vehicle is set idle.
 */
using UnityEngine;

public class touchController : MonoBehaviour {

	public ShipController Tank;
	private Vector2 initialPositionLeft;
	private Vector2 initialPositionRight;
	private int leftFingerId = -1;
	private int rightFingerId = -1;


	private float turretFactor;
	private float moveFactor;
	private float turnFactor;

	void Awake()
	{
		// Integer division: a 1080-wide screen gives 54 pixels for turret and turn, and a
		// 1920-high screen gives 120 for moving.
		turretFactor = Screen.width / 20;
		moveFactor = Screen.height / 16;
		turnFactor = Screen.width / 20;
	}

	void LateUpdate()
	{
		touchInput ();
	}


	private void touchInput()
	{
		int leftTouchIndex = -1;
		int rightTouchIndex = -1;
		for (int i = 0; i < Input.touchCount; i++) {
	
			Touch tUsed = Input.GetTouch (i);
			// A touch beginning exactly at half the width is assigned to neither side.
			if (tUsed.phase == TouchPhase.Began) {
				// user has touched the left part of the screen
				if (Input.GetTouch (i).position.x < (Screen.width / 2)) {
					leftFingerId = tUsed.fingerId;
					initialPositionLeft = Input.GetTouch (i).position;
				} else if (Input.GetTouch (i).position.x > (Screen.width / 2)) {
					// user has touched the right part of the screen
					rightFingerId = tUsed.fingerId;
					initialPositionRight = Input.GetTouch (i).position;
				}
			}
			// An ended finger's id is cleared, but the loop can still record its index below if
			// another tracked finger shares it.
			if (Input.GetTouch (i).phase == TouchPhase.Ended) {
				if (tUsed.fingerId == leftFingerId)
					leftFingerId = -1;
				else if (tUsed.fingerId == rightFingerId)
					rightFingerId = -1;
			}
			if (tUsed.fingerId == leftFingerId)
				leftTouchIndex = i;
			else if (tUsed.fingerId == rightFingerId)
				rightTouchIndex = i;
		}

		// has to turn the turret?
		if (rightTouchIndex > -1) {
			// Dragging the right finger past the threshold rotates the turret on every frame that
			// it stays past.
			if (initialPositionRight.x > (Input.GetTouch (rightTouchIndex).position.x + turretFactor))
				Tank.turnTurretLeft ();
			if (initialPositionRight.x < (Input.GetTouch (rightTouchIndex).position.x - turretFactor))
				Tank.turnTurretRight ();
		}
		if (leftTouchIndex > -1) {
			// has to move back or forth?
			if (initialPositionLeft.y > (Input.GetTouch (leftTouchIndex).position.y + moveFactor))
				Tank.moveBackward ();
			// Turn calls come after move calls and overwrite both sides, so a diagonal drag turns
			// rather than moves.
			if (initialPositionLeft.y < (Input.GetTouch (leftTouchIndex).position.y - moveFactor))
				Tank.moveForward ();
			// has to turn left or right?
			if (initialPositionLeft.x > (Input.GetTouch (leftTouchIndex).position.x + turnFactor))
				Tank.moveLeft ();
			if (initialPositionLeft.x < (Input.GetTouch (leftTouchIndex).position.x - turnFactor))
				Tank.moveRight ();

		} else {
			Tank.setIdle ();
		}

	}
}
