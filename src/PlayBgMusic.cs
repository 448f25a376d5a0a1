/*
 * Sets the static Constants.isBGPlay on the first Start, so any later instance skips the block.
 */
using UnityEngine;

public class PlayBgMusic : MonoBehaviour {

    public AudioSource bgMusic;
    public AudioSource rainSound;
    

	// Use this for initialization
	void Start () {
        if (!Constants.isBGPlay)
        {
            Constants.isBGPlay = true;

            if (this.rainSound != null)
            { 
            }   
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
