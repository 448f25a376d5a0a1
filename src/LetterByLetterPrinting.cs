/*
 * Retypes a TextMesh's starting text one character every 0.03 seconds, then after a two-second
 * pause activates boatScene, plays SoundToActive's audio and hides prisoneScene.
 */
using UnityEngine;
using System.Collections;

public class LetterByLetterPrinting : MonoBehaviour {

    public GameObject boatScene;
    public GameObject prisoneScene;
    public GameObject SoundToActive;
    string str;

    AudioSource presssound;
    AudioSource resumesound;

    TextMesh textmesh;

    // Use this for initialization
    void Start () {

        textmesh = gameObject.GetComponent<TextMesh>();
        presssound = this.gameObject.GetComponent<AudioSource>();
        // SoundToActive must carry an AudioSource, because resumesound is played unchecked once
        // typing ends.
        resumesound = SoundToActive.GetComponent<AudioSource>();
        StartCoroutine (AnimateText (textmesh.text));
   
    }
	
	IEnumerator AnimateText(string strComplete){
        int i = 0;

        str = string.Empty;
        while (i < strComplete.Length )
        {
            // Each step appends one character and reassigns the whole string, so a 20-character
            // text takes about 0.6 seconds to appear.
            str += strComplete[i++];
            textmesh.text = str;
            yield return new WaitForSeconds(0.03f);
        }

        yield return new WaitForSeconds(2);

        boatScene.SetActive(true);
        resumesound.Play();

        prisoneScene.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {

        


    }
}
