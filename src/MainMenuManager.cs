/*
 * Runs the main menu as a stack of undo actions. Each screen-opening method plays In animations on
 * tweens, then pushes a MenuAct whose MenuPop handlers play the matching Out animations; back
 * presses pop the top entry and invoke it. Start creates the stack before InitiateMainMenu pushes
 * the first entry. Play either starts a tutorial level, after an energy check, through a delayed
 * scene load, or opens the game-mode screen. Reward callbacks add 100 coins, and OnGUI draws a
 * mute toggle stored in PlayerPrefs while Constants.isMainMenu is true.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;




/// <summary>
/// One entry on the menu stack: MenuPop collects the handlers that undo one screen change, and
/// PopMenu runs them all.
/// </summary>
public class MenuAct
{
	public event Action MenuPop = delegate(){};	
	public
		MenuAct ()
	{
		// The constructor replaces the initializer's empty delegate with another no-op, so MenuPop
		// is never null and Invoke does not throw when no handler was added.
		MenuPop = delegate()
		{
			return;
		};
	}	
	public
		void
		PopMenu ()
	{
		// Handlers run in the order they were added with +=.
		MenuPop.Invoke ();	
	}
}


public class MainMenuManager : SingeltonBase<MainMenuManager>
{
	public GameObject waitingBG;

	/// <summary>
	/// Pending undo actions, newest on top. The stack is null until Start creates it, so pushing or
	/// popping before Start throws.
	/// </summary>
	Stack<MenuAct> _menuActStack=null;
	
	public AudioSource clickSound;

	public AnimateTweenUsingPositionArray MainMenuBottomBar;
	public AnimateTweenUsingPositionArray LevelScreenBottomBar;
	public NewStoreScript StoreMenu;
	public AnimateTweenUsingPositionArray BackButton;
	public AnimateTweenUsingPositionArray TopBar;
	public AnimateTweenUsingPositionArray BG;
	public AnimateTweenUsingPositionArray Energy;
	public AnimateTweenUsingPositionArray LevelsEpisode;
	public AnimateTweenUsingPositionArray LevelModes;
	public AnimateTweenUsingPositionArray RateUs;
	
	public AnimateTweenUsingPositionArray LevelUp;
	public AnimateTweenUsingPositionArray ComingSoon;
	public AnimateTweenUsingPositionArray IAPScreen;

    private bool isEnergyView = false;
    private bool isHealthView = false;
    private bool isLeaderboardView = false;
    public bool isIAPView = false;

    public TextMesh position;
    public TextMesh killCount;
    private int leaderboardStatus = 0;
	LevelData data;

	private bool ignoreInput = false;

	private bool isOnConnectingScreen = false;

    private IAPScreenManager IAPHandler;

	/// <summary>
	/// Set to true when Play opens the game-mode screen, and cleared by every OnBackButtonPressed.
	/// </summary>
	public bool isPlayButtonPressed = false;
    private bool isShowingConnectingForLeaderboard = false;
    private bool loadingEnergy;
    private bool GA_HasStarted;
    private string LevelsType;
    private int SelectedEpisode;
  
	public void SetIgnoreInput(bool ignore)
	{
		ignoreInput = ignore;
	}

	void Start()
	{
		// Gives the object a fixed name, because OnShowVideoReward hands this name to the Java
		// video loader as the object that receives OnRewardCallBack.
		gameObject.name = "MainMenuManager";
        Debug.Log("!! MainMenuManager Start ==========+" + gameObject.name);
        // Caches the stored XP level in Constants.level for other menu code.
        Constants.level = PreferenceManager.getXP_LEVEL ();
		// The stack must exist before InitiateMainMenu runs, because that method pushes the first
		// entry.
		_menuActStack = new Stack<MenuAct> ();

		StartCoroutine (CheckAdLoad ());
		InitiateMainMenu();

        // If the currency layout exists, it is moved 30 units right and scaled up. It also becomes
        // a button that grants the 100-coin reward and calls a static method on the Java bridge
        // class. The path is looked up again on each line.
        if(transform.Find("Canvas/MenusLayout/MainMenu/TopBar/TopBarStats/CurrencyLayout") != null)
        {
            transform.Find("Canvas/MenusLayout/MainMenu/TopBar/TopBarStats/CurrencyLayout").localPosition = transform.Find("Canvas/MenusLayout/MainMenu/TopBar/TopBarStats/CurrencyLayout").localPosition + new Vector3(30, 0, 0);
            transform.Find("Canvas/MenusLayout/MainMenu/TopBar/TopBarStats/CurrencyLayout").gameObject.transform.localScale = new Vector3(1.8f, 1.6f, 0);
            transform.Find("Canvas/MenusLayout/MainMenu/TopBar/TopBarStats/CurrencyLayout").gameObject.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { 
                OnRewardCallBack("1");
                Debug.Log("dev--点击领取金币按钮");
                AndroidJavaClass jc = new AndroidJavaClass("org.roid.sharp.ILBridge");
                jc.CallStatic("mediaLoadInter");
            });
        }
        else
        {
            Debug.Log("!! 对象为空 ========");
        }
        // Logs the type of every component on this object, twice per component.
        Component[] components = gameObject.GetComponents<Component>();
        foreach (var item in components)
        {
            Debug.Log("!! 1111111111=========="+item.GetType());
            print(item.GetType());
        }
        Debug.Log("!! end MainMenuManager Start ==========");
	}

    public void playClickSound()
    {
        Debug.Log("!! playClickSound =========="+ clickSound);
        // Unity's bool conversion skips playback when no AudioSource is assigned or it has been
        // destroyed.
        if (clickSound)
        {
            clickSound.Play();
        }
    }

	IEnumerator CheckAdLoad()
	{
		// Hides the waiting background at once and again after one second.
		waitingBG.SetActive(false);
		yield return new WaitForSeconds(1.0f);
		waitingBG.SetActive(false);
	}

	public void LoadMenuItems()
	{

		// Acts only when the switch target is "Menu". Coming from a game, menu setup and the ad
		// call are delayed 3 s; otherwise menu setup waits 1 s.
		if (SwitchScreenScript.Target == "Menu") {
			if(Constants.isFromGame)
			{
				Invoke ("InitiateMainMenu", 3);
				Invoke("showTapdaqAd",3f);
			}
			else
			{
				StartCoroutine(CheckAdLoad());
				Invoke ("InitiateMainMenu", 1);
			}				
		}
	}

	public void InitiateMainMenu()
	{
        Debug.Log("dev InitiateMainMenu ----------");
		Constants.isMainMenu = true;
        
        // Returning from gameplay reopens the stored episode's level screen and clears the flag.
        // Otherwise, the main bottom bar is shown and an entry that hides it is pushed.
        if (Constants.isComingFromGameplay)
        {
            TopBar.gameObject.GetComponent<TopBarScript>().setEnergyBar();
            TopBar.InAnimation();
            BackButton.InAnimation();

            // OnEpisode pushes its own entry, so this branch pushes no bottom-bar entry.
            OnEpisode(Constants.CURRENT_EPISODE);
            Constants.isComingFromGameplay = false;
        }
        else
        {
            TopBar.gameObject.GetComponent<TopBarScript>().setEnergyBar();
            TopBar.InAnimation();
            MainMenuBottomBar.InAnimation();

            MenuAct _menuAct = new MenuAct();
            _menuAct.MenuPop += () => {
               

                MainMenuBottomBar.OutAnimation();
            };
            PushMenuAct(_menuAct);
        }
	}

	private void PushMenuAct(MenuAct _menuAct)
	{
		_menuActStack.Push (_menuAct);
	}
	
	public void PopMenuAct()
	{
		// On an empty stack nothing happens, so extra back presses are ignored.
		if (_menuActStack.Count > 0) {
			MenuAct _menuAct = _menuActStack.Pop ();
			_menuAct.PopMenu ();		
		}
	}

    public void onRateUs()
    {
        Debug.Log("!! onRateUs =====");
        RateUs.InAnimation();
    }

    public void OnIAPGetCoins()
    {
        Debug.Log("!! OnIAPGetCoins ---------");
        // The component is fetched on every call; the pop handler reads the IAPHandler field when
        // it runs.
        IAPHandler = IAPScreen.GetComponent<IAPScreenManager>();
        IAPHandler.CoinsPanel.InAnimation();
        IAPHandler.CoinsButton.OutAnimation();
        IAPHandler.CashButton.OutAnimation();

        // Popping hides the coin panel and slides both tab buttons back in, undoing the three
        // calls above.
        MenuAct _menuAct = new MenuAct();
        _menuAct.MenuPop += () =>
        {
            IAPHandler.CoinsPanel.OutAnimation();
            IAPHandler.CoinsButton.InAnimation();
            IAPHandler.CashButton.InAnimation();
        };
        PushMenuAct(_menuAct);
    }

    public void OnIAPGetCash()
    {
        Debug.Log("!! OnIAPGetCash ---------");
        IAPHandler = IAPScreen.GetComponent<IAPScreenManager>();
        IAPHandler.CashPanel.InAnimation();
        IAPHandler.CoinsButton.OutAnimation();
        IAPHandler.CashButton.OutAnimation();

        // Same pattern as the coin panel, but for the cash panel.
        MenuAct _menuAct = new MenuAct();
        _menuAct.MenuPop += () =>
        {
            IAPHandler.CashPanel.OutAnimation();
            IAPHandler.CoinsButton.InAnimation();
            IAPHandler.CashButton.InAnimation();
        };
        PushMenuAct(_menuAct);
    }
	
	/// <summary>
	/// Hides the menu ad, refreshes and shows the energy panel, and slides out the top bar and the
	/// level and bottom bars. The pushed entry only slides the energy panel out.
	/// </summary>
	public void OnEnergyPressed()
	{        
            Debug.Log("!! OnEnergyPressed ---------");
		hideTapdaqAd ();
		Energy.InAnimation ();
		Energy.gameObject.GetComponent<GetMoreEnergyScript>().UpdateEnergyStats();
		TopBar.OutAnimation ();

		MainMenuBottomBar.OutAnimation ();
		if(isPlayButtonPressed)
		{
			BackButton.OutAnimation ();
			LevelsEpisode.OutAnimation ();
			LevelScreenBottomBar.OutAnimation ();
		}
		else
		{
			BackButton.OutAnimation ();
			LevelsEpisode.OutAnimation ();
			LevelScreenBottomBar.OutAnimation ();
			MainMenuBottomBar.OutAnimation ();
		}

		MenuAct _menuAct = new MenuAct();
		_menuAct.MenuPop += () =>
		{
			Energy.OutAnimation();
		};
		
		PushMenuAct(_menuAct);
		
		ignoreInput = true;

		playClickSound ();

        if (transform.Find("Canvas/MenusLayout/GetMoreEnergy") != null)
        {
            // Swaps known English phrases in the panel's first child Text for Chinese ones.
            // Replace leaves text without those phrases unchanged, so repeated calls change
            // nothing further.
            string _val = transform.Find("Canvas/MenusLayout/GetMoreEnergy").GetComponentInChildren<Text>().text;
            _val = _val.Replace("FIGHTING REQUIRES ENERGY", "战斗需要能量").Replace("YOUR ENERGY WILL REFILL IN", "能量补充,分钟：").Replace("MINUTE/S", "");
            transform.Find("Canvas/MenusLayout/GetMoreEnergy").GetComponentInChildren<Text>().text = _val;
        }

        if (transform.Find("Canvas/MenusLayout/GetMoreEnergy/EnergyButtonsLayout/EnergyYes") != null)
        {
            // A zero scale hides the Yes button while it stays active.
            transform.Find("Canvas/MenusLayout/GetMoreEnergy/EnergyButtonsLayout/EnergyYes").localScale = Vector3.zero;
        }

        // Random.Range(int, int) excludes the upper bound, so 5 of the 10 values (0 to 4) pass, a
        // 50% chance.
        if (UnityEngine.Random.Range(0, 10) < 5)
        {
            AndroidJavaClass jc = new AndroidJavaClass("org.roid.sharp.ILBridge");
            jc.CallStatic("mediaLoadInter");
        }
    }
	
	/// <summary>
	/// Stores the episode in Constants.CURRENT_EPISODE and swaps the background and main bar for
	/// the level screen. The pushed entry reverses all four animations.
	/// </summary>
	public void OnEpisode(int EpisodeNo)
	{
		Debug.Log ("!! OnEpisode ---------"+EpisodeNo);

		BG.OutAnimation ();
		
		MainMenuBottomBar.OutAnimation ();
		LevelsEpisode.InAnimation ();
		LevelScreenBottomBar.InAnimation ();
		Constants.CURRENT_EPISODE = EpisodeNo;

        MenuAct _menuAct = new MenuAct();
		_menuAct.MenuPop += () =>
		{
			LevelsEpisode.OutAnimation();
			LevelScreenBottomBar.OutAnimation();
			BG.InAnimation();
			MainMenuBottomBar.InAnimation();
        };
		PushMenuAct (_menuAct);
	}

    public void OnLevelUpScreen()
    {
        Debug.Log("!! OnLevelUpScreen ---------");
        LevelUp.InAnimation();

        MenuAct _menuAct = new MenuAct();
        _menuAct.MenuPop += () =>
        {
            LevelUp.OutAnimation();
        };

        PushMenuAct(_menuAct);
    }

    public void moveGameModesScreenAway()
    {
        Debug.Log("!! moveGameModesScreenAway ---------");
        LevelModes.MoveToPostion(1, false, 2f);   
    }

	public void OnStoreButtonPressed()
    {
        Debug.Log("!! OnStoreButtonPressed ---------");
		// Marks the store as opened from the menu.
		Constants.StoreFromMenu = true;
		
        LevelsEpisode.OutAnimation();
		StoreMenu.CategoryScreenUpgrdaesection.InAnimation();
		StoreMenu.GunsModel.InAnimation();
		StoreMenu.ButtonsCategorySection.InAnimation();
		StoreMenu.MachineBottomBar.InAnimation ();



		MenuAct _menuAct = new MenuAct();
		_menuAct.MenuPop += () =>
		{
            LevelsEpisode.InAnimation();
			StoreMenu.MachineBottomBar.OutAnimation ();
			StoreMenu.ButtonsCategorySection.OutAnimation();	
			StoreMenu.GunsModel.OutAnimation();
			StoreMenu.CategoryScreenUpgrdaesection.OutAnimation();
		};


        // Opens the machine-gun category before pushing the entry that hides the store parts and
        // brings the level screen back.
        StoreMenu.GetComponent<NewStoreScript>().OnMachineGun();
        PushMenuAct(_menuAct);       
        
		// Sets the flow string to "Gunshop", reports it, then appends ":Gunshop" to the running
		// second flow string.
		Constants.EventFlowString = "Gunshop";
		Constants.ReportEventFlowString ();
		Constants.EventFlowString2 += ":Gunshop";
	}

    private void hideTapdaqAd()
    {
         SingeltonBase<NORRELIATapdaqHandler>.Instance.CloseMenuAd();
    }

    public void showTapdaqAd()
    {
        SingeltonBase<NORRELIATapdaqHandler>.Instance.showMainMenuTapdaq();
    }

    /// <summary>
    /// Called by name 1.2 s after OnPlayNew. Sets gameplay scene and escape mode, and stores the
    /// scene name for Selected_Level in SwitchScreenScript.Target before loading LoadingScene.
    /// </summary>
    private void startLevel()
    {
        Debug.Log("!! startLevel ---------");
        Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
        Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;
        SwitchScreenScript.Target = FindObjectOfType<SceneSpawnManager>().getSceneName(Constants.Selected_Level);
        Application.LoadLevel("LoadingScene");
    }

    public void OnPlayNew()
    {
        Debug.Log("dev OnPlayNew ---------");
        Constants.isMainMenu = false;

        hideTapdaqAd();

        // A value below 5 means tutorial levels remain, and level value+1 is played; for example,
        // 2 gives level 3. If there is not enough energy, the energy panel opens instead. From 5
        // up, the game-mode screen opens at episode 1.
        int selectedLevel = PreferenceManager.getEndTutorial();
        if (selectedLevel < 5)
        {
            if (EnergyManager.HasEnoughEnergyToPlay())
            {
                // Energy is spent only on the branch that actually starts a level.
                EnergyManager.UseEnergy();

                Constants.Selected_Level = selectedLevel + 1;
                // Pops the top entry; after InitiateMainMenu's normal path, that is the one that
                // hides the main bottom bar.
                PopMenuAct();
                TopBar.OutAnimation();
                Invoke("startLevel", 1.2f);
            }
            else
            {
                OnEnergyPressed();
            }
        }
        else
        {
            isPlayButtonPressed = true;
            PopMenuAct();
            

            // The new entry hides the back button and restores the main bottom bar, undoing the
            // two calls below.
            MenuAct _menuAct = new MenuAct();
            MainMenuBottomBar.OutAnimation();
            BackButton.InAnimation();
            _menuAct.MenuPop += () =>
            {
                BackButton.OutAnimation();
                MainMenuBottomBar.InAnimation();
            };

            PushMenuAct(_menuAct);
            LevelModes.gameObject.GetComponent<GameModes>().OnEpisode(1);
        }        

        playClickSound();
    }

    public void OnAdCoinsPressed()
    {
        Debug.Log("!! OnAdCoinsPressed ---------");
        IAPScreen.InAnimation();

        MenuAct _menuAct = new MenuAct();
        _menuAct.MenuPop += () =>
        {
            IAPScreen.OutAnimation();
        };

        PushMenuAct(_menuAct);          
    }
	
	/// <summary>
	/// Plays the click sound and hides the back button, then pops like OnBackButtonPressed.
	/// </summary>
	public void OnBackPressed ()
    {
        Debug.Log("!! OnBackPressed ---------");		
		playClickSound();
		
		BackButton.OutAnimation ();

		OnBackButtonPressed ();
	}
	
	public void OnBackButtonPressed ()
    {
        Debug.Log("!! OnBackButtonPressed ---------");
        PopMenuAct();
        // Reset whichever entry was popped, even when the stack was empty.
        isPlayButtonPressed = false;
    }

    /// <summary>
    /// Logs parent and child names for every descendant, depth first, by recursion.
    /// </summary>
    void OnShowChild(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Debug.Log("!!父对象的名字是" + parent.name+"子对象的名字是"+ parent.GetChild(i).name);
            OnShowChild(parent.GetChild(i));
        }
    }
    static bool isMusic = true;
    void OnShowText1(Transform transform)
    {
        Text[] _texts = transform.GetComponentsInChildren<Text>();
        for (int i = 0; i < _texts.Length; i++)
        {
            Debug.Log("!!字体父对象的名字是：" + _texts[i].transform.parent.name + "字体的名字是：" + _texts[i].transform.name + "字体是" + _texts[i].text);
        }
    }
    void OnAddCoins()
    {
        Debug.Log("金币绑定时间");
    }
    void OnShowText(Transform parent)
    {
        Text[] _texts= parent.transform.GetComponentsInChildren<Text>();
        for (int i = 0; i < _texts.Length; i++)
        {
            Debug.Log("!!字体父对象的名字是：" +_texts[i].transform.parent.name +"字体的名字是："+ _texts[i].transform.name+"字体是"+_texts[i].text);
        }
    }
    public void OnShowVideoReward()
    {        
        Debug.Log("dev--OnShowVideoReward"+this.name);
        // Sets statics on the Java loader class: this object's name, the method to call back, and
        // reward id "1".
        AndroidJavaClass jc = new AndroidJavaClass("org.roid.oms.media.VideoLoader");
        jc.SetStatic("rewardObject", gameObject.name);
        jc.SetStatic("rewardFunction", "OnRewardCallBack");
        jc.SetStatic("rewardId", "1");
    }
    /// <summary>
    /// The id is not read: each call adds 100 coins to the stored total and refreshes the top bar.
    /// The currency button also calls it directly.
    /// </summary>
    public void OnRewardCallBack(string id)
    {
        Debug.Log("视频播放完毕奖励金币100");
        PreferenceManager.setPlayerCoins(PreferenceManager.getPlayerCoins() + 100);
        TopBar.gameObject.GetComponent<TopBarScript>().UpdatePlayerCoinsInTopBar();
    }
   
    void Update()
    {
        // Unity maps the Android back key to Escape, so pressing it calls the bridge's exit method
        // with the current activity.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AndroidJavaClass jc = new AndroidJavaClass("org.roid.sharp.ILBridge");
            jc.CallStatic("exit", (new AndroidJavaClass("com.unity3d.player.UnityPlayer")).GetStatic<AndroidJavaObject>("currentActivity"));
        }
         
    }
    /// <summary>
    /// Runs for every GUI event. A missing isMute key counts as unmuted. Clicking the label for the
    /// current state sets AudioListener.volume to 0 or 1 and stores the matching isMute value.
    /// </summary>
    void OnGUI()
    {
        //在主菜单的时候才有声音控制
        if (Constants.isMainMenu)
        {
            GUIStyle guiStyle = new GUIStyle();
            guiStyle.fontSize = 50;
            guiStyle.normal.textColor = Color.white;
        
            if (!PlayerPrefs.HasKey("isMute") || PlayerPrefs.GetInt("isMute") == 0)
            {
                if (GUI.Button(new Rect(150, 40, 120, 200), "音乐：开", guiStyle))
                {
                    AudioListener.volume = 0;
                    PlayerPrefs.SetInt("isMute", 1);
                    Debug.Log("[@!] Ooooooooooooooops!!!");
                }
            }
            else
            {
                if (GUI.Button(new Rect(150, 40, 120, 200), "音乐：关", guiStyle))
                {
                    Debug.Log("[@!] Ooooooooooooooops!!!");
                    PlayerPrefs.SetInt("isMute", 0);
                    AudioListener.volume = 1;
                }
            }
        }
    }
}
