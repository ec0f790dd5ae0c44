/*
 * Level selection screen. Each time it is enabled, it shows a tick on every level whose "played
 * once" PlayerPrefs flag is 1, restarts a looping picture animation, and sets up the ads. A click
 * on a level, matched by the clicked object's name, plays the click sound and pushes that level's
 * panel half a second later. The tick flags are written by the level panels when they finish; the
 * stable cleaning panel writes the one behind ticks[4].
 */
using UnityEngine;
using System.Collections;
using KidozSDK;

public class SelectionScreenPanel : BasePanel {
	public GameObject[] _dream;
	public GameObject[] ticks;

	// Use this for initialization
	void Start () {
		Singleton<SoundManager>.Instance.PlayBackgroundSound ();
		AdvertisementManager.Instance.HideBannerAd();
		AdvertisementManager.Instance.ShowAd (eAdsLoop.MAINMENU);
		GoogleAnalytics.LogScreenView ("Selection Screen");

	}

	void VerifyTicks(){
		// GetInt returns 0 for a missing key, so a tick shows only once its level has stored 1.
		// This method only switches ticks on and never clears them.
		if (PlayerPrefs.GetInt ("horse_dream_played_once") == 1) {
			ticks[0].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("hoof_fixing_played_once") == 1) {
			ticks[1].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("horse_cleaning_played_once") == 1) {
			ticks[2].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("horse_decor_played_once") == 1) {
			ticks[3].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("stable_cleaning_played_once") == 1) {
			ticks[4].SetActive (true);
		}
	}

	/// <summary>
	/// OnEnable runs again each time the panel is re-enabled, so the ticks, the dream animation and
	/// the ads are set up again on every return to this screen and not only on the first Start.
	/// </summary>
	void OnEnable(){
		VerifyTicks ();
		StartCoroutine("HorseDreamAnimation");
		AdvertisementManager.Instance.HideBannerAd ();
		AdvertisementManager.Instance.ShowAd (eAdsLoop.MAINMENU);
		Kidoz.loadBanner(false, Kidoz.BANNER_POSITION.TOP);
		Kidoz.loadInterstitialAd(false);
		Kidoz.addPanelToView(Kidoz.PANEL_TYPE.BOTTOM, Kidoz.HANDLE_POSITION.START);
		Kidoz.changePanelVisibility(false);
		Kidoz.loadRewardedAd(false);
	}

	public void OnLevelClicked(GameObject obj){
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		// Names that match no case are ignored and push nothing.
		switch(obj.name){
			case "HorseDream":
				StartCoroutine(PushPanel(GameNavigationController.GameState.HorseDreamPanel));
			break;
			case "HoofFixing":
				StartCoroutine(PushPanel(GameNavigationController.GameState.HoofFixingPanel));
			break;
			case "HorseCleaning":
				StartCoroutine(PushPanel(GameNavigationController.GameState.HorseCleaningPanel));
			break;
			case "HorseDecor":
				StartCoroutine(PushPanel(GameNavigationController.GameState.HorseDecorPanel));
			break;
			case "StableCleaning":
				StartCoroutine(PushPanel(GameNavigationController.GameState.StableCleaningPanel));
			break;
		}
	}

	/// <summary>
	/// The push waits 0.5 s after the click sound has started.
	/// </summary>
	IEnumerator PushPanel(GameNavigationController.GameState state){
		yield return new WaitForSeconds (0.5f);
		GameNavigationController.Instance.PushPanel (state);
	}


	/// <summary>
	/// Needs at least five _dream entries. Each of the three rounds shows entries 0 and 1 and then
	/// one of 2, 3 or 4, half a second apart, holds for 1.5 s and hides them. With the 0.5 s waits
	/// this makes a cycle of 0.5 + 3 + 0.5 + 3 + 0.5 + 3 = 10.5 s.
	/// </summary>
	IEnumerator HorseDreamAnimation(){
		for (int i = 0; i < _dream.Length; i++) {
			_dream [i].SetActive (false);
		}
		yield return new WaitForSeconds(0.5f);
		_dream [0].SetActive (true);
		yield return new WaitForSeconds(0.5f);
		_dream [1].SetActive (true);
		yield return new WaitForSeconds(0.5f);
		_dream [2].SetActive (true);
		yield return new WaitForSeconds(1.5f);
		_dream [0].SetActive (false);
		_dream [1].SetActive (false);
		_dream [2].SetActive (false);
		yield return new WaitForSeconds(0.5f);
		_dream [0].SetActive (true);
		yield return new WaitForSeconds(0.5f);
		_dream [1].SetActive (true);
		yield return new WaitForSeconds(0.5f);
		_dream [3].SetActive (true);
		yield return new WaitForSeconds(1.5f);
		_dream [0].SetActive (false);
		_dream [1].SetActive (false);
		_dream [3].SetActive (false);
		yield return new WaitForSeconds(0.5f);
		_dream [0].SetActive (true);
		yield return new WaitForSeconds(0.5f);
		_dream [1].SetActive (true);
		yield return new WaitForSeconds(0.5f);
		_dream [4].SetActive (true);
		yield return new WaitForSeconds(1.5f);
		_dream [0].SetActive (false);
		_dream [1].SetActive (false);
		_dream [4].SetActive (false);
		// Starting itself again by name loops the animation for as long as the object stays
		// active. Unity stops the coroutine when the object is deactivated, and OnEnable starts it
		// afresh.
		StartCoroutine ("HorseDreamAnimation");
	}
}
