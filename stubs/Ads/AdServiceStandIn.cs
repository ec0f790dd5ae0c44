// Stand-in for the ad service: one component per AdNetworkConfiguration on the AdvertisementManager's
// object. It prints what it shows. A rewarded video, once shown, is watched to the end and the next
// one is ready only videoDelay seconds of game time later.
using UnityEngine;

public class AdServiceStandIn : BasicAdNetwork
{
	public float videoDelay = 30f;
	float videoReadyAt;
	bool bannerShown;

	public override void ShowAd()
	{
		switch (configuration.adType)
		{
		case eAdsType.BANNER:
			if (!bannerShown) Debug.Log("[ads] banner shown");
			bannerShown = true;
			break;
		case eAdsType.INTERSTITIAL:
			Debug.Log("[ads] interstitial shown (" + configuration.showAdAt + ")");
			break;
		case eAdsType.VIDEO:
			Debug.Log("[ads] rewarded video watched to the end");
			videoReadyAt = Time.time + videoDelay;
			AdvertisementManager.Instance.OnVideoAdWatched();
			break;
		}
	}

	public override void HideAd()
	{
		if (bannerShown) Debug.Log("[ads] banner hidden");
		bannerShown = false;
	}

	public override bool isVideoAdReady() { return Time.time >= videoReadyAt; }
	public override bool isInterstitialAdReady() { return true; }
}
