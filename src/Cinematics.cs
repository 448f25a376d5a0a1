/*
 * Loads the menu scene for escape gameplay after starttime seconds, scheduled from Start and again
 * whenever the player enters this trigger.
 */
using UnityEngine;

public class Cinematics : MonoBehaviour {


    public float starttime;
    public bool sceneSwitch;
    
	void Start () {

        Invoke("loadGamePlayScene", starttime);
	}
	
	void Update () {
	
	}
	void  OnTriggerEnter ( Collider other   )
	{
        Debug.Log("Trigger");
		if (other.CompareTag(Constants.TANK3D_TAG_PLAYER))
		{
            Debug.Log("Boat");
			Invoke("loadGamePlayScene", starttime);
        }
    }

    /// <summary>
    /// Sets escape mode and the saved escape level and logs an analytics event even when
    /// sceneSwitch is false; only with sceneSwitch does it load Menu and record the cinematic as
    /// played.
    /// </summary>
    public void loadGamePlayScene()
    {
        Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;
        Constants.Selected_Level = PreferenceManager.getEscapeLevel();
        SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStartCineMatics" + Constants.Return_Game_Mode() + "Mission" + Constants.Selected_Level);
        if (sceneSwitch)
        {
            Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
            Application.LoadLevel("Menu");
            PreferenceManager.SetCineMaticHasPlayed();
        }
    }
}
