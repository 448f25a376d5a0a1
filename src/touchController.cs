using UnityEngine;

public class touchController : MonoBehaviour {

	public ShipController Tank;
	private Vector2 initialPositionLeft;
	private Vector2 initialPositionRight;
	private int leftTouchIndex = -1;
	private int rightTouchIndex = -1;


	private float turretFactor = Screen.width / 20;
	private float moveFactor = Screen.height / 16;
	private float turnFactor = Screen.width / 20;

	void LateUpdate()
	{
		touchInput ();
	}


	private void touchInput()
	{
		for (int i = 0; i < Input.touchCount; i++) {
	
			Touch tUsed = Input.GetTouch (i);
			if (tUsed.phase == TouchPhase.Began) {
				// user has touched the left part of the screen
				if (Input.GetTouch (i).position.x < (Screen.width / 2)) {
					leftTouchIndex = i;
					initialPositionLeft = Input.GetTouch (i).position;
				} else if (Input.GetTouch (i).position.x > (Screen.width / 2)) {
					// user has touched the right part of the screen
					rightTouchIndex = i;
					initialPositionRight = Input.GetTouch (i).position;
				}
			}
			if (Input.GetTouch (i).phase == TouchPhase.Ended) {
				if (i == leftTouchIndex)
					leftTouchIndex = -1;
				else if (i == rightTouchIndex)
					rightTouchIndex = -1;
			}
		}

		// has to turn the turret?
		if (rightTouchIndex > -1) {
			if (initialPositionRight.x > (Input.GetTouch (rightTouchIndex).position.x + turretFactor))
				Tank.turnTurretLeft ();
			if (initialPositionRight.x < (Input.GetTouch (rightTouchIndex).position.x - turretFactor))
				Tank.turnTurretRight ();
		}
		if (leftTouchIndex > -1) {
			// has to move back or forth?
			if (initialPositionLeft.y > (Input.GetTouch (leftTouchIndex).position.y + moveFactor))
				Tank.moveBackward ();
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
