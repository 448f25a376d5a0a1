/*
 * Camera rig that each LateUpdate sets itself distance units behind the target, using a damped yaw
 * and a damped height above the target, then looks at it.
 */
using UnityEngine;

public class follow_new : MonoBehaviour {

	public Transform target;
	public float distance = 10.0f;
	public float height = 3f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
    public static Vector3 old_rot;
    public int local_var_test;

    // Use this for initialization
    void Start () {
        local_var_test = 0;
    }
	
	// Update is called once per frame
	void LateUpdate () {
		if (!target)
			return;
		var wantedRotationAngle = target.eulerAngles.y;
		var wantedHeight = target.position.y + height;

		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;

		// Damping scales with frame time. With rotationDamping 3 at 60 fps, the angle moves about
		// 5% of the way to the target's yaw each frame.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		var pos = target.position;
		pos = target.position;
		pos -= currentRotation * Vector3.forward * distance;

		var position = pos;
		position.y = currentHeight;

		// Vector3.Lerp clamps its factor to 1, so once Time.time passes one second the camera
		// snaps straight to the computed point every frame.
		transform.position = Vector3.Lerp (transform.position, position, Time.time);
		
		transform.LookAt (target);

    }
}
