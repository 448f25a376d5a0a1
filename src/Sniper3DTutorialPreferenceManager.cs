/*
 * Keeps one persistent yes/no flag per tutorial stage in PlayerPrefs, stored as 0 or 1 under the
 * private key constants, with a getter and a setter for each flag. An unwritten key reads as 0, so
 * every stage counts as not done on a fresh install. The menu tutorial script reads the menu flag
 * from here and writes the store flag.
 */
using UnityEngine;

public class Sniper3DTutorialPreferenceManager
{
    /// <summary>
    /// Each key must stay unchanged and distinct. Renaming one makes existing players' saved
    /// progress read as not done, and sharing one between two flags ties them together.
    /// </summary>
    private const string SNIPER3D_GAMEPLAY_TUTORIAL = "SNIPER3D_GAMEPLAY_TUTORIAL";
    private const string SNIPER3D_GAMEPLAY_TUTORIAL2 = "SNIPER3D_GAMEPLAY_TUTORIAL2";
    private const string SNIPER3D_GAMEPLAY_TUTORIAL3 = "SNIPER3D_GAMEPLAY_TUTORIAL3";
    private const string SNIPER3D_MENU_TUTORIAL = "SNIPER3D_MENU_TUTORIAL";
	private const string SNIPER3D_STORE_TUTORIAL = "SNIPER3D_STORE_TUTORIAL";
    private const string SNIPER3D_STORE_TUTORIAL_BUY_GUN = "SNIPER3D_STORE_TUTORIAL_BUY_GUN";
    private const string SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD = "SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD";

	private const string SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL = "SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL";

	private const string SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL = "SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL";
	
    public static bool GetHasBeenThroughGamePlayTutorial()
    {
        int flag = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_TUTORIAL, 0);
        // Any non-zero stored value counts as done, not just 1.
        return flag == 0 ? false : true;
    }

    /// <summary>
    /// Passing false writes 0 rather than deleting the key, and 0 reads the same as a key that was
    /// never written.
    /// </summary>
    public static void SetHasBeenThroughGamePlayTutorial(bool flag)
    {
        if (flag)
        {
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL, 1);
        }
        else
        {
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL, 0);
        }
    }
	
    /// <summary>
    /// The three gameplay flags use separate keys, so each stage can be marked done independently
    /// of the others.
    /// </summary>
    public static bool GetHasBeenThroughGamePlayTutorial2()
    {
        int flag = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_TUTORIAL2, 0);
        return flag == 0 ? false : true;
    }

    public static void SetHasBeenThroughGamePlayTutorial2(bool flag)
    {
        if (flag)
        {
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL2, 1);
        }
        else
        {
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL2, 0);
        }
    }
	
	public static bool GetHasBeenThroughGamePlayTutorial3()
    {
        int flag = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_TUTORIAL3, 0);
        return flag == 0 ? false : true;
    }

    public static void SetHasBeenThroughGamePlayTutorial3(bool flag)
    {
        if (flag)
        {
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL3, 1);
        }
        else
        {
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL3, 0);
        }
    }
	
	/// <summary>
	/// Sniper3DMenuTutorialManager.Start checks this. While it returns false, the menu opens on the
	/// tutorial's play-button step.
	/// </summary>
	public static bool GetHasBeenThroughMenuTutorial()
    {
        int flag = PlayerPrefs.GetInt(SNIPER3D_MENU_TUTORIAL, 0);
        return flag == 0 ? false : true;
    }

    public static void SetHasBeenThroughMenuTutorial(bool flag)
    {
        if (flag)
        {
            PlayerPrefs.SetInt(SNIPER3D_MENU_TUTORIAL, 1);
        }
        else
        {
            PlayerPrefs.SetInt(SNIPER3D_MENU_TUTORIAL, 0);
        }
    }

	public static bool GetHasBeenThroughStoreTutorial()
    {
        int flag = PlayerPrefs.GetInt(SNIPER3D_STORE_TUTORIAL, 0);
        return flag == 0 ? false : true;
    }

    /// <summary>
    /// The menu tutorial sets this to true two seconds after its weapon-swipe step begins.
    /// </summary>
    public static void SetHasBeenThroughStoreTutorial(bool flag)
    {
        if (flag)
        {
            PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL, 1);
        }
        else
        {
            PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL, 0);
        }
    }

    public static bool GetHasBeenThroughStoreTutorialBuyGun()
    {
        int flag = PlayerPrefs.GetInt(SNIPER3D_STORE_TUTORIAL_BUY_GUN, 0);
        return flag == 0 ? false : true;
    }

    public static void SetHasBeenThroughStoreTutorialBuyGun(bool flag)
    {
        if (flag)
        {
            PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_BUY_GUN, 1);
        }
        else
        {
            PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_BUY_GUN, 0);
        }
    }

    public static bool GetHasBeenThroughStoreTutorialHireSquad()
    {
        int flag = PlayerPrefs.GetInt(SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD, 0);
        return flag == 0 ? false : true;
    }

    public static void SetHasBeenThroughStoreTutorialHireSquad(bool flag)
    {
        if (flag)
        {
            PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD, 1);
        }
        else
        {
            PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD, 0);
        }
    }
	
	/// <summary>
	/// This getter and its setter use the SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL key, so this flag
	/// and that constant name the same stored value.
	/// </summary>
	public static bool GetHasBeenThroughSquadChangeTutorial()
	{
		int flag = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL, 0);
		return flag == 0 ? false : true;
	}
	
	public static void SetHasBeenThroughSquadChangeTutorial(bool flag)
	{
		if(flag)
		{
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL, 1);
		}
		else
		{
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL, 0);
		}
	}

    public static bool GetHasBeenThroughGamePlayMovementTutorial()
    {
        int flag = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL, 0);
        return flag == 0 ? false : true;
    }

    public static void SetHasBeenThroughGamePlayMovementTutorial(bool flag)
    {
        if (flag)
        {
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL, 1);
        }
        else
        {
            PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL, 0);
        }
    }
}
