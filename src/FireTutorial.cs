/*
 * When the player enters and the saved fire-extinguisher tutorial value is not 1,
 * Constants.fireExtinguisherTutorial is increased once.
 */
using UnityEngine;

public class FireTutorial : MonoBehaviour {

    /// <summary>
    /// Static, so it is shared by every FireTutorial instance: once any of them counts the player,
    /// none of them adds again.
    /// </summary>
    static bool isPlayer;
	// Use this for initialization
	void Start () {
	
	}

    // Update is called once per frame
    void Update () {
	
	}


    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            if (PreferenceManager.GetFireExtinguisherTutorial() != 1)
            {
                if (!isPlayer)
                {
                    isPlayer = true;
                    Constants.fireExtinguisherTutorial++;
                }
            }
        }
    }
}
