using UnityEngine;

public class AdManager
{
	public static void LoadTapdaqAd()
	{
		TapdaqManager.Instance.LoadAd(AdTypes.Interstitial);
	}

	public static void ShowTapdaqAd()
	{
		TapdaqManager.Instance.ShowInterstitial();
	}

	public static void LoadMopub()
	{
		Debug.Log("AdManager: LoadMopub");
	}

	public static void ShowMopub()
	{
		Debug.Log("AdManager: ShowMopub");
	}

	public static void ShowPHContent(string placement)
	{
		UpsightAdmanager upsight = Object.FindObjectOfType<UpsightAdmanager>();
		if (upsight != null)
			upsight.SendContentRequest(placement);
		else
			Debug.Log("AdManager: ShowPHContent " + placement);
	}
}
