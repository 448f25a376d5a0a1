// Stand-in for the Tapdaq ad network (the TapdaqManager wrapper and its ad types): a plain stand-in; each call is
// logged, the configuration loads at once, and no ad is ever available (no fill), so no ad is shown.
using System;
using UnityEngine;

public enum AdTypes { CPCategory, CPOverAll, Video, Interstitial, None }

public enum AdSizes { Large }

public class TapdaqManager
{
	static TapdaqManager instance;

	public static TapdaqManager Instance
	{
		get { if (instance == null) instance = new TapdaqManager(); return instance; }
	}

	public static bool IsVideoAdLoaded { get { return false; } }

	public static bool IsInterstitialAdLoaded { get { return false; } }

	public void InitTapdaq(Action<AdTypes, AdSizes> onAdAvailable, Action onConfigLoaded)
	{
		Debug.Log("[Tapdaq] InitTapdaq");
		if (onConfigLoaded != null) onConfigLoaded();
	}

	public void LoadCrossPromotion(AdTypes type, AdSizes size)
	{
		Debug.Log("[Tapdaq] LoadCrossPromotion " + type + " " + size + ": no ad available");
	}

	public void CrosspromotionAction(string action, AdTypes type)
	{
		Debug.Log("[Tapdaq] CrosspromotionAction " + action + " " + type);
	}

	public void LoadAd(AdTypes type)
	{
		Debug.Log("[Tapdaq] LoadAd " + type + ": no ad available");
	}

	public void ShowVideo()
	{
		Debug.Log("[Tapdaq] ShowVideo: no video loaded");
	}

	public void ShowInterstitial()
	{
		Debug.Log("[Tapdaq] ShowInterstitial: no interstitial loaded");
	}
}
