/*
 * Lets the player push or pull this object while standing in its trigger with the matching button
 * held. Either action plays a shared sound found by tag and frees X and Z movement, while rotation
 * and height stay locked. After 2 s, FreezeObject locks the position again, restores the trigger
 * and sets canMove.
 */
using UnityEngine;

public class PushObjects : MonoBehaviour 
{
	private AudioSource pull_push_sound;
	float pull_thrust=10f;//Control how far you can pull
	/// <summary>
	/// canMove stays false from the start of a move until FreezeObject runs, so each move lasts 2 s
	/// and a held button cannot restart it midway.
	/// </summary>
	bool canMove=true;
	void Start()
	{
		pull_push_sound = GameObject.FindGameObjectWithTag ("PullPushSound").GetComponent<AudioSource> ();
	}




	// Update is called once per frame
	void Update () {
	
	}





	void OnTriggerStay (Collider col)
	{
		//pushing
		if (col.gameObject.tag == Constants.TANK3D_TAG_PLAYER && Constants.PushButtonPressed && canMove==true) {
			pull_push_sound.Play ();
			gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
			gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY;
			// A push makes the collider solid so the player's contact moves the object. A pull
			// keeps the trigger and applies an impulse instead.
			gameObject.GetComponent<Collider> ().isTrigger = false;

			canMove = false;
			Invoke ("FreezeObject", 2.0f);

		} else if (col.gameObject.tag == Constants.TANK3D_TAG_PLAYER && Constants.PullButtonPressed && canMove==true) 
		{//pulling
			pull_push_sound.Play ();
			gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation|RigidbodyConstraints.FreezePositionY;
			// The impulse grows with separation. With pull_thrust 10, a player 1.5 units away
			// gives an impulse of 15 toward the player.
			gameObject.GetComponent<Rigidbody> ().AddForce ((col.gameObject.transform.position - gameObject.transform.position) * pull_thrust, ForceMode.Impulse);


			canMove = false;
			Invoke ("FreezeObject", 2.0f);

		} 	



	}
	void FreezeObject()
	{
		gameObject.GetComponent<Rigidbody> ().constraints =  RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY|RigidbodyConstraints.FreezePositionX| RigidbodyConstraints.FreezePositionZ;
		gameObject.GetComponent<Collider> ().isTrigger = true;
		canMove = true;

	}
}
