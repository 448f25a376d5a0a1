/*
 * In each LateUpdate, sphere-casts forward from the object with radius 5 over 150 units. On
 * hitting an enemy, SAM or land turret tag, it moves AimSprite to the target's screen position and
 * stores the target in a static field read by getTargettedShip. The lock lasts 0.2 seconds after
 * the last hit, then the sprite moves to x = -200 and the target clears.
 */
using UnityEngine;

public class TurretAimScript : MonoBehaviour {
	private float resetTime=0.2f;
	private float targetRetireTime;

	private Camera MainCameraObject;
	private Vector3 screenPos;
	public GameObject AimSprite;
	public bool isTargeted;
	/// <summary>
	/// Static, so all instances share one target and the last writer wins.
	/// </summary>
	private static GameObject targetShip;

	// Use this for initialization
	void Start () {
		targetRetireTime = 0;
		isTargeted = false;
		MainCameraObject = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera>();
	}

	void LateUpdate () {

		// Grows each frame and resets on a hit, so the lock expires 0.2 seconds after the last
		// hit.
		targetRetireTime += (1 * Time.deltaTime);

		RaycastHit hit; 
		Vector3 fwd = gameObject.transform.TransformDirection(Vector3.forward);
		Debug.DrawRay(gameObject.transform.position, fwd * 150);
		if (Physics.SphereCast(gameObject.transform .position, 5f, fwd, out hit, 150f))
		{

			if(hit.collider.gameObject.CompareTag("EnemyTank") || 
				hit.collider.gameObject.CompareTag(Constants.TANK3D_TAG_SAM) ||
				hit.collider.gameObject.CompareTag("LandTurret")  )
			{
				// Screen pixel coordinates are later used directly as the sprite's local position.
				screenPos = MainCameraObject.WorldToScreenPoint(hit.collider.gameObject.transform.position );
				targetRetireTime = 0;
				isTargeted=true;
				targetShip = hit.collider.gameObject;
			}
		}

		if (targetRetireTime > resetTime) {
			targetRetireTime = 0;
			isTargeted = false;
		}

		if (isTargeted) {
			AimSprite.transform.localPosition= new Vector3 (screenPos.x, screenPos.y, 0);

		} else {
			AimSprite.transform.localPosition= new Vector3 (-200, 0, 0);
			targetShip = null;

		}

	}

	public static GameObject getTargettedShip(){

		return targetShip;
	}

}
