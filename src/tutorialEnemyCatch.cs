/*
 * Turns on every collider on this object in Start and in each OnEnable, but only on the fight
 * tutorial level while that tutorial's stored flag is not 1. Under the same conditions, the first
 * time the player touches the trigger it adds one to the shared Constants.tutorialIncremental.
 * local_Lock keeps later touches from counting again for this component.
 */
using UnityEngine;

public class tutorialEnemyCatch : MonoBehaviour {
    private bool local_Lock = false;
    // Use this for initialization
    void Start () {
        if ((Constants.Selected_Level == Constants.fightTutorialLevel) && (PreferenceManager.getFighttutorial() != 1))
        {
            Collider[] cols = gameObject.GetComponents<Collider>();
            foreach (Collider col in cols)
            {
                col.enabled = true;
            }
        }
	}

    private void OnEnable()
    {
        if ((Constants.Selected_Level == Constants.fightTutorialLevel) && (PreferenceManager.getFighttutorial() != 1))
        {
            Collider[] cols = gameObject.GetComponents<Collider>();
            foreach (Collider col in cols)
            {
                col.enabled = true;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(Constants.TANK3D_TAG_PLAYER) && (Constants.Selected_Level == Constants.fightTutorialLevel) && (PreferenceManager.getFighttutorial() != 1) && !local_Lock)
        {
            local_Lock = true;
            Constants.tutorialIncremental++;
            GameObject temp_parent = gameObject.transform.parent.gameObject;
        }
    }
}
