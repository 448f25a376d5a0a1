/*
 * Types a message into a text mesh one letter at a time while the on-screen joystick is off. Later
 * it releases a locked door, tweens the player to local X 140 and gives control back once that
 * tween ends. Start looks up the player object that both of these paths use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class conversationscript : MonoBehaviour {

	public TextMesh textmesh;
	public shoutScript obj;
	public string Message;
	public GameObject Joystick;
	private GameObject player;

	void Start () {
		player = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION);
	}

	public IEnumerator AnimateConversation() {
		Joystick.GetComponent<CNJoystick>().enabled = false;
		Joystick.GetComponent<CNJoystick>().Disable ();
		if (Message.Length > 0) {
			// The whole message takes about five seconds. A 10-letter message waits 0.5 s per
			// letter, and an empty message skips this branch, so there is no division by zero.
			float letterDelay = 5f / Message.Length;
			for (int letter = 1; letter <= Message.Length; letter++) {
				textmesh.text = Message.Substring (0, letter);
				yield return new WaitForSeconds(letterDelay); 
			}
			// One more delay keeps the full message on screen before the coroutine ends.
			yield return new WaitForSeconds(letterDelay);
		} else {
			textmesh.text = string.Empty;
		}
	}

	public IEnumerator StartConversation() {
		yield return new WaitForSeconds (1f);
		// Index 0 is the position for the conversation, and ResumeGame later moves to index 1.
		gameObject.GetComponent<AnimateTweenUsingPositionArray> ().MoveToPostion (0, false, 0);
		StartCoroutine (AnimateConversation ());
	}


	void ResumeGame()
	{
		GameObject lockedDoor = GameObject.FindGameObjectWithTag ("LockedDoor");
		lockedDoor.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		gameObject.GetComponent<AnimateTweenUsingPositionArray> ().MoveToPostion (1, false, 0);
		// Control comes back only from the tween's completion callback, so the player can't steer
		// during the 2 second move.
		LeanTween.moveLocalX (player, 140, 2.0f).setOnComplete (enablePlayerMovement);
		player.GetComponentInChildren<Controller3DExample> ().enabled = false;
		player.GetComponentInChildren<Animator> ().SetFloat ("Translate", 3.0f);

    }
	public void enablePlayerMovement()
	{
		player.GetComponentInChildren<Controller3DExample> ().enabled = true;
		Joystick.GetComponent<CNJoystick>().enabled = true;
		Joystick.GetComponent<CNJoystick>().Enable();
	}

	// Update is called once per frame
	void Update () {

	}
}
