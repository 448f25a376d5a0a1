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
		int x = UnityEngine.Random.Range (0, 10);
        if (x < 5)
            StartCoroutine(PlaySnore());
	}

	IEnumerator PlaySnore()
    {
       
        while (true)
        {
            float TimeDef=Random.Range(0.5f, 1.5f);
            yield return new WaitForSeconds(TimeDef);
           
            audioSource.Play();
            float TimeDel=Random.Range(0.5f, 1.0f);
            yield return new WaitForSeconds(audioSource.clip.length+TimeDel);

        }
    }
}
