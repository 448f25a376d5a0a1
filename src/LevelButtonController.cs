/*
 * Shows one level button as unlocked, locked or current from the saved progress of its track
 * (escape or riot), and starts the level when played. Unlocked buttons raise the shared
 * MaxUnlockedLevel to the number in their object name.
 */
using UnityEngine;

public class LevelButtonController : MonoBehaviour {

    public GameObject[] Active_Stars;
    public GameObject activeState;
    public GameObject lockedState;
    private LevelButtonsInitializer initHandler;

    public TextMesh missionNoTxt;

    public bool isEscapeLevel;

    public int level = 1;
    public MainMenu menu;

    /// <summary>
    /// Static, so all buttons share it; refreshLevel only ever raises it.
    /// </summary>
    public static int MaxUnlockedLevel=1;

    public GameObject SelectedState;

	// Use this for initialization
	void Start () {
        refreshLevel();
	}

    public void refreshLevel()
    {
        if (isEscapeLevel)
        {

            if (PreferenceManager.getEscapeLevel() >= level)
            {
                activeState.SetActive(true);
                lockedState.SetActive(false);

                // Stars from parts 1 to 3 are summed, e.g. 2 + 1 + 3 = 6 lights Active_Stars[0] to
                // [5], so the array needs that many entries.
                int noOfStars = PreferenceManager.getLevelStars(level, 1) + PreferenceManager.getLevelStars(level, 2) + PreferenceManager.getLevelStars(level, 3);

                for (int ShowStar = 0; ShowStar < noOfStars; ShowStar++)
                {

                    Active_Stars[ShowStar].SetActive(true);
                }
                // The latest unlocked escape level shows its selected look instead of the active
                // one.
                if (PreferenceManager.getEscapeLevel() == level )
                {
                    activeState.SetActive(false );

                    SelectedState.SetActive(true);
                }

                // int.Parse needs the object name to be a whole number.
                if (int.Parse(this.name) > MaxUnlockedLevel)
                {
                    MaxUnlockedLevel = int.Parse(this.name);
                }
            }else{

                activeState.SetActive(false);
                lockedState.SetActive(true);
            }


        }else{

            if (PreferenceManager.getRiotLevel() >= level)
            {
                activeState.SetActive(true);
                lockedState.SetActive(false);
                if (int.Parse(this.name) > MaxUnlockedLevel)
                {
                    MaxUnlockedLevel = int.Parse(this.name);
                }
            }
            else
            {

                activeState.SetActive(false);
                lockedState.SetActive(true);

            }


        }
    }

    private void OnPlayPressed()
    {
        // Stored before loading so the gameplay scene can read the chosen level.
        Constants.Selected_Level = level;
        menu.loadGameplayScene();
    }

}
