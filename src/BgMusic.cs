/*
 * Only the first instance to start plays its audio source and is kept alive across scene loads.
 */
using UnityEngine;

public class BgMusic : MonoBehaviour {

	private bool mute;
	static int objectCounts;
	void Start () {
		objectCounts++;

		if(objectCounts==1)
		{
			mute = false;
			if(!mute)
			{
				GetComponent<AudioSource>().Play();
			}
			else
			{
				GetComponent<AudioSource>().Stop();
			}
			DontDestroyOnLoad(gameObject);
		}
	}
}
