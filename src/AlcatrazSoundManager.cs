/*
 * When the scene starts, pauses the audio source on the object tagged BackGroundMusic, if there is
 * one, so that it could later resume from the same point.
 */
using UnityEngine;

public class AlcatrazSoundManager : MonoBehaviour {

	// Use this for initialization
	void Start () {

		GameObject bgMusic = GameObject.FindGameObjectWithTag ("BackGroundMusic");
		
		if (bgMusic)
		{
			AudioSource musicSource = bgMusic.GetComponent<AudioSource> ();			
			musicSource.Pause();
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
