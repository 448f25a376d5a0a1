/*
 * Repeatedly slides the parent object from startPos to endPos with LeanTween over duration
 * seconds, pausing a random delay between runs, until the DragonController on the same object
 * reports the dragon dead. Update then pauses the tween, stops the loop and disables this
 * component.
 */
using UnityEngine;
using System.Collections;

public class SraightFlyer : MonoBehaviour {


	public Transform startPos;
	public Transform endPos;
	public float startDelay;
	public float duration = 5f;
	public float restartDelayMin;
	public float restartDelayMax=3f;

	private DragonController controller;

	// Use this for initialization
	IEnumerator Start () {
		// Waits one physics step before disabling the Animator and placing the dragon at startPos.
		yield return new WaitForFixedUpdate ();
		GetComponent<Animator> ().enabled = false;
		this.transform.position = startPos.position;
		yield return new WaitForSeconds(startDelay);
		controller = GetComponent<DragonController>();
		controller.anim.speed = Random.Range(0.8f,1f);
		while (!controller.isDead) {
			LeanTween.move (this.transform.parent.gameObject, endPos.position, duration);			
			yield return new WaitForSeconds (duration + Random.Range (restartDelayMin, restartDelayMax));
			this.transform.parent.position = startPos.position;
		}
	}

	void Update(){
		// controller is only set after startDelay, so death is not checked before then.
		if (controller != null && controller.isDead) {
			LeanTween.pause (transform.parent.gameObject);
			StopAllCoroutines ();
			enabled = false;
		}
	}

}
