/*
 * Drives the level-up popup. Its Start coroutine waits half a second, then registers its own tween
 * and the coming-soon tween with the main menu manager. If the level-up flag is set, it clears the
 * flag and shows the screen for the stored XP level. Showing the screen grants one coin, refreshes
 * the top bar and may open the rate-us prompt.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelUpScript : MonoBehaviour
{
	public AudioSource levelUpSound;
	MainMenuManager _menu;

	public Text _LevelNo;
	public Text levelUpReward;

	public GameObject ComingSoon;
	// Use this for initialization
	IEnumerator Start ()
	{
		// MainMenuManager.Instance is read only after this wait, half a second after this object
		// starts.
		yield return new WaitForSeconds (0.5f);
		_menu = MainMenuManager.Instance;
		
		_menu.LevelUp = GetComponent<AnimateTweenUsingPositionArray>();
		_menu.ComingSoon = ComingSoon.GetComponent<AnimateTweenUsingPositionArray>();


        if (Constants.ShouldShowLevelUp)
        {
            // The flag is cleared before the screen is shown, so each setting of the flag produces
            // one showing.
            Constants.ShouldShowLevelUp = false;
            ShowLevelUpScreen(PreferenceManager.getXP_LEVEL());
        }
    }

	void Update ()
	{
		
	}

    public void ShowLevelUpScreen(int level)
    {
        _LevelNo.text = level.ToString();
        levelUpReward.text = "1";

        Constants.incrementPlayerCoins(1);
        // OnLevelUpScreen pushes a stack entry whose pop slides this screen out again.
        MainMenuManager.Instance.OnLevelUpScreen();

        if(TopBarScript.Instance != null)
        {
            TopBarScript.Instance.UpdateLevelUpInTopBar();
            TopBarScript.Instance.UpdatePlayerCoinsInTopBar();
        }

		// The rate-us prompt opens only if the player has not rated and the selected level is at
		// least 3; for example, level 2 never prompts.
		if (!PreferenceManager.HasRatedUs && Constants.Selected_Level >= 3) {
			MainMenuManager.Instance.onRateUs();
		}
    }

    public void OnProceed()
	{
		MainMenuManager.Instance.playClickSound();
		// Pops the top menu entry; right after ShowLevelUpScreen, that is the one that slides the
		// level-up screen out.
		_menu.OnBackButtonPressed();
	}
	
	public void ComingSoonClicked ()
	{
		Debug.Log ("!! ComingSoonClicked ======");
		MainMenuManager.Instance.playClickSound();
		MainMenuManager.Instance.ComingSoon.OutAnimation();
	}
}
