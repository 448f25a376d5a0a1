/*
 * Switches a fire effect and its collider on together and off together, so the visible flame and
 * its contact area always match.
 */
using UnityEngine;

public class Firethrow : MonoBehaviour {

	public GameObject fire;
	public GameObject fireCollider;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void throwFire() {
		if (! fire.activeSelf)
			fire.SetActive (true);

		if (! fireCollider.activeSelf)
			fireCollider.SetActive (true);
	}

	public void stopFire() {
		fire.SetActive (false);
		fireCollider.SetActive (false);
	}


}
