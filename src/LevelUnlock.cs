/*
 * Slides unlockDialog to local x of -1000 over a quarter second when continue is pressed.
 */
using UnityEngine;

public class LevelUnlock : MonoBehaviour {

    public GameObject unlockDialog;



    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void onContinuedPressed() {

        LeanTween.moveLocalX(unlockDialog, -1000, 0.25f);

    }
}
