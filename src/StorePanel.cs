/*
 * Store panel over the three tool categories: shovel, pitchfork and mop, each standing for its
 * variant keyed "2". On start it greys out and disables the watch-video button of each unlocked
 * category, and the buy button once everything is unlocked. Each category button closes the store
 * and, if still locked, passes the category to InAppPurchases and shows an incentivized ad.
 * Unlock-everything starts the purchase and closes the store.
 */
using UnityEngine;
using System.Collections.Generic;

public class StorePanel : BasePanel {

	public Texture[] itemsTextures;
	public UITexture[] watchVideoButtons;
	List<BaseItem> categoriesList;
	public UIButton buyButton;
	public Texture watchButtonGreyed;
	public Texture buyButtonGreyed;

	// Use this for initialization
	void Awake () {
		// One category each for the shovel, pitchfork and mop, in the stable cleaning level's order;
		// its one locked variant stands for it.
		categoriesList = new List<BaseItem> ();
		// Awake fills the list before Start reads it. The key "2" must exist in each dictionary.
		categoriesList.Add (Singleton<GameManager>.Instance.ShovelDictionary ["2"]);
		categoriesList.Add (Singleton<GameManager>.Instance.PitchForkDictionary ["2"]);
		categoriesList.Add (Singleton<GameManager>.Instance.MopDictionary ["2"]);
	}

	void Start () {
		GoogleAnalytics.LogScreenView ("StoreScreen");
		// watchVideoButtons must match categoriesList index for index.
		for (int i = 0; i < categoriesList.Count; i++) {
			if (!categoriesList[i].isLocked) {
				watchVideoButtons[i].mainTexture = watchButtonGreyed;
				watchVideoButtons[i].transform.GetComponent<UIButton>().isEnabled = false;
			}
		}
		if (Singleton<InAppPurchases>.Instance.EverythingUnlocked) {
			buyButton.isEnabled = false;
			buyButton.transform.GetComponent<UITexture>().mainTexture = buyButtonGreyed;
		}
	}

	public void OnCategoryOneClicked(){
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		// The store is popped before the lock check, so a click on an unlocked category simply
		// closes it.
		GameNavigationController.Instance.PopMenu ();
		if (categoriesList [0].isLocked) {
			Singleton<InAppPurchases>.Instance.itemToUnlockText = "Veggies Category";
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures [0];
			Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList [0];
			AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
		}
	}
	
	public void OnCategoryTwoClicked(){
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
		if (categoriesList [1].isLocked) {
			Singleton<InAppPurchases>.Instance.itemToUnlockText = "Eggs Category";
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures [1];
			Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList [1];
			AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
		}
	}
	
	public void OnCategoryThreeClicked(){
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
		if (categoriesList [2].isLocked) {
			Singleton<InAppPurchases>.Instance.itemToUnlockText = "Bacons Category";
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures [2];
			Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList [2];
			AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
		}
	}
	
	public void OnUnlockEverythingClicked() {
		// The purchase starts before the panel is popped.
		Singleton<InAppPurchases>.Instance.purchaseEverything();
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
	}
	
	public void OnCloseButtonClicked() {
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
	}

	public void OnRestoreButtonClicked(){

	}
}
