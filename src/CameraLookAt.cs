/*
 * Turns this object to face target on every frame while startLookAt is true; target must be
 * assigned by then.
 */
using UnityEngine;

public class CameraLookAt : MonoBehaviour {
	
	public GameObject target;
	public bool startLookAt;
	// Use this for initialization

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(startLookAt)
			LookAt ();
	}

	void LookAt(){
		transform.LookAt (target.transform.position);
			}

}
