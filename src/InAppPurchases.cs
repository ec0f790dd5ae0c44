using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The item that the open unlock popup offers, and the "unlock everything" purchase.
/// </summary>
public class InAppPurchases : Singleton<InAppPurchases> {

	public BaseItem itemToUnlock;
	public string itemToUnlockText;
	public Texture itemToUnlockTexture;

	public bool EverythingUnlocked {
		get {
			return PlayerPrefs.GetInt("EverythingUnlocked") == 1;
		}
	}

	public void purchaseEverything() {
		StartCoroutine(BuyEverything(AppStoreBilling.Purchase("unlock_everything")));
	}

	/// <summary>
	/// Waits for the store's answer; only a paid one unlocks every item of every catalogue.
	/// </summary>
	IEnumerator BuyEverything(AppStorePurchase purchase) {
		while (!purchase.answered) {
			yield return null;
		}
		if (!purchase.paid) {
			yield break;
		}
		GameManager manager = Singleton<GameManager>.Instance;
		Dictionary<string, BaseItem>[] catalogues = {
			manager.BootsDictionary, manager.HairDecorDictionary, manager.NeckRibbonDictionary,
			manager.BriddleDictionary, manager.SaddleDictionary, manager.CartDictionary,
			manager.ShovelDictionary, manager.MopDictionary, manager.PitchForkDictionary
		};
		foreach (Dictionary<string, BaseItem> catalogue in catalogues) {
			foreach (BaseItem item in catalogue.Values) {
				item.isLocked = false;
			}
		}
		PlayerPrefs.SetInt("EverythingUnlocked", 1);
		Singleton<SoundManager>.Instance.PlayIAPSucessSound();
		NGUITools.Broadcast("UpdateUIChanges");
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.StoreCongratzPopup);
	}
}
