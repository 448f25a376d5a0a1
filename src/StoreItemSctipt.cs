/*
 * Runs one store entry: it shows the entry's price, currency icon and hit power, then picks the
 * Equipped, Equip or Unlock/Lock controls from the purchase and equip state stored in
 * PreferenceManager. Buying first checks the item's level gate for the selected game mode. It then
 * spends cash or coins and asks the store to refresh its entries. When the balance falls short,
 * openInapp picks the smallest in-app pack that would cover the gap and starts that purchase; if
 * the purchase is cancelled, the menu moves to its IAP screen. Each step logs a design event
 * through the GAManager singleton.
 */
using UnityEngine;

public class StoreItemSctipt : MonoBehaviour {

	/// <summary>
	/// Chooses which stored level buyItem compares with minimumLeveltoUnlocked: the escape level,
	/// the riot level or the player XP level.
	/// </summary>
	public enum GAME_MODE{
		ESCAPE,RIOT,PlayerLevel
	}
	public GAME_MODE SelectedGameMode;
	public int minimumLeveltoUnlocked;
	public TextMesh Unlockmsg;
	public GameObject unlockDialog;
	public Controller3DExample1 player;

	/// <summary>
	/// Only refreshItem and setEquipped set the visibility of these, and neither ever leaves
	/// EquipButton and EquippedButton both shown.
	/// </summary>
	public GameObject EquipButton, EquippedButton, UnlockButton,Lock;
	
	/// <summary>
	/// Key for the bought and equipped state in PreferenceManager, and also appended to event
	/// names; for example, item 4 logs Store:Buy:Weapon4.
	/// </summary>
	public int itemNumber;
	public string itemName;

	public int HitPower;
	public TextMesh HitPowerText;
	public NewStoreScript store;

	/// <summary>
	/// Price in the currency chosen by isCash: cash when true, or coins, shown with the gold icon,
	/// when false.
	/// </summary>
	public int itemCost;
	public bool isCash;
	public TextMesh itemCostText;
	public GameObject cashIcon;
	public GameObject GoldIcon;
	/// <summary>
	/// Fills the labels and icons once, so changes to itemCost, HitPower or isCash made after Start
	/// do not reach them; for example, HitPower 15 shows as +15.
	/// </summary>
	void Start ()
	{
		itemCostText.text = itemCost.ToString ();
		HitPowerText.text="+"+HitPower.ToString();
		cashIcon.SetActive (isCash);
		GoldIcon.SetActive (!isCash);
		refreshItem ();
	}

	//sets the right button
	public void refreshItem(){
		// Equipped takes precedence over bought. An equipped item shows only EquippedButton, a
		// bought item shows only EquipButton, and any other item shows UnlockButton and Lock.
		if (PreferenceManager.getItemEquipped () == itemNumber) {
			EquipButton.SetActive (false);
			UnlockButton.SetActive (false);
			Lock.SetActive (false);
			EquipButton.SetActive (false);
			EquippedButton.SetActive (true);

		}else if(PreferenceManager.getitemBought(itemNumber)){
			EquipButton.SetActive (false);
			UnlockButton.SetActive (false);
			Lock.SetActive (false);
			// This later call overrides the earlier false, so an item that is bought but not
			// equipped ends with its equip button showing.
			EquipButton.SetActive (true);
			EquippedButton.SetActive (false);
		}else{
			EquipButton.SetActive (false);
			UnlockButton.SetActive (true);
			Lock.SetActive (true);
			EquipButton.SetActive (false);
			EquippedButton.SetActive (false);
		}
	}

	/// <summary>
	/// Saves the equipped number before the store refresh, so the refresh reads the new value; this
	/// entry's two buttons are then set directly.
	/// </summary>
	public void setEquipped(){
		PreferenceManager.setItemEquipped (itemNumber);
		store.refreshItems ();
		EquipButton.SetActive (false);
		EquippedButton.SetActive (true);
	}


	/// <summary>
	/// Checks only the gate of SelectedGameMode, and a level equal to minimumLeveltoUnlocked
	/// passes. On failure, the unlock dialog moves and its message names the level and mode; for
	/// example, with a minimum of 5 in RIOT, the message asks the player to reach level 5 at Riot
	/// Mode.
	/// </summary>
	public void buyItem(){
		if (SelectedGameMode == GAME_MODE.ESCAPE) {
			if(PreferenceManager.getEscapeLevel() >= minimumLeveltoUnlocked){
				//player can unlock it
				BuyItemLocked();
			}else{
				// Slides the dialog to local x 13 over 0.1 seconds.
				LeanTween.moveLocalX(unlockDialog,13,.1f);
				Unlockmsg.text = "                  Reach Level "+minimumLeveltoUnlocked+" \nat Escape Mode to Equip this item";
			}
		}else if(SelectedGameMode == GAME_MODE.RIOT){
			if(PreferenceManager.getRiotLevel() >= minimumLeveltoUnlocked){
				//player can unlock it
				BuyItemLocked();
			}else{
				LeanTween.moveLocalX(unlockDialog,13,.1f);
				Unlockmsg.text = "                  Reach Level "+minimumLeveltoUnlocked+" \nat Riot Mode to Equip this item";
			}
		}else if(SelectedGameMode == GAME_MODE.PlayerLevel){
			if(PreferenceManager.getXP_LEVEL() >= minimumLeveltoUnlocked){
				//player can unlock it
				BuyItemLocked();
			}else{
				LeanTween.moveLocalX(unlockDialog,13,.1f);
				Unlockmsg.text = "Reach Player level "+minimumLeveltoUnlocked+" \nto Equip this item";
			}
		}
	}

        /// <summary>
        /// Menu that receives the IAP screen switch when a purchase is cancelled, and whose balance
        /// display is reloaded after every buy attempt.
        /// </summary>
        public MainMenu menu;
        /// <summary>
        /// buyItem calls this once the level gate passes. If the balance covers itemCost, where an
        /// equal balance is enough, it deducts the cost, marks the item bought and refreshes the
        /// store, then logs success. Otherwise it logs failure, seeds the flow string that
        /// openInapp extends, and hands openInapp a callback to run if the purchase is cancelled.
        /// </summary>
        public void BuyItemLocked() {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Store:Buy:Weapon" + itemNumber);
            if (isCash) {
                    if (PreferenceManager.getPlayerCash() >= itemCost) {
                            //our player can buy this item
                            PreferenceManager.decrementPlayerCash(itemCost);
                            // Has to come before refreshItems so the refresh reads this item as
                            // bought and can switch it from Unlock to Equip.
                            PreferenceManager.setitemBought(itemNumber);
                            store.refreshItems();
                            SingeltonBase<GAManager>.Instance.LogDesignEvent("Store:Buy:Weapon" + itemNumber + ":Success");
                    } else {
                        SingeltonBase<GAManager>.Instance.LogDesignEvent("Store:Buy:Weapon" + itemNumber + ":Fail");
                        // openInapp appends the chosen pack to this string, for example
                        // Store:Buy:Weapon3:Fail:BuyCash3750 after the MainMenuScreen prefix.
                        Constants.IAPEventFlowString = "MainMenuScreen:Store:Buy:Weapon" + itemNumber + ":Fail";
                        // Runs when the purchase is cancelled. It blocks menu input, resets the
                        // flow string to IAPScreen, moves the IAP screen to position 0, and only
                        // after that move sends onGetCash.
                        openInapp(() =>
                        {
                            menu.SetIgnoreInput(true);
                            Constants.IAPEventFlowString = "IAPScreen";
                            SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
                            menu.isIAPView = true;
                            menu.IAPScreen.MoveToPostion(0, false, 0, () =>
                            {
                                menu.IAPScreen.SendMessage("onGetCash");
                            });
                        });
                    }
            } else {
                    // The coin branch mirrors the cash branch, but uses the coin balance and sends
                    // onGetCoins when the purchase is cancelled.
                    if (PreferenceManager.getPlayerCoins() >= itemCost) {
                            //our player can buy this item
                            PreferenceManager.decrementPlayerCoins(itemCost);
                            PreferenceManager.setitemBought(itemNumber);
                            store.refreshItems();
                            SingeltonBase<GAManager>.Instance.LogDesignEvent("Store:Buy:Weapon" + itemNumber + ":Success");
                    } else {
                        SingeltonBase<GAManager>.Instance.LogDesignEvent("Store:Buy:Weapon" + itemNumber + ":Fail");
                        Constants.IAPEventFlowString = "MainMenuScreen:Store:Buy:Weapon" + itemNumber + ":Fail";
                        openInapp(() =>
                        {
                            menu.SetIgnoreInput(true);
                            Constants.IAPEventFlowString = "IAPScreen";
                            SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
                            menu.isIAPView = true;
                            menu.IAPScreen.MoveToPostion(0, false, 0, () =>
                            {
                                menu.IAPScreen.SendMessage("onGetCoins");
                            });
                        });
                    }
            }
            // Runs on every path, failure included, so the shown balance follows any deduction
            // made above.
            menu.reloadCash();
        }

        /// <summary>
        /// Walks the packs in ascending order and starts the first one whose amount plus the
        /// current balance reaches itemCost. For example, 2000 cash against an 8000 item fails the
        /// 3750 pack (5750) but passes the 7500 pack (9500), so Purchase_Cash2 starts and
        /// :BuyCash7500 is appended. If even the largest pack falls short, no purchase starts and
        /// no event is logged, but the cancel handler is still attached.
        /// </summary>
        void openInapp(System.Action onAdCashPressed) {
            if (isCash) {
                if (PreferenceManager.getPlayerCash() + 3750 >= itemCost) {
                    Constants.IAPEventFlowString += ":BuyCash" + 3750;
                    SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
                    // The lambda reads the static flow string when the event fires, not when it is
                    // attached, so the success event carries whatever value the string holds at
                    // that moment.
                    InAppHandler.InAppCompleted += () =>
                    {
                        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString + ":Success");
                    };
                    SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
                    InAppHandler.Purchase_Cash1();
                } else if (PreferenceManager.getPlayerCash() + 7500 >= itemCost) {
                    Constants.IAPEventFlowString += ":BuyCash" + 7500;
                    SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
                    InAppHandler.InAppCompleted += () =>
                    {
                        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString + ":Success");
                    };
                    InAppHandler.Purchase_Cash2();
                } else if (PreferenceManager.getPlayerCash() + 20000 >= itemCost) {
                    Constants.IAPEventFlowString += ":BuyCash" + 20000;
                    SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
                    InAppHandler.InAppCompleted += () =>
                    {
                        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString + ":Success");
                    };
                    InAppHandler.Purchase_Cash3();
                } else if (PreferenceManager.getPlayerCash() + 41250 >= itemCost) {
                    Constants.IAPEventFlowString += ":BuyCash" + 41250;
                    SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
                    InAppHandler.InAppCompleted += () =>
                    {
                        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString + ":Success");
                    };
                    InAppHandler.Purchase_Cash4();
                } else if (PreferenceManager.getPlayerCash() + 62500 >= itemCost) {
                    Constants.IAPEventFlowString += ":BuyCash" + 62500;
                    SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
                    InAppHandler.InAppCompleted += () =>
                    {
                        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString + ":Success");
                    };
                    InAppHandler.Purchase_Cash5();
                } else if (PreferenceManager.getPlayerCash() + 130000 >= itemCost) {
                    Constants.IAPEventFlowString += ":BuyCash" + 130000;
                    SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
                    InAppHandler.InAppCompleted += () =>
                    {
                        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString + ":Success");
                    };
                    InAppHandler.Purchase_Cash6();
                } else if (PreferenceManager.getPlayerCash() + 225000 >= itemCost) {
                    Constants.IAPEventFlowString += ":BuyCash" + 225000;
                    SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
                    InAppHandler.InAppCompleted += () =>
                    {
                        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString + ":Success");
                    };
                    InAppHandler.Purchase_Cash7();
                }
            } else {
                // The coin packs use the same rule with 15 to 900 coins; for example, 40 coins
                // against a 100-coin item fails +15 (55) and +30 (70), then passes +80 (120) and
                // starts Purchase_Coins3.
                if (PreferenceManager.getPlayerCoins() + 15 >= itemCost) {
                    Constants.IAPEventFlowString += ":BuyGold" + 15;
                    SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
                    InAppHandler.InAppCompleted += () =>
                    {
                        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString + ":Success");
                    };
                    InAppHandler.Purchase_Coins1();
                } else if (PreferenceManager.getPlayerCoins() + 30 >= itemCost) {
                    Constants.IAPEventFlowString += ":BuyGold" + 30;
                    SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
                    InAppHandler.InAppCompleted += () =>
                    {
                        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString + ":Success");
                    };
                    InAppHandler.Purchase_Coins2();
                } else if (PreferenceManager.getPlayerCoins() + 80 >= itemCost) {
                    Constants.IAPEventFlowString += ":BuyGold" + 80;
                    SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
                    InAppHandler.InAppCompleted += () =>
                    {
                        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString + ":Success");
                    };
                    InAppHandler.Purchase_Coins3();
                } else if (PreferenceManager.getPlayerCoins() + 165 >= itemCost) {
                    Constants.IAPEventFlowString += ":BuyGold" + 165;
                    SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
                    InAppHandler.InAppCompleted += () =>
                    {
                        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString + ":Success");
                    };
                    InAppHandler.Purchase_Coins4();
                } else if (PreferenceManager.getPlayerCoins() + 250 >= itemCost) {
                    Constants.IAPEventFlowString += ":BuyGold" + 250;
                    SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
                    InAppHandler.InAppCompleted += () =>
                    {
                        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString + ":Success");
                    };
                    InAppHandler.Purchase_Coins5();
                } else if (PreferenceManager.getPlayerCoins() + 520 >= itemCost) {
                    Constants.IAPEventFlowString += ":BuyGold" + 520;
                    SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
                    InAppHandler.InAppCompleted += () =>
                    {
                        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString + ":Success");
                    };
                    InAppHandler.Purchase_Coins6();
                } else if (PreferenceManager.getPlayerCoins() + 900 >= itemCost) {
                    Constants.IAPEventFlowString += ":BuyGold" + 900;
                    SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
                    InAppHandler.InAppCompleted += () =>
                    {
                        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString + ":Success");
                    };
                    InAppHandler.Purchase_Coins7();
                }
            }
            // Attached whichever pack was chosen, so a cancelled purchase runs the callback from
            // BuyItemLocked, which opens the IAP screen.
            InAppHandler.InAppCanceled += () =>
            {
                onAdCashPressed();
            };
        }
	
}
