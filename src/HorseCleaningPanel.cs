/*
 * Runs a five-step cleaning sequence. The steps Brush, Soap, Shower, Towel and HairBrush use the
 * same indices 0 to 4 in bottomGridItems, _gestures and cleaningItems. ActiveNextItem unlocks the
 * named step in the bottom grid and shows its gesture hint. OnBottomGridClicked turns a clicked
 * grid button into its cleaning item. A "Next" call shows the Next button, whose handler stores
 * the played flag, opens the final panel and swaps the banner for a full ad. The other handlers
 * play the click sound and then navigate or share.
 */
using UnityEngine;

public class HorseCleaningPanel : BasePanel
{
	public GameObject bottomGrid;
	public GameObject[] cleaningItems;

	public GameObject[] _gestures;

	public GameObject[] bottomGridItems;
	public TweenPosition bottomGridTween;
	public GameObject finalPanel;
	public GameObject progressBar;
	public GameObject nextBtn;
	public GameObject settings;
	public GameObject buttons;
	public GameObject logos;

    void Start() {
		Singleton<SoundManager>.Instance.PlayBackgroundSound();
		AdvertisementManager.Instance.ShowBannerAd();

		GoogleAnalytics.LogScreenView("Horse Cleaning Screen");
    }
    
    void Update() {
    }

	/// <summary>
	/// Each step turns off the previous tool's collider so it can't be picked again. It then
	/// enables the collider of the named tool, sets that tool's texture to white and shows its
	/// hint. For example, "Shower" disables index 1 and unlocks index 2. "Brush" only opens the
	/// grid, and names not listed here do nothing.
	/// </summary>
	public void ActiveNextItem(string name){

		switch(name)
		{
		case "Brush":
			bottomGrid.SetActive(true);
			_gestures[0].SetActive(true);
			break;

		case "Soap":
			bottomGridItems[0].GetComponent<BoxCollider>().enabled = false;

			bottomGridItems[1].GetComponent<BoxCollider>().enabled = true;
			bottomGridItems[1].GetComponent<UITexture>().color = Color.white;
			_gestures[1].SetActive(true);
			break;

		case "Shower":
			bottomGridItems[1].GetComponent<BoxCollider>().enabled = false;

			bottomGridItems[2].GetComponent<BoxCollider>().enabled = true;
			bottomGridItems[2].GetComponent<UITexture>().color = Color.white;
			_gestures[2].SetActive(true);
			break;

		case "Towel":
			bottomGridTween.enabled = true;
			bottomGridItems[2].GetComponent<BoxCollider>().enabled = false;
			bottomGridItems[3].GetComponent<BoxCollider>().enabled = true;
			bottomGridItems[3].GetComponent<UITexture>().color = Color.white;
			_gestures[3].SetActive(true);
			break;

		case "HairBrush":
			bottomGridItems[3].GetComponent<BoxCollider>().enabled = false;

			bottomGridItems[4].GetComponent<BoxCollider>().enabled = true;
			bottomGridItems[4].GetComponent<UITexture>().color = Color.white;
			_gestures[4].SetActive(true);
			break;

		case "Next":
			nextBtn.SetActive(true);
			break;

		default:
			break;
		}
	}
		
	/// <summary>
	/// The switch uses the clicked object's name, so grid buttons must be named exactly as the
	/// cases. The click sound plays even when the name matches no case.
	/// </summary>
	public void OnBottomGridClicked(GameObject obj){
		
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		switch(obj.name){
		case "Brush":
			_gestures[0].SetActive(false);
			cleaningItems[0].SetActive(true);
			break;
		case "Soap":
			_gestures[1].SetActive(false);
			cleaningItems[1].SetActive(true);
			break;
		case "Shower":
			_gestures[2].SetActive(false);
			cleaningItems[2].SetActive(true);
			break;
		case "Towel":
			_gestures[3].SetActive(false);
			cleaningItems[3].SetActive(true);
			break;
		case "HairBrush":
			_gestures[4].SetActive(false);
			cleaningItems[4].SetActive(true);
			break;

		default:
			break;
		}
	}

	


	public void OnNextBtnClicked(){
		
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
        EmitShineParticles.Instance.EmitTheParticles();
		// MainMenuPanel sets this flag back to 0 in its Start.
		PlayerPrefs.SetInt("horse_cleaning_played_once",1);
		bottomGrid.SetActive(false);
		finalPanel.SetActive(true);
		nextBtn.SetActive(false);
		settings.SetActive(false);
		progressBar.SetActive(false);
		AdvertisementManager.Instance.HideBannerAd();
		AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);
	}

	public void OnBacktoSelectionClicked(){

	
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.SelectionScene); 
	}	
	
	public void OnHomeButtonClicked(){

		
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MainMenu);
	}

	public void OnFeedBackClicked(){

		
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUsPanel); 
	}
	
	public void OnShareButtonClicked(){

		
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		Singleton<NativeShareTest>.Instance.OnShare();
		buttons.SetActive(false);
		logos.SetActive(true);
		// OnButtonsEnable is invoked by its method name, so renaming it silently stops the
		// restore. After 0.7 s the buttons come back and the logos hide again.
		Invoke("OnButtonsEnable", 0.7f);
	}
	
	public void OnStoreButtonclicked(){
		
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Store); 
	}
	void OnButtonsEnable(){
		buttons.SetActive(true);
		logos.SetActive(false);
	}
}
