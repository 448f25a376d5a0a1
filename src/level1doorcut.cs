/*
 * When an object tagged as the file hits this object, spawns a fire effect at the first contact
 * point, plays the cut sound once, lowers the remaining-cut counter and removes any hinge joint.
 * Two seconds after the hinge is removed, the file is turned off and the sound flag is cleared.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class level1doorcut : MonoBehaviour {

	GameObject Effect;
	AudioSource FileCutSound;
	bool is_sound_played;

	// Use this for initialization
	void Start () {

		Effect = (GameObject)Resources.Load("particleEffects/Fire_01",  typeof(GameObject));
		FileCutSound = GameObject.FindGameObjectWithTag ("FileCutSound").GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {

	}
	void OnCollisionEnter(Collision col){
					if (col.collider.gameObject.tag == Constants.TANK3D_TAG_File) {
							GameObject clone = Instantiate (Effect);
							clone.transform.position = col.contacts [0].point;
							// Only the coroutine resets is_sound_played, so later contacts with no
							// hinge left still spawn effects but neither replay the sound nor
							// lower the counter.
							if (!is_sound_played) {
									FileCutSound.Play ();
									is_sound_played = true;
									--Constants.FileCutRemains;
							}
							if (gameObject.GetComponent<HingeJoint> ()) {
									Destroy (gameObject.GetComponent<HingeJoint> ());
									StartCoroutine (unFreezeAllConstrains (col.gameObject));
							}

					}     
	}

	IEnumerator unFreezeAllConstrains(GameObject File){
		yield return new WaitForSeconds (2);
			File.SetActive(false);
			is_sound_played = false;
	} 
}
