/*
 * Runs the in-app purchase screen: it slides the coin and cash panels and their buttons in and
 * out, logs the shopper's path to analytics, and starts store purchases. Scene records whether a
 * panel is open (1) or only the two buttons show (0), and onBACK reads it to decide how far to
 * close. Every purchase method extends the shared Constants.IAPEventFlowString with the offer,
 * logs it, and hooks InAppHandler's cancel and complete events before buying. Displayed prices
 * come from Constants.InApp_PriceList, read in Start and again shortly after Google Play inventory
 * queries succeed.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Prime31;

public class IAPScreenManager : MonoBehaviour
{
   
	public AnimateTweenUsingPositionArray CoinsPanel;
	public AnimateTweenUsingPositionArray CashPanel;
	public AnimateTweenUsingPositionArray CoinsButton;
	public AnimateTweenUsingPositionArray CashButton;
	public AnimateTweenUsingPositionArray IAPScreen;
	/// <summary>
	/// 0 while the gold and cash buttons are showing, 1 once a panel has been opened; starts at 0
	/// as an int field default.
	/// </summary>
	private int Scene;
	public MainMenu MenuScript;
	public GameObject backBtn;
	
	/// <summary>
	/// Pairs each store product id with the object whose TextMesh shows its price; getLocalPrices
	/// fills these.
	/// </summary>
	public InappProduct []inAppPrices;
	/// <summary>
	/// Serializable so the product id and price object can be set per entry in the Unity inspector.
	/// </summary>
	[System.SerializableAttribute]
    public class InappProduct
    {
        public string productId;
        public GameObject priceText;
    }
	
	/// <summary>
	/// Shows whatever prices are already cached; prices arriving later are applied through
	/// queryInventorySucceededEvent.
	/// </summary>
	void Start(){
	getLocalPrices();
	}

	void Update ()
	{
		
	}

	/// <summary>
	/// Opens the coins panel and moves both buttons to their position 1, then enables the back
	/// button's collider one second later.
	/// </summary>
	void onGetCoins ()
	{
		Scene = 1;
		// Menu input stays blocked until the panel's move finishes and its callback clears the
		// block.
		MenuScript.SetIgnoreInput (true);
		CoinsPanel.MoveToPostion (0, false, 0.3f, delegate { MenuScript.SetIgnoreInput (false); });
		CoinsButton.MoveToPostion (1, false, 0.2f);
		CashButton.MoveToPostion (1, false, 0.0f);
		StartCoroutine (ShowBackButtonAfterDelay ());
		
		// The tag is appended at most once, so reopening the panel does not grow the string; for a
		// flow string "X" it becomes "X:AddGold" and that whole path is logged.
		if(!Constants.IAPEventFlowString.Contains("AddGold"))
		{
			//add "AddGold" to the flowstring
			Constants.IAPEventFlowString += ":AddGold";
			SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
		}
		
	}

	void EnableBackBtn ()
	{
		backBtn.GetComponentInChildren<BoxCollider> ().enabled = true;
	}

	IEnumerator ShowBackButtonAfterDelay ()
	{
		yield return new WaitForSeconds (1);
		backBtn.GetComponentInChildren<BoxCollider> ().enabled = true;
	}

	IEnumerator HideBackButtonAfterDelay ()
	{
		yield return new WaitForSeconds (.5f);
	}

	void onGetCash ()
	{
		Scene = 1;
		MenuScript.SetIgnoreInput (true);
		CashPanel.MoveToPostion (0, false, 0.3f, delegate { MenuScript.SetIgnoreInput (false); });
		CoinsButton.MoveToPostion (1, false, 0.2f);
		CashButton.MoveToPostion (1, false, 0.0f);
		StartCoroutine (ShowBackButtonAfterDelay ());
		if(!Constants.IAPEventFlowString.Contains("AddCash"))
		{
			//add "AddCash" to the flowstring
			Constants.IAPEventFlowString += ":AddCash";
			SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
		}
		
	}

	/// <summary>
	/// Same navigation as onGetCoins but without blocking menu input or logging analytics.
	/// </summary>
	void onGetCoinsNoGa ()
	{
		Scene = 1;
		CoinsPanel.MoveToPostion (0, false, 0.3f);
		CoinsButton.MoveToPostion (1, false, 0.2f);
		CashButton.MoveToPostion (1, false, 0.0f);
		StartCoroutine (ShowBackButtonAfterDelay ());
	}

	void onGetCashNoGa ()
	{
		Scene = 1;
		CashPanel.MoveToPostion (0, false, 0.3f);
		CoinsButton.MoveToPostion (1, false, 0.2f);
		CashButton.MoveToPostion (1, false, 0.0f);
		StartCoroutine (ShowBackButtonAfterDelay ());
	}

	/// <summary>
	/// Returns true when it only closed an open panel, and false when it closed the whole IAP
	/// screen from the button view.
	/// </summary>
	public bool onBACK ()
	{
		MenuScript.SetIgnoreInput (true);
		
		// At the button level, back hides the IAP screen itself, restores the buttons and clears
		// the menu's IAP flag; input is re-enabled by CashButton's callback.
		if (Scene == 0) {
			
			if (MenuScript != null) {
				MenuScript.isIAPView = false;
			}
			
			IAPScreen.MoveToPostion (1, false, 0.0f);
			CoinsButton.MoveToPostion (0, false, 2.0f);
			CashButton.MoveToPostion (0, false, 2.0f, delegate { MenuScript.SetIgnoreInput (false); });
			StartCoroutine (HideBackButtonAfterDelay ());
			return false;
		}

		// From a panel, back returns to the button view: both buttons come back to position 0 and
		// both panels go to position 1, so it works whichever panel was open.
		Scene = 0;
		CoinsButton.MoveToPostion (0, false, 0.5f);
		CashButton.MoveToPostion (0, false, 0.5f, delegate { MenuScript.SetIgnoreInput (false); });
		CoinsPanel.MoveToPostion (1, false, 0.0f);
		CashPanel.MoveToPostion (1, false, 0.0f);

		return true;
	}

	/// <summary>
	/// Logs the flow plus the offer, e.g. a flow "X:AddGold" gives "X:AddGold:BuyGold15", then
	/// starts the first coin purchase.
	/// </summary>
	public void Offer1Selected ()
	{
		string gaString = Constants.IAPEventFlowString + ":BuyGold" + 15;
		SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString);
		// Handlers are attached before the purchase starts so the result event is caught; each
		// captures this call's gaString and adds ":Fail" or ":Success".
		InAppHandler.InAppCanceled += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Fail"); };
		InAppHandler.InAppCompleted += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Success"); };
		
        InAppHandler.Purchase_Coins1();
	}

	void Offer2Selected ()
	{
		string gaString = Constants.IAPEventFlowString + ":BuyGold" + 30;
		SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString);
		InAppHandler.InAppCanceled += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Fail"); };
		InAppHandler.InAppCompleted += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Success"); };
		
        InAppHandler.Purchase_Coins2();
	}

	void Offer3Selected ()
	{
		string gaString = Constants.IAPEventFlowString + ":BuyGold" + 80;
		SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString);
		InAppHandler.InAppCanceled += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Fail"); };
		InAppHandler.InAppCompleted += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Success"); };
		InAppHandler.Purchase_Coins3();
	}

	void Offer4Selected ()
	{
		string gaString = Constants.IAPEventFlowString + ":BuyGold" + 165;
		SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString);
		InAppHandler.InAppCanceled += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Fail"); };
		InAppHandler.InAppCompleted += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Success"); };
		InAppHandler.Purchase_Coins4();
	}
	
	void Offer5Selected ()
	{
		string gaString = Constants.IAPEventFlowString + ":BuyGold" + 250;
		SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString);
		InAppHandler.InAppCanceled += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Fail"); };
		InAppHandler.InAppCompleted += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Success"); };
		InAppHandler.Purchase_Coins5();
	}
	void Offer6Selected ()
	{
		string gaString = Constants.IAPEventFlowString + ":BuyGold" + 520;
		SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString);
		InAppHandler.InAppCanceled += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Fail"); };
		InAppHandler.InAppCompleted += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Success"); };
		InAppHandler.Purchase_Coins6();
	}
	void Offer6aSelected ()
	{
		string gaString = Constants.IAPEventFlowString + ":BuyGold" + 900;
		SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString);
		InAppHandler.InAppCanceled += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Fail"); };
		InAppHandler.InAppCompleted += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Success"); };
		InAppHandler.Purchase_Coins7();
	}
	void Offer6bSelected ()
	{
	}

	// The store asks for the gold or cash offer at an index of InAppHandler.GoldQuantities/CashQuantities.
	void GoldOfferSelected (int i)
	{
		// Maps index 0 to 6 onto the gold offer methods by name; SendMessage calls the method on
		// this GameObject's components, and an index outside 0 to 6 throws
		// IndexOutOfRangeException.
		SendMessage (new string[] {"Offer1Selected", "Offer2Selected", "Offer3Selected", "Offer4Selected", "Offer5Selected", "Offer6Selected", "Offer6aSelected"} [i]);
	}

	void CashOfferSelected (int i)
	{
		// Same mapping for cash: index 0 to 6 reaches Offer7Selected through Offer12aSelected.
		SendMessage (new string[] {"Offer7Selected", "Offer8Selected", "Offer9Selected", "Offer10Selected", "Offer11Selected", "Offer12Selected", "Offer12aSelected"} [i]);
	}

	/// <summary>
	/// Cash offers follow the gold pattern with ":BuyCash" and the cash amount, e.g.
	/// "X:AddCash:BuyCash3750".
	/// </summary>
	void Offer7Selected ()
	{
		string gaString = Constants.IAPEventFlowString + ":BuyCash" + 3750;
		SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString);
		InAppHandler.InAppCanceled += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Fail"); };
		InAppHandler.InAppCompleted += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Success"); };
		InAppHandler.Purchase_Cash1();
	}

	void Offer8Selected ()
	{
		string gaString = Constants.IAPEventFlowString + ":BuyCash" + 7500;
		SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString);
		InAppHandler.InAppCanceled += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Fail"); };
		InAppHandler.InAppCompleted += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Success"); };
		InAppHandler.Purchase_Cash2();
	}

	void Offer9Selected ()
	{
		string gaString = Constants.IAPEventFlowString + ":BuyCash" + 20000;
		SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString);
		InAppHandler.InAppCanceled += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Fail"); };
		InAppHandler.InAppCompleted += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Success"); };
		InAppHandler.Purchase_Cash3();
	}

	void Offer10Selected ()
	{
		string gaString = Constants.IAPEventFlowString + ":BuyCash" + 41250;
		SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString);
		InAppHandler.InAppCanceled += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Fail"); };
		InAppHandler.InAppCompleted += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Success"); };
		InAppHandler.Purchase_Cash4();
	}
	
	void Offer11Selected ()
	{
		string gaString = Constants.IAPEventFlowString + ":BuyCash" + 62500;
		SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString);
		InAppHandler.InAppCanceled += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Fail"); };
		InAppHandler.InAppCompleted += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Success"); };
		InAppHandler.Purchase_Cash5();
	}
	void Offer12Selected ()
	{
		string gaString = Constants.IAPEventFlowString + ":BuyCash" + 130000;
		SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString);
		InAppHandler.InAppCanceled += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Fail"); };
		InAppHandler.InAppCompleted += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Success"); };
		InAppHandler.Purchase_Cash6();
	}
	void Offer12aSelected ()
	{
		string gaString = Constants.IAPEventFlowString + ":BuyCash" + 225000;
		SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString);
		InAppHandler.InAppCanceled += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Fail"); };
		InAppHandler.InAppCompleted += delegate { SingeltonBase<GAManager>.Instance.LogDesignEvent(gaString + ":Success"); };
		InAppHandler.Purchase_Cash7();
	}
	void Offer12bSelected ()
	{
	}
	
	/// <summary>
	/// Starts the ad-removal purchase and logs a level-based event rather than the shared flow
	/// string.
	/// </summary>
	void removeAdsSelected(){
		InAppHandler.Purchase_AdRemoval();
		// For level 5 the logged event is "Level5:Store:RemoveAds".
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber().ToString()+":Store:RemoveAds");
	}
	
	public void getLocalPrices(){
		// An empty price list leaves every price text as it is.
		if(Constants.InApp_PriceList.Count > 0){
			for(int i=0;i < inAppPrices.Length;i++){
				// Products missing from the list keep their current text, so one missing id does
				// not block the others.
				if(Constants.InApp_PriceList.ContainsKey(inAppPrices[i].productId)){
					inAppPrices[i].priceText.GetComponent<TextMesh>().text = Constants.InApp_PriceList[inAppPrices[i].productId];
				}
			}
		}
	}
	
	void OnEnable()
    {
        // Paired with the removal in OnDisable so the handler only runs while this component is
        // enabled.
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
	}
	
	void OnDisable()
    {
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
	}
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		// getLocalPrices is invoked by name 0.2 seconds later, so renaming that method breaks this
		// call.
		Invoke("getLocalPrices",0.2f);
	}
}
