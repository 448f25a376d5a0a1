/*
 * Shows a key message, a pulsing key icon and a hand animation when the player enters this trigger
 * on the matching level, then hides them after five seconds.
 */
using UnityEngine;
using System;

public class keyPopup : MonoBehaviour {

	// Use this for initialization

	public TextMesh keymsg;
	public GameObject keyicon;
	public bool Destroyable;
	public int msgLevel;
	public string msg;
	bool firsttime=true;
    public GameObject HandAnim;

	void Start () {

		keymsg.text = msg;
	}


	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider collision)
	{
		// Checking that the message isn't already active stops repeat entries within those five
		// seconds from restarting the tween and scheduling another hide.
		if (collision.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER)&& Constants.Selected_Level == msgLevel && !keymsg.gameObject.activeSelf && !Constants.firsttimedoorunlocked) {
			iTween.ScaleTo (keyicon, iTween.Hash ("scale", new Vector3 (0.6f, 0.6f, 0.6f),"time", 0.3f,"islocal",true,"isloop",true,"looptype",iTween.LoopType.pingPong));
			keymsg.gameObject.SetActive(true);
            HandAnim.SetActive(true);
			Invoke("HideKeyAndGernadeMsg",5);
		}
	}
	void HideKeyAndGernadeMsg()
	{
        iTween.Stop(keyicon);
        HandAnim.SetActive(false);
        keymsg.gameObject.SetActive(false);
    }
}
