/*
 * Runs a one-hour discounted weapon offer on the main menu. Start either opens the offer dialogue
 * right after a game played with the promo tank and stores an expiry one hour ahead, or, when an
 * unexpired stored time exists, shows the promo button with a per-second countdown.
 * Constants.IAPEventFlowString is a breadcrumb that Show, Hide and the purchase methods extend and
 * log to analytics. Buying deducts coins when enough are held; otherwise ShowInapp preselects an
 * offer and opens the in-app screen once InAppHandler reports a cancel.
 */
using UnityEngine;
using System;
using System.Collections;

public class PromoScreenScript : MonoBehaviour
{
    public const int PROMO_DURATION_HOURS = 1;

    public AnimateTweenUsingPositionArray self;
    public AnimateTweenUsingPositionArray confirmDialogue;
    public MainMenu mainmenu;
    public NewStoreScript store;

    public TextMesh orignalCost;
    public TextMesh newCost;
    public TextMesh name, clip, stablitiy, damage, zoom;

    public GameObject promoButton;
    public GameObject label;
    /// <summary>
    /// Seconds left on the offer; the 43200 starting value is replaced in Start before the
    /// countdown coroutine can start.
    /// </summary>
    int promoTimer = 12 * 60 * 60;
    System.Action onInAppCanceled;
    void Start()
    {
        // Once the promo weapon is owned, Start exits here, so neither the dialogue nor the
        // countdown appears.
        if (Constants.discountedWeaponInfo != null && PreferenceManager.getitemBought((int)Constants.discountedWeaponInfo.id))
        {
            Constants.shouldShowPromoWeapon = false;
            return;
        }

        if (Constants.hasPlayedWithPromo && Constants.shouldShowPromoWeapon)
        {
            Constants.hasPlayedWithPromo = false;
            Constants.shouldShowPromoWeapon = false;

            Constants.ShouldShowLevelUp = false; // QUICK way to not show the level up dialog and the promo offers at once

            Constants.retryWithPromoTank = false;
            orignalCost.text = Constants.discountedWeaponInfo.buyingAmount.ToString();
            newCost.text = Constants.discountedWeaponInfo.discountedbuyingAmount.ToString();
            name.text = Constants.discountedWeaponInfo.name;
            UpdateGunsStats((int)Constants.discountedWeaponInfo.id - 1);
            mainmenu.SetIgnoreInput(true);
            Show();
            
            // Expiry uses local time, matching the DateTime.Now subtraction below; e.g. reopening
            // the menu 20 minutes later gives 2400 seconds left.
            System.DateTime dateToBeSet = System.DateTime.Now.AddHours(PROMO_DURATION_HOURS);
            PreferenceManager.setPromoTimer(dateToBeSet);            
        }

        // MinValue is treated as no stored expiry, so there is no countdown to show.
        if (PreferenceManager.getPromoTimer() == System.DateTime.MinValue)
            return;

        promoTimer = (int)(PreferenceManager.getPromoTimer() - System.DateTime.Now).TotalSeconds;

        if (promoTimer > 0 && Constants.discountedWeaponInfo!=null)
        {
            promoButton.SetActive(true);
            label.SetActive(true);
            StartCoroutine("timer");
        }
    }
    IEnumerator timer()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            promoTimer--;
            int secs = promoTimer;
            int h = secs / 3600;
            secs = secs % 3600;
            int m = secs / 60;
            int s = secs % 60;
            // Shows minutes and seconds within the hour, e.g. 124 seconds left displays 02:04.
            promoButton.GetComponentInChildren<TextMesh>().text = m.ToString("D2") + ":" + s.ToString("D2");

            if(promoTimer<=0){
                promoButton.SetActive(false);
                label.SetActive(false);
                break;
            }
        }
    }

    public void PromoButtonPressed()
    {
        orignalCost.text = Constants.discountedWeaponInfo.buyingAmount.ToString();
        newCost.text = Constants.discountedWeaponInfo.discountedbuyingAmount.ToString();
        name.text = Constants.discountedWeaponInfo.name;
        UpdateGunsStats((int)Constants.discountedWeaponInfo.id - 1);
        // Runs before the flow string is reset, so its CloseCancel event carries the previous
        // value; it also releases input, which the SetIgnoreInput(true) at the end blocks again.
        ConfirmDontHide();

        Constants.IAPEventFlowString = "Promo:TryNow:Result";

        Show();
        mainmenu.SetIgnoreInput(true);
    }

    public void Show()
    {
        // After PromoButtonPressed the string becomes Promo:TryNow:Result:BuyDialogue; any flow
        // without Promo in it restarts as BuyDialogue.
        if (Constants.IAPEventFlowString.Contains("Promo"))
            Constants.IAPEventFlowString += ":BuyDialogue";
        else
            Constants.IAPEventFlowString = "BuyDialogue";
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
        // Position 0 is the index Show uses for this panel; both ConfirmHide overloads move it to
        // 1.
        self.MoveToPostion(0);
    }

    public void Hide()
    {
        confirmDialogue.MoveToPostion(0);
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString + ":Close");
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString + ":Close:CloseConfirmDialogue");
    }

    public void ConfirmHide()
    {
        self.MoveToPostion(1);
        PreferenceManager.setIsPromoShown();
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString + ":Close:CloseConfirmDialogue:CloseConfirm");

        mainmenu.SetIgnoreInput(false);
    }

    /// <summary>
    /// Does the same panel move, promo-shown flag and input release as ConfirmHide but logs
    /// nothing; the successful purchase path calls it with true.
    /// </summary>
    public void ConfirmHide(bool fromPurchase)
    {
        self.MoveToPostion(1);
        PreferenceManager.setIsPromoShown();
        mainmenu.SetIgnoreInput(false);
    }

    public void ConfirmDontHide()
    {
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString + ":Close:CloseConfirmDialogue:CloseCancel");
        confirmDialogue.MoveToPostion(1);
        mainmenu.SetIgnoreInput(false);
    }

    public void OnBuyPressed_Old()
    {
        Constants.IAPEventFlowString += ":Buy";
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);

        int index = (int)Constants.discountedWeaponInfo.id - 1;
        // Price is the discounted amount; e.g. 500 coins against a price of 400 leaves 100 and
        // marks the weapon bought under its one-based id.
        if (PreferenceManager.getPlayerCoins() >= (int)Constants.discountedWeaponInfo.discountedbuyingAmount)
        {
            PreferenceManager.decrementPlayerCoins((int)Constants.discountedWeaponInfo.discountedbuyingAmount);
            PreferenceManager.setitemBought((int)Constants.discountedWeaponInfo.id);
            store.refreshItems();
            mainmenu.reloadCash();
            ConfirmHide(true);
            promoButton.SetActive(false);
            label.SetActive(false);
            // Stopped by name, matching how Start launched it, so the countdown no longer updates
            // the hidden button.
            StopCoroutine("timer");
            Constants.IAPEventFlowString += ":Success";
            SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
        }
        else
        {
            // The callback is not run here; ShowInapp keeps it for the InAppCanceled event.
            ShowInapp(() =>
            {
                mainmenu.SetIgnoreInput(true);

                Constants.IAPEventFlowString = "IAPScreen";
                SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
                mainmenu.isIAPView = true;
                // onGetCoins is sent only after the IAP screen's move to position 0 completes.
                mainmenu.IAPScreen.MoveToPostion(0, false, 0, () =>
                {
                    mainmenu.IAPScreen.SendMessage("onGetCoins");
                });
            });
        }
    }



    void UpdateGunsStats(int index)
    {
    }

    void ShowInapp(System.Action openInapp)
    {
        int index = (int)Constants.discountedWeaponInfo.id - 1;
        int price = (int)Constants.discountedWeaponInfo.discountedbuyingAmount;
        // A price type of 2 selects the first offer ladder with CashSelected false; any other type
        // uses the second ladder with CashSelected true.
        bool selectIndex = (STATCONSTANTS.gunPurchasePriceType[index] == 2);

        if (selectIndex)
        {
            Constants.CashSelected = false;
            // Picks the first offer whose bonus lets cash reach the price, e.g. cash 100 and price
            // 150 fail the +15 and +30 tests and pass +80, selecting Offer3.
            if (PreferenceManager.getPlayerCash() + 15 >= price)
                store.IAPScreen.SendMessage("Offer1Selected");
            else if (PreferenceManager.getPlayerCash() + 30 >= price)
                store.IAPScreen.SendMessage("Offer2Selected");
            else if (PreferenceManager.getPlayerCash() + 80 >= price)
                store.IAPScreen.SendMessage("Offer3Selected");
            else if (PreferenceManager.getPlayerCash() + 165 >= price)
                store.IAPScreen.SendMessage("Offer4Selected");
            else if (PreferenceManager.getPlayerCash() + 250 >= price)
                store.IAPScreen.SendMessage("Offer5Selected");
            else if (PreferenceManager.getPlayerCash() + 520 >= price)
                store.IAPScreen.SendMessage("Offer6Selected");
            else if (PreferenceManager.getPlayerCash() + 900 >= price)
                store.IAPScreen.SendMessage("Offer6aSelected");
            else
                store.IAPScreen.SendMessage("Offer6bSelected");
        }
        else
        {
            Constants.CashSelected = true;
            // Same rule on the larger ladder, e.g. cash 1000 and price 6000 fail +3750 and pass
            // +7500, selecting Offer8; a price beyond every step falls to Offer12b.
            if (PreferenceManager.getPlayerCash() + 3750 >= price)
                store.IAPScreen.SendMessage("Offer7Selected");
            else if (PreferenceManager.getPlayerCash() + 7500 >= price)
                store.IAPScreen.SendMessage("Offer8Selected");
            else if (PreferenceManager.getPlayerCash() + 20000 >= price)
                store.IAPScreen.SendMessage("Offer9Selected");
            else if (PreferenceManager.getPlayerCash() + 41250 >= price)
                store.IAPScreen.SendMessage("Offer10Selected");
            else if (PreferenceManager.getPlayerCash() + 62500 >= price)
                store.IAPScreen.SendMessage("Offer11Selected");
            else if (PreferenceManager.getPlayerCash() + 130000 >= price)
                store.IAPScreen.SendMessage("Offer12Selected");
            else if (PreferenceManager.getPlayerCash() + 225000 >= price)
                store.IAPScreen.SendMessage("Offer12aSelected");
            else
                store.IAPScreen.SendMessage("Offer12bSelected");
        }

        // openInapp runs only when InAppHandler raises InAppCanceled, after the offer has already
        // been preselected above; a buy pressed again replaces the waiting one.
        InAppHandler.InAppCanceled -= onInAppCanceled;
        onInAppCanceled = () =>
         {
             openInapp();
         };
        InAppHandler.InAppCanceled += onInAppCanceled;

    }

    void OnDestroy()
    {
        InAppHandler.InAppCanceled -= onInAppCanceled;
    }
}
