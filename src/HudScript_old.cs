/*
 * Drives the in-level heads-up display and the flow around one mission: it shows the mission
 * screen first, starts the countdown and progress timers once the player continues, tracks
 * picked-up cash, and on death or completion freezes enemies, plays effects and tweens in the
 * win/fail panel. Most shared state lives in static Constants fields (pause, game-over and
 * level-complete flags, selected level and mode) and in PreferenceManager, so other scripts read
 * what this one sets. Scene changes run in coroutines that show an ad, wait one physics step, then
 * load a scene, with energy checked before replaying. Several steps are chained by name through
 * Invoke and StartCoroutine strings, so renaming those methods breaks the chain without a compile
 * error.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

//<summary>
//Handles the updation of values({cash, lives, power etc}), texts and progress bar at the top(HUD) of screen
//</summary>
public class HudScript_old : MonoBehaviour
{

    /// <summary>
    /// Length of the mission countdown in seconds; startTimer copies it into TimeToComplete_Timer,
    /// and TimerProgress derives its drain rate from it.
    /// </summary>
    public int timeToComplete = 60;
    /// <summary>
    /// Seconds left on the countdown, decremented once per second by startTimer, raised by
    /// onTimePicked and set to 300 on revive.
    /// </summary>
    private int TimeToComplete_Timer;
    /// <summary>
    /// Fraction of the progress value drained per second, e.g. timeToComplete 60 gives 1/60, so the
    /// value runs from 1 to 0 in 60 seconds.
    /// </summary>
    private float rate;
    /// <summary>
    /// Progress value that TimerProgress moves from 1 toward 0.
    /// </summary>
    private float i_timerBar;
    /// <summary>
    /// Forwarded by ShowLevelCompleteFailScreen into showLvlCompleteAfterDelay.
    /// </summary>
    public bool Is_Escapelevel = false;

 
    public GameObject pauseBtn;
 
    /// <summary>
    /// Both meshes are hidden and shown in turn by Wait_Blinker.
    /// </summary>
    public SkinnedMeshRenderer person_cap_mesh;
    public SkinnedMeshRenderer person_body_mesh;
    bool reviveloadflag;

    /// <summary>
    /// Set when gameplay actually begins; pausing and restoring the HUD after resume both require
    /// it.
    /// </summary>
    public bool missionStarted = false;
    public GameObject PropPositions;
    public GameObject CriticalShot;
    public AudioSource FollowMe;
    public GameObject cameraEffect;
    public GameObject cameraEffect2;
    public TextMesh timerText;

    public AudioSource playerWin;
    public AudioSource playerLoose;
    public AudioSource BGMusic;
    public GameObject KickButton;
    public GameObject SuperMove;

    public static event Action OnRefillBtnPressed;

    public GameObject timepanel;
    /// <summary>
    /// Gets the player gameobject that you are playing with.
    /// </summary>
    /// 
    public GameObject player;
    /// <summary>
    /// Current cash of the player
    /// </summary>
    public TextMesh txtCash;
    /// <summary>
    /// Coins that is used as currency in-game for buying stuff and other things
    /// </summary>
    public TextMesh txtCoin;

    public TextMesh txtLvl;
    public TextMesh txtEnemyCount;
    public TextMesh txtEscapeCount;

    public TextMesh missionDetail;
    public TextMesh missionDetail1;
    // references to hud items - start

    public GameObject HealthBar;

    public GameObject PowerBar;
    public GameObject levelFailComplete;
    public GameObject hudItems;
    public GameObject gameItems;
    private float currentPower;
    public AudioSource plusBtnSound;
    public StickManSpawnManager spawnManager;


    /// <summary>
    /// This variable holds the value of the cash that is picked up on the current level
    /// </summary>
    int collectedCash;


    /// <summary>
    /// This class moves these panels to position 0 to bring them in and to position 1 to dismiss
    /// them.
    /// </summary>
    public AnimateTweenUsingPositionArray RateUs;
    public AnimateTweenUsingPositionArray LevelUp;
    public AnimateTweenUsingPositionArray MissionScreen;
    public AnimateTweenUsingPositionArray EquipPanel;
    public AnimateTweenUsingPositionArray pausePanel_;
    public TextMesh levelUpScreenVal;
    public AudioSource levelUpSound;
    public bool GameCompleteEarned = false;
   
    public GameObject fistbutton;
    /// <summary>
    /// One-way flag set by both the fail and the complete coroutines; nothing here clears it.
    /// </summary>
    private bool levelOver = false;
    public GameObject GunBuuton;
    public string zoneId;

    public GameObject[] showEnemyLevels;
    public GameObject cam;
    public GameObject camTarget;
    public GameObject camReset;
    public GameObject fireButtons;
    /// <summary>
    /// Loop condition for RotateCamToBack; it is put back to true after the loop so the next run
    /// rotates again.
    /// </summary>
    bool lerpCoBool = true;
    bool lockBool = true;
    #region public methods
    /// <summary>
    /// Only ever sets the flag; there is no way back to false from this class.
    /// </summary>
    public void setLevelOver()
    {
        levelOver = true;
    }

    public bool getLevelOver()
    {
        return levelOver;
    }
    #endregion

    void Awake()
    {
      

    }

    //To make sure you level you are on is what you are playing after restrart or next
    public int getCurrentLevel()
    {

        // Reads the static selection, so a restart or next-level load reports the level that was
        // actually chosen.
        return Constants.Selected_Level;
    }



    /// <summary>
    /// Resets the static per-level flags each time the HUD is enabled, since those statics outlive
    /// the scene.
    /// </summary>
    void OnEnable()
    {
        Debug.Log( "!! HudScript_old OnEnable =======" );

        Constants.IsGamePause = false;
		Constants.isLevelComplete = false;

        // Level 4 starts with its doors released.
        if (Constants.Selected_Level == 4)
        {
            UnlockLevel4doors();
        }

        if (Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL)
            timepanel.SetActive(false);

        if (PreferenceManager.getSuperMovetutorial() == 1)
            SuperMove.SetActive(true);

        // Subscription to the static game-over event; OnDisable removes it so a disabled or
        // destroyed HUD is not called.
        PlayerScript_old.OnGameOver += gameOver;

        AdManager.LoadMopub();

		Constants.cashcollected = 0;
        Constants.lastSurvKilled = 0;
        // isGameOver starts true; startTimer only fails the level on expiry while it is still
        // true, and showLvlCompleteAfterDelay sets it false so a timer running out after a win
        // does nothing.
        Constants.isGameOver = true;
    }

    private void UnlockLevel4doors()
    {
        // Clearing the constraints hands the doors over to physics so they can swing or fall.
        GameObject[] doors = GameObject.FindGameObjectsWithTag("Level4Door");

        foreach (GameObject door in doors)
        {
            door.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }
    }

    void OnDisable()
    { 
        PlayerScript_old.OnGameOver -= gameOver;
    }

    // Use this for initialization
    void Start()
    {
        // Shows zero cash, hides the HUD and brings in the mission screen; the HUD returns only
        // after continue is pressed.
        UpdateCash();
        hudItems.SetActive(false);
        MissionScreen.MoveToPostion(0,false,0);
        Constants.isContinuePressed = false;
    }

    public void onCashPicked(int val)
    {
        // collectedCash belongs to this level, while Constants.cashcollected is the static running
        // total reset in OnEnable.
        collectedCash += val;
		Constants.cashcollected += val;
		// Each time the total lands exactly on a multiple of 10 the fire rate drops by 0.1 while
		// above 0.2: pickups of 5 reach 10 and trigger it, but going from 9 to 12 skips it.
		if (Constants.cashcollected%10 == 0 && Constants.gunFireRate > 0.2) {
			Constants.gunFireRate -= 0.1f;
		}
        UpdateCash();

    }

    public void onHealthPicked(int val)
    {
        
        // Looks up the player by tag on every call, so a player-tagged object must exist.
        HealthController playerHealthController = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).GetComponent<HealthController>();
        if (playerHealthController != null)
        {
            // No healing at zero health or at full health; otherwise the whole val is added, so 90
            // of 100 plus 25 gives 115.
            if (playerHealthController.health != 0 && playerHealthController.health < playerHealthController.TotalHealth)
            {
                playerHealthController.health += val;
            }

            updateHealthBar(playerHealthController.health / playerHealthController.TotalHealth);
        }
    }


    public void onTimePicked(int val)
    {
        // Adds seconds and recomputes the rate from the new remaining time: 20 left plus 10 gives
        // rate 1/30, so the remaining progress drains over 30 seconds.
        TimeToComplete_Timer += val;
        rate = 1.0f / (TimeToComplete_Timer * 1f);
    }

    public void onPlayerHit(float health, float MaxHealth)
    {
        
        // Updates the bar first, then at zero or below fails the level and, in survival mode,
        // stores the kill count and raises the best score if beaten.
        updateHealthBar(health / MaxHealth);

        if (health <= 0)
        {
            gameOver();
            if (Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL)
            {
                PreferenceManager.setSurvLast(Constants.lastSurvKilled);

                if (PreferenceManager.getSurvLast() > PreferenceManager.getSurvivalMax())
                {
                    PreferenceManager.setSurvivalMax(PreferenceManager.getSurvLast());
                }
            }
        }
    }

    IEnumerator startTimer()
    {
        // The loop includes zero, so 60 shows 01:00 down to 00:00 over 61 ticks; 75 would first
        // show 01:15.
        TimeToComplete_Timer = timeToComplete;

        while (TimeToComplete_Timer >= 0)
        {
            int minutes = TimeToComplete_Timer / 60;
            int seconds = TimeToComplete_Timer % 60;
            timerText.text = minutes.ToString("00") + ":" + seconds.ToString("00");
            TimeToComplete_Timer--;
            
            yield return new WaitForSeconds(1);
        }

        // Fails the level on timeout only if no win has cleared isGameOver and the player is not
        // already dead.
        if (Constants.isGameOver && !player.GetComponent<Controller3DExample>().isDead)
            gameOver();
    }


    /// <summary>
    /// Drains the progress value by deltaTime times rate every frame until it reaches zero.
    /// </summary>
    IEnumerator TimerProgress()
    {

        rate = 1.0f / (timeToComplete * 1f);
        i_timerBar = 1.0f;

        while (i_timerBar > 0f)
        {
            i_timerBar -= Time.deltaTime * rate;
            
            yield return 0;
        }
    }

    #region Controls 

    public void updateHUD()
    {
    }

    /// <summary>
    /// Ignored before the mission starts; the HUD hides and the panel moves in at once, and the
    /// pause itself is applied 0.9 seconds later.
    /// </summary>
    public void OnPausePressed()
    {
        if (missionStarted)
        {
            Constants.IsGamePause = true;
            hudItems.SetActive(false);
            pausePanel_.MoveToPostion(0, false, 0f);
            StartCoroutine(GamePauseCoroutine());
        }
    }

    IEnumerator GamePauseCoroutine()
    {
        yield return new WaitForSeconds(0.9f);

            Methods.pauseGame();
    }

    IEnumerator GameResumeCoroutine()
    {
        yield return new WaitForSeconds(0.9f);

        if (missionStarted)
            hudItems.SetActive(true);
    }

    /// <summary>
    /// Resumes immediately, but the HUD reappears only after 0.9 seconds and only if the mission
    /// had started.
    /// </summary>
    public void OnResumePressed()
    {
        Constants.IsGamePause = false;
        if (pausePanel_ != null)
            pausePanel_.MoveToPostion(1);
        StartCoroutine(GameResumeCoroutine());
        Methods.resumeGame();
    }

    /// <summary>
    /// Ignored while an ad is showing; restores time scale and music volume and sets the mode back
    /// to escape before leaving.
    /// </summary>
    public void OnMenuPressed()
    {
        if (LevelWinFail_old.isAdshowing)
            return;
        resetTimeScale();
        
        GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 0.69f;
        Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;
        Methods.resumeGame();

        // Started by name so it can be matched by the string form of StopCoroutine.
        StartCoroutine("onMenuPressedRoutine");
    }

    private void hideWinFail()
    {
    }

    IEnumerator onMenuPressedRoutine()
    {
        hideWinFail();
        showAd();
        // One fixed-update step passes between showing the ad and loading the next scene.
        yield return new WaitForFixedUpdate();
        // A promo retry flag is consumed here and recorded as used.
        if (Constants.retryWithPromoTank)
        {
            Constants.retryWithPromoTank = false;
            Constants.hasPlayedWithPromo = true;
        }
        SwitchScreenScript.Target = "Menu";
        Application.LoadLevel("LoadingScene");
    }

    public void onNextPressed()
    {
        if (LevelWinFail_old.isAdshowing)
            return;
        resetTimeScale();
        
        GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 0.69f;
        Methods.resumeGame();

        // Level 0 returns to the menu instead of advancing.
        if (Constants.Selected_Level == 0)
        {
            StartCoroutine("onMenuPressedRoutine");
        }
        else
        {
            StartCoroutine("onNextPressedRoutine");
        }
    }

    IEnumerator onNextPressedRoutine()
    {
        hideWinFail();
        yield return new WaitForEndOfFrame();


        showAd();

        yield return new WaitForFixedUpdate();

        // The level is advanced before the energy check, so with too little energy the player goes
        // to the menu with the next level already selected.
        Constants.Selected_Level++;
        SingeltonBase<GAManager>.Instance.LogDesignEvent("MissionComplete:Continue");
        // Energy is spent only when enough is available; riot mode loads its own scene, other
        // modes go through the loading scene.
        if (EnergyManager.HasEnoughEnergyToPlay())
        {
            EnergyManager.UseEnergy();
            if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
                Application.LoadLevel("hintMode");
            else
                Application.LoadLevel("LoadingScene");
        }
        else {
            SwitchScreenScript.Target = "Menu";
            Application.LoadLevel("LoadingScene");
        }
    }

    void showAd()
    {
        AdManager.ShowMopub();
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Shows only the cash picked up in this level, not the stored total.
    /// </summary>
    private void UpdateCash()
    {
        Methods.UpdateText(txtCash, collectedCash.ToString());
    }

    public void updateHealthBar(float hp)
    {
    }

    /// <summary>
    /// Reached from the player's game-over event, from onPlayerHit and from timer expiry.
    /// StopCoroutine with a string only stops coroutines started by that string, which is how
    /// startTimer is started everywhere here.
    /// </summary>
    public void gameOver()
    {
        Methods.resumeGame();
        StopCoroutine("startTimer");
        
        playerLoose.Play();
        // Music volume comes back after 5 seconds and movement is disabled after half a second,
        // both by name.
        Invoke("ResumeBgMusic", 5);

        StartCoroutine(showGameoverAfterDelay());
        Invoke("playermovementdisabled", 0.5f);
    }

    private void showGameoverAfterDelay2()
    {
        StartCoroutine(showGameoverAfterDelay());
    }

    IEnumerator showGameoverAfterDelay()
    {
        // Every enemy gets hudOverride set, loses alert and ends its attack; OnRevivePressed
        // clears hudOverride again.
        var enemies_ = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);

        for (int i = 0; i < enemies_.Length; i++)
        {
            enemies_[i].GetComponent<AIController>().hudOverride = true;
            enemies_[i].GetComponent<AIController>().isAlert = false;
            enemies_[i].GetComponent<AIController>().OnAttackEnd();
        }
        setLevelOver();

        Constants.isGameOver = true;
        hudItems.SetActive(false);
       
        if (cameraEffect2 != null)
        {
            cameraEffect2.transform.parent = null;
            // Slow motion at 0.2 also stretches the scaled WaitForSeconds below, so each 0.1
            // second wait lasts about half a real second; resetTimeScale runs when the spin tween
            // completes.
            Time.timeScale = 0.2f;

            cameraEffect2.SetActive(true);
            LeanTween.rotateY(cameraEffect2, -500, 1f).onComplete += resetTimeScale;

            yield return new WaitForSeconds(0.1f);
        }

        yield return new WaitForSeconds(0.1f);

        levelFailComplete.gameObject.SetActive(true);
        levelFailComplete.gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0, false, 0f);
        // Analytics events carry the level number, e.g. level 5 logs "Mission5:Fail".
        SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:LevelScreen:Mission" + Constants.Selected_Level + ":" + "Fail");
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":Fail");
        SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "Castle", "MissionFail", "Mission" + Constants.Selected_Level);
    }

    /// <summary>
    /// Same guard and resets as the menu path, but time scale is set directly.
    /// </summary>
    private void onRetryPressed()
    {
        if (LevelWinFail_old.isAdshowing)
            return;
        Time.timeScale = 1.0f;
       
        GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 0.69f;
        Methods.resumeGame();

        StartCoroutine("onRetryPressedRoutine");
    }

    IEnumerator onRetryPressedRoutine()
    {
        hideWinFail();
        showAd();
        yield return new WaitForFixedUpdate();
        Constants.isLevelComplete = false;

        // A promo retry returns to the menu instead of replaying.
        if (Constants.retryWithPromoTank)
        {
            Constants.retryWithPromoTank = false;
            Constants.hasPlayedWithPromo = true;
            SwitchScreenScript.Target = "Menu";
            Application.LoadLevel("LoadingScene");
        }
        else
        {
            // Non-riot retries load the mission scene directly, unlike the next-level path which
            // goes through the loading scene.
            if (EnergyManager.HasEnoughEnergyToPlay())
            {
                EnergyManager.UseEnergy();
                if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
                    Application.LoadLevel("hintMode");
                else
                    Application.LoadLevel("IslandSurvivalEscape");
            }
            else
            {
                SwitchScreenScript.Target = "Menu";
                Application.LoadLevel("LoadingScene");
            }
        }
    }

    #endregion

    public void setMissionDetailText(string txt)
    {
        Methods.UpdateText(missionDetail, txt);
        // Second line reads "Night" plus the level, e.g. level 7 gives "Night  7" with two spaces.
        Methods.UpdateText(missionDetail1, "Night  "+ Constants.Selected_Level);
    }

    public void onMissionContinuePressed()
    {
        Constants.isLevelComplete = false;
        // Picks the camera target whose object name equals the level number, e.g. level 6 matches
        // an object named "6"; the last match wins and with none camTarget keeps its previous
        // value.
        for (int i = 0; i < showEnemyLevels.Length; i++)
        {
            if (showEnemyLevels[i].name == Constants.Selected_Level.ToString())
            {
                camTarget = showEnemyLevels[i];
            }
        }
            // Three paths: the zombieRotate level runs the caveman camera tour, levels 6 and 8 run
            // the zombie tour, and all others start at once; both tours end in MissionStart.
            if (Constants.Selected_Level == Constants.zombieRotate)
        {
            MissionScreen.MoveToPostion(1, false, 0);
            
            Invoke("Delay", 1);

          }
        
        else if (Constants.Selected_Level == 6 || Constants.Selected_Level == 8)
        {
            MissionScreen.MoveToPostion(1, false, 0);
            Invoke("ShowZombies", 1);
        }

        else
        {
            missionStarted = true;
            Constants.isContinuePressed = true;
            MissionScreen.MoveToPostion(1, false, 0);
            hudItems.SetActive(true);

            // The pause button stays hidden on a tutorial level until that tutorial's preference
            // is 1; only the first matching branch of the chain is tested.
            if (Constants.Selected_Level == Constants.MovementTutorial && PreferenceManager.getMovementtutorial() != 1)
                pauseBtn.SetActive(false);

            else if (Constants.Selected_Level == Constants.fightTutorialLevel && PreferenceManager.getFighttutorial() != 1)
                pauseBtn.SetActive(false);

            else if (Constants.Selected_Level == 3 && PreferenceManager.GetFireExtinguisherTutorial() != 1)
                pauseBtn.SetActive(false);

            else if (Constants.Selected_Level == 4 && PreferenceManager.getcarttutorial() != 1)
                pauseBtn.SetActive(false);

            else if (Constants.Selected_Level == Constants.superMoveTutorial && PreferenceManager.getSuperMovetutorial() != 1)
                pauseBtn.SetActive(false);

            if (Constants.Selected_Level == 3)
                Constants.showTruck = true;

            // Enemies are enabled before the two timers start, by name so they can later be
            // stopped by name.
            spawnManager.EnableEnemiesAndKids();
             
            

            StartCoroutine("TimerProgress");

            StartCoroutine("startTimer");
        }
    }

    /// <summary>
    /// Follow is disabled so it does not fight the tween; the camera moves for 4 seconds, resets at
    /// 5 seconds, and the mission starts 3 seconds after that.
    /// </summary>
    void ShowZombies()
    {
        cam.GetComponent<Follow>().enabled = false;
        cam.gameObject.transform.LookAt(camTarget.transform);
        cam.gameObject.transform.localEulerAngles = camTarget.transform.localEulerAngles;
        iTween.MoveTo(cam.gameObject, iTween.Hash("position", camTarget.transform.localPosition, "time", 4));
        Invoke("ZombieCamReset", 5f);
    }
    void ZombieCamReset()
    {
        // Rotation snaps to the reset pose at once while position tweens over 4 seconds.
        iTween.MoveTo(cam.gameObject, iTween.Hash("position",camReset.transform.position, "time", 4));
        cam.gameObject.transform.localEulerAngles= camReset.transform.localEulerAngles;
        Invoke("MissionStart", 3f);
    }
    void Delay()
    {
        // Starts the caveman tour: look at the target, move for 3 seconds, then spin and return.
        cam.GetComponent<Follow>().enabled = false;
        cam.gameObject.transform.LookAt(camTarget.transform);
        ShowCavemanDance();
       
    }

    public void ShowCavemanDance()
    {
        iTween.MoveTo(cam.gameObject, iTween.Hash("position", camTarget.transform.localPosition, "time", 3));
        StartCoroutine(ShowCaveAround());
    }
    public IEnumerator ShowCaveAround()
    {
        yield return new WaitForSeconds(2f);
        // Turns 1 degree per frame for 200 frames, 200 degrees in all, so the time depends on
        // frame rate: about 3.3 seconds at 60 fps.
        for (int i =0; i < 200; i++)
        {
            cam.transform.Rotate(Vector3.up * 1);
                yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(1f);
        CamReset();
    }
    public void CamReset()
    {
        iTween.MoveTo(cam.gameObject, iTween.Hash("position", camReset.transform.position, "time", 3));
        StartCoroutine(RotateCamToBack());
    }

    /// <summary>
    /// Eases yaw toward 190 by a deltaTime fraction of the gap each frame and stops within 189 to
    /// 191. From 100 at 60 fps the first frame moves about 1.5 degrees, and closing to within one
    /// degree takes roughly 270 frames, about 4.5 seconds.
    /// </summary>
    IEnumerator RotateCamToBack()
    {
        
            while (lerpCoBool)
            {
                Vector3 eulerYValue = cam.transform.eulerAngles;
                eulerYValue = new Vector3( eulerYValue.x,Mathf.LerpAngle(eulerYValue.y, 190, Time.deltaTime), eulerYValue.z);
                cam.transform.eulerAngles = eulerYValue;
                Vector3 clampInbetween = cam.transform.eulerAngles;
           
                if (clampInbetween.y >= 189)
                {
                    if (cam.transform.eulerAngles.y <= 191)
                    {
                        lerpCoBool = false;
                    }
                }
               yield return new WaitForEndOfFrame();
            }
        lerpCoBool = true;
        yield return new WaitForSeconds(1);
        MissionStart();
        

    }

    /// <summary>
    /// Does the same as the direct start in onMissionContinuePressed, but also re-enables Follow
    /// and does not set showTruck.
    /// </summary>
    public void MissionStart()
    {
        cam.GetComponent<Follow>().enabled = true;
        missionStarted = true;
        Constants.isContinuePressed = true;
        hudItems.SetActive(true);


        if (Constants.Selected_Level == Constants.MovementTutorial && PreferenceManager.getMovementtutorial() != 1)
            pauseBtn.SetActive(false);

        else if (Constants.Selected_Level == Constants.fightTutorialLevel && PreferenceManager.getFighttutorial() != 1)
            pauseBtn.SetActive(false);

        else if (Constants.Selected_Level == 3 && PreferenceManager.GetFireExtinguisherTutorial() != 1)
            pauseBtn.SetActive(false);

        else if (Constants.Selected_Level == 4 && PreferenceManager.getcarttutorial() != 1)
            pauseBtn.SetActive(false);

        else if (Constants.Selected_Level == Constants.superMoveTutorial && PreferenceManager.getSuperMovetutorial() != 1)
            pauseBtn.SetActive(false);

        spawnManager.EnableEnemiesAndKids();

        StartCoroutine("TimerProgress");

        StartCoroutine("startTimer");

    }

    public void playfollowme()
    {
        Methods.playSound(FollowMe);
    }

    /// <summary>
    /// Disables the controller and zeroes the Translate parameter so the character stops animating
    /// movement.
    /// </summary>
    public void playermovementdisabled()
    {
        player.GetComponent<Controller3DExample>().enabled = false;
      
        player.GetComponent<Animator>().SetFloat("Translate", 0);
      

    }

    public void DisableAllEnemies()
    {
        // Runs 2 seconds after completion on objects tagged EnemyTank; the tag search only finds
        // active objects.
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("EnemyTank");

        foreach (GameObject enemy in enemies)
        {
            enemy.SetActive(false);
        }
    }

    /// <summary>
    /// Saves stars, schedules enemy removal, sound and movement lock, and banks cash before showing
    /// the result.
    /// </summary>
    public void lvlComplete(bool isescapelevel)
    {

        Constants.isLevelComplete = true;

        PreferenceManager.setLevelStars(Constants.Selected_Level, Constants.StarsEarned);

        Invoke("DisableAllEnemies", 2f);
        
        playerWin.Play();
        Invoke("ResumeBgMusic", 3.0f);
        Invoke("playermovementdisabled", 0.5f);

        //Dynamically collect all Cash covered in the level and transfer to PlayerCash
        int cashprev = PreferenceManager.getPlayerCash();
        // Cash bonuses still in the scene are counted as earned: 30 collected plus two remaining
        // bonuses worth 10 and 5 adds 45 to the stored cash.
        GameObject[] cashBonuses = GameObject.FindGameObjectsWithTag("CashBonus");

        foreach (GameObject cashBonus in cashBonuses)
        {
            collectedCash += cashBonus.GetComponent<Bonus>().value;

        }

        PreferenceManager.setPlayerCash(cashprev + collectedCash);
        SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:LevelScreen:Mission" + Constants.Selected_Level + ":" + "Success");
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":Success");
        SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "Castle", "MissionComplete", "Mission" + Constants.Selected_Level);

        if (Constants.SelectedGameMode == Constants.GAME_MODE.ESCAPE)
        {

            // Progress advances only when the player finishes the highest unlocked level;
            // replaying an earlier one changes nothing.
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
        StartCoroutine(showLvlCompleteAfterDelay(isescapelevel));
    }

    public void ShowLevelCompleteFailScreen()
    {
        StartCoroutine(showLvlCompleteAfterDelay(Is_Escapelevel));
    }

    /// <summary>
    /// Clearing isGameOver stops a later timer expiry from failing the level. With the camera
    /// effect, rotateCamera handles level-up and the panel and this coroutine ends early; otherwise
    /// it waits a second and hands off to the HudScript on the Hud-tagged object.
    /// </summary>
    IEnumerator showLvlCompleteAfterDelay(bool isescapelevel)
    {

        setLevelOver();

        Constants.isGameOver = false;
        hudItems.SetActive(false);
        if (cameraEffect != null && Constants.shouldRotateCamera)
        {
            cameraEffect.SetActive(true);
            RotateCameraInvoker();

            yield return new WaitForSeconds(0.1f);

            player.GetComponent<Animator>().SetInteger("State", 20);
            yield break;
        }

        yield return new WaitForSeconds(1f);

        // Shows level-up only when the stored XP level is above the cached one and the cache is
        // not 0, then updates the cache so it is not shown twice.
        if (Constants.level < PreferenceManager.getXP_LEVEL() && Constants.level != 0)
        {
            ShowLevelUpScreen(PreferenceManager.getXP_LEVEL());
            Constants.level = PreferenceManager.getXP_LEVEL();
        }

        GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>().lvlCompleteFunctionality();
    }

    void resetTimeScale()
    {
        Time.timeScale = 1.0f;
    }

    void SlowZoom()
    {
        // Tilts the effect camera over half a second, then starts the rotation.
        LeanTween.rotateX(cameraEffect, 11.26f, 0.5f).onComplete += RotateCameraInvoker;
    }

    void RotateCameraInvoker()
    {
        StartCoroutine(rotateCamera());
    }

    IEnumerator rotateCamera()
    { 
        // At 0.2 time scale the scaled waits run five times longer: 0.1 becomes 0.5 real seconds
        // and 1 becomes 5. iTween RotateBy counts in full turns, so 0.6 is 216 degrees.
        Time.timeScale = 0.2f;

        iTween.RotateBy(cameraEffect, iTween.Hash("y", 0.6f, "time", 3f));
         
        yield return new WaitForSeconds(0.1f);

        if (Constants.level < PreferenceManager.getXP_LEVEL() && Constants.level != 0)
        {
            ShowLevelUpScreen(PreferenceManager.getXP_LEVEL());
            Constants.level = PreferenceManager.getXP_LEVEL();
        }

        yield return new WaitForSeconds(1f);

        levelFailComplete.gameObject.SetActive(true);
        levelFailComplete.gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0, false, 0f);
    }

    /// <summary>
    /// Unlike OnPausePressed, pauses at once, does not check missionStarted, and also hides the
    /// fire buttons.
    /// </summary>
    public void onBackPause()
    {
        Methods.pauseGame();

        hudItems.SetActive(false);
        pausePanel_.MoveToPostion(0, false, 0f);
        fireButtons.SetActive(false);
    }



    #region leveUp
    void OnLevelUpContinuePressed()
    {
        LevelUp.MoveToPostion(1, false, 0f, delegate ()
        {
        });
    }

    /// <summary>
    /// Refills energy and mutes the music; only when the player has not rated and the level is at
    /// least 3 does it play the sound, restore music after 5 seconds, show the rate panel and hide
    /// the win/fail panel.
    /// </summary>
    void ShowLevelUpScreen(int level)
    {
        levelUpScreenVal.text = level.ToString();
        LevelUp.MoveToPostion(0, false, 0f);
        EnergyManager.FillEnergy();



        GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 0;
        if (PreferenceManager.HasRatedUs == false && level >= 3)
        {
            Methods.playSound(levelUpSound);
            Invoke("ResumeBgMusic", 5);
            RateUs.MoveToPostion(0, false, 0f);

            levelFailComplete.SetActive(false);

        }
    }


    public void ResumeBgMusic()
    {
        GameObject backGroundMusic = GameObject.FindGameObjectWithTag("BackGroundMusic");
        // Does nothing if no object carries the music tag.
        if (backGroundMusic)
        backGroundMusic.GetComponent<AudioSource>().volume = 0.69f;
    }
    #endregion

    #region Rate Us

    void RateUsYES()
    {
        // Both yes and no mark the game as rated, so the prompt never returns; later only
        // dismisses it.
        PreferenceManager.HasRatedUs = true;
        Application.OpenURL("");
    }

    void RateUsNO()
    {
        PreferenceManager.HasRatedUs = true;
        RateUs.MoveToPostion(1, false, 0f);
    }

    void RateUsLATER()
    {
        RateUs.MoveToPostion(1, false, 0f);
    }
    #endregion

    #region Continue functionality
    /// <summary>
    /// Restores the player to 100 health; onPlayerHit with 100 of 100 only refreshes the bar
    /// because health is above zero.
    /// </summary>
    void OnRevivePressed()
    {
        hideWinFail();
        showAd();
        
        player.GetComponent<Animator>().SetInteger("State", 0);
        player.GetComponent<Animator>().SetTrigger("Revive");
        player.GetComponent<HealthController>().health = 100;
        onPlayerHit(100, 100);
        if (cameraEffect2 != null)
            cameraEffect2.SetActive(false);

        levelFailComplete.SetActive(false);

        hudItems.SetActive(true);
        player.GetComponent<Controller3DExample>().enabled = true;
        player.GetComponent<Controller3DExample>().ReLivePlayerAnim();
        player.GetComponent<Controller3DExample>().isDead = false;
        player.GetComponent<CharacterController>().enabled = true;

        var enemies_ = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);

        for (int i = 0; i < enemies_.Length; i++)
        {
            // Clearing hudOverride lets enemies act again after the fail freeze.
            enemies_[i].GetComponent<AIController>().hudOverride = false;
        }

        StopCoroutine("startTimer");

        StartCoroutine("startTimer");

        StopCoroutine("TimerProgress");

        StartCoroutine("TimerProgress");

        i_timerBar = 1.0f;
        TimeToComplete_Timer = 300;

        // The next ad is requested 10 seconds after revive.
        Invoke("loadAd", 10f);
    }

    void loadAd()
    {
        Debug.Log("!! HudScript_old loadAd =============");
        AdManager.LoadMopub();
    }

    void ShowReviveAd()
    {
    }
    

    void OpenJailDoors()
    {
        // Releases the doors to physics, then plays the sound on the object tagged JailDoorSound,
        // which must exist.
        GameObject[] doors = GameObject.FindGameObjectsWithTag("MainControlDoors");

        foreach (GameObject door in doors)
        {
            door.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }

        GameObject.FindGameObjectWithTag("JailDoorSound").GetComponent<AudioSource>().Play();
    }


    /// <summary>
    /// Five cycles of half a second hidden and half a second shown, about 5.1 seconds in all, with
    /// the character controller off throughout.
    /// </summary>
    IEnumerator Wait_Blinker()
    {
        yield return new WaitForSeconds(0.1f);
        int blinkFor = 5;

        player.GetComponent<CharacterController>().enabled = false;
        while (blinkFor > 0)
        {
            Debug.Log("Wait");
            person_body_mesh.enabled = false;
            person_cap_mesh.enabled = false;
            yield return new WaitForSeconds(0.5f);
            person_body_mesh.enabled = true;
            person_cap_mesh.enabled = true;
            yield return new WaitForSeconds(0.5f);
            blinkFor--;
        }
        player.GetComponent<CharacterController>().enabled = true;

    }

    void stopLaserBuzzSound()
    {
        // Stops the audio on every LaserFence-tagged object.
        GameObject[] laserArray = GameObject.FindGameObjectsWithTag("LaserFence");

        foreach (GameObject laser in laserArray)
        {
            laser.GetComponent<AudioSource>().Stop();
        }
    }
    #endregion
}
