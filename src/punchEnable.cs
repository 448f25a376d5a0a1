/*
 * Two seconds after start, shows or hides the punch and kick buttons if the selected level is in
 * the list. They are hidden during an unfinished fight, super-move or magic-move tutorial and
 * shown otherwise. Levels not in the list leave the buttons as they are.
 */
using UnityEngine;

public class punchEnable : MonoBehaviour
{
    public GameObject punchButton;
    public GameObject kickbutton;
    public int[] PunchLevels;
    // Use this for initialization
    void Start()
    {
        // Invoke finds the method by its name string, so renaming EnableStrangle silently stops
        // this delayed call.
        Invoke("EnableStrangle", 2f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void EnableStrangle()
    {
        for (int i = 0; i < PunchLevels.Length; i++)
        {
            // A level listed twice just repeats the same choice.
            if (Constants.Selected_Level == PunchLevels[i])
            {
                if (Constants.Selected_Level == Constants.fightTutorialLevel && PreferenceManager.getFighttutorial() != 1)
                {
                    punchButton.SetActive(false);
                    kickbutton.SetActive(false);
                }
                else if ((Constants.Selected_Level == Constants.superMoveTutorial && PreferenceManager.getSuperMovetutorial() != 1) ||
                    (Constants.Selected_Level == Constants.MagicMoveTutoral && PreferenceManager.getMagicMovetutorial() != 1))
                {
                    punchButton.SetActive(false);
                    kickbutton.SetActive(false);
                }
                else
                {
                    punchButton.SetActive(true);
                    kickbutton.SetActive(true);
                }
            }
        }
    }
}
