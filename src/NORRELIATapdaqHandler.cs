/*
 * Drives cross-promotion panels and mediated ads through the shared TapdaqManager instance. Start
 * registers two callbacks: once config loads, the large overall and category promotions are
 * requested, and an available overall one shows the menu panel after setSceneLoaded. Per level,
 * RequestLevelEndAd or ShowCrossPromotionOnNoInventory sets cpAdType, which the show, click and
 * close methods read, so one of them must run first. LoadAd picks video or interstitial by level,
 * and ShowAd shows the last one picked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NORRELIATapdaqHandler : SingeltonBase<NORRELIATapdaqHandler>
{
    public GameObject mainMenuCPObject;
    public GameObject levelEndCPObject;
    public Image mainMenuImage, levelEndImage;
    /// <summary>
    /// Set by CloseMenuAd and cleared by showMainMenuTapdaq; it blocks the menu panel both before
    /// and after the scene-load wait.
    /// </summary>
    bool isMenuAdHidden;
    public static bool isMainMenuAd;
    /// <summary>
    /// Levels must be written as two digits and separated by commas, because each level is
    /// formatted with {0:00} and a trailing comma before the substring search.
    /// </summary>
    public string overallAtLevel = "06,12,18,24,30";
    public string categoryAtLevel = "03,09,15,21,27";
    /// <summary>
    /// LoadAd cycles through this list by level; "v" means video and any other entry means
    /// interstitial.
    /// </summary>
    public string mediationStratergy = "v,i";
    string[] mediationStratergyArray;
    /// <summary>
    /// The last chosen level-end kind; when it is None, showing does nothing and clicks or closes
    /// only hide the object.
    /// </summary>
    AdTypes cpAdType = AdTypes.CPCategory;
    AdTypes mediationAdType = AdTypes.Video;

    // Show cp on end screen if there is no mediation available
    int CP_Range = 3;
    int NoOfCPType = 2;

    public bool isSceneLoaded = false;
    // Start is called before the first frame update
    void Start()
    {
        TapdaqManager.Instance.InitTapdaq(OnAdAvailable, ConfigLoaded);
        isMainMenuAd = true;
        mediationStratergyArray = mediationStratergy.Split(',');
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnAdAvailable(AdTypes type, AdSizes adsize)
    {
        UnityEngine.Debug.Log("NORRELIATapdaqHandler: Ad Is Available");
        if (type == AdTypes.CPOverAll)
        {
            ShowOverAllMainMenu();
        }
    }

    void ConfigLoaded()
    {
        UnityEngine.Debug.Log("NORRELIATapdaqHandler: Tapdaq config loaded");
        RequestMainMenuOverall();
    }

    #region MainMenu

    void RequestMainMenuOverall()
    {
        TapdaqManager.Instance.LoadCrossPromotion(AdTypes.CPOverAll, AdSizes.Large);
        // Unity's Invoke finds the method by its name string, so renaming RequestCategoryLarge
        // stops this delayed request.
        Invoke("RequestCategoryLarge", 3);
    }

    void RequestCategoryLarge()
    {
        TapdaqManager.Instance.LoadCrossPromotion(AdTypes.CPCategory, AdSizes.Large);
    }

    private IEnumerator waitForSceneLoaded()
    {
        Debug.Log("!! waitForSceneLoaded =======");
        // Polls every half second, and never finishes if setSceneLoaded is not called.
        while (!isSceneLoaded)
        {
            yield return new WaitForSeconds(.5f);
        }

        // Checked again because CloseMenuAd may run during the wait.
        if (!isMenuAdHidden)
        {
            UnityEngine.Debug.Log("NORRELIATapdaqHandler: showOverall MainMenu");
            mainMenuCPObject.SetActive(true);
            isMainMenuAd = false;
        }
    }

    public void ShowOverAllMainMenu()
    {

        if (isMenuAdHidden)
        {
            return;
        }

        StartCoroutine(waitForSceneLoaded());
    }

    #endregion

    void ShowOverallLevelEnd()
    {
        UnityEngine.Debug.Log("NORRELIATapdaqHandler: Show Overall LevelEnd");
        levelEndCPObject.SetActive(true);
    }

    void ShowCategoryLevelEnd()
    {
        UnityEngine.Debug.Log("NORRELIATapdaqHandler: Show Category LevelEnd");
        levelEndCPObject.SetActive(true);
    }

    public void RequestLevelEndAd(int currentLevel)
    {
        // For example, level 9 becomes "09," and is found in "03,09,15,21,27,", so category is
        // requested; level 6 gives overall and level 7 gives None. Category is tested first, so a
        // level in both lists gets category.
        if ((categoryAtLevel + ",").Contains(string.Format("{0:00},", currentLevel)))
        {
            UnityEngine.Debug.Log("NORRELIATapdaqHandler: Request Category LevelEnd");
            TapdaqManager.Instance.LoadCrossPromotion(AdTypes.CPCategory, AdSizes.Large);
            cpAdType = AdTypes.CPCategory;
        }
        else if ((overallAtLevel + ",").Contains(string.Format("{0:00},", currentLevel)))
        {
            UnityEngine.Debug.Log("NORRELIATapdaqHandler: Request Overall LevelEnd");
            TapdaqManager.Instance.LoadCrossPromotion(AdTypes.CPOverAll, AdSizes.Large);
            cpAdType = AdTypes.CPOverAll;
        }
        else
        {
            cpAdType = AdTypes.None;
        }
    }

    public void ShowLevelEndAd()
    {
        if (cpAdType == AdTypes.CPCategory)
        {
            ShowCategoryLevelEnd();
        }

        if (cpAdType == AdTypes.CPOverAll)
        {
            ShowOverallLevelEnd();
        }
    }

    public void ClickMainMenuAd()
    {
        UnityEngine.Debug.Log("NORRELIATapdaqHandler: Clicked Overall MainMenu");
        TapdaqManager.Instance.CrosspromotionAction("GetItNow", AdTypes.CPOverAll);
        CloseMenuAd();
    }

    public void ClickLevelEndAd()
    {
        if (cpAdType == AdTypes.CPCategory)
        {
            UnityEngine.Debug.Log("NORRELIATapdaqHandler: Clicked Category LevelEnd");
            TapdaqManager.Instance.CrosspromotionAction("GetItNow", AdTypes.CPCategory);
        }

        if (cpAdType == AdTypes.CPOverAll)
        {
            UnityEngine.Debug.Log("NORRELIATapdaqHandler: Clicked Overall LevelEnd");
            TapdaqManager.Instance.CrosspromotionAction("GetItNow", AdTypes.CPOverAll);
        }
        levelEndCPObject.SetActive(false);
    }

    public void CloseMenuAd()
    {
        isMenuAdHidden = true;
        mainMenuCPObject.SetActive(false);
    }

    /// <summary>
    /// Hides the passed object, then reports a cancel for the current level-end kind without
    /// changing cpAdType.
    /// </summary>
    public void CloseAd(GameObject adObject)
    {
        adObject.SetActive(false);
        if (cpAdType == AdTypes.CPCategory)
        {
            UnityEngine.Debug.Log("NORRELIATapdaqHandler: Cancel Category LevelEnd");
            TapdaqManager.Instance.CrosspromotionAction("Cancel", AdTypes.CPCategory);
        }

        if (cpAdType == AdTypes.CPOverAll)
        {
            UnityEngine.Debug.Log("NORRELIATapdaqHandler: Cancel Overall LevelEnd");
            TapdaqManager.Instance.CrosspromotionAction("Cancel", AdTypes.CPOverAll);
        }
    }

    /**
     * Show CP on End if there are no mediation inventory
     */

    public void ShowCrossPromotionOnNoInventory(int currentLevel)
    {
        // Runs only when neither ad kind is loaded and the level is in neither scheduled list.
        if (!TapdaqManager.IsVideoAdLoaded && !TapdaqManager.IsInterstitialAdLoaded && !(categoryAtLevel + ",").Contains(string.Format("{0:00},", currentLevel)) && !(overallAtLevel + ",").Contains(string.Format("{0:00},", currentLevel)))
        {
            // Integer division groups levels in threes: levels 1 to 3 give 0 (overall), 4 to 6
            // give 1 (category), and 7 to 9 give 2, which mod 2 is 0 (overall) again.
            if (((currentLevel - 1) / CP_Range) % NoOfCPType == 0)
            {
                ShowOverallLevelEnd();
                cpAdType = AdTypes.CPOverAll;
            }
            else
            {
                ShowCategoryLevelEnd();
                cpAdType = AdTypes.CPCategory;
            }
        }
    }

    public void LoadAd(int currentLevel)
    {
        // With "v,i", level 1 uses index 0 (video), level 2 uses index 1 (interstitial), and level
        // 3 wraps back to video. This needs the array that Start splits.
        mediationAdType = mediationStratergyArray[(currentLevel - 1) % mediationStratergyArray.Length] == "v" ? AdTypes.Video : AdTypes.Interstitial;
        UnityEngine.Debug.Log("NORRELIATapdaqHandler: Load Ad: " + mediationAdType);
        TapdaqManager.Instance.LoadAd(mediationAdType);
    }

    public void ShowAd()
    {

        UnityEngine.Debug.Log("NORRELIATapdaqHandler: Show Ad: " + mediationAdType);
        if (mediationAdType == AdTypes.Video)
        {
            TapdaqManager.Instance.ShowVideo();
        }
        else if (mediationAdType == AdTypes.Interstitial)
        {
            TapdaqManager.Instance.ShowInterstitial();
        }
    }

    public void setSceneLoaded()
    {
        this.isSceneLoaded = true;
    }

    public void showMainMenuTapdaq()
    {
        this.isMenuAdHidden = false;
        ShowOverAllMainMenu();
    }

}
