/*
 * Caches this object's ParticleSystem and defines a spark coroutine. While the coroutine runs, it
 * plays the particles when Constants.is_playerFiring is set and stops them otherwise, checking
 * again after each 0.001 s wait.
 */
using UnityEngine;
using System.Collections;

public class PlayerFiringSpark : MonoBehaviour {
	private ParticleSystem gunParticles;
	private bool localLock = false;

	
	// Use this for initialization
	void Start () {
		gunParticles = this.GetComponent<ParticleSystem>();
	}
	
	IEnumerator spark () {
		for(;;) {
			if (Constants.is_playerFiring) {
				gunParticles.Play();
			} else {
				gunParticles.Stop();
			}

			yield return new WaitForSeconds(0.001f);
		}

		
		

	}
	void Update () {
	

	}
}
