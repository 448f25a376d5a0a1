/*
 * Plays the audio source over and over with random gaps. The first play comes after 1.1 to 5.5
 * seconds, and later plays repeat forever.
 */
using UnityEngine;
using System.Collections;

public class ZombiesSoundChange : MonoBehaviour {

	public HealthController healthController;

	public AudioSource source;

	// Use this for initialization
	void Start () {
		float randomNum = Random.Range (1.1f, 5.5f);
		StartCoroutine (ChangeSound (randomNum));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator ChangeSound(float delay)
	{
		yield return new WaitForSeconds (delay);

		source.Play ();
		// Each wait adds the clip length, so a play never starts before the last one ends. For
		// example, a 2 s clip gives waits of 3 to 7 s.
		float time = Random.Range(source.clip.length + 1.0f, source.clip.length + 5.0f);
		while(true)
		{
			yield return new WaitForSeconds (time);
			source.Play ();
			time = Random.Range(source.clip.length + 1.0f, source.clip.length + 5.0f);
		}

	}
}
