/*
 * Runs the end-of-level screen each time its GameObject is enabled. OnEnable stops enemy audio,
 * starts the stat and button tweens, picks a medal from the player's stopped timer, and then lets
 * setValues switch between the win and fail layouts, fill in kill counts and credit coins and
 * cash. Each section's scale-up tween calls animDone, which uses the shared counter to reveal the
 * matching text. The button handlers either go through the loading scene (retry, home), open level
 * selection, or raise the static OnContinuePressed event so subscribers can carry on in the same
 * scene.
 */
using UnityEngine;

public class LevelCompleteFailScript : MonoBehaviour {
	public RateUsScript rateUs;
	public HudScript hud;
	private bool IslevelFail = true;
	public PlayerScript_old player;
	public AudioSource failSound;
	public AudioSource completeSound;
	/// <summary>
	/// Raised by OnNext only when at least one handler is subscribed; listeners add and remove
	/// themselves in their own OnEnable and OnDisable.
	/// </summary>
	public static event System.Action OnContinuePressed;
	private EnemySpawnManager spawnManager;
	public TextMesh CashText,CoinsText,PlayerHealthText;

	public TextMesh Plane1KillCount;
	public TextMesh Plane2KillCount;
	public TextMesh Plane3KillCount;
	public TextMesh Plane4KillCount;
	public TextMesh Plane5KillCount;
	public TextMesh Plane6KillCount;

	public GameObject WinText;
	public GameObject FailText;
	public GameObject btnRetry;
	public GameObject btnContinue;

	public GameObject MedalsRoot;
	public GameObject GoldMedal;
	public GameObject SilverMedal;
	public GameObject BrawnsMedal;
	private Constants.Medals MEDAL;

	private int Cash = 200;
	private int Coins = 3;
	private int PlayerHealth = 100;
	private int EnemyScore = 20;
	private int TankScore = 3;
	private int HelicopterScore = 2;

	/// <summary>
	/// Index into DestroyText and DestroySections, advanced once per finished section tween in
	/// animDone.
	/// </summary>
	private int counter = 0;

	public float tweenTime = 0.5f;
	public GameObject medalParent;
	public GameObject LevelSelectionPanel;
	public GameObject OtherRoot;
	public GameObject[] DestroySections;
	public GameObject[] DestroyText;

	public GameObject Home_Btn;
	public GameObject Continue_Btn;
	public GameObject Retry_Button;

	// Use this for initialization
	void Start () {
	}


	void OnEnable() {
		Constants.Current_Scene = Constants.Android_Scene.LEVELFAILCOMPLETE;
		stopAllEnemySounds ();
		// The counter must return to zero before the tweens start, so a second showing of the
		// panel reveals texts from index 0 again.
		counter = 0;
		animateStats ();
		// The medal is computed before totalSpawn is cleared on the next lines, because
		// calculateMedals reads that total. It must also come before setValues, which shows the
		// medal stored in MEDAL.
		MEDAL = calculateMedals (player.timer.stopTime ());
		Constants.totalEnemies = 0;
		Constants.totalSpawn = 0;
		setValues ();
		if (PreferenceManager.HasRatedUs == false) {
			Constants.RATEUS_COUNTER++;
			// The prompt appears on every multiple of SHOW_RATEUS_VALUE. For example, with a value
			// of 3 it appears on the 3rd, 6th and 9th showing until the player has rated.
			if(Constants.RATEUS_COUNTER%Constants.SHOW_RATEUS_VALUE == 0) {
				rateUs.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// The thresholds are rounded up from the allotted time. With an allotted time of 25 seconds,
	/// gold covers up to 13 seconds (ceil 12.5) and silver up to 20. Anything slower is bronze,
	/// which includes every time when totalSpawn is zero and both thresholds are 0.
	/// </summary>
	private Constants.Medals calculateMedals(float levelTime){
		float allotedTimeForLevel = Constants.totalSpawn * Constants.TIME_PER_KILL;
		float goldTime = Mathf.Ceil (allotedTimeForLevel * 0.5f);
		float silverTime = Mathf.Ceil (allotedTimeForLevel * 0.8f);
		if (levelTime<= goldTime) {
			return Constants.Medals.GOLD;
		} else if (levelTime <= silverTime) {
			return Constants.Medals.SILVER;
		} else {
            return Constants.Medals.BRONZE;
		}
	}

	private void animateStats() {

		// Section i starts after i*0.5 s, so the equal-length tweens finish in index order. That
		// keeps the counter in animDone in step with the section that just finished. DestroyText
		// needs at least as many entries as DestroySections.
		for (int i = 0; i < DestroySections.Length; ++i) {
			// Estimated (real) time lets these tweens run even when the game's timeScale is paused
			// at level end.
			LeanTween.scale(DestroySections[i].gameObject, new Vector3(1.2f, 1.2f, 1f), 0.3f)
				.setUseEstimatedTime(true).setDelay(i*0.5f).setOnComplete(animDone);
		}

		// Slides the three buttons into view; OnRetry and onLevelSelection slide them back out to
		// 525 and -570.
		LeanTween.moveLocalX(Continue_Btn, 109f, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Retry_Button, 109f, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Home_Btn, -222f, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
	}

	/// <summary>
	/// Settles the finished section back to normal scale and shows its text, then moves on to the
	/// next index.
	/// </summary>
	private void animDone() {
		DestroyText[counter].SetActive (true);
		LeanTween.scale(DestroySections[counter].gameObject, new Vector3(1f, 1f, 1f), 0.1f).setUseEstimatedTime(true);
		counter++;
	}

	void ShowMopub() {
		Debug.Log ("****************Mopub");
	}

	private void setValues() {
		spawnManager = GameObject.FindGameObjectWithTag("SpawnManager").GetComponent< EnemySpawnManager>();
		int cash = 0;
		int coins = 0;
		// Both labels are set to the local totals before the branch, so a previous showing's
		// numbers never linger.
		CashText.text = cash.ToString ();
		CoinsText.text = coins.ToString ();

		// A game-over flag selects the fail layout: retry is shown, continue is hidden and no
		// medal is shown. Otherwise the win layout shows exactly one medal that matches MEDAL.
		if (Constants.isGameOver) {
			coins = 0;
			WinText.gameObject.SetActive(false);
            btnRetry.SetActive(true);
            btnContinue.SetActive(false);
			FailText.gameObject.SetActive(true);
			WinText.gameObject.SetActive(false);
			CoinsText.text = coins.ToString ();
		} else {
			WinText.gameObject.SetActive(true);
			FailText.gameObject.SetActive(false);
			btnRetry.SetActive(false);
            btnContinue.SetActive(true);
			MedalsRoot.gameObject.SetActive (true);
			if (MEDAL == Constants.Medals.BRONZE) {
				BrawnsMedal.gameObject.SetActive (true);
				GoldMedal.gameObject.SetActive (false);
				SilverMedal.gameObject.SetActive (false);
			} else if (MEDAL == Constants.Medals.GOLD) {
				GoldMedal.gameObject.SetActive (true);
				BrawnsMedal.gameObject.SetActive (false);
				SilverMedal.gameObject.SetActive (false);
			} else if (MEDAL == Constants.Medals.SILVER) {
				SilverMedal.gameObject.SetActive (true);
				GoldMedal.gameObject.SetActive (false);
				BrawnsMedal.gameObject.SetActive (false);
			}

			// The medal group drops into view after a one-second delay; OnRetry, OnHome and OnNext
			// move it back up to 240.
			LeanTween.moveY (medalParent, -70f, 1f).setEase (LeanTweenType.easeInBack).setDelay(1f).setUseEstimatedTime(true);
		}

		PreferenceManager.incrementPlayerCoins (coins);
        PreferenceManager.incrementPlayerCash(cash);

		Plane1KillCount.text = Constants.kill_count_classic1.ToString ();
		Plane2KillCount.text = Constants.kill_count_classic2.ToString ();
		Plane3KillCount.text = Constants.kill_count_planeMg.ToString ();
		Plane4KillCount.text = Constants.kill_count_planeRocket.ToString ();
		Plane5KillCount.text = Constants.kill_count_copter.ToString ();
		Plane6KillCount.text = Constants.kill_count_bomberMirage.ToString ();
	}

	/// <summary>
	/// Target is set before LoadLevel so it is already in place when LoadingScene starts. Constants
	/// are reset and the game resumed first so the reloaded level starts unpaused with fresh
	/// counts.
	/// </summary>
	public void OnRetry() {
		LeanTween.moveLocalX(Continue_Btn, 525f, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Retry_Button, 525f, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Home_Btn, -570f, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveY (medalParent, 240f, 0.1f).setEase (LeanTweenType.easeOutBack).setDelay(0.1f).setUseEstimatedTime(true);
		Constants.isGotHit = false;
		
		Constants.reset();
		Methods.resumeGame ();
        
		Constants.Current_Scene = Constants.Android_Scene.LOADING;

		SwitchScreenScript.Target = FindObjectOfType<SceneSpawnManager>().getSceneName(Constants.Selected_Level);
		Application.LoadLevel("LoadingScene");
	}

	public void OnHome()
	{
		LeanTween.moveY (medalParent, 240f, 0.1f).setEase (LeanTweenType.easeOutBack).setDelay(0.1f).setUseEstimatedTime(true);
		Constants.isGotHit = false;
        Methods.resumeGame ();
        Constants.Current_Scene = Constants.Android_Scene.MENU;
		SwitchScreenScript.Target = "Menu";
		Application.LoadLevel ("LoadingScene");
	}

	public void onLevelSelection() {
		LeanTween.moveLocalX(Continue_Btn, 525f, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Retry_Button, 525f, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Home_Btn, -570f, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
        Constants.LevelSwitchFromMenu = false;
		// LevelSwitchFromMenu is cleared so LevelSelection slides to its in-game position and, on
		// a level choice, calls back into OnNext.
		LevelSelectionPanel.SetActive (true);
		OtherRoot.SetActive (false);
	}
	
	public void OnNext()
	{
        UnityEngine.Debug.Log ("!! LevelCompleteFailScript OnNext ================");
        LeanTween.moveY (medalParent, 240f, 0.1f).setEase (LeanTweenType.easeOutBack).setDelay(0.1f).setUseEstimatedTime(true);
		Constants.isGotHit = false;
		// The scene is marked GAMEPLAY only when a listener exists to handle the continue. The
		// panel is hidden either way.
		if(OnContinuePressed != null) {
			Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
			OnContinuePressed();
		}
		
		Methods.stopSound (completeSound);
		gameObject.SetActive (false);
	}

	private void animateText(TextMesh txt, float val) {
		Debug.Log ("!! animateText ========="+txt.text);
		// Counts the label up from 0 to val over 2 s after a 1 s delay. The TextMesh travels as
		// the update parameter into valueChanged.
		LeanTween.value (gameObject, valueChanged, 0, val, 2f).setUseEstimatedTime (true).setOnUpdateParam(txt).setDelay(1f);
	}

	private void valueChanged(float val, object obj) {
		TextMesh txt = (TextMesh)obj;
		// Truncates toward zero, so an in-between value of 74.6 shows as "74".
		txt.text = ((int)val).ToString();
	}

	private void stopAllEnemySounds() {
        Debug.Log ("!! stopAllEnemySounds ====================");
		// Silences every AudioSource on each object tagged "enemy" so level sounds stop behind the
		// result panel.
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("enemy")) {
			foreach(var audioSource in enemy.GetComponents<AudioSource>()) {
                Methods.stopSound (audioSource);
			}
		}
	}

}
