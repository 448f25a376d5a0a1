/*
 * At scene start, turns on tutorial collider groups when the selected level is listed here and its
 * tutorial is not yet marked done in saved preferences. Levels 1, 2 and the super-move tutorial
 * share one group; level 4 uses its own.
 */
using UnityEngine;

public class enableColliders : MonoBehaviour
{
    public GameObject colliders;
    public GameObject collider4;
    public GameObject gunCollider;
    public int[] enableLevels;
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < enableLevels.Length; i++)
        {
            // A saved flag of 1 means the tutorial is finished; any other value keeps the
            // colliders on. An entry counts only when it equals the selected level.
            if (enableLevels[i] == Constants.MovementTutorial && Constants.Selected_Level == enableLevels[i] && PreferenceManager.getMovementtutorial() != 1)
            {
                colliders.SetActive(true);
            }
            else if (enableLevels[i] == Constants.fightTutorialLevel && Constants.Selected_Level == enableLevels[i] && PreferenceManager.getFighttutorial() != 1)
            {
                colliders.SetActive(true);
            }
            else if (enableLevels[i] == Constants.superMoveTutorial && Constants.Selected_Level == enableLevels[i] && PreferenceManager.getSuperMovetutorial() != 1)
            {
                colliders.SetActive(true);
            }
            else if (enableLevels[i] == 4 && Constants.Selected_Level == enableLevels[i] && PreferenceManager.getcarttutorial() != 1)
            {
                collider4.SetActive(true);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
