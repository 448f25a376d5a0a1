/*
 * A gameplay HUD that drives a mission from its intro text to its win or fail panel, and relays
 * button presses to the player, squad and attack components. Awake starts showBeginScreen, which
 * waits for the mission to start and for any cinematics to end, then types the objective. Static
 * events and public callbacks then update the kill counter, health, cash, timer and pickups. Both
 * ends converge on shared Constants flags and the levelFailComplete panel: gameOver reaches
 * onGameOver through delayed Invoke calls, and lvlComplete reaches lvlCompleteFunctionality the
 * same way. Pause saves and mutes every AudioSource, and resume or leaving the game restores them.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;

using UnityEngine.UI;
using System.Collections.Generic;
using P31.RestKit;

public class HudScript : MonoBehaviour
{
	/// <summary>
	/// Leaderboard rows filled by setUserData and setPlayerDataInRow; row index is rank minus one.
	/// </summary>
	public LeaderBoardData LBData;
	
	/// <summary>
	/// Receives the ToggleToSquadMember calls; each squad toggle method below forwards to it before
	/// updating the icons and buttons.
	/// </summary>
	private SquadSwitcher _squadSwitcher;
	/// <summary>
	/// Indexed by squad number; Start hides the entries for squads PreferenceManager.getSquad
	/// reports as not owned, and the toggle methods use the same index.
	/// </summary>
	public RectTransform[] _squadButtons;
	public RectTransform[] _squadIcons;

	/// <summary>
	/// The squad button currently hidden because its member is active; the next toggle shows it
	/// again before hiding the newly chosen one.
	/// </summary>
	public GameObject _disabledButton;

	public AnimateTweenUsingPositionArray beginScreen;
    public bool Is_Escapelevel = false;
	public PlayerScript_old player;
	public GameObject hoverModeItems;
	public GameObject ShootModeItems;
	public GameObject headShot;
	public GameObject CivilianWarning;
	public GameObject cameraEffect;
    public GameObject cameraEffect2;

	public Text missionTitle;
	public Text Objective;
	public Text Target;
	public Text Intel;
	public Text WinMsg;
	public Text FailMsg;
	public Text txtCash, txtCoin, txtLvl, txtEnemyCount, txtEscapeCount;
	public int timeToComplete = 60;
	public Text timerText;
	public Image HealthBar;
	public bool levelOver = false;


	public LevelWinFail levelFailComplete;
	public Text failReasonText, successText;
	public GameObject hudItems, gameItems, zoomButton, aim, TutorialPanel, pausePanel, zoomScope, GameItems, hitSprite;
	public AudioSource playerWin, playerLoose;

	[Tooltip("Zoom Scope Slider")]
	public Slider _zoomSlider;

	public Image enemiesKilledBar;

	public Transform MissionDetailsDialog;
	/// <summary>
	/// Gate for OnSloMoPressed, switched by BlockSloMo and AllowSloMo.
	/// </summary>
	bool SloMo = true;
	public TextMesh SoundText;

	public AttackAnimationEventReciever attackAnimationEventReceiver;

	public Image BreatherBar, SuperMoveFiller;

	/// <summary>
	/// Fraction of the timer bar drained per second, 1 / seconds; onTimePicked recomputes it from
	/// the seconds left.
	/// </summary>
	float rate;
	/// <summary>
	/// Timer bar level, running from 1 down to 0 in TimerProgress.
	/// </summary>
	float i_timerBar;
	/// <summary>
	/// Seconds left on the countdown shown by startTimer; onTimePicked adds to it while the
	/// countdown runs.
	/// </summary>
	private int TimeToComplete_Timer;

	#region VARIABLE
	private bool isZoomed;
	PlayerController playerController;
	/// <summary>
	/// True on the main cinematics level until Constants.Cinematics turns false, which holds
	/// showBeginScreen back.
	/// </summary>
	private bool waitForCinematics = false;
	public AudioClip typeSound;
	// Tutorial
	public GameObject stickyButton;
	#endregion

	/// <summary>
	/// Every AudioSource found by onPause, paired index for index with ActualVolumes so onPauseYes
	/// and onPauseNo can restore each volume.
	/// </summary>
	private AudioSource[] sounds;
	private float[] ActualVolumes;

	/// <summary>
	/// Keys must match a Constants.Objective string exactly, spacing and punctuation included;
	/// TextTyper types the mapped Chinese text when the key matches and the original text
	/// otherwise.
	/// </summary>
	private static readonly Dictionary<string, string> ObjectiveTranslations = new Dictionary<string, string>
	{
		{ "Use joystick to move and pick up the hints to complete the mission .", "使用操纵杆移动和获取提示完成任务。" },
		{ "Use punch and kick to escape.", "拳打脚踢逃跑。" },
		{ "Pick the water gun and throw water on all guards.", "拿起水枪，向所有警卫泼水。" },
		{ "Some students are watching TV steal their mobile and RUN.", "一些学生正在看电视，偷了他们的手机就跑。" },
		{ "Pick up the basket, throw it over warden.", "把篮子捡起来，扔到狱长身上。" },
		{ "Go to the dorm mess and start a fight", "到宿舍去，开始一场争吵" },
		{ "You are surrounded by bully students. Press super move button", "你周围都是恶霸学生。按超级移动按钮" },
		{ "You are in dorm market. Steal box and escape", "你在宿舍市场。偷箱子逃跑" },
		{ "Pluck flower and propose a girl.", "摘一朵花，向一个女孩求婚。" },
		{ "Go to the girls wash room, through water on them and escape.", "去女生盥洗室，通过水对她们和逃跑。" },
		{ "Go to kitchen, hit some girl and get escape.", "去厨房，打一个女孩然后逃跑。" },
		{ "Go to the Gym, collect hint point and get escape.", "去健身房，收集提示点，然后逃跑。" },
		{ "There is a pool party ahead. Go there and do some funny acts.", "前面有个泳池派对。去那里做一些有趣的动作。" },
		{ "After ruining pool party students are after you. Run and Hide", "搞砸泳池派对的学生都在找你。运行和隐藏" }
	};

	void Awake ()
	{
		// On the main cinematics level the mission intro is held back until the cinematic clears
		// Constants.Cinematics.
		if (Constants.Selected_Level == Constants.MainCinematicsLevel)
		{
			waitForCinematics = true;
			Constants.Cinematics = true;
		}
		
		StartCoroutine (showBeginScreen ());
	}
	
	public void RecoilScope()
	{
        Debug.Log("!! RecoilScope ===============");
		// Estimated time keeps the recoil tween running at real speed while Time.timeScale is
		// changed, for example by pause or slow motion; the nested tween scales the scope back to
		// 1 once the 1.3 scale is reached.
		LeanTween.scale(zoomScope,Vector3.one*1.3f,0.1f).setUseEstimatedTime(true).setOnComplete(()=>{
			LeanTween.scale(zoomScope,Vector3.one,0.1f).setUseEstimatedTime(true);
		});
	}

	IEnumerator TextTyper(string _sourceText, Text destination, float timeOfTyping){

		Debug.Log ("!! ----------" + _sourceText);
		string translatedText;
		// Only an exact key match is translated; any other objective is typed as given.
		if (ObjectiveTranslations.TryGetValue(_sourceText, out translatedText)) {
			_sourceText = translatedText;
		}

		// showBeginScreen has already put the full text in destination, so it stays visible for
		// 0.1 s before being cleared and retyped.
		yield return new WaitForSeconds (0.1f);
		destination.text = string.Empty;
		yield return new WaitForSeconds (1.3f);
		int i = 0;
		Vector3 location = Vector3.zero;
		// Typing stops early once Constants.BeginPressed is set, leaving the text partly typed; at
		// 0.1 s per character, a 40-character objective takes about 4 s.
		while (!Constants.BeginPressed && i < _sourceText.Length) {
			destination.text += _sourceText[i];

			if(typeSound != null){
				AudioSource.PlayClipAtPoint(typeSound,location);
			}
			i++;
			yield return new WaitForSeconds(timeOfTyping);
		}
		
		Debug.Log ("!! ========= 33333");
		// Reset so the next mission's typer is not cut short by this press; the static Java method
		// named here is called whether or not typing finished.
		Constants.BeginPressed = false;
		AndroidJavaClass jClass = new AndroidJavaClass("org.roid.sharp.ILBridge");
		jClass.CallStatic("mediaLoadBanner", false);

	}
	
	private void LeaderBoardCall()
	{
		SingeltonBase<LeaderBoardManager>.Instance.GetPlayerScore ();
	}



	private void OnEnable()
	{
		// The events are static, so every handler added here must be removed in OnDisable, or a
		// disabled HUD would keep receiving callbacks.
		PlayerScript_old.OnGameOver += gameOver;
		ExitBehavior.OnGameOver += gameOver;
		EnemyScript_old.OnEnemyKilled += OnEnemyKilled;

		FiringRangeDummy.OnDummyHit += OnDummyHit;

	}

	private void OnDisable()
	{
		PlayerScript_old.OnGameOver -= gameOver;
		ExitBehavior.OnGameOver -= gameOver;
		EnemyScript_old.OnEnemyKilled -= OnEnemyKilled;

		FiringRangeDummy.OnDummyHit -= OnDummyHit;

		// Turning off the HUD also silences every sound managed by SoundManager, when one exists.
		if (SoundManager.GetInstance () != null) {
			SoundManager.GetInstance ().StopAllSounds ();
		}
	}

	private void LoadTapdaqPromo()
	{
	}

	private void loadAdd()
	{
        Debug.Log ("!! HudScript loadAdd =======");
		// The leaderboard request is deferred by 2 s, while the ad load starts at once.
		Invoke ("LeaderBoardCall", 2f);
        AdManager.LoadTapdaqAd();
	}


    public void setUserData(int rank, string name, int score)
    {
        Debug.Log("!! setUserData ===============");
         // Only ranks that fit the table are shown: with 10 rows, rank 10 fills row 9 and rank 11
         // is ignored.
         if (rank <= LBData.dataRows.Length)
        {
            LBData.dataRows[rank-1].SetRankData(rank, name, score, false);
        }

    }

    public void setPlayerDataInRow(int rank, string name, int score)
    {
        Debug.Log("!! setPlayerDataInRow ===============");
        // The player's own entry is always shown: a rank past the table, such as 25 with 10 rows,
        // is written into the last row with its real rank.
        if (rank >= LBData.dataRows.Length)
        {
            LBData.dataRows[LBData.dataRows.Length-1].SetRankData(rank, name, score, true);
        }
        else
        {
            LBData.dataRows[rank - 1].SetRankData(rank, name, score, true);
        }
    }

	public void onPlayerHit(float health, float MaxHealth)
	{
		Debug.Log("!! onPlayerHit ===============");
		// The ratio drives the bar, so 30 of 100 health gives 0.3 and a red bar.
		updateHealthBar(health / MaxHealth);
		if (health <= 0f) {
			gameOver();
			// In survival mode the kill count of this run is saved as the last result and raised
			// into the best result when it is higher.
			if (Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL) {
				PreferenceManager.setSurvLast(Constants.lastSurvKilled);
				if (PreferenceManager.getSurvLast() > PreferenceManager.getSurvivalMax()) {
					PreferenceManager.setSurvivalMax(PreferenceManager.getSurvLast());
				}
			}
		}
	}

	private void OnZoomSliderValueChanged(float value)
	{
		PlayerController.Instance.OnZoomValueChanged(value);
	}

	public IEnumerator TimerProgress()
	{
		Debug.Log("!! TimerProgress ===============");
		// With timeToComplete 60, rate is 1/60, so the bar drops by about 0.0167 per second and
		// empties after 60 s.
		rate = 1.0f / (timeToComplete * 1.0f);
		i_timerBar = 1f;
		while (i_timerBar > 0f) {
			i_timerBar -= Time.deltaTime * rate;
			yield return 0;
		}
	}

	public IEnumerator startTimer()
	{
		TimeToComplete_Timer = timeToComplete;
		// Counts down to 00:00 inclusive, so 75 shows 01:15 first and takes 76 ticks; the
		// countdown uses scaled time, so it stops while Time.timeScale is 0.
		while (TimeToComplete_Timer >= 0) {
			int minutes = TimeToComplete_Timer / 60;
			int seconds = TimeToComplete_Timer % 60;
			timerText.text = minutes.ToString("00") + ":" + seconds.ToString("00");
			TimeToComplete_Timer--;
			yield return new WaitForSeconds(1f);
		}
		// gameOver runs here only if another part of the game has already set Constants.isGameOver
		// and no win or loss has ended the level.
		if (Constants.isGameOver && !levelOver) {
			gameOver();
		}
	}

	public void OnZoomButtonPressed()
	{
	}

	public void OnSloMoPressed()
	{
		Debug.Log("!! OnSloMoPressed ===============");
		// Slow motion drains BreatherBar through the player controller; nothing happens while
		// BlockSloMo has closed the gate.
		if (SloMo) {
			playerController.StartSloMo(BreatherBar);
		}
	}

	public void BlockSloMo()
	{
		SloMo = false;
	}

	public void AllowSloMo()
	{
		SloMo = true;
	}

	public void ShowMissionDetailDialog(bool flag)
	{
		MissionDetailsDialog.gameObject.SetActive(flag);
	}

	public void FreezeEnemies()
	{
		// The super move fires only on a completely full filler; emptying it first stops a second
		// press from firing again before the refill.
		if(SuperMoveFiller.fillAmount == 1f)
		{
			SuperMoveFiller.fillAmount = 0f;
			superMove();
			StartCoroutine(StartFiller());
		}
	}

	public IEnumerator StartFiller()
	{
		yield return new WaitForSeconds(1f);
		// Each half second adds 1/17.5 of the bar; Image keeps fillAmount within 0 to 1, so the
		// 18th step lands on exactly 1 and the loop ends about 10 s after the move.
		while(SuperMoveFiller.fillAmount != 1f)
		{
			SuperMoveFiller.fillAmount += .0571428571f;
			yield return new WaitForSeconds(0.5f);
		}
		yield return null;
	}

	// Use this for initialization
	IEnumerator Start ()
	{
        Debug.Log("!! HudScript Start --------=");
		// Cash collected in the previous mission is cleared before the HUD shows it.
		Constants.cashcollected = 0;
		txtCash.text = Constants.cashcollected.ToString ();
		Constants.MenuFromPause = false;
		Constants.LevelFail = false;
		if (SoundManager.GetInstance ()) {
			SoundManager.GetInstance ().Play (SoundManager.Sound.MENU_BG);
		}
		
		// The rest waits a frame, so ad and progress work runs after the scene's objects have
		// started.
		yield return new WaitForEndOfFrame();

		// Tapdaq Ad Set Up
		SingeltonBase<NORRELIATapdaqHandler>.Instance.RequestLevelEndAd(Constants.Selected_Level);
		// The play counter is incremented each time this HUD starts.
		PreferenceManager.NumberOfTimesGameIsPlayed++;

		loadAdd ();
		Invoke ("setCurrentSceneValue",4f);
		SetSoundText ();
		Constants.IsFirstBulletFired = false;
		playerController = PlayerController.Instance;
		// Buttons stay visible only for squads the player owns.
		for (int i = 0; i < _squadButtons.Length; i++) {
			if(!PreferenceManager.getSquad(i)){
				_squadButtons[i].gameObject.SetActive(false);
			}
		}
	}

	private void enableStickyButton()
	{
		// Both checks look at level 4, since Selected_Level - 1 is compared with 3; either
		// finished tutorial moves the sticky button to position 0, and meeting both makes the same
		// move twice.
		if (Constants.Selected_Level - 1 == 3 && Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial()) {
			stickyButton.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0, false, 0.1f);
		}
		if (Constants.Selected_Level - 1 == 3 && Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3()) {
			stickyButton.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0, false, 0.1f);
		}
	}
	
	private void setCurrentSceneValue()
	{
		Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
	}
	
	public void updateHUD()
	{
		UpdateEnemyCountAndBar ();
	}


	public void ShowCivilianWarning(bool flag){
		CivilianWarning.SetActive (flag);
	}

	public void OnPausePressed() {
        Debug.Log("!! OnPausePressed =====");
        Methods.pauseGame();

	}
	
    public void OnResumePressed() {
        Debug.Log("!! OnResumePressed ===============");
        Methods.resumeGame();
    }
    
	void OnEnemyKilled ()
	{
		UpdateEnemyCountAndBar ();
		// Until the gameplay tutorial is marked done, each kill also runs the tutorial step, which
		// at present only waits a frame.
		if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial()) {
			StartCoroutine (ContinueTutorial ());
		}
	}
	
	void OnDummyHit ()
	{
		UpdateEnemyCountAndBar ();
	}
	
	IEnumerator ContinueTutorial ()
	{
		yield return null;
	}

	private void UpdateEnemyCountAndBar ()
	{
		// Scenes without a kill bar skip the counter as well.
		if (enemiesKilledBar == null) {
			return;
		}
		
		
		int totalEnemies = Sniper3DEnemyHandler.Instance.totalEnemies;
		int killed = Constants.getLevelKP ();
		txtEnemyCount.text = killed + "/" + totalEnemies;
		float fillAmount = (float)killed / totalEnemies;
		// A total above 1000 is treated as endless: the label reads "/Infinity" and the bar stays
		// empty, so 12 kills of 5000 show "12/Infinity".
		if (totalEnemies > 1000) {
			fillAmount = 0;
			txtEnemyCount.text = killed + "/Infinity";
		}
		enemiesKilledBar.fillAmount = fillAmount;
	}
	
	private void UpdateCoin ()
	{
		Methods.UpdateText (txtCoin, Constants.getPlayerCoins ().ToString ());
	}
	
	private void UpdateCash ()
	{
		Methods.UpdateText (txtCash, Constants.getPlayerCash ().ToString ());
	}

	
	private void updatePowerBar()
	{
	}

	public void updateHealthBar(float HP)
	{
		HealthBar.fillAmount = HP;
		// 0.45 turns yellow and 0.3 or less turns red; at 0.6 or above the colour is left as it
		// was, so healing does not reset it.
		if (HP < 0.6 && HP > 0.3) {
			HealthBar.color = Color.yellow;
		} else if (HP <= 0.3) {
			HealthBar.color = Color.red;
		}
	}

	private void gameOver()
	{
        Debug.Log("!! gameOver ===============");
        if (playerLoose)
        {
            playerLoose.Play();
        }

        // The fail sequence is staggered: movement stops after 0.5 s, the fail panel appears after
        // 3 s and the music comes back after 5 s.
        Invoke("ResumeBgMusic", 5f);
        showGameoverAfterDelay2();
        Invoke("playermovementdisabled",0.5f);
	}
    private void showGameoverAfterDelay2()
    {
        GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
        foreach (var enemy in enemies)
        {
            // Each enemy is forced out of alert and its attack ended, so none keeps hitting the
            // player while the fail screen is on its way.
            enemy.GetComponent<AIController>().hudOverride = true;
            enemy.GetComponent<AIController>().isAlert = false;
            enemy.GetComponent<AIController>().OnAttackEnd();
        }


        Invoke("onGameOver",3f);
    }


	#region POWER UPS
	public void onTimePicked(int val)
	{
        // Adds seconds to the running countdown and slows the timer bar to match the new total;
        // with 20 s left and 10 picked up, rate becomes 1/30.
        TimeToComplete_Timer += val;
		rate = 1.0f / (TimeToComplete_Timer * 1.0f);
	}

	public void onHealthPicked(int val)
	{
		HealthController HC = (GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER)).GetComponent<HealthController>();
		if(HC != null)
		{
			// Healing applies only to a living player who is below full health; the bar is
			// refreshed either way.
			if(HC.health != 0 && HC.health < HC.TotalHealth){
				HC.health += val;
			}
			updateHealthBar(HC.health/HC.TotalHealth);
		}
	}
	

	/// <summary>
	/// Cash picked up this mission; lvlComplete adds the remaining CashBonus values and saves the
	/// total.
	/// </summary>
	private int collectedCash = 0;
	
	public void onCashPicked(int val)
	{
		
		collectedCash += val;
		Constants.cashcollected += val;
		// Fire rate drops by 0.1 each time the total lands exactly on a multiple of 10 while above
		// 0.2; going from 8 to 12 in one pickup skips the drop.
		if (Constants.cashcollected % 10 == 0 && Constants.gunFireRate > 0.2)
			Constants.gunFireRate -= 0.1f;
		StartCoroutine(ShowScoreCounter(Constants.cashcollected));
		
	}
	#endregion

	IEnumerator ShowScoreCounter(int score) {
		// Counts the label up in five equal steps, then adds the remainder: 23 gives steps of 4 up
		// to 20, then 23, over 0.6 s.
		int step = score / 5, remainder = score % 5;
		txtCash.text = "0";
		for(int i = 0; i < 5; i++){
			yield return new WaitForSeconds(0.1f);
			txtCash.text = (Convert.ToInt32(txtCash.text) + step).ToString();
		}

		yield return new WaitForSeconds(0.1f);
		txtCash.text = (Convert.ToInt32(txtCash.text) + remainder).ToString();
	}

	
	public void onGameOver()
	{
		setLevelOver ();
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("SplashStart:MainMenuScreen:PlayButtonMainMenu:LevelScreen:Mission" + Constants.Selected_Level + ":Fail");
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("Mission"+Constants.Selected_Level+":Fail");

		// The progression event reports a failure of the selected mission; onGameOver also marks
		// the level over so startTimer does not call gameOver again.
		SingeltonBase<GAManager>.Instance.LogProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Fail, "Castle", "MissionFail", "Mission" + Constants.Selected_Level, 0);

		Constants.isGameOver = true;
		Constants.LevelFail = true;
		hudItems.SetActive (false);
		aim.SetActive (false);
		levelFailComplete.gameObject.SetActive (true);
        

	}

	void InvokePause() {
        Debug.Log("!! InvokePause ===============");
        Methods.pauseGame();
	}

	public void SetFailReasonText(string failReason) {
		if(failReasonText) failReasonText.text = failReason;
	}

	public void DisableAllEnemies() {
		GameObject[] enemies = GameObject.FindGameObjectsWithTag ("EnemyTank");
		foreach (GameObject enemy in enemies) {
			enemy.SetActive(false);
		}
	}

	public void ResumeBgMusic() {
		GameObject BackGroundMusic = GameObject.FindGameObjectWithTag ("BackGroundMusic");
		if (BackGroundMusic) {
			BackGroundMusic.GetComponent<AudioSource>().volume = 0.69f;
		}
	}

	public void playermovementdisabled(){
		GameObject player = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
		if (player) {
			Controller3DExample cont = player.GetComponent<Controller3DExample>();
			if(cont){
				cont.enabled = false;
			}
			player.GetComponent<Animator>().SetFloat("Translate",0);
		}

	}
	
	public void ShowLevelCompleteFailScreen()
	{
		Invoke ("lvlCompleteFunctionality", 2f);
	}
	
	
	public void lvlComplete()
	{

        Debug.Log("!! lvlComplete ===============");
		Constants.isLevelComplete = true;
		// The game-over flag is cleared so startTimer's end does not turn this win into a loss.
		Constants.isGameOver = false;
		PreferenceManager.setLevelStars (Constants.Selected_Level, Constants.StarsEarned);

        Invoke("DisableAllEnemies", 2f);
        if (playerWin)
        {
            playerWin.Play();
        }
		Invoke ("ResumeBgMusic", 3);
        Invoke("playermovementdisabled", 0.5f);

		// Add Earned cash by level completion Bonus + Earned by collecting cash along the way.
		int prevCash = PreferenceManager.getPlayerCash();
		// Cash pickups still in the scene are credited as a completion bonus on top of what was
		// collected.
		GameObject[] cashObjList =  GameObject.FindGameObjectsWithTag ("CashBonus");
		foreach (GameObject cashObj in cashObjList) {
			collectedCash += cashObj.GetComponent<Bonus>().value;;
		}
		PreferenceManager.setPlayerCash (prevCash + collectedCash);
		
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("SplashStart:MainMenuScreen:PlayButtonMainMenu:LevelScreen:Mission" + Constants.Selected_Level + ":Success");
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("Mission"+Constants.Selected_Level+":Success");

		SingeltonBase<GAManager>.Instance.LogProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Complete, "Castle", "MissionComplete", "Mission" + Constants.Selected_Level, 0);


        if (Constants.SelectedGameMode == Constants.GAME_MODE.ESCAPE)
        {
            // Progress advances only when the finished level is the newest unlocked one; replaying
            // an earlier level changes nothing.
            if (PreferenceManager.getEscapeLevel() == Constants.Selected_Level)
            {
                PreferenceManager.setEscapeLevel(PreferenceManager.getEscapeLevel() + 1);
            }
        }
        else if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
        {
            if (PreferenceManager.getRiotLevel() == Constants.Selected_Level)
            {
                PreferenceManager.setRiotLevel(PreferenceManager.getRiotLevel() + 1);
            }
        }
	
        Is_Escapelevel=true;
        Invoke("lvlCompleteFunctionality", 2f);

		GameObject go = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
		if (go != null) {
			// The joystick is locked so the player cannot move during the results sequence.
			go.GetComponent<Controller3DExample>().JamJoystick = true;
		}

	}

	public void OnMenuPressed(){
        Debug.Log("!! OnMenuPressed ===============");
		// Time scale is reset first in case the menu is opened from a paused or slowed game; the
		// coroutine runs on the HudScript_old component of this object, which must be present.
		Time.timeScale = 1;
		GameObject.FindGameObjectWithTag ("BackGroundMusic").GetComponent<AudioSource> ().volume = 0.69f;	
        Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;
		Methods.resumeGame ();
		GetComponent<HudScript_old>().StartCoroutine ("onMenuPressedRoutine");
	}

    public void setLevelOver()
    {
        levelOver = true;
    }

    public bool getLevelOver()
    {
        return levelOver;
    }

    public void DelayRateUs() {
        
        SingeltonBase<MainMenuManager>.Instance.onRateUs();
    }


    public void lvlCompleteFunctionality()
	{
        setLevelOver();

        // When the camera effect is enabled it replaces the level-up and rating prompts.
        if (cameraEffect != null && Constants.shouldRotateCamera){
			cameraEffect.SetActive(true);
		}else{
			// The level-up screen appears only when saved XP level is above the level held in
			// Constants, which is then brought up to date; level 0 skips it.
			if(Constants.level < PreferenceManager.getXP_LEVEL() && Constants.level != 0){
				MainMenuManager.Instance.LevelUp.gameObject.GetComponent<LevelUpScript>().ShowLevelUpScreen(PreferenceManager.getXP_LEVEL());
				Constants.level = PreferenceManager.getXP_LEVEL();
			}
			// Asks for a rating only on even levels from 4 on (4, 6, 8...) and only until the
			// player has rated.
			if(!PreferenceManager.HasRatedUs && Constants.Selected_Level>=4 && Constants.Selected_Level % 2 == 0)
			Invoke("DelayRateUs",1f);
		}


		// Tutorial levels record the finished level as the tutorial end, unless the saved value
		// already exceeds endTutorialLevel.
		if(Constants.Selected_Level <= Constants.endTutorialLevel){
			if(PreferenceManager.getEndTutorial() < Constants.endTutorialLevel + 1){
				PreferenceManager.setEndTutorial(Constants.Selected_Level);
			}
		}

		if (hitSprite) {
			hitSprite.gameObject.SetActive(false);
		}
			
			Constants.isGameOver = false;
			hudItems.SetActive (false);
			aim.SetActive (false);
			levelFailComplete.gameObject.SetActive (true);
			if (SoundManager.INSTANCE) {
				SoundManager.INSTANCE.StopSound(SoundManager.Sound.PANIC);
			}	

	}

	public void disableLvlComplete()
	{
		levelFailComplete.gameObject.SetActive (false);
		aim.SetActive(true);
	}

    public void ShowDistanceShot()
    {
		
	}
	public void ShowHeadShot()
	{
		headShot.SetActive (true);
		LeanTween.scale (headShot, new Vector2(1.2f, 1.2f), 0.5f).setOnComplete (onHeadTextShowComplete);

	}

	void onHeadTextShowComplete() {
		// The text hides as soon as the grow to 1.2 finishes, while the tween brings it back to
		// full size for the next headshot.
		LeanTween.scale (headShot, new Vector2(1f, 1.0f), 0.4f);
		headShot.SetActive (false);
	}

	public void onPause()
	{
        Debug.Log("!! onPause ===============");
		aim.SetActive(false);
        Methods.pauseGame();
		hudItems.SetActive(false);
		pausePanel.SetActive (true);
		if (hitSprite) {
			hitSprite.gameObject.SetActive(false);
		}
		if(GameItems){
			GameItems.SetActive(false);
		}
		// Every AudioSource in the scene is muted, with its volume saved so onPauseYes or
		// onPauseNo can restore it; both rely on this having run first.
		sounds = GameObject.FindObjectsOfType<AudioSource>();
		ActualVolumes = new float[sounds.Length];
		for(int i = 0; i < sounds.Length; i++){
			ActualVolumes[i] = sounds[i].volume;
			sounds[i].volume = 0;
		}

			transform.Find("Pause/PausePanel/ButtonLayout/Cancel").GetComponentInChildren<Text>().text = "菜单";
		// Random.Range with integers excludes 10, so values 0 to 9 give a 3-in-10 chance of the
		// Java call.
		if(UnityEngine.Random.Range(0, 10) < 3){
			AndroidJavaClass jClass = new AndroidJavaClass("org.roid.sharp.ILBridge");
			jClass.CallStatic("mediaLoadInter");
		}
	}

	public void OnSound()
	{
		bool status = PreferenceManager.getSoundStatus ();
		// The saved setting is flipped first, and the label then shows the new state.
		PreferenceManager.setSoundStatus(!status);
		status = !status;

		if (SoundText) {
			if(status){
				SoundText.text = "Sound/On";
			}else{
				SoundText.text = "Sound/Off";
			}
		}
	}

	private void SetSoundText() {
		bool status = PreferenceManager.getSoundStatus();
		if (SoundText) {
			if(status){
				SoundText.text = "Sound/On";
			}else{
				SoundText.text = "Sound/Off";
			}
		}
	}


	private void ShowAdd()
	{
        AdManager.ShowTapdaqAd();
	}

	public void onPauseYes()
	{
        Debug.Log("!! onPauseYes ========");
		SingeltonBase<MainMenuManager>.Instance.playClickSound ();
		// Sources destroyed since the pause are skipped; the rest get their saved volumes back
		// before the menu scene loads.
		for(int i = 0; i < sounds.Length; i++){
			if(sounds[i] != null){
				sounds[i].volume = ActualVolumes[i];
			}
		}

        
		Constants.MenuFromPause = true;
		// Promo tapdaq add
		if(Constants.shouldShowPromoWeapon && !Constants.hasPlayedWithPromo){
			Constants.hasPlayedWithPromo = true;
        }
		Methods.resumeGame(); 
		SwitchScreenScript.Target = "Menu";
		Application.LoadLevel ("LoadingScene");

		Constants.isFromGame = true;
		SingeltonBase<MainMenuManager>.Instance.LoadMenuItems ();
		// A 5-in-10 chance, as Random.Range(0, 10) yields 0 to 9.
		if(UnityEngine.Random.Range(0, 10) < 5){
			AndroidJavaClass jClass = new AndroidJavaClass("org.roid.sharp.ILBridge");
			jClass.CallStatic("mediaLoadInter");
		}
    }

	public void onPauseNo()
	{
        Debug.Log("!! HudScript onPauseNo ==============");
		SingeltonBase<MainMenuManager>.Instance.playClickSound();
		// The crosshair returns only when the zoom scope is closed, since the scope provides its
		// own aim.
		if (!zoomScope.activeSelf) {
			aim.SetActive(true);
		}
        Methods.resumeGame(); 
		if(GameItems){
			GameItems.SetActive(true);
		}
		hudItems.SetActive(true);
		pausePanel.SetActive(false);
		for(int i = 0; i < sounds.Length; i++){
			if(sounds[i] != null){
				sounds[i].volume = ActualVolumes[i];
			}
		}
	}

	public void ToggleToSquadMember1(){
		// Shows only the chosen member's icon, brings back the button hidden by the previous
		// choice, then hides this member's button so it cannot be chosen twice.
		_squadSwitcher.ToggleToSquadMember1 ();
		foreach (RectTransform icon in _squadIcons) {
			icon.gameObject.SetActive(false);
		}
		_squadIcons [0].gameObject.SetActive (true);
		if (_disabledButton) {
			_disabledButton.SetActive(true);
		}
		_disabledButton = _squadButtons [0].gameObject;
		_disabledButton.SetActive (false);
	}


	public void ToggleToSquadMember2(){
		_squadSwitcher.ToggleToSquadMember2 ();
		foreach (RectTransform icon in _squadIcons) {
			icon.gameObject.SetActive(false);
		}
		_squadIcons [1].gameObject.SetActive (true);
		if (_disabledButton) {
			_disabledButton.SetActive(true);
		}
		_disabledButton = _squadButtons [1].gameObject;
		_disabledButton.SetActive (false);
	}

	public void ToggleToSquadMember3(){
		_squadSwitcher.ToggleToSquadMember3 ();
		foreach (RectTransform icon in _squadIcons) {
			icon.gameObject.SetActive(false);
		}
		_squadIcons [2].gameObject.SetActive (true);
		if (_disabledButton) {
			_disabledButton.SetActive(true);
		}
		_disabledButton = _squadButtons [2].gameObject;
		_disabledButton.SetActive (false);
	}

	public void ToggleToSquadMember4(){
		_squadSwitcher.ToggleToSquadMember4 ();
		foreach (RectTransform icon in _squadIcons) {
			icon.gameObject.SetActive(false);
		}
		_squadIcons [3].gameObject.SetActive (true);
		if (_disabledButton) {
			_disabledButton.SetActive(true);
		}
		_disabledButton = _squadButtons [3].gameObject;
		_disabledButton.SetActive (false);
	}

    #region TESTCODE
    /// <summary>
    /// Logs each child, then recurses into it, so the whole hierarchy below parent is walked depth
    /// first.
    /// </summary>
    void OnShowChild(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Debug.Log("!!父对象的名字是" + parent.name + "子对象的名字是" + parent.GetChild(i).name);
            OnShowChild(parent.GetChild(i));
        }
    }

    void OnShowText()
    {
        Text[] texts = transform.GetComponentsInChildren<Text>();
        for (int i = 0; i < texts.Length; i++)
        {
            Debug.Log("!!字体父对象的名字是："+ texts[i].transform.parent.name+
                "字体的名字是："+texts[i].transform.name+"字体是"+texts[i].text);
        }
    }
    void OnShowText1(Transform transform)
    {
        Text[] texts = transform.GetComponentsInChildren<Text>();
        for (int i = 0; i < texts.Length; i++)
        {
            Debug.Log("!!字体父对象的名字是：" + texts[i].transform.parent.name +
                "字体的名字是：" + texts[i].transform.name + "字体是" + texts[i].text);
        }
    }
    #endregion

    public void punch()
	{
        // Attack buttons do nothing while Constants.enableControls is false.
        if (Constants.enableControls)
        {
            attackAnimationEventReceiver.startPunching();
        }
	}
	
    public void superMove()
    {
        if (Constants.enableControls)
        {
            attackAnimationEventReceiver.startSuperMove();
        }
    }

	public void UseAxe()
	{
        if (Constants.enableControls)
        {
            attackAnimationEventReceiver.useAxe();
        }
	}

	public void TestTourch(){
		GameObject go = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER);
		Animator holdTourchAnim = null;
		if (go) {
			holdTourchAnim = go.GetComponent<Animator>();
		}

		if (holdTourchAnim) {
			// Toggles the torch object and the holding animation together;
			// Constants.isUsingOtherComponent is set to the opposite of the torch state.
			if(Constants.isTourchUsing){
				Constants.isTourchUsing = false;
				go.GetComponent<Controller3DExample>().Torch.SetActive(false);
				
				Constants.isUsingOtherComponent = true;
				
				holdTourchAnim.SetBool("isHoldingTourch", false);
			}else{
				Constants.isTourchUsing = true;
				
				holdTourchAnim.SetBool("isHoldingTourch", true);
				
				Constants.isUsingOtherComponent = false;
				
				go.GetComponent<Controller3DExample>().Torch.SetActive(true);
			}
		}
	}

	public void kick()
	{
		if (Constants.enableControls) {
			attackAnimationEventReceiver.startKicking ();
		}
	}

	public void Climbing()
	{
		// On level 2, before the climb tutorial is saved as done, climbing begins tutorial step 1.
		if (Constants.Selected_Level == 2 && (PreferenceManager.getClimbTutorial() == 0)) {
			tutorialScripts.climbStep = 1;
		}
		GameObject go = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER);
		if (go) {
			go.GetComponent<AttackAnimationEventReciever>().startClimbing ();;
		}
	}
	
	public void ClimbDown()
	{
		GameObject go = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER);
		// During the level 2 climb tutorial, climbing down works only at step 3 and moves it to
		// step 4; outside it, climbing down always works when the player exists.
		if (Constants.Selected_Level == 2 && (PreferenceManager.getClimbTutorial() == 0)) {
			if (go && tutorialScripts.climbStep == 3) {
				go.GetComponent<AttackAnimationEventReciever>().climbDown();
				tutorialScripts.climbStep = 4;
			}
		} else {
			if (go) {
				go.GetComponent<AttackAnimationEventReciever>().climbDown();
			}
		}
	}
	
	public int getCurrentLevel()
	{
		return Constants.Selected_Level;
	}

	IEnumerator showBeginScreen()
	{
        Debug.Log("!! showBeginScreen ========");

        yield return new WaitForSeconds(0.5f); 
		// Polls every 0.1 s until the mission start flag is set and, on the cinematic level, until
		// Constants.Cinematics has been cleared.
		while(!Constants.startMission || waitForCinematics)
		{
			if(!Constants.Cinematics)
			{
				waitForCinematics = false;
			}

			yield return new WaitForSeconds(0.1f);
		}

		// The start flag is consumed so a later mission waits for its own start.
		Constants.startMission = false;
		timeToComplete = Constants.timeToCompleteLevel;
		Debug.Log("!! ========== 1111==="+Constants.Selected_Level);
		// Levels above 3 also show title, target, intel and win and fail messages; levels 1 to 3
		// show only the typed objective.
		if (Constants.Selected_Level > 3)
		{
			missionTitle.text = Constants.MissionTitle;
			Debug.Log("!! ==========222==="+missionTitle.text);
            Objective.text = Constants.Objective;
			StartCoroutine(TextTyper (Constants.Objective, Objective, 0.1f));
			if (Target) {
				Target.text = Constants.Target;
			}
			if (Intel) {
				Intel.text = Constants.Intel;
			}
			WinMsg.text = Constants.WinMessage;
			FailMsg.text = Constants.FailMessage;
		}
		else
		{
			Objective.text = Constants.Objective;
			StartCoroutine(TextTyper(Constants.Objective, Objective, 0.1f));
		}

        beginScreen.InAnimation();
	}

}
