/*
 * Moves this object toward target at a steady pace, taking one step at the end of each frame
 * through a coroutine that restarts itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveGifts : MonoBehaviour {

    public GameObject target;
    private float distance;
    
	// Use this for initialization
	void Start () {
        StartCoroutine(MoveGift());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public IEnumerator MoveGift()
    {
        yield return new WaitForEndOfFrame();

        this.distance = Vector3.Distance(this.transform.position, target.transform.position);
        // Lerp covers a fraction t of the gap, and t is 0.3 / distance * deltaTime, so each step
        // is about 0.3 * deltaTime units. For example, distance 6 and deltaTime 0.02 give t =
        // 0.001 and a 0.006-unit step.
        this.transform.position = Vector3.Lerp(this.transform.position, target.transform.position, 0.3f / this.distance * Time.deltaTime);

        StartCoroutine(MoveGift());
    }
}
