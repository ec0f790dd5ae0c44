/*
 * Sets every mini-game's played_once flag back to 0 on each Start. It matches the sound toggle to
 * the current AudioListener volume and pushes the GDPR consent popup when ads are not enabled. It
 * then starts an endless wink loop, hides the banner and prepares the third-party ad SDK. Buttons
 * play the click sound and push panels on the navigation stack.
 */
using UnityEngine;

public class MainMenuPanel : BasePanel {

	private bool isSoundOn = true;
	public GameObject soundOff;
	public GameObject eyeLids;

	void Start () {
		PlayerPrefs.SetInt("horse_dream_played_once", 0);
		PlayerPrefs.SetInt("hoof_fixing_played_once",0);
		PlayerPrefs.SetInt("horse_cleaning_played_once",0);
		PlayerPrefs.SetInt("horse_decor_played_once",0);
		PlayerPrefs.SetInt("stable_cleaning_played_once",0);

		// isSoundOn is taken from the live volume, so the toggle stays correct even if the volume
		// was changed elsewhere.
		if(AudioListener.volume == 0){
			soundOff.SetActive(true);
			isSoundOn = false;
		}
		else{
			soundOff.SetActive(false);
			isSoundOn = true;
		}

        if (!Singleton<GameManager>.Instance.Ads_Enabled)
        {
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.GDPRConsentPopup);
        }

		// Starts the wink loop: eyes close for 0.6 s, open for 1.8 s, close for 0.5 s and open for
		// 2.5 s, giving a 5.4 s cycle. The loop runs by method name, so the four WinkAnim names
		// must stay as they are.
		Invoke("WinkAnim1", 1.2f);


		Singleton<SoundManager>.Instance.PlayBackgroundSound();
		AdvertisementManager.Instance.HideBannerAd();

		//kidoz advertisement
		KidozSDK.Kidoz.loadBanner(false, KidozSDK.Kidoz.BANNER_POSITION.TOP);
		KidozSDK.Kidoz.loadInterstitialAd(false);
		KidozSDK.Kidoz.addPanelToView(KidozSDK.Kidoz.PANEL_TYPE.BOTTOM, KidozSDK.Kidoz.HANDLE_POSITION.START);
		KidozSDK.Kidoz.changePanelVisibility(false);
		KidozSDK.Kidoz.loadRewardedAd (false);
		GoogleAnalytics.LogScreenView("Main Menu Screen");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnPlayButtonClicked(){
		
        // The main-menu ad request comes before the selection scene is pushed.
        AdvertisementManager.Instance.ShowAd(eAdsLoop.MAINMENU);
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SelectionScene);
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
	}

	public void OnMoreGamesButtonClicked(){
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
	}

	public void OnFeedBackClicked(){

		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUsPanel); 
	}

	public void OnStoreButtonClicked(){
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Store); 
	}

	public void OnDailyBonusClicked(){
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.DailyBonusPopup); 

	}

	public void OnPrivacyPolicyButtonClicked(){
		
			Singleton<SoundManager>.Instance.PlayButtonClickSound();
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.PrivacyPolicyPanel); 
		
	}
	/// <summary>
	/// The click sound plays after muting, so it is silent when turning sound off.
	/// </summary>
	public void OnSoundButtonClicked(){

		if(isSoundOn)
		{
				AudioListener.volume = 0;
				Singleton<SoundManager>.Instance.PlayButtonClickSound();
				soundOff.SetActive(true);
				isSoundOn = false;	
		}
		else
		{
				AudioListener.volume = 1;
				Singleton<SoundManager>.Instance.PlayButtonClickSound();
				soundOff.SetActive(false);
				isSoundOn = true;
		}
			

	}

	void WinkAnim1(){
		
		eyeLids.SetActive(true);
		Invoke("WinkAnim2", 0.6f);
	}

	void WinkAnim2(){

		eyeLids.SetActive(false);
		Invoke("WinkAnim3", 1.8f);
	}

	void WinkAnim3(){
		
		eyeLids.SetActive(true);
		Invoke("WinkAnim4", 0.5f);
	}

	void WinkAnim4(){
		
		eyeLids.SetActive(false);
		Invoke("WinkAnim1", 2.5f);
	}
}
