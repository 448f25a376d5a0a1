/*
 * Keeps the menu top bar showing cash, coins, XP progress and energy. Energy redraws arrive
 * through the EnergyManager.onEnergyUpdate event while the bar is enabled. A once-a-second
 * coroutine also redraws after Constants.isInappPurchased is raised, clearing the flag. Start
 * registers the bar with MainMenuManager and applies the saved mute setting.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class TopBarScript : MonoBehaviour {
    public static TopBarScript Instance;

    public UnityEngine.UI.Image _EnergyBar;
    public UnityEngine.UI.Image _LevelupBar;

    public UnityEngine.UI.Text _LevelupValue;
    public UnityEngine.UI.Text _PlayerCash;
    public UnityEngine.UI.Text _PlayerCoins;

    public AudioSource energyConsumedSound;
    private bool isEnableEnergyCheck;
    /// <summary>
    /// Subscribed only while enabled and removed again in OnDisable, so a disabled or destroyed bar
    /// is not called by the event.
    /// </summary>
    void OnEnable () {
        EnergyManager.onEnergyUpdate += SetEnergyInTopBar;
    }

    void OnDisable () {
        EnergyManager.onEnergyUpdate -= SetEnergyInTopBar;
    }


    // Use this for initialization
    void Start () {
		Instance = this;

        if (SingeltonBase<MainMenuManager>.Instance.TopBar == null)
            SingeltonBase<MainMenuManager>.Instance.TopBar = GetComponent<AnimateTweenUsingPositionArray>();
        UpdatePlayerCashInTopBar();
        UpdatePlayerCoinsInTopBar();
        UpdateLevelUpInTopBar();
        SetEnergyInTopBar(EnergyManager.EnergyPercentage);
        // The flag keeps the polling coroutine from being started twice on this instance.
        if (!isEnableEnergyCheck)
        {
            StartCoroutine(energyCheck());   
        }

        // A missing isMute key counts as unmuted.
        if (!PlayerPrefs.HasKey("isMute") || PlayerPrefs.GetInt("isMute") == 0)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
    }
	
	// Update is called once per frame
	void Update () {
       
	}

    IEnumerator energyCheck()
    {
        isEnableEnergyCheck = true;
        yield return new WaitForSeconds(1);
        // Polls every second for as long as this object lives; the purchase flag is cleared after
        // reading, so each purchase causes one redraw.
        while (true)
        {
            if (Constants.isInappPurchased)
            {
                Debug.Log("Call to refill bar: " + EnergyManager.EnergyPercentage);
                Constants.isInappPurchased = false;
                SetEnergyInTopBar(EnergyManager.EnergyPercentage);
            }
            yield return new WaitForSeconds(1);
        }
    }

    public void UpdatePlayerCoinsInTopBar()
    {
        // Best fit is turned off so the fixed size 14 applies to the two-line coin text.
        _PlayerCoins.resizeTextForBestFit = false;
        Debug.Log("字体的大小是：" + _PlayerCoins.fontSize);
        _PlayerCoins.fontSize = 14;
        _PlayerCoins.text = "点击免费领取100金币\n总金币数：" + Constants.getPlayerCoins();
    }

    public void UpdatePlayerCashInTopBar()
    {
        _PlayerCash.text = string.Empty + Constants.getPlayerCash();
    }

    public void UpdateLevelUpInTopBar() {
        int currentLevel = 1;
        int nextLevel = 1;
        _LevelupValue.text = PreferenceManager.getXP_LEVEL(ref currentLevel, ref nextLevel).ToString();
        // Converted to float before dividing so the fill is a fraction: 30 of 100 gives 0.3 rather
        // than integer 0.
        float _current = currentLevel;
        float _next = nextLevel;
        _LevelupBar.fillAmount = _current/_next;
    }
    /// <summary>
    /// Use for call by other Script 
    /// </summary>
    public void ReduceEnergyInTopBar()
    {
        // Spends the energy here as well as redrawing, unlike setEnergyBar, which only redraws.
        EnergyManager.UseEnergy();
        Methods.playSound(energyConsumedSound);
        _EnergyBar.fillAmount = EnergyManager.EnergyPercentage;
    }

    public void setEnergyBar() {
        SetEnergyInTopBar(EnergyManager.EnergyPercentage);
    }

    public void SetEnergyInTopBar(float EnergyValue)
    {
        _EnergyBar.fillAmount = EnergyValue;
    }
    /// <summary>
    /// 点击体力的事件
    /// </summary>
    public void OnEnergyPressed()
    {
        SingeltonBase<MainMenuManager>.Instance.OnEnergyPressed();
    }
    /// <summary>
    /// 点击金币的事件
    /// </summary>
    public void OnAddCoinsButtonPressed() {
        SingeltonBase<MainMenuManager>.Instance.OnAdCoinsPressed();
    }

}
