/*
 * Popup that clears GameManager's onUnlockCharacterClicked flag when it opens and offers the
 * unlock-everything purchase or OK. Both choices close it.
 */
using UnityEngine;

public class TryLaterVideoPopup : BasePanel {

	// Use this for initialization
	void Start () {
		if (Singleton<GameManager>.Instance.onUnlockCharacterClicked) {
			Singleton<GameManager>.Instance.onUnlockCharacterClicked = false;
		}
	}
	
	public void OnUnlockEverythingClicked() {
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		Singleton<InAppPurchases>.Instance.purchaseEverything();
		GameNavigationController.Instance.PopMenu ();
	}

	public void OnOKButtonClicked() {
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
	}
}
