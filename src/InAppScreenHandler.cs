/*
 * Store screen that shows either the coin or the cash panel depending on Constants.CashSelected
 * and displays balances read from PreferenceManager. While enabled it listens to InAppHandler's
 * CashPurchased and AdStatusRecieved events, so a verified purchase refreshes the text and a
 * verified ad removal sets PreferenceManager.AdsRemoved. The offer methods start a cash purchase
 * and log an analytics design event.
 */
using UnityEngine;

public class InAppScreenHandler : MonoBehaviour
{
	public TextMesh coinCurrency;
	public TextMesh cashCurrency;
	public GameObject CoinsPanel;
	public GameObject CashPanel;


	void Start ()
	{
		// Repeat calls only log, because InAppHandler keeps a static initialized flag.
		InAppHandler.initialize ();
		reloadCash ();
	}
	void OnEnable ()
	{
		Debug.Log (Constants.CashSelected);
		// Exactly one panel stays active, chosen when the screen is enabled.
		if (Constants.CashSelected) {
			CashPanel.SetActive (true);
			CoinsPanel.SetActive (false);
						} else {
			CoinsPanel.SetActive (true);
			CashPanel.SetActive (false);
				}

		// Slides the screen to local y 20 over one second each time it is enabled.
		LeanTween.moveLocalY (gameObject, 20, 1.0f).setEase (LeanTweenType.easeInBack);
		// Subscribed here and removed in OnDisable, so a hidden screen receives no purchase
		// updates.
		InAppHandler.AdStatusRecieved += AdStatus;
		InAppHandler.CashPurchased += updateCash;
	}
	void OnDisable ()
	{
		InAppHandler.AdStatusRecieved -= AdStatus;
		InAppHandler.CashPurchased -= updateCash;
	}

	void updateCash (int c)
	{
		print ("Coins bought" + c);
		// The amount is only printed; balances are reread because InAppHandler credits
		// PreferenceManager before it raises CashPurchased.
		reloadCash ();
	}

	void reloadCash ()
	{
		// Concatenating with an empty string turns the integer balance into text.
		coinCurrency.text = string.Empty + PreferenceManager.getPlayerCoins ();
		cashCurrency.text = string.Empty + PreferenceManager.getPlayerCash ();

	}

	// Ads Removal Check
	void AdStatus (bool status)
	{
		print ("Ad Status = " + status);
		// Only true is stored, so a false status never clears an earlier ad removal.
		if (status)
						PreferenceManager.AdsRemoved = true;
	}




	
	private void Offer1Selected ()
	{
		InAppHandler.Purchase_Cash1 ();
		// The event name includes the current level, for example level 3 gives
		// "Level3:Store:Coins25".
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("Level" + PreferenceManager.getLevelNumber ().ToString () + ":Store:Coins25");
	}
	private void Offer2Selected ()
	{
		InAppHandler.Purchase_Cash2();
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("Level" + PreferenceManager.getLevelNumber ().ToString () + ":Store:Coins75");
	}
	
	private void Offer3Selected ()
	{
		InAppHandler.Purchase_Cash3 ();
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("Level" + PreferenceManager.getLevelNumber ().ToString () + ":Store:Coins150");
	}
	
	private void Offer4Selected ()
	{
		InAppHandler.Purchase_Cash4();
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("Level" + PreferenceManager.getLevelNumber ().ToString () + ":Store:Coins275");
	}
	
	private void Offer5Selected ()
	{
		InAppHandler.Purchase_Cash5();
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("Level" + PreferenceManager.getLevelNumber ().ToString () + ":Store:Cash50000");
	}

	public void OnClosePressed ()
	{
		LeanTween.moveLocalY (gameObject, 500, 1.0f).setEase (LeanTweenType.easeSpring);
		// Deactivating in the same call runs OnDisable, which drops both event subscriptions.
		gameObject.SetActive (false);
	}


}
