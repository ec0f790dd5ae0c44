using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Store of unlockable categories. The indexes in categoriesList, itemsTextures and
/// watchVideoButtons must line up.
/// </summary>
public class StorePanel : BasePanel {

	public Texture[] itemsTextures;
	public UITexture[] watchVideoButtons;
	List<BaseItem> categoriesList;
	public UIButton buyButton;
	public Texture watchButtonGreyed;
	public Texture buyButtonGreyed;

	// Use this for initialization
	void Awake () {
		// The list is created empty here, so the loop in Start does nothing and the category click
		// handlers would go out of range.
		categoriesList = new List<BaseItem> ();
	}

	/// <summary>
	/// The watch button of an already unlocked category is greyed out and disabled.
	/// </summary>
	void Start () {
		GoogleAnalytics.LogScreenView ("StoreScreen");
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
		// The store is closed before the incentivized ad is shown.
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
