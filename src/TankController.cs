/*
 * Drives a six-wheeled vehicle by storing a torque per side in speedLeft and speedRight from the
 * move, turn and followTurret methods. On a "PlayerTank"-tagged object, FixedUpdate writes those
 * torques to three wheels per side, halving them while either middle wheel exceeds 70 rpm. It then
 * sets the backward flag that the turn methods read. Turret methods rotate toFollow by a fixed 0.5
 * degrees per call.
 */
using UnityEngine;

public class TankController : MonoBehaviour {

	private const float steerTorque = 1;
	private const float steerBiasHigh = 1.05f;
	private const float steerBiasLow = 1;
	private const float tireDispTorque = 10;
	private const float turretTorque = 0.5f;
	private const float speedMax = 70;
	private const float chainBias = 0.1f;

	public WheelCollider leftFront;
	public WheelCollider leftMiddle;
	public WheelCollider leftBack;
	public WheelCollider rightFront;
	public WheelCollider rightMiddle;
	public WheelCollider rightBack;
	public GameObject toFollow;


	public float forwardTorque = 500;

	private float backwardTorque = 40;

	private float speedLeft;
	private float speedRight;

	private bool backward;

	void Start() {
		GetComponent<Rigidbody>().centerOfMass = new Vector3(0, -1.8f, 0);
		// Replaces the initial 40 with two thirds of forwardTorque, about 333.3 for 500.
		backwardTorque = forwardTorque * 2/3;
		speedLeft = 0;
		speedRight = 0;
		backward = false;
	}

	public void setIdle() {
		speedLeft = 0;
		speedRight = 0;
	}

	/// <summary>
	/// Hull minus turret yaw is wrapped into -180..180, and turret becomes zero. Within 5 degrees
	/// the vehicle drives straight. Otherwise the sides get opposite torques, for example -500 and
	/// 577.5 when heading is positive.
	/// </summary>
	public void followTurret(){
		float heading = transform.rotation.eulerAngles.y;
		heading = (heading + 360) % 360;
		float turret = toFollow.transform.rotation.eulerAngles.y;
		turret = (turret + 360) % 360;
		heading -= turret;
		turret -= turret;
		if (heading < -180)
			heading += 360;
		if (heading > 180)
			heading -= 360;
		if (turret + 5 > Mathf.Abs(heading))
			moveForward ();
		else if (heading > turret) {
			speedLeft = -forwardTorque * steerTorque* steerBiasLow;
			speedRight = forwardTorque * steerTorque * steerBiasHigh * 1.1f;
		} else if(heading < turret) {
			speedLeft = forwardTorque * steerTorque* steerBiasHigh;
			speedRight = -forwardTorque*steerTorque*steerBiasLow;
		}
	}

	public void moveForward() {
		speedLeft = forwardTorque;
		speedRight = forwardTorque;
	}

	public void moveBackward() {
		speedLeft = -backwardTorque;
		speedRight = -backwardTorque;
	}

	public void moveLeft() {
		// The backward flag, set in FixedUpdate, flips the signs when reversing.
		if (!backward) {
			speedLeft = -forwardTorque*steerTorque*steerBiasLow;
			speedRight = forwardTorque*steerTorque*steerBiasHigh*1.1f;
		}
		else {
			speedLeft = forwardTorque*steerTorque*steerBiasLow;
			speedRight = -forwardTorque*steerTorque*steerBiasHigh*1.1f;
		}
	}

	public void moveRight() {
		if (!backward) {
			speedLeft = forwardTorque * steerTorque * steerBiasHigh;
			speedRight = -forwardTorque * steerTorque * steerBiasLow;
		} else {
			speedLeft = -forwardTorque * steerTorque * steerBiasHigh;
			speedRight = forwardTorque * steerTorque * steerBiasLow;
		}
	}

	public void turnTurretLeft(){
		toFollow.transform.Rotate(new Vector3(0, -turretTorque, 0));
	}

	public void turnTurretRight(){
		toFollow.transform.Rotate(new Vector3(0, turretTorque, 0));
	}

	void LateUpdate(){
	}

	public void fireRocket() {
		// Plays the AudioSource only on the player-tagged object.
		if (gameObject.CompareTag("PlayerTank")) {
			gameObject.GetComponent<AudioSource> ().Play ();
		}
	}

	void FixedUpdate () {
		
		if (CompareTag("PlayerTank")) {

			if (Mathf.Abs (rightMiddle.rpm) > speedMax ||
			   Mathf.Abs (leftMiddle.rpm) > speedMax) {
				// Halving the stored values compounds on each physics step while over the limit,
				// for example 500, 250, 125.
				speedLeft /= 2;
				speedRight /= 2;
			}

			leftFront.motorTorque = speedLeft;
			leftMiddle.motorTorque = speedLeft;
			leftBack.motorTorque = speedLeft;


			rightFront.motorTorque = speedRight;
			rightMiddle.motorTorque = speedRight;
			rightBack.motorTorque = speedRight;

			// Set only when both middle wheels turn below -2 rpm.
			backward = false;
			if (rightMiddle.rpm < -2 && leftMiddle.rpm < -2) {
				backward = true;
			}
		}
	}
}
