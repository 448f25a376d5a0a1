/*
 * Runs the main menu. Start loads saved progress into the XP bar and currency labels, starts a
 * coroutine that refreshes the energy bar, and jumps straight into play when
 * Constants.OnNextPressed is set. Button handlers slide panels in with position 0 and out with
 * position 1, and they record the open screen in currentView plus the isIAPView and isEnergyView
 * flags. OnBackButtonPressed reads that state to close the top layer first. Playing either starts
 * a pending tutorial level or opens the level screen; loadGameplayScene spends energy, and
 * loadLevelAfterDelay fades out and loads the next scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class MainMenu : MonoBehaviour
{
    public GameObject waitingBG;
    public GameObject TopBar;
    public GameObject ModeObj;
    public CameraFade fadeOverlay;
    public GameObject door;
    public GameObject player;
    public GameObject StorePrefab;
    public GameObject StoreScreen;
    public GameObject StoreButton;
    public GameObject PlayButton;
    public GameObject LeaderBoardButton;
    public GameObject energyFillButton;

    public Animator anim;

    /// <summary>
    /// Each event starts with an empty delegate, so raising it never needs a null check even when
    /// nothing has subscribed.
    /// </summary>
    public static event Action OnPlayPressed = delegate { };
    public static event Action OnPlayFromStore = delegate { };
    public static event Action OnLevel1Pressed = delegate { };
    public static event Action OnUpgradePressedEvent = delegate { };
    public static event Action OnBackPressed = delegate { };

    public AnimateTweenUsingPositionArray BackButton;
    public AnimateTweenUsingPositionArray Energy;
    public AnimateTweenUsingPositionArray LevelsMain;
    public AnimateTweenUsingPositionArray LevelScreen;
    public AnimateTweenUsingPositionArray RiotLevelScreen;
    public AnimateTweenUsingPositionArray RateUs;
    public AnimateTweenUsingPositionArray LevelUp;
    public AnimateTweenUsingPositionArray IAPScreen;

    public TextMesh connectingScreenTxt;

    public TextMesh coinCurrency;
    public TextMesh cashCurrency;
    public TextMesh energyFillText;

    public TextMesh levelNumber;
    public Transform levelBar;
    public TextMesh levelUpScreenVal;
    public TextMesh levelUpScreenReward;
    public GameObject WeaponLockingItem;

    public TextMesh energyTime;
    public LevelButtonsInitializer levels;
    public LevelType selectedLevelType = LevelType.SERIAL;

    /// <summary>
    /// OnBackButtonPressed uses this to decide what to close. Only START, STORE and LEVELS have
    /// back handling.
    /// </summary>
    public View currentView = View.START;
    /// <summary>
    /// Set while the energy panel is open. The back button closes that panel before it looks at
    /// currentView.
    /// </summary>
    private bool isEnergyView = false;
    private bool isHealthView = false;
    private bool isLeaderboardView = false;
    /// <summary>
    /// While true, the back button is passed to IAPScreenManager.onBACK, and its return value
    /// decides whether the IAP screen stays open.
    /// </summary>
    public bool isIAPView = false;

    public AudioSource energyRefillSound;
    public AudioSource energyConsumedSound;
    public AudioSource levelUpSound;

    /// <summary>
    /// Only OnBackButtonPressed checks this. It is set while panels animate or modal prompts are
    /// open, so a back press cannot act on a half-shown screen.
    /// </summary>
    private bool ignoreInput = false;
    private bool isOnConnectingScreen = false;
    public EnergyBar mEnergyBar;
    public GameObject loadingImage;

    public Animator playerAnim;
    public bool isAttacking = false;

    private bool isShowingConnectingForLeaderboard;
    private bool loadingEnergy;

    public enum View
    {
        START,
        STORE,
        LEVELS,
        MODES
    }

    public enum LevelType
    {
        SERIAL,
        RANDOM,
        SPECIAL
    };

    public static bool IsTutorialAllowed = false;

    public void SetIgnoreInput(bool ignore)
    {
        ignoreInput = ignore;
    }

    /// <summary>
    /// Runs on every menu Start, so level 1 is always unlocked even on a fresh install.
    /// </summary>
    void setDefaultLevels()
    {
        PreferenceManager.setLevelUnlocked(1);
    }



    /// <summary>
    /// Loops for as long as the coroutine runs. It redraws the bar every 10 seconds so energy that
    /// regenerates while the menu is idle shows up without any input.
    /// </summary>
    private IEnumerator UpdateEnergyBar()
    {
        while (true)
        {
            mEnergyBar.updateBar(EnergyManager.EnergyValue);
            yield return new WaitForSeconds(10f);
        }
    }


    /// <summary>
    /// Started on each enable. It hides the waiting background one second later.
    /// </summary>
    private IEnumerator CheckAdLoad()
    {
        yield return new WaitForSeconds(1f);
        waitingBG.SetActive(false);
    }

    void Start()
    {
        Debug.Log("!! MainMenu Start ========");

        // The static flag is cleared after the first show, so this content appears once per
        // process and not on later returns to the menu.
        if (Constants.isFirstGameLaunch)
        {
            AdManager.ShowPHContent("game_launch");
            Constants.isFirstGameLaunch = false;
        }

        StartCoroutine(UpdateEnergyBar());

        // Clears the overlay so the menu starts fully visible. loadLevelAfterDelay later fades it
        // to opaque black.
        fadeOverlay.SetScreenOverlayColor(new Color(0f, 0f, 0f, 0f));
        setDefaultLevels();
        // Item 1 is always owned. It is equipped only when the saved equipped id is 0, so a
        // player's own choice is kept.
        PreferenceManager.setitemBought(1);

        if (PreferenceManager.getItemEquipped() == 0)
            PreferenceManager.setItemEquipped(1);

        Constants.level = PreferenceManager.getXP_LEVEL();
        mEnergyBar.updateBar(EnergyManager.EnergyValue);

        if (!Constants.OnNextPressed)
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen");
        }

        Constants.reset();
        reloadCash();
        Constants.Current_Scene = Constants.Android_Scene.MENU;

        // Both are filled by getXP_LEVEL. The bar's x scale is the fraction: 30 of 120 gives 0.25.
        // The float cast stops integer division from turning every partial bar into 0.
        int currentCapacity = 1;
        int fullLevelCapacity = 1;

        int levelNumberInt = PreferenceManager.getXP_LEVEL(ref currentCapacity, ref fullLevelCapacity);
        levelNumber.text = levelNumberInt.ToString();
        levelBar.localScale = new Vector3(currentCapacity / (float)fullLevelCapacity, 1f, 1f);

        InAppHandler.initialize();
        reloadCash();

        // Set when coming back from gameplay with the next-level button. In that case the menu
        // immediately acts as if Play were pressed.
        if (Constants.OnNextPressed)
        {
            OnPlayButtonPressed();
        }
        else
        {
            showTapdaqAd();
        }
    }

    public bool IsStartScreen()
    {
        return currentView == View.START;
    }

    void SetTopBarForRestScreens()
    {
    }

    /// <summary>
    /// Rotating StoreScreen to 0 brings it into view. OnBackButtonPressed rotates it back to -180.
    /// </summary>
    void onStorePressed()
    {
        hideTapdaqAd();
        StorePrefab.GetComponent<NewStoreScript>().refreshItems();
        int equippedItem = PreferenceManager.getItemEquipped();

        currentView = View.STORE;

        //Bring in BackButton
        BackButton.MoveToPostion(0, false, 0f);
        PlayButton.SetActive(false);
        LeanTween.rotateZ(StoreScreen, 0, 0.5f).setEase(LeanTweenType.easeOutBack);

        //Analytics Event
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Store");
    }

    /// <summary>
    /// Blocks the back button for 0.9 seconds while the selection animation plays. Invoke finds
    /// SelectionAnimationEnded by its name string, so renaming that method breaks the unlock.
    /// </summary>
    public void ItemSelected()
    {
        ignoreInput = true;
        Invoke("SelectionAnimationEnded", 0.9f);
    }

    void SelectionAnimationEnded()
    {
        ignoreInput = false;
    }


    /// <summary>
    /// The subscriptions here are matched by removals in OnDisable, so the static InAppHandler
    /// events stop calling this menu once it is disabled.
    /// </summary>
    void OnEnable()
    {
        InAppHandler.AdStatusRecieved += AdStatus;
        InAppHandler.CashPurchased += updateCash;
        StartCoroutine(CheckAdLoad());
    }
    private void hideTapdaqAd()
    {
    }
    private void showTapdaqAd()
    {
    }
    void OnDisable()
    {
        InAppHandler.AdStatusRecieved -= AdStatus;
        InAppHandler.CashPurchased -= updateCash;
    }



    void Update()
    {
    }

    /// <summary>
    /// Adding the number to an empty string turns it into label text.
    /// </summary>
    public void reloadCash()
    {
        coinCurrency.text = string.Empty + PreferenceManager.getPlayerCoins();
        Debug.Log("reloadCash金币的数量是：" + coinCurrency.text);
        cashCurrency.text = string.Empty + PreferenceManager.getPlayerCash();
    }

    /// <summary>
    /// Only a true status is stored. A false status leaves any earlier removal in place.
    /// </summary>
    void AdStatus(bool status)
    {
        print("Ad Status = " + status.ToString());
        if (status)
        {
            PreferenceManager.AdsRemoved = true;
        }
    }

    void updateCash(int c)
    {
        print("Coins bought" + c.ToString());
        reloadCash();
    }

    void OnMoreGamePressed()
    {
    }

    /// <summary>
    /// To play from the main menu screen
    /// </summary>
    public void OnPlayButtonPressed()
    {
        Debug.Log("!! OnPlayButtonPressed ----");
        hideTapdaqAd();

        LeanTween.rotateY(door, -70, 1f);
        if (PreferenceManager.getMovementtutorial() != 1)
        {
            Constants.Selected_Level = 1;
            StartCoroutine(loadLevelAfterDelay());
        }
        else if (PreferenceManager.getFighttutorial() != 1)
        {
            Constants.Selected_Level = 2;
            StartCoroutine(loadLevelAfterDelay());
        }
        else if (PreferenceManager.GetFireExtinguisherTutorial() != 1)
        {
            Constants.Selected_Level = 3;
            StartCoroutine(loadLevelAfterDelay());
        }
        else if (PreferenceManager.getcarttutorial() != 1)
        {
            Constants.Selected_Level = 4;
            StartCoroutine(loadLevelAfterDelay());
        }
        else if (PreferenceManager.getSuperMovetutorial() != 1)
        {
            Constants.Selected_Level = 5;
            StartCoroutine(loadLevelAfterDelay());
        }
        else if (PreferenceManager.isFirstLaunch())
        {
            PreferenceManager.setFirstLaunch();
            Constants.Selected_Level = 1;
            if (!Constants.OnNextPressed)
                SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu");

            loadGameplayScene();
        }

        else
        {
            TopBar.GetComponent<TopBarManipulator>().SetRestScreenBar();

            if (!Constants.OnNextPressed)
                SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu");
            currentView = View.LEVELS;
            PlayButton.SetActive(false);
            levels.refreshLevels();
            int level = PreferenceManager.getEscapeLevel();
            if (level <= 10)
            {
                levels.Chapter1Call();
            }
            else if (level <= 20)
            {
                levels.Chapter2Call();
            }
            else
            {
                levels.Chapter3Call();
            }
            // Invoked by name, so the mode object appears a quarter second after the levels panel
            // starts moving.
            Invoke("animatemode", 0.25f);
            LevelsMain.MoveToPostion(0, false, 0f);
            BackButton.MoveToPostion(0, false, 0.5f);
        }


        // Runs after every branch. Clearing OnNextPressed makes the next menu Start show the menu
        // normally.
        SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:MissionScreen");
        Constants.OnNextPressed = false;
    }

    /// <summary>
    /// Gives movement back to the player and switches its position through its controller.
    /// </summary>
    void enterPlayer()
    {
        player.GetComponentInChildren<EnterExitDoor>().overrideMovement = false;
        player.GetComponent<Controller3DExample1>().togglePosition();
    }

    /// <summary>
    /// Without enough energy the energy panel opens and nothing loads. Otherwise energy is spent
    /// and the bar redrawn before the mode's panel slides out. Loading starts from that tween's
    /// completion callback, so the scene changes only after the panel has left.
    /// </summary>
    public void loadGameplayScene()
    {
        Debug.Log("!! MainMenu loadGameplayScene =======");

        if (!EnergyManager.HasEnoughEnergyToPlay())
        {
            OnEnergyPressed();
            return;
        }


        EnergyManager.UseEnergy();
        mEnergyBar.updateBar(EnergyManager.EnergyValue);

        if (Constants.SelectedGameMode == Constants.GAME_MODE.ESCAPE)
        {
            LevelScreen.MoveToPostion(1, false, 0f, delegate
            {
                StartCoroutine(loadLevelAfterDelay());
            });
        }
        else if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
        {
            RiotLevelScreen.MoveToPostion(1, false, 0f, delegate
            {
                StartCoroutine(loadLevelAfterDelay());
            });
        }
        else
        {
            LevelsMain.MoveToPostion(1, false, 0f, delegate { StartCoroutine(loadLevelAfterDelay()); });
        }

    }

    /// <summary>
    /// Logs the mission event, starts a 5-second fade to black and then loads after 2 seconds, so
    /// the load begins while the fade is still in progress. Riot mode loads its hint scene
    /// directly. Other modes set SwitchScreenScript.Target and go through the loading scene.
    /// </summary>
    IEnumerator loadLevelAfterDelay()
    {
        //Analytics Event
        SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:MissionScreen" + ":Mission" + Constants.Selected_Level);

        fadeOverlay.StartFade(new Color(0f, 0f, 0f, 1f), 5f);
        yield return new WaitForSeconds(2f);

        Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
        if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
        {
            Application.LoadLevel("hintMode");
        }
        else
        {
            SwitchScreenScript.Target = "GhostTownEscape";
            UnityEngine.Application.LoadLevel("LoadingScene");
        }
    }

    /// <summary>
    /// Input stays blocked until the IAP screen finishes arriving. The top bar switches to the
    /// rest-screen style unless the level screen already set it.
    /// </summary>
    void OnAdCoinsPressed()
    {
        hideTapdaqAd();

        if (currentView != View.LEVELS)
        {
            TopBar.GetComponent<TopBarManipulator>().SetRestScreenBar();
        }


        SetIgnoreInput(true);
        Constants.IAPEventFlowString = "IAPScreen";
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
        isIAPView = true;
        IAPScreen.MoveToPostion(0, false, 0f, () =>
        {
            SetIgnoreInput(false);
        });

    }

    /// <summary>
    /// Once the IAP screen is in place, onGetCash is sent to it by SendMessage, which reaches any
    /// component on that object with a method of that name.
    /// </summary>
    void OnAdCashPressed()
    {
        SetIgnoreInput(true);
        Constants.IAPEventFlowString = "IAPScreen";
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
        isIAPView = true;

        IAPScreen.MoveToPostion(0, false, 0f, () =>
        {
            IAPScreen.SendMessage("onGetCash");
        });
    }



    /// <summary>
    /// Layers close in priority order: ignored input, then the IAP screen, then the energy panel,
    /// then the current view. Pressing back on the START view quits the application.
    /// </summary>
    public void OnBackButtonPressed()
    {
        Debug.Log("!! OnBackButtonPressed ===================");
        print(currentView.ToString());

        if (ignoreInput) return;
        if (isIAPView)
        {
            isIAPView = IAPScreen.GetComponent<IAPScreenManager>().onBACK();
            return;
        }
        if (isEnergyView)
        {
            isEnergyView = false;
            Energy.MoveToPostion(1, false, 0f);
            // The play button comes back only on the start view, since the store and level screens
            // hide it.
            PlayButton.SetActive(currentView == View.START);
            return;
        }

        if (currentView == View.START)
            Application.Quit();
        else if (currentView == View.STORE)
        {
            BackButton.MoveToPostion(1, false, 0f);

            currentView = View.START;
            PlayButton.SetActive(true);
            // Also plays a one-second attack animation and moves the weapon lock item off-screen
            // as the store closes.
            LeanTween.rotateZ(StoreScreen, -180, 0.5f).setEase(LeanTweenType.easeOutBack);
            StartCoroutine(attackCoroutine());
            LeanTween.moveLocalX(WeaponLockingItem, -1000, 0.25f);
        }
        else if (currentView == View.LEVELS)
        {
            TopBar.GetComponent<TopBarManipulator>().SetMenuScreenBar(true);
            LeanTween.rotateY(door, 0, 1f);
            currentView = View.START;
            LevelsMain.MoveToPostion(1, false, 0f, delegate { });
            PlayButton.SetActive(true);
            BackButton.MoveToPostion(1, false, 0f);
        }
        showTapdaqAd();

    }

    /// <summary>
    /// The wait shown is whole minutes plus one: 125 remaining seconds gives 2 + 1 = 3. The refill
    /// button appears only below the maximum of 10. At exactly 10 the message changes and the time
    /// is blanked.
    /// </summary>
    void OnEnergyPressed()
    {
        Debug.Log("!! MainMenu OnEnergyPressed ==========");
        hideTapdaqAd();
        isEnergyView = true;
        int min = (int)((EnergyManager.RemainingSeconds / 60f));
        min = min + 1;
        energyTime.text = min.ToString();
        energyFillButton.SetActive(EnergyManager.EnergyValue < 10);
        if (EnergyManager.EnergyValue == 10)
        {
            energyFillText.text = "你现在精力充沛";
            energyTime.text = " ";
        }
        Energy.MoveToPostion(0, false, 0f);
        PlayButton.SetActive(false);

    }


    /// <summary>
    /// A refill needs enough cash and energy below full. With full energy and enough cash, nothing
    /// happens. Too little cash opens the in-app purchase panel and closes the energy panel
    /// instead.
    /// </summary>
    void OnEnergyRefillPressed()
    {
        if (PreferenceManager.getPlayerCash() >= Constants.ENERGY_REFILL_COST && EnergyManager.EnergyPercentage < 1)
        {
            EnergyManager.FillEnergy();
            PreferenceManager.decrementPlayerCash(Constants.ENERGY_REFILL_COST);
            reloadCash();
            OnEnergyRefillCanceled();
            Methods.playSound(energyRefillSound);
            mEnergyBar.updateBar(EnergyManager.EnergyValue);
        }
        else if (PreferenceManager.getPlayerCash() < Constants.ENERGY_REFILL_COST)
        {
            StorePrefab.GetComponent<NewStoreScript>().ShowInAppPanel(true);
            OnEnergyRefillCanceled();
        }
    }


    /// <summary>
    /// Slides the energy panel out, redraws the bar and restores the play button.
    /// </summary>
    public void OnEnergyRefillCanceled()
    {
        Energy.MoveToPostion(1, false, 0f);
        mEnergyBar.updateBar(EnergyManager.EnergyValue);
        PlayButton.SetActive(true);
    }

    /// <summary>
    /// After the level-up panel leaves, the rate prompt appears only at XP level 2 or 5 and only if
    /// the player has not yet rated. Input stays locked until one of the rate buttons is pressed.
    /// </summary>
    void OnLevelUpContinuePressed()
    {
        SetIgnoreInput(false);
        LevelUp.MoveToPostion(1, false, 0f, () =>
        {
            if (!(PreferenceManager.HasRatedUs))
            {
                if (PreferenceManager.getXP_LEVEL() == 2 || PreferenceManager.getXP_LEVEL() == 5)
                {
                    RateUs.MoveToPostion(0, false, 0f);
                    SetIgnoreInput(true);
                }
            }
        });
    }

    /// <summary>
    /// Locks input until OnLevelUpContinuePressed releases it.
    /// </summary>
    void ShowLevelUpScreen(int level)
    {
        SetIgnoreInput(true);
        levelUpScreenVal.text = level.ToString();
        LevelUp.MoveToPostion(0, false, 0f);
        Methods.playSound(levelUpSound);
    }

    /// <summary>
    /// Marks the game as rated so the prompt never returns, then opens the store page.
    /// </summary>
    void RateUsYES()
    {
        Debug.Log("!! MainMenu RateUsYES ========");
        PreferenceManager.HasRatedUs = true;
        SetIgnoreInput(false);
        //Process with YES button
        Application.OpenURL("market://details?id=com.example.escapegame");
    }

    /// <summary>
    /// Answering no also marks the game as rated, so the prompt is not shown again.
    /// </summary>
    void RateUsNO()
    {
        PreferenceManager.HasRatedUs = true;
        RateUs.MoveToPostion(1, false, 0f);
        SetIgnoreInput(false);

    }

    /// <summary>
    /// Only hides the prompt, so it can appear again at the next qualifying level.
    /// </summary>
    void RateUsLATER()
    {
        RateUs.MoveToPostion(1, false, 0f);
        SetIgnoreInput(false);
    }

    /// <summary>
    /// Holds the attack state for one second, then clears it.
    /// </summary>
    IEnumerator attackCoroutine()
    {
        OnAttackStart();
        yield return new WaitForSeconds(1.00f);
        OnAttackEnd();
    }

    public void OnAttackStart()
    {
        isAttacking = true;
        UpdateAttackStateMachine();
    }

    public void OnAttackEnd()
    {
        isAttacking = false;
        UpdateAttackStateMachine();
        // Resets the attack blend value so the next attack starts from 0.
        playerAnim.SetFloat("AttackVal", 0f);
    }

    /// <summary>
    /// Copies isAttacking into the Animator's Attacking bool, which both attack start and end rely
    /// on.
    /// </summary>
    void UpdateAttackStateMachine()
    {
        Debug.Log("playerAnim.GetFloat('AttackVal'): " + playerAnim.GetFloat("AttackVal"));
        playerAnim.SetBool("Attacking", isAttacking);
    }

    /// <summary>
    /// Called through Invoke from OnPlayButtonPressed.
    /// </summary>
    public void animatemode()
    {
        ModeObj.SetActive(true);
    }

    public void OnLeaderboardPressed()
    {
        hideTapdaqAd();
        PlayServicesManager.ShowLeaderboard();
    }

}
