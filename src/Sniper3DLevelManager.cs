/*
 * Builds the level-select screen: chapter buttons are enabled from saved escape-level progress,
 * and opening a chapter recomputes each level's locked and selected flags, replaces the old level
 * buttons with new ones and lets each Sniper3DLevelWindow draw itself. A tapped button stores its
 * one-based level in Constants.Selected_Level and calls back here. The manager then redraws the
 * selection, copies the mission data into Constants, and either starts play, asks for energy or
 * shows coming-soon. EpisodeNum, CurrentLevel and windows are shared between these steps, so a
 * panel must be generated before clicks are handled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Sniper3DLevelManager : MonoBehaviour
{
    public GameObject Content;
    public GetMoreEnergyScript getMoreEnergy;
    public GameObject[] levelPositions;
    public ChaptersInfo[] chapters;


    [Tooltip("Is Level Panel Grid or Scroll")]
    public bool isScrollablePanel;

    [Tooltip("Level Button Object to be created in LevelButtonContainer")]
    public GameObject LevelButtonPrefab;

    [Tooltip("The Parent Container of LevelButtons")]
    public GameObject LevelButtonContainer;

    [Tooltip("Level Info For All Episodes")]
    public Sniper3dEpisodeInfo _EpisodeInfo;

    MainMenuManager MenuScript;

    public AnimateTweenUsingPositionArray IAPScreen;
    private int SelectedGunID;
    private int OtherGunID;
    private int CurrentLevel;
    private bool IsStart;
    private int TrainingLevelsPlayed;
    private int EpisodeNum = 1;
    public int levelsInChapter = 20;  //这里设置每张地图有20个关卡
    /// <summary>
    /// Level buttons under this object, rebuilt by GenerateLevelsPanelForEpisode and reused by
    /// OnLevelWindowClicked and DisableTutorial; null until a panel has been generated.
    /// </summary>
    private Sniper3DLevelWindow[] windows;
    public Transform ContentWindow;

    /// <summary>
    /// Waits 0.2 s before reading the MainMenuManager singleton, then registers this object's tween
    /// as the levels panel only if none was set.
    /// </summary>
    public IEnumerator Start()
    {
        yield return new WaitForSeconds(0.2f);
        MenuScript = SingeltonBase<MainMenuManager>.Instance;
        if (SingeltonBase<MainMenuManager>.Instance.LevelsEpisode == null)
            MenuScript.LevelsEpisode = GetComponent<AnimateTweenUsingPositionArray>();
    }
    /// <summary>
    /// Enables each chapter whose levelsToUnlock is below the saved level and disables the rest,
    /// then selects the chapter holding the current level and returns its zero-based index; for
    /// example level 21 with 20 levels per chapter gives (21 - 1) / 20 = 1, the second chapter.
    /// Chapters without a Button are skipped.
    /// </summary>
    public int setChaptersButton() {
        int currentLevel = PreferenceManager.getEscapeLevel();
        int currentEpisode = (currentLevel - 1) / levelsInChapter;
        for (int i = 0; i < chapters.Length; i++) {
            Button chapter = chapters[i].gameObject.GetComponent<Button>();
            if (currentLevel > chapters[i].levelsToUnlock)
            {
                if (chapter) {
                    chapter.interactable = true;
                    if (i == currentEpisode)
                    {
                        chapter.Select();
                    }
                }
            }
            else
            {
                if (chapter) {
                    chapter.interactable = false;
                }
            }
        }
        return currentEpisode;
    }
    public void Selected_chepter(int chapterNum) {
        SingeltonBase<MainMenuManager>.Instance.playClickSound();
        GenerateLevelsPanelForEpisode(chapterNum);
    }
    /// <summary>
    /// Episode numbers here are one-based, as sent by chapter buttons; 0 and below are ignored, and
    /// the value is stored zero-based in EpisodeNum.
    /// </summary>
    public void GenerateLevelsPanelForEpisode(int _episodeNum)
    {
        if(_episodeNum < 1)
        {
            return;
        }

 
        EpisodeNum = _episodeNum - 1;
        IsStart = true;


        CurrentLevel = PreferenceManager.getEscapeLevel();

        int currentLevel = PreferenceManager.getEscapeLevel();
        // Flags are recomputed from saved progress on every call: a level is unlocked when its
        // LevelNumber is at most the saved level, and only the level whose number equals the saved
        // level is marked selected.
        for (int i = 0; i < _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData.Length; i++)
        {
            if (currentLevel >= _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].LevelNumber)
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsLocked = false;
            }
            else
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsLocked = true;
            }
            if (_EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].LevelNumber == currentLevel)
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = true;
            }
            else
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = false;
            }
        }
        

        windows = GetComponentsInChildren<Sniper3DLevelWindow>();

        if (windows != null)
            if (windows.Length > 0)
            {
                for (int i = 0; i < windows.Length; i++)
                {
                    // Destroy only takes effect at the end of the frame, so each old window is
                    // detached first; otherwise the GetComponentsInChildren call below would also
                    // return the dying buttons.
                    windows[i].transform.parent = null;
                    Destroy(windows[i].gameObject);
                }
            }


        //根据数据，作出panel
        for (int i = 0; i < _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData.Length; i++)
        {
            GameObject levelButton = Instantiate(LevelButtonPrefab) as GameObject;
            // Parented with worldPositionStays false and scale reset so the prefab gets
            // container-local layout, then moved to the matching levelPositions anchor and
            // reparented under Content keeping that world position; levelPositions needs at least
            // one entry per level.
            levelButton.transform.SetParent(LevelButtonContainer.transform, false);
            levelButton.transform.localScale = new Vector3(1f, 1f, 1f);
            levelButton.transform.position = levelPositions[i].transform.position;
            levelButton.transform.SetParent(Content.transform);
        }
        windows = null;
        windows = GetComponentsInChildren<Sniper3DLevelWindow>();

        int i_levelID = 0;
        int i_count = 0;
        // Windows are paired with level indices in the order GetComponentsInChildren returns them;
        // i_count stays 0, so the index is just the running count.
        foreach (Sniper3DLevelWindow window in windows)
        {
            window.SetWindow(_EpisodeInfo._EpisodeData[EpisodeNum], i_levelID + i_count, EpisodeNum);
            i_levelID++;
        }

        if(isScrollablePanel == true)
        {
            ScrollToCurrent();
        }
    }


    /// <summary>
    /// Resets x to 0 before shifting, so repeated calls do not add up; CurrentLevel 5 gives ((5 -
    /// 3) % 27) * 250 + 300 = 800 units left, and levels below 3 leave the position unchanged.
    /// </summary>
    public void ScrollToCurrent()
    {
        if (CurrentLevel >= 3)
        {
            ContentWindow.localPosition = new Vector3(0, ContentWindow.localPosition.y, ContentWindow.localPosition.z);
            ContentWindow.localPosition += Vector3.left * (((CurrentLevel - 3) % 27) *250+ 300);
        }
    }

    /// <summary>
    /// Pulls CurrentLevel back to GetLatestLevel only when it is more than one past it: latest 5
    /// with current 8 gives 5, while current 6 is kept.
    /// </summary>
    public void AvoidLockedLevelShow()
    {
        if (CurrentLevel - 1 > GetLatestLevel())
            CurrentLevel = GetLatestLevel();

        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Missions" + (CurrentLevel - 1), ":Play");
    }

    public int ReturnLevelForGA()
    {
        return CurrentLevel - 1;
    }

    void Update()
    {
    }

    void OnPlayButtonPressed()
    {
        Debug.Log("!! OnPlayButtonPressed ======");
        GunBuyStoreTutorial buyTuto = FindObjectOfType<GunBuyStoreTutorial>();
        if (buyTuto)
            LeanTween.cancel(buyTuto.StartButtonEp1.gameObject);
        Constants.Selected_Level = CurrentLevel;
        Constants.LevelType = Sniper3DLevelWindow.LevelType.Lvl.ToString();

        // Subtracting LevelToUnlockEpisode turns the one-based global level into an index inside
        // this episode, e.g. level 23 in an episode starting after 20 levels reads entry 2.
        LevelSelected(_EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[CurrentLevel - 1 - _EpisodeInfo._EpisodeData[EpisodeNum].LevelToUnlockEpisode]);
        Play();
    }

    void Play()
    {
    }

    /// <summary>
    /// Runs after a Sniper3DLevelWindow has written its one-based level into
    /// Constants.Selected_Level; level n marks entry n - 1 as selected, every window is redrawn and
    /// the mission data is loaded before deciding whether play can start.
    /// </summary>
    public void OnLevelWindowClicked()
    {
        Debug.Log("!! OnLevelWindowClicked ===========");

        CurrentLevel = Constants.Selected_Level;

        for (int i = 0; i < _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData.Length; i++)
        {
            if (i == CurrentLevel - 1)
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = true;
            }
            else
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = false;
            }
        }

        int i_levelID = 0;
        foreach (Sniper3DLevelWindow window in windows)
        {
            window.SetWindow(_EpisodeInfo._EpisodeData[EpisodeNum], i_levelID, EpisodeNum);
            i_levelID++;
        }

        LevelSelected(_EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[CurrentLevel - 1 - _EpisodeInfo._EpisodeData[EpisodeNum].LevelToUnlockEpisode]);

        // Levels from 15 upward open the coming-soon panel and stop before any energy check or
        // energy use.
        if (Constants.Selected_Level >= 15)
        {
            SingeltonBase<MainMenuManager>.Instance.ComingSoon.InAnimation();
            return;
        }

        if (EnergyManager.HasEnoughEnergyToPlay())
        {
            playLevel();
        }
        else
        {
            SingeltonBase<MainMenuManager>.Instance.OnEnergyPressed();
        }
    }

    /// <summary>
    /// Spends energy, refreshes the top bar's energy fill before the bars animate out, sets scene
    /// and game mode, stores the gameplay scene name that SceneSpawnManager gives for the selected
    /// level, then loads LoadingScene; a SceneSpawnManager must exist in the scene.
    /// </summary>
    void playLevel() {   
        EnergyManager.UseEnergy();
        SingeltonBase<MainMenuManager>.Instance.LevelsEpisode.OutAnimation();
        SingeltonBase<MainMenuManager>.Instance.TopBar.gameObject.GetComponent<TopBarScript>().setEnergyBar();
        SingeltonBase<MainMenuManager>.Instance.TopBar.OutAnimation();
        SingeltonBase<MainMenuManager>.Instance.LevelScreenBottomBar.OutAnimation();
        SingeltonBase<MainMenuManager>.Instance.BackButton.OutAnimation();
        Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
        Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;
        SceneSpawnManager sceneSpawnManager = FindObjectOfType<SceneSpawnManager>();
        SwitchScreenScript.Target = sceneSpawnManager.getSceneName(Constants.Selected_Level);
        Application.LoadLevel("LoadingScene");
    }

    /// <summary>
    /// Copies the whole mission briefing of one level into static Constants fields, which outlive
    /// the menu scene; Selected_Level is overwritten with CurrentLevel.
    /// </summary>
    public void LevelSelected(Sniper3DLevelData data)
    {
        Debug.Log("!! LevelSelected ======" + data.Title);
        Constants.MissionTitle = data.Title;
        Constants.Objective = data.Objective;
        Constants.Target = data.Target;
        Constants.Intel = data.Intel;
        Constants.WinMessage = data.WinCaseMessage;
        Constants.FailMessage = data.FailCaseMessage;
        Constants.CashReward = data.CashCost;
        Constants.Level_Message = data.Message1;
        Constants.Level_XP = data.MinimumXP;
        Constants.Selected_Level = CurrentLevel;
        Constants.CurrentLevelRequiresSniper = true;
    }

    /// <summary>
    /// Index-based variant that copies only reward, message and XP, leaving title, objective and
    /// briefing fields as they were.
    /// </summary>
    public void LevelSelected(int index)
    {
        Sniper3DLevelData data = _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[index];
        Constants.CashReward = data.CashCost;
        Constants.Level_Message = data.Message1;
        Constants.Level_XP = data.MinimumXP;
        Constants.Selected_Level = CurrentLevel;
        Constants.CurrentLevelRequiresSniper = true;
    }

    public void SetLatestLevel()
    {
        CurrentLevel = GetLatestLevel();
    }

    /// <summary>
    /// 获取当前最大集关卡数
    /// </summary>
    /// <returns></returns>
    public int GetLatestLevel()
    {
        // Before the gameplay tutorial is completed only the first level counts as reached.
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
        {   
            return 1;
        }
    
        // The loop keeps i + 1 for every index not above the saved value, giving saved plus one
        // capped at the level count: saved 4 in a 20-level episode gives 5, saved 30 gives 20, a
        // negative value gives 0.
        int LatestLevel = PreferenceManager.getLatestLevel();
        int ReturnLatestLevel = 0;
        for (int i = 0; i < _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData.Length; i++)
        {
            if (LatestLevel >= i)
            {
                ReturnLatestLevel = i + 1;
            }
        }

        return ReturnLatestLevel;
    }


    /// <summary>
    /// Hides the first window whose LevelID is 0 and nudges the content one unit left; windows must
    /// already hold a generated panel.
    /// </summary>
    void DisableTutorial()
    {
        foreach (Sniper3DLevelWindow window in windows)
        {
            if (window.LevelID == 0)
            {
                window.gameObject.SetActive(false);
                ContentWindow.localPosition += Vector3.left;
                break;
            }
        }
    }
}

/// <summary>
/// 单关关卡信息 [挂载到一个label关卡上面]
/// </summary>
public class Sniper3DLevelWindow : MonoBehaviour
{
    public Image LevelBtnImage;
    public Button Levelbutton;
    public Sprite selected_sprite;
    public LevelType selectedLevelType;

    public Text CashReward;
    public Text EnergyRequired;
    public Text LevelMessage;
    public Text LevelTitle;
    public Text LevelNumber;

    /// <summary>
    /// Zero-based global level number: the episode's LevelToUnlockEpisode plus this window's index
    /// within the episode.
    /// </summary>
    public int LevelID;
    public bool IsActive;
    public bool IsSelected;

    public Button _LevelButton;
    public enum LevelType
    {
        Lvl,
        TrainingLevel,
        Survival
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Draws one button from entry _LevelID in one of three states: locked (not clickable, number
    /// hidden), unlocked, or selected (focused, tinted number, white outline if one exists,
    /// selected sprite). Optional text fields are filled only when assigned.
    /// </summary>
    public void SetWindow(Sniper3DLevelInfo levelInfo, int _LevelID, int episodeNum)
    {
        LevelID = levelInfo.LevelToUnlockEpisode + _LevelID;

        // Numbers are shown one-based and padded to two digits: LevelID 8 shows 09, LevelID 9
        // shows 10.
        if (LevelID < 9)
        {
            LevelNumber.text = "0" + (LevelID + 1).ToString();
        }
        else
        {
            LevelNumber.text = (LevelID + 1).ToString();
        }

        episodeNum *= 10;

        if (CashReward)
        {
            CashReward.text = (levelInfo._LevelData[_LevelID].CashCost).ToString();
        }
        if (EnergyRequired)
        {
            EnergyRequired.text = (levelInfo._LevelData[_LevelID].EnergyCost).ToString();
        }
        if (LevelMessage)
        {
            LevelMessage.text = levelInfo._LevelData[_LevelID].Message1;
        }
        if (LevelTitle)
        {
            LevelTitle.text = levelInfo._LevelData[_LevelID].Title;
        }

        if (levelInfo._LevelData[_LevelID].IsLocked)
        {
            _LevelButton.interactable = false;
            _LevelButton.GetComponent<Image>().SetNativeSize();
            IsActive = false;
            IsSelected = false;
            LevelNumber.enabled = false;
        }
        else if (!levelInfo._LevelData[_LevelID].IsSelected)
        {

            _LevelButton.interactable = true;
            _LevelButton.GetComponent<Image>().SetNativeSize();
            IsActive = true;
            IsSelected = false;
        }
        else
        {
            _LevelButton.Select();
            _LevelButton.interactable = true;
            _LevelButton.GetComponent<Image>().SetNativeSize();
            IsActive = true;
            IsSelected = true;
            LevelNumber.color = new Color(255 / 255f, 163 / 255f, 166 / 255f, 255 / 255f);
            Outline outline = _LevelButton.GetComponent<Outline>();
            if (outline != null)
            {
                outline.effectColor = Color.white;
            }
            
            LevelBtnImage.sprite = selected_sprite;
        }
    }



    /// <summary>
    /// Stores the one-based level and type in Constants before notifying the manager, because the
    /// manager's OnLevelWindowClicked reads Constants.Selected_Level; only Lvl buttons reach the
    /// manager.
    /// </summary>
    public void OnLevelWindowClicked()
    {
        _LevelButton.GetComponent<Image>().SetNativeSize();
        if (SoundManager.GetInstance())
            SoundManager.GetInstance().Play(SoundManager.Sound.ButtonPress);
        Constants.Selected_Level = LevelID + 1;
        Constants.LevelType = selectedLevelType.ToString();

        if (selectedLevelType.ToString().Equals(LevelType.Lvl.ToString()))
        {
            Constants.LevelType = Sniper3DLevelWindow.LevelType.Lvl.ToString();
            Sniper3DLevelManager manager = FindObjectOfType<Sniper3DLevelManager>();
            manager.OnLevelWindowClicked();
            SingeltonBase<MainMenuManager>.Instance.playClickSound();
        }
    }
}
