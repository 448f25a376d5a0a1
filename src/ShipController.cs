/*
 * Drives a six-wheeled vehicle by setting motor and brake torque on wheel colliders grouped into a
 * left and a right side. The move, turn and followTurret methods only store a torque per side in
 * speedLeft and speedRight. ControlChanged stores a joystick drive torque and brake torque and
 * sets the back wheels' steer angle. On an object tagged "PlayerTank", FixedUpdate adds the stored
 * torques and writes them to all six wheels. FixedUpdate also sets the backward flag from the
 * middle wheels' rpm, and moveLeft and moveRight read that flag to choose their signs. The turret
 * methods rotate the toFollow object about its vertical axis.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShipController : MonoBehaviour {

	private const float steerTorque = 1;
	private const float steerBiasHigh = 1.05f;
	private const float steerBiasLow = 1;
	private const float tireDispTorque = 10;
	private const float speedMax = 70;
	private const float chainBias = 0.1f;

	public  WheelCollider leftFront;
	public WheelCollider leftMiddle;
	public WheelCollider leftBack;
	public WheelCollider rightFront;
	public WheelCollider rightMiddle;
	public WheelCollider rightBack;
	public GameObject toFollow;


	public float forwardTorque = 500;

	private float backwardTorque = 40;

	public float turretTorque = 0.5f;

	private float speedLeft;
	private float speedRight;

	public float t_speed_max=10;
	public float t_streerAngle = 10;
	private float t_speed;
	private float t_brake;

	private bool backward;

	void Start() {
		// Places the Rigidbody's centre of mass 1.8 units below the object's origin.
		GetComponent<Rigidbody>().centerOfMass = new Vector3(0, -1.8f, 0);
		// Overrides the field's initial 40 with two thirds of forwardTorque, so the default of 500
		// gives about 333.3.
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
	/// Raises the slower side to the faster side's value, so both sides get equal torque and the
	/// turn stops, for example left 500 and right -500 both become 500.
	/// </summary>
	public void setIdleRotation() {
		if (speedLeft > speedRight)
			speedRight = speedLeft;
		else
			speedLeft = speedRight;
	}

	public void followTurret(){
		// Both yaws are brought into 0–360 and heading becomes hull minus turret, wrapped into
		// -180..180. Since turret is then zero, later tests compare against 0. For example, hull
		// 350 and turret 10 give 340, which wraps to -20 and takes the right-turn branch.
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
		// Within 5 degrees of the turret, the vehicle drives straight ahead.
		if (turret + 5 > Mathf.Abs(heading))
			moveForward ();
		else if (heading > turret) {
			// Left side reverses and right side drives harder: with 500, left gets -500 and right
			// gets 500 × 1.05 × 1.1 = 577.5.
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

	/// <summary>
	/// When the backward flag is set, the signs flip so the turn keeps its intended direction while
	/// reversing.
	/// </summary>
	public void moveLeft() {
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
	/// <summary>
	/// The factor scales the per-call rotation, so the default 0.5 degrees with factor 0.4 gives
	/// 0.2 degrees.
	/// </summary>
	public void turnTurretLeft(float factor){
		toFollow.transform.Rotate(new Vector3(0, -turretTorque * factor, 0));
	}

	public void turnTurretRight(float factor){
		toFollow.transform.Rotate(new Vector3(0, turretTorque * factor, 0));
	}

	void LateUpdate(){

	}

	public void fireRocket() {
		StartCoroutine (fireRocketCoroutine());
	}


	IEnumerator fireRocketCoroutine() {
		yield return null;
	}

	/// <summary>
	/// Plays this object's AudioSource only on the player-tagged object and only when
	/// Methods.isSoundEnabled is true.
	/// </summary>
	public void fireGuidedRocket() {
		if (gameObject.CompareTag("PlayerTank")) {
			if (Methods.isSoundEnabled)
				gameObject.GetComponent<AudioSource> ().Play ();
		}
	}
	public void ControlChanged(Vector3 change)
	{ 
		// Stick y scales the drive torque, so y = 0.5 with 500 gives 250.
		t_speed = change.y*forwardTorque;

		// Braking applies only when the stick opposes the left middle wheel's spin, as |y| ×
		// forwardTorque. At exactly 0 rpm, t_brake keeps its previous value.
		if (leftMiddle.rpm > 0)
		{
			if (change.y < 0)
			{
				t_brake = Mathf.Abs(change.y)*forwardTorque;
			}
			else
			{
				t_brake = 0;
			}
		}
		else if (leftMiddle.rpm < 0)
		{
			if (change.y > 0)
			{
				t_brake = Mathf.Abs(change.y)*forwardTorque;
			}
			else
			{
				t_brake = 0;
			}
		}

		// The dead zone is ±0.3 on x. Beyond it, the back wheels steer against the stick's sign,
		// so x = 0.5 with angle 10 gives -5 degrees.
		if (change.x > 0.3 || change.x < -0.3f) 
		{
			leftBack.steerAngle = (change.x* -t_streerAngle);
			rightBack.steerAngle =(change.x* -t_streerAngle);


		}
		else
		{
			leftBack.steerAngle = 0;
			rightBack.steerAngle =0;
		}

		// Drive torque is cut at t_speed_max rpm forwards or at half of it in reverse, for example
		// 10 and -5. t_brake still applies.
		if (leftMiddle.rpm >= t_speed_max)
		{
			t_speed = 0;
		}
		else if (leftMiddle.rpm <= -(t_speed_max /2))
		{
			t_speed = 0;
		}
	
	}

	void FixedUpdate () {
		
		if (CompareTag("PlayerTank")) {

			// Halving changes the stored values, so it compounds on each physics step while over
			// 70 rpm (500, 250, 125...) until an input method sets them again.
			if (Mathf.Abs (rightMiddle.rpm) > speedMax ||
				Mathf.Abs (leftMiddle.rpm) > speedMax) {
				speedLeft /= 2;
				speedRight /= 2;
			}

			// Each wheel gets the joystick torque plus its own side's stored torque.
			leftFront.motorTorque = t_speed + speedLeft;
			leftMiddle.motorTorque = t_speed + speedLeft;
			leftBack.motorTorque = t_speed + speedLeft;


			rightFront.motorTorque = t_speed + speedRight;
			rightMiddle.motorTorque = t_speed + speedRight;
			rightBack.motorTorque = t_speed + speedRight;

			leftFront.brakeTorque = t_brake;
			leftMiddle.brakeTorque = t_brake;
			leftBack.brakeTorque = t_brake;


			rightFront.brakeTorque = t_brake;
			rightMiddle.brakeTorque = t_brake;
			rightBack.brakeTorque = t_brake;


			// Backward is set only when both middle wheels turn slower than -2 rpm.
			backward = false;
			if (rightMiddle.rpm < -2 && leftMiddle.rpm < -2) {
				backward = true;
			}
		}
	}
}
