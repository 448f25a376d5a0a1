/*
 * Sets the shared climb flag when an object tagged as the player's hand enters the trigger.
 * Nothing here clears it.
 */
using UnityEngine;

public class LadderCentre : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(Constants.playerHand))
        {
            Constants.canMoveUp = true;
        }
    }
}
