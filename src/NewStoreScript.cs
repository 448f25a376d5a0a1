/*
 * Runs the in-menu gun shop. Selecting a gun by its 1-based button id sets gunMoveCounter, the
 * zero-based index that the stat bars, buttons, buy, equip and upgrade handlers then read. A
 * purchase checks coins or cash against the gun's price in gundata and spends it through
 * ServerPreference. If the player can't afford it, the IAP screen opens with an offer preselected.
 * Stat upgrades are paid in cash up front and applied by a coroutine once a spawned timer runs
 * out. Tutorial checks push the store tutorial on a step while its buy-gun stage is unfinished.
 */
using System;
using UnityEngine;
using System.Collections;
using P31.Store;
using System.Diagnostics;
using System.Collections.Generic;
using Debug = UnityEngine.Debug;

using Newtonsoft.Json;
using UnityEngine.UI;

public class NewStoreScript : MonoBehaviour {

	public LoadGunData gundata;
	public Text txtPlayerCash;
	public Text txtPlayerCoins;
	public GameObject LevelNeededGO;
	public AnimateTweenUsingPositionArray MachineBottomBar, CategoryScreenUpgrdaesection, GunsModel, ButtonsCategorySection, LevelScreen, LevelScreen2, squadScreen, TrainingLevelScreen;
	public AnimateTweenUsingPositionArray LevelModes;
	public GameObject[] Guns;
	public Text[] GunNames;
	/// <summary>
	/// Zero-based index of the gun on show, used against Guns, gundata.GunDataList and the per-gun
	/// PreferenceManager getters; button ids are 1-based, so onSniperButton and ChangeGun(int)
	/// subtract one.
	/// </summary>
	private int gunMoveCounter;
	private MainMenuManager MenuScript;
	public GameObject ButtonBuyGun, ButtonquipGun, EquippedTag;
	public Image DamageBar, StabilityBar, ZoomBar, ClipSizeBar;
	public Text GunPrice;
	/// <summary>
	/// Set in Awake so that only the first UpdateGunsStats call also switches the visible gun
	/// model; the flag is cleared there, and later model swaps go through ChangeGun.
	/// </summary>
	private bool isFromAwake;
	public AnimateTweenUsingPositionArray IAPScreen;
	private int RequiredCoins;
	private int RquiredCash;
	/// <summary>
	/// DelayedUpdateId holds the stat being upgraded and DelayedGunId the gun. Both are written
	/// when an upgrade is paid for and read by waittimer and the StepCount methods when its timer
	/// ends. A second upgrade started before then overwrites them.
	/// </summary>
	private int DelayedUpdateId;
	private int DelayedGunId;
	public AudioSource gunBuySound;
	public Transform PlayButton;
	private int _LatestLevel;
	private int UpdateId;
	/// <summary>
	/// Static, so it outlives scene loads and ForceStore forces the shop open at most once per run.
	/// </summary>
	private static bool isForceStoreFirstTime = true;

	/// <summary>
	/// Zero-based gunMoveCounter values; past index 11 the types come in blocks of four and then
	/// singles, so for example Sniper5 is 12 and Auto9 is 24.
	/// </summary>
	public static class GunIDForGunMoveCounter {
		public const int Sniper1 = 0, Sniper2 = 1, Sniper3 = 2, Sniper4 = 3, 
			Auto1 = 4, Auto2 = 5, Auto3 = 6, Auto4 = 7, 
			Special1 = 8, Special2 = 9, Special3 = 10, Special4 = 11, 
			Sniper5 = 12, Sniper6 = 13, Sniper7 = 14, Sniper8 = 15, 
			Auto5 = 16, Auto6 = 17, Auto7 = 18, Auto8 = 19, 
			Special5 = 20, Special6 = 21, Special7 = 22, Special8 = 23,
			Auto9 = 24, Sniper9 = 25, Sniper10 = 26, Sniper11 = 27, Sniper12 = 28;
	}

	public static event System.Action OnStorePlayPressed;
	public static event System.Action OnGunUpgraded;
	public static event System.Action OnShieldUpgraded;

	private void Awake()
	{
		// Needs MainMenuManager.Instance to exist by this Awake; this store registers itself only
		// if no store menu is set yet.
		MenuScript = MainMenuManager.Instance;
		if(MenuScript.StoreMenu == null)
			MenuScript.StoreMenu = this;

		isFromAwake = true;
		// GunNames[i] reads GunDataList[i], so the data list needs at least as many entries as
		// there are name labels.
		for(int i=0;i<GunNames.Length;i++)
			GunNames[i].text = Constants.ResolveTextSize(gundata.GunDataList[i].name, 30);
	}
	
	/// <summary>
	/// Acts only when the latest level is 3 and this is the first forced visit of the run. It opens
	/// the gun section, waits 1.3 seconds, then has the tutorial demand a gun selection if the
	/// buy-gun tutorial is unfinished. tutObj is used without a null check, so a
	/// GunBuyStoreTutorial must be in the scene.
	/// </summary>
	IEnumerator ForceStore() {
		if(PreferenceManager.getLatestLevel() == 3 && isForceStoreFirstTime) {
			GunBuyStoreTutorial tutObj = FindObjectOfType<GunBuyStoreTutorial>();
			tutObj.DisableAll();
			OnMachineGun();
			isForceStoreFirstTime = false;
			yield return new WaitForSeconds(1.3f);
			if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun()) {
				tutObj.EnforceGunSelection();
			}
		}
	}
	
	void Start(){
		// Cached once; CheckGunStatus compares it with each gun's unlock level to choose between
		// the buy button and the level-needed notice.
		_LatestLevel = PreferenceManager.getLatestLevel();
		Sniper3DLevelManager slm = null;
		foreach(Sniper3DLevelManager lm in FindObjectsOfType<Sniper3DLevelManager>()) {
			slm = lm;
			break;
		}
	}

	private void UpdateGunsStats(int index)
	{
		// Each bar fills to current over maximum: a stability of 30 against a maximum of 60 gives
		// 0.5. The float cast on the divisor alone keeps the zoom division from truncating.
		StabilityBar.fillAmount = (float)gundata.GunDataList[index].GunStability / (float)gundata.GunDataList[index].maxGunStability;
		ZoomBar.fillAmount = gundata.GunDataList[index].GunZoom / (float)gundata.GunDataList[index].maxGunZoom;
		DamageBar.fillAmount = (float)gundata.GunDataList[index].GunDamage / (float)gundata.GunDataList[index].maxGunDamage;
		ClipSizeBar.fillAmount = (float)gundata.GunDataList[index].GunClipSize / (float)gundata.GunDataList[index].maxGunClipSize;

		if(isFromAwake) {
			for(int i=0; i<Guns.Length; i++) {
				if(index == i) 
					Guns[i].gameObject.SetActive(true);
				else
					Guns[i].gameObject.SetActive(false);
			}
			isFromAwake = false;
		}
	}

	/// <summary>
	/// Resets the sniper section's X position, opens the upgrade category and selects button 2 (gun
	/// index 1) while the buy-gun tutorial is unfinished, otherwise button 1 (index 0).
	/// </summary>
	public void OnMachineGun()
	{ 
		SniperGunSection.localPosition = new Vector3(0, SniperGunSection.localPosition.y, SniperGunSection.localPosition.z);
		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorial()) {
			Sniper3DMenuTutorialManager menuTut = FindObjectOfType<Sniper3DMenuTutorialManager>();
			if(menuTut) menuTut.ForceWeaponSwipe();
		}
		Constants.EventFlowString2 += ":Gunshop";

		CheckGunStatus(1);
		Debug.Log("MachineGun");
		gunMoveCounter = 0;

		CategoryScreenUpgrdaesection.MoveToPostion(0, false, 0.7f);
		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun()) {
			onSniperButton(2);
		} else {
			onSniperButton(1);
		}
	}
	
	public void ToGunShop() {
	}
	/// <summary>
	/// Passes id - 1 as a button id, so the gun index ends up id - 2: id 3 calls onSniperButton(2)
	/// and sets gunMoveCounter to 1.
	/// </summary>
	public void OnMachineGun(int id)
	{ 
		CheckGunStatus(1);
		LevelScreen.MoveToPostion(1, false, 0.5f);
		LevelScreen2.MoveToPostion(1, false, 0.5f);
		MachineBottomBar.MoveToPostion(0, false, 0.5f);		
		gunMoveCounter = 0;
		ButtonsCategorySection.MoveToPostion(0,false,0.65f);
		CategoryScreenUpgrdaesection.MoveToPostion(0, false, 0.7f);
		onSniperButton(id - 1);			
	}
		
	/// <summary>
	/// One upgrade step is a tenth of the gun's min-to-max range for DelayedGunId. Damage and clip
	/// size use integer division, so a range of 25 gives 2. Stability and zoom keep the fraction,
	/// so 25 gives 2.5.
	/// </summary>
	private int StepCountDamage() {
		int gunID = DelayedGunId;
		int steps = (STATCONSTANTS.GunMaxDamage[gunID] - STATCONSTANTS.GunMinDamage[gunID]) / 10;
		return steps;
	}
	private float StepCountStability() {
		int gunID = DelayedGunId;
		float steps = (STATCONSTANTS.GunMaxStability[gunID] - STATCONSTANTS.GunMinStability[gunID]) / 10.0f;
		return steps;
	}
	private float StepCountZoom() {
		int gunID = DelayedGunId;
		float steps = (STATCONSTANTS.GunMaxZoom[gunID] - STATCONSTANTS.GunMinZoom[gunID]) / 10.0f;
		return steps;
	}
	private int StepCountClipSize() {
		int gunID = DelayedGunId;
		int steps = (STATCONSTANTS.GunMaxCapacity[gunID] - STATCONSTANTS.GunMinCapacity[gunID]) / 10;
		return steps;
	}

	public UpgradePrices upgradePrices;
	public GenericTimer upgradeTimer;

	// An upgrade button of the gun shown (1 damage, 2 stability, 3 zoom, 4 clip size): its next level is paid in cash
	// and lands when a timer started now has run. A stat at its top level (9, as checkUpgradeAchievements counts it)
	// has no next level.
	public void OnUpgrade(int stat) {
		int level;
		switch (stat) {
				case 1: level = PreferenceManager.getAirGunDamageLevel(gunMoveCounter); break;
				case 2: level = PreferenceManager.getAirGunStabilityLevel(gunMoveCounter); break;
				case 3: level = PreferenceManager.getAirGunZoomLevel(gunMoveCounter); break;
				default: level = PreferenceManager.getAirGunCapacityLevel(gunMoveCounter); break;
		}
		// 9 is the top level, so a maxed stat costs nothing and does nothing.
		if(level >= 9)
			return;
		int cost;
		switch (stat) {
				case 1: cost = upgradePrices.GetDamageCost(level); break;
				case 2: cost = upgradePrices.GetStabilityCost(level); break;
				case 3: cost = upgradePrices.GetZoomCost(level); break;
				default: cost = upgradePrices.GetClipSizeCost(level); break;
		}
		// Short of cash, nothing is spent and the cash IAP panel opens instead.
		if(Constants.getPlayerCash() < cost) {
			ShowInAppPanel(false);
			return;
		}
		// Cash is taken before the timer starts. The gun is marked as upgrading with this stat
		// until waittimer resets the marker to 0.
		Constants.setPlayerCash(Constants.getPlayerCash() - cost);
		DelayedUpdateId = stat;
		DelayedGunId = gunMoveCounter;
		PreferenceManager.setGunUpgrading(gunMoveCounter, stat);
		// Each upgrade gets its own timer instance, which waittimer polls.
		StartCoroutine(waittimer(Instantiate(upgradeTimer)));
	}

	/// <summary>
	/// Checks the timer once per frame until RemainingSeconds is zero or below. It then adds one
	/// step to the stat named by DelayedUpdateId on DelayedGunId and clears that gun's upgrading
	/// marker; an id outside 1 to 4 matches no case.
	/// </summary>
	IEnumerator waittimer(GenericTimer tim) {
		while (tim.RemainingSeconds > 0) {
				yield return null;
		}
		switch (DelayedUpdateId) {
				case 1:
					PreferenceManager.upgradeAirGunDamage (DelayedGunId, StepCountDamage ());
					PreferenceManager.setGunUpgrading (DelayedGunId, 0);
					break;
				case 2:
					PreferenceManager.upgradeAirGunStability (DelayedGunId, StepCountStability ());
					PreferenceManager.setGunUpgrading (DelayedGunId, 0);
					break;
				case 3:
					PreferenceManager.upgradeAirGunZoom (DelayedGunId, StepCountZoom ());
					PreferenceManager.setGunUpgrading (DelayedGunId, 0);
					break;
				case 4:
					PreferenceManager.upgradeAirGunCapacity (DelayedGunId, StepCountClipSize ());
					PreferenceManager.setGunUpgrading (DelayedGunId, 0);
					break;
		}
	}

	/// <summary>
	/// True only when all four stats of the gun are at level 9.
	/// </summary>
	private bool checkUpgradeAchievements(int index){
		if(PreferenceManager.getAirGunCapacityLevel(index) == 9
			&& PreferenceManager.getAirGunDamageLevel(index) == 9
			&& PreferenceManager.getAirGunZoomLevel(index) == 9
			&& PreferenceManager.getAirGunStabilityLevel(index) == 9)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Shows only Guns[gunMoveCounter] and snaps the model tween back to position 0 with no delay.
	/// </summary>
	private void ChangeGun() 
	{
		for(int i=0; i<Guns.Length; i++) {
			if(gunMoveCounter == i) 
				Guns[i].gameObject.SetActive(true);
			else
				Guns[i].gameObject.SetActive(false);
		}
		GunsModel.MoveToPostion(0, false, 0);
	}
	
	public void ChangeGun(int selectedGun)
	{
		gunMoveCounter = selectedGun-1;
	     ChangeGun();
	}
	
	/// <summary>
	/// For an unlocked gun, shows the equip button, or the Equipped tag if this gun is already
	/// selected. For a locked gun, shows the buy button once the latest level reaches the unlock
	/// level, otherwise the level-needed panel with that level filled in.
	/// </summary>
	private void CheckGunStatus(int index)
	{
		EquippedTag.gameObject.SetActive(false);
		if(Constants.getIsGunUnLocked(index))
		{
			LevelNeededGO.SetActive(false);
			
			ButtonquipGun.gameObject.SetActive(true);
			ButtonBuyGun.gameObject.SetActive(false);
			if(PreferenceManager.getSelectedGun() == index)
			{
				ButtonquipGun.gameObject.SetActive(false);
				EquippedTag.gameObject.SetActive(true);
			}
		}
		else
		{
			// The unlock table is read one entry ahead of the index: index 3 reads entry 4.
			int unlockLevel = GunsUnlockData._GunsUnlockData[index+1];
			ButtonquipGun.gameObject.SetActive(false);
			if(_LatestLevel >= unlockLevel)
			{
				ButtonBuyGun.gameObject.SetActive(true);
				LevelNeededGO.SetActive(false);
			}
			else
			{
				ButtonBuyGun.gameObject.SetActive(false);
				LevelNeededGO.SetActive(true);
				Text[] txts = LevelNeededGO.GetComponentsInChildren<Text>();
				foreach(Text t in txts) {
					// Only child Text objects named LvlNumber get the level; other texts under the
					// panel keep their content.
					if(t.gameObject.name.Equals("LvlNumber")) {
						t.text = unlockLevel.ToString();
					}
				}
			}

			// Currency 2 shows the Gold icon on the buy button; any other value shows Cash.
			if(gundata.GunDataList[gunMoveCounter].currency == 2) {
				ButtonBuyGun.transform.FindChild("Gold").gameObject.SetActive(true);
				ButtonBuyGun.transform.FindChild("Cash").gameObject.SetActive(false);
			}	
			else {
				ButtonBuyGun.transform.FindChild("Gold").gameObject.SetActive(false);
				ButtonBuyGun.transform.FindChild("Cash").gameObject.SetActive(true);
			}
		}

	}
	
	public void onSniperButton(int id)	
	{
		// Button 1 during the unfinished buy-gun tutorial moves the tutorial on to its buy step.
		if(id == 1 && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun()) {
			if(FindObjectOfType<GunBuyStoreTutorial>())
				FindObjectOfType<GunBuyStoreTutorial>().EnforceGunBuy();
		}
		gunMoveCounter = id-1;
		UpdateGunsStats(gunMoveCounter);
		CheckGunStatus(gunMoveCounter);
		// ChangeGun runs as the tween's completion callback, so the visible model changes only
		// after the move to position 1 finishes.
		GunsModel.MoveToPostion(1, false, 0, ChangeGun);
		GunPrice.text = gundata.GunDataList[gunMoveCounter].price.ToString();
	}
	
	public void Sniper2Tutorial()
	{
		onSniperButton(2);
	}
	
	/// <summary>
	/// Hides the store and raises OnStorePlayPressed. Opened from the menu, it loads LoadingScene;
	/// opened from gameplay, it only sets the scene state back to gameplay.
	/// </summary>
	void onPlayPressed() {
		gameObject.SetActive(false);
		if(OnStorePlayPressed != null) {
			OnStorePlayPressed();
		}
		if(Constants.StoreFromMenu) {
			Constants.Current_Scene = Constants.Android_Scene.LOADING;
			Application.LoadLevel("LoadingScene");
		}  else {
			Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
		}
	}
	void onBackPressed() {
		gameObject.SetActive(false);
		Constants.Current_Scene = Constants.Android_Scene.MENU;
		Application.LoadLevel("Menu");
	}
	
	#region Guns
	public void GunBuyTutorialComplete() {
		FindObjectOfType<GunBuyStoreTutorial>().enforcePlay();
		MenuScript.OnBackButtonPressed();
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughStoreTutorialBuyGun(true);
	}

	/// <summary>
	/// The tutorial step advances even for a locked gun, but only an unlocked gun is saved as
	/// selected before the menu goes back.
	/// </summary>
	public void OnSelectGun()
	{
		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun()) {
			GunBuyStoreTutorial gbst = FindObjectOfType<GunBuyStoreTutorial>();
			if(gbst) {
				gbst.EnforceGunBuyConfirmation();
			}
		}
		if(Constants.getIsGunUnLocked(gunMoveCounter))
		{
			PreferenceManager.setSelectedGun(gunMoveCounter);
			MenuScript.OnBackButtonPressed();
		}
	}

	private string getGunSelectGAEventString() {
		bool cashBought = STATCONSTANTS.gunPurchasePriceType[gunMoveCounter] == 2;
		if(cashBought) {
			return "GoldGun"+gundata.GunDataList[gunMoveCounter].price;
		} else {
			return "CashGun"+gundata.GunDataList[gunMoveCounter].price;
		}
	}
	public void OnBuyGun() {
		Constants.EventFlowString += ":Buy";
		Constants.ReportEventFlowString();
		Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Buy", ":Play");
		

		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun()) {
			GunBuyStoreTutorial gbst = FindObjectOfType<GunBuyStoreTutorial>();
			if(gbst) {
				gbst.EnforceGunEquip();
			}
		}

		// Currency 2 is paid in coins (gold); anything else is paid in cash.
		bool GunIsGoldPurchase = gundata.GunDataList[gunMoveCounter].currency == 2;
		bool playerCanBuy = false;
		if(GunIsGoldPurchase)
			playerCanBuy = Constants.getPlayerCoins() >= gundata.GunDataList[gunMoveCounter].price;
		else
			playerCanBuy = Constants.getPlayerCash() >= gundata.GunDataList[gunMoveCounter].price;
        
		// diffInTime counts the seconds left on the promo. The promo branch applies when the
		// discounted weapon's id equals the 1-based gun id, the timer is set and time remains.
		// Coins covering the discounted amount return here; otherwise playerCanBuy is now false
		// and the IAP path follows.
		int diffInTime = (int)(PreferenceManager.getPromoTimer() - System.DateTime.Now).TotalSeconds;
		if(Constants.discountedWeaponInfo!=null && Constants.discountedWeaponInfo.id == gunMoveCounter+1 && PreferenceManager.getPromoTimer()!=DateTime.MinValue && diffInTime>0)
		{
			playerCanBuy = Constants.getPlayerCoins() >= Constants.discountedWeaponInfo.discountedbuyingAmount;
			if(playerCanBuy)
				return;
		}
		if(playerCanBuy) {
			BuyWeapon(gunMoveCounter);
		} else {
			MenuScript.isIAPView = true;
			// Preselects the first offer that would cover the full price. With 40 coins, a price
			// of 100 and gold quantities {50, 120}, 40+50 = 90 fails and 40+120 = 160 passes, so
			// offer 1 is chosen. If no offer covers it, none is preselected.
			int diff = gundata.GunDataList[gunMoveCounter].price;
			
			if(GunIsGoldPurchase) {
				Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":AddGold", ":Play");
				Constants.CashSelected = false;
				for(int i=0; i<InAppHandler.GoldQuantities.Length; i++) {
					if(Constants.getPlayerCoins()+ InAppHandler.GoldQuantities[i] >= diff) {
						IAPScreen.SendMessage("GoldOfferSelected", i);
						break;
					}
				}
			} else {
				Constants.CashSelected = true;
				Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":AddCash", ":Play");
				for(int i=0; i<InAppHandler.CashQuantities.Length; i++) {
					if(Constants.getPlayerCash()+ InAppHandler.CashQuantities[i] >= diff) {
						IAPScreen.SendMessage("CashOfferSelected", i);
						break;
					}
				}
			}
			// On a cancelled purchase, logs the failure and reopens the IAP screen on the coins or
			// cash tab, matching the gun's currency.
			InAppHandler.InAppCanceled += delegate() {
				Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Fail", ":Play");
				IAPScreen.MoveToPostion(0, false, 0 , () => {
					if(GunIsGoldPurchase) IAPScreen.SendMessage("onGetCoins");
					else IAPScreen.SendMessage("onGetCash");
				});
			};
		}
	}

	/// <summary>
	/// Checks the balance again against ServerPreference, spends by adding the negative price,
	/// copies the new balance into Constants and records the purchase under the 1-based id itemID +
	/// 1.
	/// </summary>
	public void BuyWeapon(int itemID) {
		bool GunIsGoldPurchase = gundata.GunDataList[itemID].currency == 2;
		
		if(GunIsGoldPurchase) {
			double gunPrice = gundata.GunDataList[itemID].price;
			if(ServerPreference.GetGold() >= gunPrice ) {
				ServerPreference.AddGold((int)(-gunPrice));
				Constants.setPlayerCoins(ServerPreference.GetGold());
				ServerPreference.SetIsWeaponPurchased(itemID+1, true);
				updateAfterBuying(GunIsGoldPurchase);
			} else {
				MenuScript.isIAPView = true;
				Constants.CashSelected = false;
				IAPScreen.MoveToPostion(0, false, 0 , () => {
					if(GunIsGoldPurchase) IAPScreen.SendMessage("onGetCoins");
					else IAPScreen.SendMessage("onGetCash");
				});
			}
		} else {
			double gunPrice = gundata.GunDataList[itemID].price;
			if(ServerPreference.GetCash() >= gunPrice ) {
				ServerPreference.AddCash((int)(-gunPrice));
				Constants.setPlayerCash(ServerPreference.GetCash());
				ServerPreference.SetIsWeaponPurchased(itemID+1, true);
				updateAfterBuying(GunIsGoldPurchase);
			} else {
				MenuScript.isIAPView = true;
				Constants.CashSelected = true;
				IAPScreen.MoveToPostion(0, false, 0 , () => {
					if(GunIsGoldPurchase) IAPScreen.SendMessage("onGetCoins");
					else IAPScreen.SendMessage("onGetCash");
				});
			}
		} 
	}

	/// <summary>
	/// Unlocks the gun at gunMoveCounter rather than a passed id, so this assumes the bought gun is
	/// the one on show, as when called from OnBuyGun.
	/// </summary>
	private void updateAfterBuying(bool GunIsGoldPurchase) {
		ButtonBuyGun.SetActive(false);
		ButtonquipGun.SetActive(true);
		gundata.GunDataList[gunMoveCounter].isUnlocked = true;
		Constants.setIsGunUnLocked(gunMoveCounter, true);
		ButtonBuyGun.SetActive(false);
		ButtonquipGun.SetActive(true);
		updateCashCoin();
		PlayGunBuySound();
		Constants.EventFlowString += ":Success";
		Constants.ReportEventFlowString();
		
		Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Success", ":Play");
	}

	public void PlayGunBuySound() {
		Methods.playSound(gunBuySound);
	}

	public void ShowInAppPanel(bool gold) {
		MenuScript.isIAPView = true;
		if(gold) {
			Constants.CashSelected = false;
		} else {
			Constants.CashSelected = true;
		}
		IAPScreen.MoveToPostion(0, false, 0 , () => {
			if(gold) IAPScreen.SendMessage("onGetCoins");
			else IAPScreen.SendMessage("onGetCash");
		});
	}

	/// <summary>
	/// Clamps negative balances to 0, then animates each label from its current text to the stored
	/// value. Convert.ToInt32 needs each label to hold plain integer text.
	/// </summary>
	public void updateCashCoin()
	{
		int coins= Constants.getPlayerCoins();
		int cash= Constants.getPlayerCash();
		if(coins<0)
			Constants.setPlayerCoins(0);
		if(cash<0)
			Constants.setPlayerCash(0);
		Constants.AnimateText(this, txtPlayerCoins, Convert.ToInt32(txtPlayerCoins.text), Constants.getPlayerCoins(), 1.0f);
		Constants.AnimateText(this, txtPlayerCash, Convert.ToInt32(txtPlayerCash.text), Constants.getPlayerCash(), 1.0f);
	}

	public Transform SniperGunSection;
	#endregion

	#region Powerups
	public StoreItemSctipt[] items;

	 public void refreshItems() {
		for (int i = 0; i < items.Length; i++) {
			items[i].refreshItem();
		}
	}

	public void refreshItemsForInit() {
		for (int i = 0; i < items.Length; i++) {
			items[i].refreshItem();
			// Like refreshItems, but also marks the item whose itemNumber matches the stored
			// equipped item.
			if(items[i].itemNumber == PreferenceManager.getItemEquipped()) {
				items[i].setEquipped();
			}
		}
	}
	#endregion
}
