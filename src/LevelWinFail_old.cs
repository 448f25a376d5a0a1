/*
 * Runs an older win/fail screen that is filled in when its GameObject is enabled. OnEnable counts
 * a hunt, hides the HUD and calls SetValues. SetValues plays a result sound and then, on failure,
 * either records survival kills and cash or starts the revive countdown, and on a win awards coins
 * and clears hurdle fires. Survival kills update the stored maximum and are reported to the Social
 * leaderboard when the player is signed in. A toast appears shortly after start and for three
 * seconds after a successful score submission.
 */
using UnityEngine;
using System.Collections;

public class LevelWinFail_old : MonoBehaviour {

	public TextMesh surenmkilled;
	public TextMesh surMaxKilled;
	public TextMesh cashcollected;
	
	public AnimateTweenUsingPositionArray MainScreen;
	public AnimateTweenUsingPositionArray BottomArea;
	public AnimateTweenUsingPositionArray loadingScreen;
	public ErrorScreenHandler errorScreen;
    public TextMesh medalsCollectedWin;
    public TextMesh medalsCollectedLose;
    public TextMesh cashCollectedWin;
	public TextMesh CashReward,HeadShots,WingShots,TotalReward,Message;
    public TextMesh totalKP;
    public TextMesh earnedKP;
    public GameObject WinTitle;
    public GameObject LoseTitle;
    public GameObject MenuButton;
    public GameObject RetryButton;
    public GameObject survivalTitle;
	public GameObject HudItems;
	public GameObject GameItems;
	public MouseLook ControlScript;
	public AnimateTweenUsingPositionArray BiteMark;
	public AnimateTweenUsingPositionArray BloodShed;

	public TextMesh StarsEarned;
	public GameObject[] Stars;
	public GameObject MoreTricks;
	private int reward;
    private int xp;
    public float revivetimer = 5f;
	private float waitTime = 4f;
	public GameObject ReviveButton;
	public TextMesh ReviveTime;

	public TextMesh connectingScreenTxt;
	public AudioClip LevelCompleteSound,LevelFailSound;


	public static bool isAdshowing;

    public GameObject toast;

    private string messageToShowOnConnectionScreen = "Saving";

	// Use this for initialization
	void Start () {
        revivetimer = 5f;
        // Invoke calls by method name, so renaming showToast would silently stop the delayed
        // toast.
        Invoke("showToast", 2f);   
	}

    private void showToast()
    {
        GameObject toastObject = Instantiate(toast);
    }

	// Update is called once per frame
	void Update () {
	
	}


	//*******************GOOGLE+ SIGN IN/OUT***************************

	public void SubmitScoreSurvialKills(int KIllS) {
		// Without an authenticated local user the score is dropped without reporting.
		if(!Social.localUser.authenticated) {
			return;
		}
		Social.ReportScore(KIllS, "YOUR_LEADERBOARD_ID", OnSubmitScore);
	}
    
	void OnSubmitScore(bool result) {
        Debug.Log("GPGUI: OnSubmitScore: "+result);
        if(result == true)
        {
            if(PreferenceManager.getSurvLast()>PreferenceManager.getSurvivalMax())
            {
                StartCoroutine(showHideToast());
            }

        }
    }


    private IEnumerator showHideToast()
    {
        toast.SetActive(true);
        yield return new WaitForSeconds(3);
        toast.SetActive(false);

    }
	
	private void checkEnemyKillCount() {
		// The stored maximum only ever rises: it is overwritten only when the last run's kills
		// exceed it. When the player is not signed in, a sign-in is started and this score is not
		// submitted.
		int kills = PreferenceManager.getSurvLast ();
		int ekills = PreferenceManager.getSurvivalMax ();
        Debug.Log("LevelWinFail : on score submit before check");
		if (kills > ekills) {
			PreferenceManager.setSurvivalMax(kills);
		}
		
		if (PlayServicesManager.isSignedIN ()) {
			SubmitScoreSurvialKills (kills);
            Debug.Log("LevelWinFail : on score submit");
		} else {
			PlayServicesManager.SignIn();
		}
	}

    /// <summary>
    /// Ticks once a second, lowering the timer and updating the label first. Starting from 5, the
    /// label shows 4, 3, 2, 1, 0, and on the following tick the button is hidden. The loop never
    /// ends on its own, so it runs until stopped or until the object is disabled.
    /// </summary>
    public IEnumerator Revive(){
        while (true) {
            if (revivetimer <= 0) {
                ReviveButton.SetActive(false);
            } else {
                revivetimer--;
                ReviveTime.text = "" + revivetimer;
            }
            yield return new WaitForSeconds (1);
        }
    }
	void OnEnable(){
		Constants.Current_Scene = Constants.Android_Scene.LEVELFAILCOMPLETE;
        // The timer is reset on each showing so a new revive countdown starts from 5.
        revivetimer = 5f;
        PreferenceManager.setHuntsNumber(PreferenceManager.getHuntsNumber()+1);
		HudItems.SetActive (false);
        SetValues();
    }

    private void ShowLevelWinFail() {

	}

    IEnumerator ShowAdd(){
        yield return new WaitForSeconds(1.5f);
        PreferenceManager.NumberOfTimesGameIsPlayed++;
        PreferenceManager.NumberOfTimesTillSuggestion--;
    }

    private void SetValues(){

        if(Constants.isGameOver)
        {
			ReviveButton.SetActive (false);
			if (LevelFailSound != null) {
				playSound (LevelFailSound);
			}
			if (Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL) {
                survivalTitle.SetActive(true);
				surenmkilled.text=PreferenceManager.getSurvLast().ToString();
				
				checkEnemyKillCount();
				surMaxKilled.text=PreferenceManager.getSurvivalMax().ToString();
				cashcollected.text=Constants.cashcollected.ToString();
				PreferenceManager.setPlayerCash(PreferenceManager.getPlayerCash() + Constants.cashcollected);
				
			} else {
                LoseTitle.SetActive(true);
                // Started by name, which lets it be stopped by the same name with StopCoroutine.
                StartCoroutine("Revive");

			}
		    medalsCollectedLose.text = Constants.cashcollected.ToString();
            // Fail to complete this level
            WinTitle.SetActive(false);
		} else {

			// A win awards coins equal to the level number, so clearing level 4 adds 4 coins.
			PreferenceManager.setPlayerCoins(PreferenceManager.getPlayerCoins() + Constants.Selected_Level);

            medalsCollectedWin.text = Constants.cashcollected.ToString();
            cashCollectedWin.text = Constants.Selected_Level.ToString();
			if (LevelCompleteSound != null) {
				playSound (LevelCompleteSound);
			}

            LoseTitle.SetActive(false);
            WinTitle.SetActive(true);

            // For levels below 6 the menu button stays hidden until the super-move tutorial
            // preference reads 1.
            if (Constants.Selected_Level < 6 && PreferenceManager.getSuperMovetutorial() != 1) {
                MenuButton.SetActive(false);
            }
			
			// Removes every object tagged "HurdleFire" left in the scene after a win.
			GameObject[] items = GameObject.FindGameObjectsWithTag("HurdleFire");
			
			foreach (GameObject i in items){
				Destroy(i);
			}
		}
	}

	private IEnumerator ShowStars() {
		// Adds the three star flags stored for the selected level. Stars must hold at least that
		// many entries, and fewer than 3 earned also shows MoreTricks.
		int starsEarned = PreferenceManager.getLevelStars (Constants.Selected_Level, 1) + PreferenceManager.getLevelStars (Constants.Selected_Level, 2) + PreferenceManager.getLevelStars (Constants.Selected_Level, 3);
		for (int i = 0; i < starsEarned; ++i) {
			Stars[i].SetActive(true);
			yield return new WaitForSeconds(0.3f);
		}
		if(starsEarned < 3){
			MoreTricks.SetActive(true);
		}
	}

	private void playSound(AudioClip sound) {
		// Needs an AudioSource on this same GameObject; PlayOneShot lets the win and fail clips
		// play without replacing the source's clip.
		gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
	}
}
