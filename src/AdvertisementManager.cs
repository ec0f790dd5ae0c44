using UnityEngine;

public enum eAdsLoop { MAINMENU, GAMEOVER, INCENTIVIZED }
public enum eAdsCategory { DEFAULT }
public enum eAdsType { BANNER, INTERSTITIAL, VIDEO }
public enum eAdsNetwork { DEFAULT }

/// <summary>
/// Shows ads through the BasicAdNetwork components on its object. Disabled while the player has not
/// agreed to ads (GDPR), when it shows nothing.
/// </summary>
public class AdvertisementManager : Singleton<AdvertisementManager> {

	public bool firstSessionPlayed;

	void Awake () {
		firstSessionPlayed = PlayerPrefs.GetInt("G176_played") == 1;
		foreach (BasicAdNetwork network in GetComponents<BasicAdNetwork>()) {
			network.InitNetwork();
		}
		if (!GameManager.Instance.Ads_Enabled) {
			GameManager.Instance.OnAnalyticsComponentDisable();
		}
	}

	public void ShowBannerAd() {
		if (!enabled) {
			return;
		}
		foreach (BasicAdNetwork network in GetComponents<BasicAdNetwork>()) {
			if (network.configuration.adType == eAdsType.BANNER) {
				network.ShowAd();
			}
		}
	}

	public void HideBannerAd() {
		foreach (BasicAdNetwork network in GetComponents<BasicAdNetwork>()) {
			if (network.configuration.adType == eAdsType.BANNER) {
				network.HideAd();
			}
		}
	}

	/// <summary>
	/// Shows the ready network with the highest adPriority among those set to show at this loop.
	/// With no video ready for an incentivized ad, the try-later popup opens instead.
	/// </summary>
	public void ShowAd(eAdsLoop loop) {
		if (!enabled) {
			return;
		}
		BasicAdNetwork chosen = null;
		foreach (BasicAdNetwork network in GetComponents<BasicAdNetwork>()) {
			AdNetworkConfiguration config = network.configuration;
			if (config.showAdAt != loop || config.adType == eAdsType.BANNER) {
				continue;
			}
			config.AdReady = config.adType == eAdsType.VIDEO ? network.isVideoAdReady() : network.isInterstitialAdReady();
			if (config.AdReady && (chosen == null || config.adPriority > chosen.configuration.adPriority)) {
				chosen = network;
			}
		}
		if (chosen != null) {
			chosen.ShowAd();
		} else if (loop == eAdsLoop.INCENTIVIZED) {
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.TryLaterVideoPopup);
		}
	}

	/// <summary>
	/// Called by the ad network once a rewarded video has been watched to the end.
	/// </summary>
	public void OnVideoAdWatched() {
		Singleton<InAppPurchases>.Instance.itemToUnlock.isLocked = false;
		NGUITools.Broadcast("UpdateUIChanges");
		NGUITools.Broadcast("RewardUser");
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.CongratzPopup);
	}
}
