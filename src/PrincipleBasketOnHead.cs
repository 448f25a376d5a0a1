/*
 * Holds the principal's animator and head anchor used by BasketThrow. It also loops the help
 * sound: after one second it plays, then waits the clip length plus 0.9–1.9 s, forever.
 */
using UnityEngine;
using System.Collections;

public class PrincipleBasketOnHead : MonoBehaviour {
	public Animator anim;
	public GameObject parent;
	
	public AudioSource helpSFX;

	void Start () {
	
	}

	void Update () {
	
	}

	public IEnumerator PlayHelpWithDelay()
       {
           yield return new WaitForSeconds(1f);
           while(true)
           {
               helpSFX.Play();
               yield return new WaitForSeconds(helpSFX.clip.length+Random.Range(0.9f, 1.9f));

           }


     }
}
