/*
 * Plays this object's AudioSource in an endless loop with random gaps, but only for about half of
 * the instances, decided once at Start.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/**
 * Plays snoring sounds of a sleeping character at random intervals.
 **/ 

public class SleepingStickmanSnore : MonoBehaviour {
	public AudioSource audioSource;
	void Start () {
	
		audioSource=GetComponent<AudioSource>();
		StartSnore();
	}
	
	void Update () {
	
	}

	public void StartSnore()
	{
        // Integer Range(0, 10) yields 0 to 9, so 0 to 4 pass: a 5 in 10 chance.
        if (UnityEngine.Random.Range (0, 10) < 5)
            StartCoroutine(PlaySnore());
	}

	IEnumerator PlaySnore()
    {
       
        while (true)
        {
            yield return new WaitForSeconds(Random.Range(0.5f, 1.5f));
           
            audioSource.Play();
            // Waiting the clip length first lets each snore finish before the random gap.
            yield return new WaitForSeconds(audioSource.clip.length+Random.Range(0.5f, 1.0f));

        }
    }
}
