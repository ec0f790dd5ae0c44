/*
 * Runs a hoof fixing sequence driven by step names. ActiveNextItem, called with a step name and
 * first with NailPicker from Start, unlocks that step's grid button and shows its gesture hint.
 * Clicking the button hides the hint and activates the matching cleaning item. The back hoof steps
 * come first; FootFiler then switches to the front hoof for its two tools, and "Next" reveals the
 * button that opens the final panel with share, store, feedback and navigation options.
 */
using UnityEngine;

public class HoofFixingPanel : BasePanel {

	public GameObject bottomGrid;
	public GameObject frontHoofBottomGrid;
	public GameObject newNailsPlate;
	/// <summary>
	/// Index 0 is hidden and index 1 shown when the FootFiler step switches hooves.
	/// </summary>
	public GameObject[] horseHoof;
	/// <summary>
	/// Activated on grid clicks in an order unlike the grid: 0 Filer, 1 Brush, 2 NailPicker, 3
	/// DirtTool, 4 Shoe, 5 Hammer, 6 front Filer, 7 FootBrush.
	/// </summary>
	public GameObject[] cleaningItems;
	/// <summary>
	/// Hint objects by step: 0 FootFiler, 1 FootBrush, 2 NailPicker, 3 DirtTool, 4 Brush, 5 Filer,
	/// 6 Shoe, 7 Hammer.
	/// </summary>
	public GameObject[] _gestures;
	/// <summary>
	/// Back hoof buttons in step order from 0 NailPicker to 5 Hammer; each step disables the
	/// previous collider, then enables and whitens the next button.
	/// </summary>
	public GameObject[] bottomGridItems;
	public TweenPosition bottomGridTween;
	public GameObject[] frontHoofBottomGridItems;
	public GameObject finalPanel;
	public GameObject progressBar;
	public GameObject nextBtn;
	public GameObject settings; 
	public GameObject buttons;
	public GameObject logos;
	
	
	// Use this for initialization
	void Start () {
		// Resets the shared nail counter each time this panel starts.
		Singleton<GameManager>.Instance.nailCount = 0;
		ActiveNextItem("NailPicker");
		SoundManager.Instance.PlayBackgroundSound();
		AdvertisementManager.Instance.ShowBannerAd();
		GoogleAnalytics.LogScreenView("Hoof Fixing Screen");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ActiveNextItem(string name)
	{
		switch(name)
		{
		// Moves from the back hoof to the front hoof by swapping hoof images and grids.
		case "FootFiler":
			horseHoof[0].SetActive(false);
			horseHoof[1].SetActive(true);
			_gestures[0].SetActive(true);
			frontHoofBottomGrid.SetActive(true);
			bottomGrid.SetActive(false);
			break;
			
		case "FootBrush":
			_gestures[1].SetActive(true);
			// Front grid item 0 is the front Filer and item 1 the FootBrush.
			frontHoofBottomGridItems[0].GetComponent<BoxCollider>().enabled = false;
			frontHoofBottomGridItems[1].GetComponent<BoxCollider>().enabled = true;
			frontHoofBottomGridItems[1].GetComponent<UITexture>().color = Color.white;
			break;
		case "NailPicker":
			_gestures[2].SetActive(true);
			bottomGrid.SetActive(true);
			break;
		case "DirtTool":
			bottomGridItems[0].GetComponent<BoxCollider>().enabled = false;
			bottomGridItems[1].GetComponent<BoxCollider>().enabled = true;
			bottomGridItems[1].GetComponent<UITexture>().color = Color.white;
			_gestures[3].SetActive(true);
			break;
		case "Brush":
			bottomGridItems[1].GetComponent<BoxCollider>().enabled = false;
			bottomGridItems[2].GetComponent<BoxCollider>().enabled = true;
			bottomGridItems[2].GetComponent<UITexture>().color = Color.white;
			_gestures[4].SetActive(true);
			break;
		case "Filer":
			bottomGridTween.enabled=true;
			bottomGridItems[2].GetComponent<BoxCollider>().enabled = false;
			bottomGridItems[3].GetComponent<BoxCollider>().enabled = true;
			bottomGridItems[3].GetComponent<UITexture>().color = Color.white;
			_gestures[5].SetActive(true);
			break;
		case "Shoe":
			bottomGridItems[3].GetComponent<BoxCollider>().enabled = false;
			bottomGridItems[4].GetComponent<BoxCollider>().enabled = true;
			bottomGridItems[4].GetComponent<UITexture>().color = Color.white;
			_gestures[6].SetActive(true);
			break;
		case "Hammer":
			bottomGridItems[4].GetComponent<BoxCollider>().enabled = false;
			bottomGridItems[5].GetComponent<BoxCollider>().enabled = true;
			bottomGridItems[5].GetComponent<UITexture>().color = Color.white;
			_gestures[7].SetActive(true);
			break;
			
		case "Next":
			nextBtn.SetActive(true);
			break;
		}
	}
	
	public void OnBottomGridClicked(GameObject obj)
	{
		SoundManager.Instance.PlayButtonClickSound();
		// Cases match the clicked GameObject's name, so renaming a button in the scene makes its
		// click do nothing beyond the sound.
		switch(obj.name)
		{
			case "NailPicker":
				progressBar.SetActive(true);
				_gestures[2].SetActive(false);
				cleaningItems[2].SetActive(true);
				break;
				
			case "DirtTool":
				_gestures[3].SetActive(false);
				cleaningItems[3].SetActive(true);
				break;
				
			case "Brush":
				_gestures[4].SetActive(false);
				cleaningItems[1].SetActive(true);
				break;
				
			case "Filer":
				_gestures[5].SetActive(false);
				cleaningItems[0].SetActive(true);
				break;
				
			case "Shoe":
				_gestures[6].SetActive(false);
				cleaningItems[4].SetActive(true);
				newNailsPlate.SetActive(true);
				break;
				
			case "Hammer":
				_gestures[7].SetActive(false);
				cleaningItems[5].SetActive(true);
				break;
		
		}
	}
	
	public void OnFrontHoofBottomGridClicked(GameObject obj)
	{
		SoundManager.Instance.PlayButtonClickSound();
		switch(obj.name)
		{
			// The front button is named Filer here, while the step name given to ActiveNextItem is
			// FootFiler.
			case "Filer":
				_gestures[0].SetActive(false);
				cleaningItems[6].SetActive(true);
				break;
			
			case "FootBrush":
				_gestures[1].SetActive(false);
				cleaningItems[7].SetActive(true);
				break;
		}
	}
	
	
	
	/// <summary>
	/// Stores a persistent played-once flag, hides the working UI, and swaps the banner for the
	/// GAMEOVER ad.
	/// </summary>
	public void OnNextBtnClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		EmitShineParticles.Instance.EmitTheParticles();
		PlayerPrefs.SetInt("hoof_fixing_played_once", 1);
		frontHoofBottomGrid.SetActive(false);
		finalPanel.SetActive(true);
		nextBtn.SetActive(false);
		settings.SetActive(false);
		progressBar.SetActive(false);
		AdvertisementManager.Instance.HideBannerAd();
		AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);
	}
	
	public void OnBacktoSelectionClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.SelectionScene);
	}
	
	public void OnHomeButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MainMenu);	
	}
	
	public void OnFeedBackClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUsPanel);
	}
	
	/// <summary>
	/// Buttons are hidden and logos shown during sharing; OnButtonsEnable restores them after 0.7
	/// seconds.
	/// </summary>
	public void OnShareButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		NativeShareTest.Instance.OnShare();
		buttons.SetActive(false);
		logos.SetActive(true);
		Invoke("OnButtonsEnable", .7f);
	}
	
	public void OnStoreButtonclicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Store);
	}
	
	void OnButtonsEnable()
	{
		buttons.SetActive(true);
		logos.SetActive(false);
	}
}
