/*
 * Plays the walk sound from the start each time this object's trigger touches another collider.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public AudioSource walkSound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void PlayWalkSound()
	{
		walkSound.Play();
	}

	void OnTriggerEnter(Collider col)
	{
	
		PlayWalkSound();
	}
}
