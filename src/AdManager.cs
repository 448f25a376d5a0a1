/*
 * Load and show methods return at once while the saved AdsRemoved flag is true. Otherwise they
 * request or show an interstitial through the shared instance, or only log.
 */
using UnityEngine;

public class AdManager
{
	public static void LoadTapdaqAd()
	{
		if (PreferenceManager.AdsRemoved)
			return;
		TapdaqManager.Instance.LoadAd(AdTypes.Interstitial);
	}

	public static void ShowTapdaqAd()
	{
		if (PreferenceManager.AdsRemoved)
			return;
		TapdaqManager.Instance.ShowInterstitial();
	}

	public static void LoadMopub()
	{
		if (PreferenceManager.AdsRemoved)
			return;
		Debug.Log("AdManager: LoadMopub");
	}

	public static void ShowMopub()
	{
		if (PreferenceManager.AdsRemoved)
			return;
		Debug.Log("AdManager: ShowMopub");
	}

	public static void ShowPHContent(string placement)
	{
		// Searches the scene for an UpsightAdmanager on every call, and logs the placement if none
		// is found.
		UpsightAdmanager upsight = Object.FindObjectOfType<UpsightAdmanager>();
		if (upsight != null)
			upsight.SendContentRequest(placement);
		else
			Debug.Log("AdManager: ShowPHContent " + placement);
	}
}
