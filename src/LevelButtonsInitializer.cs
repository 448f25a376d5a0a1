/*
 * Refreshes a set of level buttons and shows them in chapters of ten by array index: 0 to 9, 10 to
 * 19 and 20 to 29, hiding the rest.
 */
using UnityEngine;
using System.Collections;

public class LevelButtonsInitializer : MonoBehaviour {
	
	private int selectedLevel;
		
	public LevelButtonController[] levels;

	public bool isEscapeLevel;
	// Use this for initialization
	void Start () {
        refreshLevels();
}

public void refreshLevels()
	{
		// Each button rereads saved progress, so calling this again updates them all.
		foreach(LevelButtonController level in levels)
		{
			level.refreshLevel();
            Debug.Log("!! refreshLevels =======" + level.missionNoTxt);
		}
	}

    /// <summary>
    /// After one second, if the saved escape level is 10 or less, reveals buttons 0 to 9 one every
    /// 0.2 seconds and hides the rest once reached; above 10 it changes nothing.
    /// </summary>
    IEnumerator Call_1_Wait()
    {
        yield return new WaitForSeconds(1);
        int lastLevel = PreferenceManager.getEscapeLevel();

        if (lastLevel > 10)
        {

        }
        else
        {
            for (int i = 0; i < levels.Length; i++)
            {
                if (i < 10)
                {
                    levels[i].gameObject.SetActive(true);
                    yield return new WaitForSeconds(0.2f);
                }
                else
                    levels[i].gameObject.SetActive(false);
            }
        }
    }

    public void Chapter1Call()
    {
        // Buttons past index 29 are hidden by all three chapter methods.
        for (int i = 0; i < levels.Length; i++)
        {
            if (i < 10)
            {
                levels[i].gameObject.SetActive(true);
            }
            else
            {
                levels[i].gameObject.SetActive(false);
            }
        }
    }

    public void Chapter2Call()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            if (i >= 10 && i < 20)
            {
                levels[i].gameObject.SetActive(true);
            }
            else
            {
                levels[i].gameObject.SetActive(false);
            }
        }
    }

    public void Chapter3Call()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            if (i >= 20 && i < 30)
            {
                levels[i].gameObject.SetActive(true);
            }
            else
            {
                levels[i].gameObject.SetActive(false);
            }
        }
    }
}
