/*
 * Bootstraps the game and persists across scenes. It sets the dev flag, prepares a discounted
 * promo weapon when item 3 is unbought, and optionally wipes saved prefs. It then activates the
 * video object after a short delay. Update maps Escape or P to back, pause or resume, and menu
 * actions depending on the current scene. Pause handling records the time spent in the background
 * once startup is over.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System.Collections;

public class GameState : MonoBehaviour {

	private const float INIT_TIME = 25.0f;

	[SerializeField]
	private bool clearPrefs;

	private bool doneInit;
	private bool shownOnce = false;

	public bool DevMode = false;

	private System.DateTime appGoingBG;


	public GameObject VideoObj;

	void LoginLeaderBoard()
	{
	}

	// Use this for initialization
	void Awake ()
	{
		Constants.is_Dev_mode = DevMode;
		// The promo weapon is set up only while item 3 has not been bought. It is flagged to show
		// only if the promo was never shown.
		if(!PreferenceManager.getitemBought(3))
		{


			Constants.discountedWeaponInfo = new WeaponInfo();
			Constants.discountedWeaponInfo.id = 3;
			Constants.discountedWeaponInfo.name = "Metal Bat";
			Constants.discountedWeaponInfo.buyingAmount = 20;
			Constants.discountedWeaponInfo.discountedbuyingAmount = 10;

			if(!PreferenceManager.getIsPromoShown())
			{
				Constants.shouldShowPromoWeapon = true;
			}
			else
			{
				Constants.shouldShowPromoWeapon = false;
			}

		}
		// The wipe runs after the promo checks above, so those checks read the prefs as they were
		// before deletion.
		if(clearPrefs)
		{
			PlayerPrefs.DeleteAll();
		}

		Input.multiTouchEnabled = true;

		Invoke ("loadGameplayScene", 0.1f);
		GooglePlayGames.OurUtils.Logger.DebugLogEnabled = true;
		DontDestroyOnLoad (gameObject);
	}

	IEnumerator LoginPlayServices ()
	{
		// Waits three seconds, then authenticates. On success it records the login and loads
		// achievements.
		yield return new WaitForSeconds (3);
		if (!Social.localUser.authenticated) 
		{
			Social.localUser.Authenticate(
				(bool success) => 
				{
					if(success)
					{
						PreferenceManager.HasLogIn = true;
						Social.LoadAchievements(OnLoadAC);
					}
				});
		}
	}

	public void OnLoadAC(IAchievement[] achievements)
	{
		Debug.Log("GPGUI: Loaded Achievements: "+achievements.Length);
	}

	void OnEnable()
	{
		Debug.Log ("*********Enable");
	}

	void OnDisable()
	{

	}


	private void onAdLoaded(object sender, System.EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}

	void loadGameplayScene()
	{
		VideoObj.SetActive(true);
	}

	void OnApplicationPause(bool pauseStatus) 
	{
		// Pause events in the first 25 seconds of real time are ignored. The first event after
		// that only sets doneInit.
		if(Time.realtimeSinceStartup < INIT_TIME)
		{
			Debug.Log ("returning, realtime is : "+Time.realtimeSinceStartup);
			return;
		}

		if(!doneInit)
			doneInit=true;
		else if(pauseStatus) // will goto background
		{
			appGoingBG = System.DateTime.Now;
		}
		else if(!pauseStatus)
		{
			// shownOnce becomes true after more than 60 seconds in the background, and the
			// following resume resets it.
			if(!shownOnce)
			{
				if((System.DateTime.Now.Subtract(appGoingBG)).TotalSeconds > 60)
				{
					shownOnce=true;
				}
			
			}
			else
			{
				shownOnce=false;
			}
		}

	}
	void Update()
	{
		// In the menu, this calls the back handler. In gameplay, it toggles pause, or it returns
		// to the menu once the level is over.
		if (Input.GetKeyUp (KeyCode.Escape) || Input.GetKeyUp (KeyCode.P)) {
			if(Constants.isBackButtonDisabled){
				return;
			}
			if(Constants.Current_Scene == Constants.Android_Scene.MENU)
			{
				SingeltonBase<MainMenuManager>.Instance.OnBackPressed();
			}
			if(Constants.Current_Scene == Constants.Android_Scene.GAMEPLAY)
			{
				if(!Constants.getHud().getLevelOver())
				{
					if(!Methods.isPaused()){
						Constants.getHud().OnPausePressed();
					}else{
						Constants.getHud().OnResumePressed();
					}
				}
				else
				{
					Constants.getHud().OnMenuPressed();
				}
			}
	}
	}
}
