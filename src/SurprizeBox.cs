/*
 * Surprise box icon that offers the first still-locked category through the watch-video popup.
 * PlayerPrefs "SBOX_ITEMS" holds the index of that category. A click rescans from it, and
 * RewardUser moves it on by one once the reward comes from this box. The icon appears after a
 * delay, stays 20 s, then shrinks and is marked used.
 */
using UnityEngine;
using System.Collections.Generic;

public class SurprizeBox : MonoBehaviour {

	int itemsToUnlockCount;
	public string[] categoriesText;
	public Texture[] categoriesTextures;
	bool surprizeBoxUsed;
	bool surprizeBoxClick;
	int surprizeBoxItemIndex;
	List<BaseItem> itemsToUnlock;

	// Use this for initialization
	void Start () {
		// The store's categories, in its order; categoriesText and categoriesTextures follow it.
		itemsToUnlock = new List<BaseItem> ();
		itemsToUnlock.Add (Singleton<GameManager>.Instance.ShovelDictionary ["2"]);
		itemsToUnlock.Add (Singleton<GameManager>.Instance.PitchForkDictionary ["2"]);
		itemsToUnlock.Add (Singleton<GameManager>.Instance.MopDictionary ["2"]);
		itemsToUnlockCount = itemsToUnlock.Count;
		int index = 0;
		// The index stops at the first locked category. With the shovel unlocked and the pitchfork
		// locked it is 1; with all three unlocked it ends at 3, the count.
		for (;index < itemsToUnlockCount; index++) {
			if (itemsToUnlock[index].isLocked) {
				break;
			}
		}
		PlayerPrefs.SetInt ("SBOX_ITEMS", index);
		PlayerPrefs.Save ();
		gameObject.SetActive (false);
		if (index < itemsToUnlockCount) {
			if (!surprizeBoxUsed) {
				// The first reveal waits 10 s once firstSessionPlayed is set, and 25 s otherwise.
				if (AdvertisementManager.Instance.firstSessionPlayed) {
					Invoke ("TurnOnIcon", 10.0f);
				} else {
					Invoke("TurnOnIcon", 25.0f);
				}
			}
			
		} else {
			gameObject.SetActive (false);
		}
	}

	void TurnOnIcon(){
		EmitShineParticles.Instance.EmitTheParticles ();
		gameObject.SetActive (true);
		Invoke ("TurnOffIcon", 20.0f);
	}

	void TurnOffIcon(){
		gameObject.GetComponent<TweenScale> ().PlayReverse ();
		Invoke ("TurnOffSurprizeBox", 1.0f);
	}

	public void OnSurprizeBoxClicked(){
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		surprizeBoxClick = true;
		// The scan resumes from the stored index, so a category unlocked since Start is skipped.
		int index = PlayerPrefs.GetInt ("SBOX_ITEMS", 0);
		int i = index;
		for (;i < itemsToUnlockCount; i++) {
			if (itemsToUnlock[i].isLocked) {
				break;
			}
		}
		index = i;
		PlayerPrefs.SetInt ("SBOX_ITEMS", index);
		PlayerPrefs.Save ();
		if (index < itemsToUnlockCount) {
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock[index];
			Singleton<InAppPurchases>.Instance.itemToUnlockText = categoriesText[index];
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = categoriesTextures[index];
			// One past the offered index, so a later reward moves the box on to the next category.
			surprizeBoxItemIndex = index + 1;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}
	}

	public void TurnOffSurprizeBox(){
		surprizeBoxUsed = true;
		gameObject.SetActive (false);
	}

	public void RewardUser(){
		// The flag limits the reward to a popup opened from this box. It is cleared by
		// ToggleSurprizeBoxClicked, which WatchVideoPopup broadcasts on cancel.
		if (surprizeBoxClick) {
			PlayerPrefs.SetInt ("SBOX_ITEMS", surprizeBoxItemIndex);
			TurnOffSurprizeBox ();
		}
	}

	public void ToggleSurprizeBoxClicked(){
		if (surprizeBoxClick) {
			surprizeBoxClick = false;
		}
	}
}
