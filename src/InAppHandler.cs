/*
 * Sells Google Play in-app products through Prime31's GoogleIAB and grants the matching reward
 * only after a server confirms the receipt. Static Purchase_* methods start a purchase by product
 * id, and the rest is driven by GoogleIABManager events that OnEnable subscribes and OnDisable
 * removes. Each purchase awaiting verification, and each owned purchase returned by an inventory
 * query, goes with its signature to ServerCallHandler.VerifyInappPurchase. Only a Success reply
 * reaches updateDataOnInAppSuccess, which consumes the product, credits the player through
 * PreferenceManager or EnergyManager and raises CashPurchased with the amount. Static events and
 * flags are shared with screens such as InAppScreenHandler, and initialize passes a key to
 * GoogleIAB.init once, guarded by a static flag.
 */
using UnityEngine;
using Prime31;
using System.Collections.Generic;

public class InAppHandler : MonoBehaviour
{
	//In App Consumables
	public const string InAppID_Coins1 = "sdeeg.energy";
	public const string InAppID_Coins2 = "sase0002";
	public const string InAppID_Coins3 = "sase0003";
	public const string InAppID_Coins4 = "sase0004";
	public const string InAppID_Coins5 = "sase0005";
	public const string InAppID_Coins6 = "sase0006";
	public const string InAppID_Coins7 = "sase0007";

	public const string InAppID_Cash1 = "sase0008";
	public const string InAppID_Cash2 = "sase0009";
	public const string InAppID_Cash3 = "sase0010";
	public const string InAppID_Cash4 = "sase0011";
	public const string InAppID_Cash5 = "sase0012";
	public const string InAppID_Cash6 = "sase0013";
	public const string InAppID_Cash7 = "sase0014";

	public const string InAppID_AdRemoval = "remove_ads";


	//----Ship quantities in App Purchases

	public const int Energy1 = 10;

	
	/// <summary>
	/// Amounts granted per product, in the same order as the ids above: CoinsN pairs with
	/// InAppID_CoinsN and CashN with InAppID_CashN.
	/// </summary>
	public const int Coins1 = 15;
	public const int Coins2 = 30;
	public const int Coins3 = 80;
	public const int Coins4 = 165;
	public const int Coins5 = 250;
	public const int Coins6 = 520;
	public const int Coins7 = 900;
	
	public const int Cash1 = 3750;
	public const int Cash2 = 7500;
	public const int Cash3 = 20000;
	/// <summary>
	/// Evaluated at compile time: Cash4 is 2 * 20625 = 41250, Cash6 is 130000 and Cash7 is 225000.
	/// </summary>
	public const int Cash4 = 2 * 20625;
	public const int Cash5 = 62500;
	public const int Cash6 = 2 * 65000;
	public const int Cash7 = 2 * 112500;


	
	/// <summary>
	/// Set to true when billingSupportedEvent fires.
	/// </summary>
	public static bool ShouldQueryInventory=false;
	/// <summary>
	/// Becomes true once ad removal is verified; while it stays false, every inventory result or
	/// inventory failure raises AdStatusRecieved(false).
	/// </summary>
	public static bool areAdsDisabled = false;
	/// <summary>
	/// Starting with an empty delegate means raising these events with no subscribers does not
	/// throw.
	/// </summary>
	public static event System.Action<bool> AdStatusRecieved=delegate(bool a) {};
	public static event System.Action<int> CashPurchased=delegate(int a) {};

	public static event System.Action ContinuePurchased;
	public static event System.Action AirstrikePurchased;
	/// <summary>
	/// One-shot events: after each is raised it is replaced by an empty delegate, dropping all
	/// subscribers, so a listener must subscribe again before every purchase.
	/// </summary>
	public static event System.Action InAppCanceled= delegate() {};
	public static event System.Action InAppCompleted= delegate() {};

	/// <summary>
	/// Static, so the guard holds across every instance and across calls from other classes such as
	/// InAppScreenHandler.Start.
	/// </summary>
	static bool initialized = false;

	/// <summary>
	/// Grant amounts listed in product order, so index 0 holds the amount for InAppID_Coins1 or
	/// InAppID_Cash1.
	/// </summary>
	public static int[] GoldQuantities = new int[] {Coins1, Coins2, Coins3, Coins4, Coins5, Coins6, Coins7};
	public static int[] CashQuantities = new int[] {Cash1, Cash2, Cash3, Cash4, Cash5, Cash6, Cash7};

	private bool doneInit = false;
	private bool shownOnce = false;



    public void Start()
	{
		// Keeps this object across scene loads, so the billing subscriptions made in OnEnable stay
		// live while a purchase finishes after a scene change.
		DontDestroyOnLoad (this);
		initialize ();
	}

	/// <summary>
	/// Run by name through Invoke one second after an energy purchase; renaming it would silently
	/// stop the flag from being set.
	/// </summary>
	void inappPurchased(){
		Constants.isInappPurchased = true;
	
	}
	public static void initialize() {
		if( !initialized ){
			string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
			// Calling init again while the flag is set only logs.
			GoogleIAB.init( key );
			initialized = true;
		} else {
			Debug.Log("InAppHandler: InApp Already initialized.");
		}
	}
	
	
	/// <summary>
	/// Each += here has a matching -= in OnDisable, so re-enabling the object does not subscribe a
	/// handler twice.
	/// </summary>
	void OnEnable()
	{
		// Listen to IAB-related events
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}


	// Ads Removal Check
	void AdStatus(bool status)
	{
		print ("Ad Status = "+status);
	}

	
	void OnDisable()
	{


		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;

	}
	
	void OnDestroy()
	{
	}
	#region IAB event handlers
	
	void itemDataRequestFailedEvent()
	{
		Debug.Log("InAppHandler: itemDataRequestFailedEvent");
		
	}
	void purchaseUpdatesRequestFailedEvent()
	{
		Debug.Log("InAppHandler: purchaseUpdatesRequestFailedEvent");
		
	}
	void onSdkAvailableEvent(bool isTestMode)
	{
		Debug.Log("InAppHandler: onSdkAvailableEvent. isTestMode: " + isTestMode);
		
	}
	void onGetUserIdResponseEvent(string userId)
	{
		Debug.Log("InAppHandler: onGetUserIdResponseEvent: " + userId);
	}
	
	// General handler
	void billingSupportedEvent()
	{
		// Once billing is available, queries all fourteen coin and cash ids; results arrive in
		// queryInventorySucceededEvent or queryInventoryFailedEvent.
		ShouldQueryInventory = true;

			GoogleIAB.queryInventory (new string[] {
				InAppID_Coins1,
				InAppID_Coins2, 
				InAppID_Coins3, 
				InAppID_Coins4, 
				InAppID_Coins5, 
				InAppID_Coins6, 
				InAppID_Coins7,

				InAppID_Cash1,
				InAppID_Cash2, 
				InAppID_Cash3, 
				InAppID_Cash4, 
				InAppID_Cash5, 
				InAppID_Cash6,
				InAppID_Cash7
			});

		
	}
	void billingNotSupportedEvent( string error )
	{
		Debug.Log("InAppHandler: billingNotSupportedEvent: " + error );
	}
	/// <summary>
	/// Only logs; rewards are granted after server verification, which starts from
	/// purchaseCompleteAwaitingVerificationEvent or an inventory query.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log("InAppHandler: purchaseSucceededEvent: " + purchase );

	}
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format("InAppHandler: queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ));
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );

		for (int i = 0; i < skus.Count; i++) {
			// Keyed by product id, so a later query overwrites the stored price for the same
			// product.
			Constants.InApp_PriceList[skus[i].productId] = skus[i].price;
				}

		// Each owned purchase is sent for verification again, so a consumable that was bought but
		// not consumed is granted and consumed through the same path as a new purchase.
		for (int i = 0; i < purchases.Count; i++) {
			
			GooglePurchase p = purchases[i];
			verifyReceiptForAndroid(p.originalJson, p.signature);
		}

		// Turns ads on unless ad removal has already been verified in this session.
		if(!areAdsDisabled)
						AdStatusRecieved (false);

	}

	
	public static void consumeAndroidTestPurchase()
	{
		// Consumes Google's static test product so it can be bought again while testing.
		GoogleIAB.consumeProduct("android.test.purchased");
		Debug.Log("InAppHandler: consumeAndroidTestPurchase code");
	}
	void queryInventoryFailedEvent( string error )
	{
		Debug.Log("InAppHandler: queryInventoryFailedEvent: " + error );

		if(!areAdsDisabled)
						AdStatusRecieved (false); //Turns on ads
	}
	
	// Purchase flow
	
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log( "InAppHandler: purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
		// Verification is asynchronous; nothing is granted until the server replies.
		verifyReceiptForAndroid(purchaseData, signature);
	}

	public void verifyReceiptForAndroid(string purchaseData, string signature){
		Debug.Log( "InAppHandler: verifyReceiptForAndroid. purchaseData: " + purchaseData + ", signature: " + signature);
		// Passes this component to the server call along with the raw purchase JSON and signature;
		// the delegate later receives a status code, a message and the product id.
		ServerCallHandler.VerifyInappPurchase(this, purchaseData, signature, 
		                                      delegate(ServerConstants.ResponceStatusCodes code, string msg, string sku)
		                                      {
			switch (code) {
				case ServerConstants.ResponceStatusCodes.Success:
					ServerCallHandler.PrintMessageInLog ("Verification Success: " + msg);
					Debug.Log ("InAppHandler: Purchase successful with Product_id: " + sku);
					// Only a Success code grants the reward.
					updateDataOnInAppSuccess (sku);
					break;
					
				// Any other code only logs, so the product is not consumed and stays owned until a
				// later inventory query retries it.
				default:
					ServerCallHandler.PrintMessageInLog ("InAppHandler: Verification Failed: " + msg);
					Debug.Log ("InAppHandler: Verification Failed: " + sku);
					break;
			}

		});

	}

	
	// Consume flow
	void updateDataOnInAppSuccess( string purchase)
	{
		Debug.Log( "InAppHandler: purchaseSucceededEvent: " + purchase);
		// Raised before the reward is granted, then cleared so the next purchase starts with no
		// listeners.
		InAppCompleted ();
		InAppCompleted = delegate() {};




	// Ids are compared exactly and an unknown id matches no branch. For example "sase0011"
	// consumes that product, adds Cash4 = 41250 cash and raises CashPurchased(41250).
	if (purchase.Equals(InAppID_Coins1)) {
			Debug.Log ("InAppHandler: purchase : sdeeg.energy");
			// Consumes the product, refills energy and sets Constants.isInappPurchased one second
			// later; CashPurchased(15) is still raised, but no coins are added.
			GoogleIAB.consumeProduct (InAppID_Coins1);
			EnergyManager.FillEnergy();
			Invoke ("inappPurchased", 1.0f);
			CashPurchased(Coins1);
				} else if (purchase.Equals(InAppID_Coins2)) {
			GoogleIAB.consumeProduct (InAppID_Coins2);
			// Coins are credited before CashPurchased is raised, so listeners that reread
			// PreferenceManager see the new balance.
			PreferenceManager.incrementPlayerCoins (Coins2);
			CashPurchased (Coins2);
				} else if (purchase.Equals(InAppID_Coins3)) {
			GoogleIAB.consumeProduct (InAppID_Coins3);
			PreferenceManager.incrementPlayerCoins (Coins3);
			CashPurchased (Coins3);
				} else if (purchase.Equals(InAppID_Coins4)) {
			GoogleIAB.consumeProduct (InAppID_Coins4);
			PreferenceManager.incrementPlayerCoins (Coins4);
			CashPurchased (Coins4);
				} else if (purchase.Equals(InAppID_Coins5)) {
			GoogleIAB.consumeProduct (InAppID_Coins5);
			PreferenceManager.incrementPlayerCoins (Coins5);
			CashPurchased (Coins5);
		} else if (purchase.Equals (InAppID_Coins6)) {
			GoogleIAB.consumeProduct (InAppID_Coins6);
			PreferenceManager.incrementPlayerCoins (Coins6);
			CashPurchased (Coins6);
		} else if (purchase.Equals (InAppID_Coins7)) {
			GoogleIAB.consumeProduct (InAppID_Coins7);
			PreferenceManager.incrementPlayerCoins (Coins7);
			CashPurchased (Coins7);


		} else if (purchase.Equals (InAppID_Cash1)) {
			GoogleIAB.consumeProduct (InAppID_Cash1);
			// Cash products follow the same order as coins: consume, credit PreferenceManager,
			// then raise CashPurchased with the amount.
			PreferenceManager.incrementPlayerCash (Cash1);
			CashPurchased (Cash1);
		} else if (purchase.Equals (InAppID_Cash2)) {
			GoogleIAB.consumeProduct (InAppID_Cash2);
			PreferenceManager.incrementPlayerCash (Cash2);
			CashPurchased (Cash2);
		} else if (purchase.Equals (InAppID_Cash3)) {
			GoogleIAB.consumeProduct (InAppID_Cash3);
			PreferenceManager.incrementPlayerCash (Cash3);
			CashPurchased (Cash3);
		} else if (purchase.Equals (InAppID_Cash4)) {
			GoogleIAB.consumeProduct (InAppID_Cash4);
			PreferenceManager.incrementPlayerCash (Cash4);
			CashPurchased (Cash4);
		} else if (purchase.Equals (InAppID_Cash5)) {
			GoogleIAB.consumeProduct (InAppID_Cash5);
			PreferenceManager.incrementPlayerCash (Cash5);
			CashPurchased (Cash5);
		} else if (purchase.Equals (InAppID_Cash6)) {
			GoogleIAB.consumeProduct (InAppID_Cash6);
			PreferenceManager.incrementPlayerCash (Cash6);
			CashPurchased (Cash6);
		} else if (purchase.Equals (InAppID_Cash7)) {
			GoogleIAB.consumeProduct (InAppID_Cash7);
			PreferenceManager.incrementPlayerCash (Cash7);
			CashPurchased (Cash7);
		} else if (purchase.Equals (InAppID_AdRemoval)) {
			// Ad removal is not consumed, so it stays owned; the static flag stops later inventory
			// results from turning ads back on.
			areAdsDisabled = true;
			AdStatusRecieved (true);

		} 

		

		
	}
	
	void purchaseFailedEvent( string error, int errorcode )
	{
		Debug.Log( "InAppHandler: purchaseFailedEvent: " + error );
		// Matched by substring. An already-owned product is handled by querying the inventory
		// again, which sends it back through verification and consumption instead of treating it
		// as a cancel.
		if (error.Contains ("Item Already Owned")) {

			Debug.Log ("InAppHandler: Item Already Owned, now querying");
						GoogleIAB.queryInventory (new string[] {
								InAppID_Coins1,
								InAppID_Coins2, 
								InAppID_Coins3, 
								InAppID_Coins4, 
								InAppID_Coins5, 
								InAppID_Coins6, 
								InAppID_Coins7,

								InAppID_Cash1,
								InAppID_Cash2, 
								InAppID_Cash3, 
								InAppID_Cash4, 
								InAppID_Cash5, 
								InAppID_Cash6,
								InAppID_Cash7
						});
		} else {
						// Any other failure raises the one-shot cancel event and clears its
						// subscribers.
						InAppCanceled ();
						InAppCanceled = delegate() {
						};
				}
	}
	
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "InAppHandler: consumePurchaseSucceededEvent: " + purchase );
	}
	
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "InAppHandler: consumePurchaseFailedEvent: " + error );
	}
	#endregion

	public static void Purchase_AdRemoval(){
		Debug.Log("InAppHandler: Purchasing ad removal");
		// Starts the Google Play purchase flow; the outcome arrives through the billing events
		// subscribed in OnEnable.
		GoogleIAB.purchaseProduct(InAppID_AdRemoval);

	}

	//---------------------------------------------------Cash Calls--------------------
	
	
	public static void Purchase_Cash1(){
		// Each Purchase_* method only starts the flow for one id; the reward is granted later in
		// updateDataOnInAppSuccess.
		GoogleIAB.purchaseProduct(InAppID_Cash1);
		
	}
	public static void Purchase_Cash2(){
		GoogleIAB.purchaseProduct(InAppID_Cash2);
		
	}
	public static void Purchase_Cash3(){
		GoogleIAB.purchaseProduct(InAppID_Cash3);
		
	}
	public static void Purchase_Cash4(){
		GoogleIAB.purchaseProduct(InAppID_Cash4);
		
	}
	public static void Purchase_Cash5(){
		GoogleIAB.purchaseProduct(InAppID_Cash5);		
	}
	public static void Purchase_Cash6(){
		GoogleIAB.purchaseProduct(InAppID_Cash6);		
	}
	public static void Purchase_Cash7(){
		GoogleIAB.purchaseProduct(InAppID_Cash7);
	}
	
	//----------------------------------------------------Gold Calls-----------------
	
	public static void Purchase_Coins1(){
		GoogleIAB.purchaseProduct(InAppID_Coins1);
	}
	
	public static void Purchase_Coins2(){
		GoogleIAB.purchaseProduct(InAppID_Coins2);
	}
	
	public static void Purchase_Coins3(){
		GoogleIAB.purchaseProduct(InAppID_Coins3);
	}
	public static void Purchase_Coins4(){
		GoogleIAB.purchaseProduct(InAppID_Coins4);
	}
	public static void Purchase_Coins5(){
		GoogleIAB.purchaseProduct(InAppID_Coins5);
	}
	public static void Purchase_Coins6(){
		GoogleIAB.purchaseProduct(InAppID_Coins6);
	}
	public static void Purchase_Coins7(){
		GoogleIAB.purchaseProduct(InAppID_Coins7);
	}
	
		
	public static void RestorePurchases(){
		// Runs the same query as billingSupportedEvent, so owned purchases are verified and
		// granted again through queryInventorySucceededEvent.
		GoogleIAB.queryInventory (new string[] {
				InAppID_Coins1,
				InAppID_Coins2, 
				InAppID_Coins3, 
				InAppID_Coins4, 
				InAppID_Coins5, 
				InAppID_Coins6, 
				InAppID_Coins7,

				InAppID_Cash1,
				InAppID_Cash2, 
				InAppID_Cash3, 
				InAppID_Cash4, 
				InAppID_Cash5, 
				InAppID_Cash6,
				InAppID_Cash7
		});
	}


	/// <summary>
	/// Only raises CashPurchased with the amount and credits nothing through PreferenceManager; it
	/// covers the first four ids of each group, and any other id is ignored.
	/// </summary>
	void purchaseSuccessfulEvent_iOS(string productID)
	{
		Debug.Log("*****purchaseSuccessfulEvent: "+productID);
		
		if (productID.Equals(InAppID_Coins1))
		{
			
			CashPurchased(Coins1);
			
		}
		else if (productID.Equals(InAppID_Coins2))
		{
			CashPurchased(Coins2);
			
		}
		else if (productID.Equals(InAppID_Coins3))
		{
			
			CashPurchased(Coins3);
			
		}
		else if (productID.Equals(InAppID_Coins4))
		{
			
			CashPurchased(Coins4);
			
		}

		else if (productID.Equals(InAppID_Cash1))
		{
			
			CashPurchased(Cash1);
			
		}
		else if (productID.Equals(InAppID_Cash2))
		{
			CashPurchased(Cash2);
			
		}
		else if (productID.Equals(InAppID_Cash3))
		{
			
			CashPurchased(Cash3);
			
		}
		else if (productID.Equals(InAppID_Cash4))
		{
			
			CashPurchased(Cash4);
			
		}

	}
	
	void purchaseFailureEvent_iOS(string productID)
	{
		Debug.Log("IOS: ******Store purchase fail");
		
	}
	
}
