/*
 * Shows the item that the pushing panel stored in InAppPurchases and offers a rewarded video, the
 * store, unlock-everything, or cancel. itemToUnlockTexture must be set before this popup starts.
 */
using UnityEngine;
using KidozSDK;

public class WatchVideoPopup : BasePanel {

	public UITexture itemToUnlockTexture;
	public UILabel itemToUnloclText;

	// Use this for initialization
	void Start () {
		itemToUnlockTexture.mainTexture = Singleton<InAppPurchases>.Instance.itemToUnlockTexture;
		itemToUnloclText.text = Singleton<InAppPurchases>.Instance.itemToUnlockText;
		// MakePixelPerfect sizes the widget to the texture, and then the longer side is capped at
		// 90 with the aspect ratio kept. A 120 by 200 texture ends 90 high and about 54 wide.
		// Square textures take the width branch.
		itemToUnlockTexture.MakePixelPerfect ();
		if (Singleton<InAppPurchases>.Instance.itemToUnlockTexture.height > Singleton<InAppPurchases>.Instance.itemToUnlockTexture.width) {
			if (Singleton<InAppPurchases>.Instance.itemToUnlockTexture.height > 90) {
				itemToUnlockTexture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
				itemToUnlockTexture.height = 90;
			}
		} else {
			if (Singleton<InAppPurchases>.Instance.itemToUnlockTexture.width > 90) {
				itemToUnlockTexture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
				itemToUnlockTexture.width = 90;
			}
		}
	}
	
	public void OnWatchVideoButtonClicked() {
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
		// After the popup is popped, both the Kidoz rewarded ad and the incentivized ad are
		// requested.
		KidozSDK.Kidoz.showRewarded();
		AdvertisementManager.Instance.ShowAd (eAdsLoop.INCENTIVIZED);
	}

	public void OnStoreButtonClicked() {
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.Store);
	}

	public void OnUnlockEverythingClicked() {
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		Singleton<InAppPurchases>.Instance.purchaseEverything();
		GameNavigationController.Instance.PopMenu ();
	}

	public void OnCancelButtonClicked() {
		if (Singleton<GameManager>.Instance.onUnlockCharacterClicked) {
			Singleton<GameManager>.Instance.onUnlockCharacterClicked = false;
		}
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		// Tells the surprise box to drop its click flag, so a later reward is not credited to it.
		NGUITools.Broadcast("ToggleSurprizeBoxClicked");
		GameNavigationController.Instance.PopMenu ();
	}
}
