/*
 * Rotates its own object about the vertical axis by the given degrees on each turnTurret call.
 * fire has no body.
 */
using UnityEngine;

public class TurretController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void fire() {

	}

	public void turnTurret(float turretTorque){
		gameObject.transform.Rotate(new Vector3(0, turretTorque, 0));
	}
}
