/*
 * Runs the stable cleaning level. A bottom toolbar of five tools is opened one step at a time
 * through ActiveNextItem, and clicking a tool shows its cleaning item and, for shovel, pitchfork
 * and mop, a side grid of variants. A variant click either loads that variant's texture or, if
 * GameManager marks it locked, passes the item to InAppPurchases and pushes the watch-video popup.
 * The Next button ends the level, stores the flag the selection screen reads for its tick, and
 * switches to the game-over ad.
 */
using UnityEngine;

public class StableCleaningPanel : BasePanel {

	public GameObject[] cleaningGridItems;
	public GameObject[] cleaningItems;
	public GameObject bottomGrid;
	public GameObject sideGrid;
	public UITexture[] cleaningTex; 
	public GameObject[] _gestures; 
	public GameObject[] bottomGridItems;
	public TweenPosition bottomGridTween;
	public GameObject[] flies;
	public GameObject[] shovelInGrid;
	public GameObject[] mopInGrid;
	public GameObject[] pitchforkInGrid;
	public GameObject finalPanel;
	public GameObject progressBar;
	public GameObject nextBtn; 
	public GameObject settings;
	public GameObject buttons;
	public GameObject logos;
	public BaseItem itemsToUnlock;
	
	// Use this for initialization
	void Start () {
		InitializeMopArray ();
		InitializePitchForkArray ();
		InitializeShovelArray ();
		Singleton<SoundManager>.Instance.PlayBackgroundSound ();
		AdvertisementManager.Instance.ShowBannerAd ();
		GoogleAnalytics.LogScreenView ("Stable Cleaning Screen");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// The keys are walked in the dictionary's enumeration order, and a running counter indexes
	/// shovelInGrid. The grid array must list entries in that same order and be at least as long as
	/// the dictionary. For unlocked entries the first child is hidden; for locked entries it is
	/// left as it is. The mop and pitchfork versions below follow the same rule.
	/// </summary>
	public void InitializeShovelArray(){
		int i = 0;
		foreach(string s in Singleton<GameManager>.Instance.ShovelDictionary.Keys){
			if (!Singleton<GameManager>.Instance.ShovelDictionary[s].isLocked) {
				shovelInGrid [i].transform.GetChild(0).gameObject.SetActive (false);
			}
			i++;
		}
	}

	public void InitializeMopArray(){
		int i = 0;
		foreach(string s in Singleton<GameManager>.Instance.MopDictionary.Keys){
			if (!Singleton<GameManager>.Instance.MopDictionary[s].isLocked) {
				mopInGrid [i].transform.GetChild(0).gameObject.SetActive (false);
			}
			i++;
		}
	}

	public void InitializePitchForkArray(){
		int i = 0;
		foreach(string s in Singleton<GameManager>.Instance.PitchForkDictionary.Keys){
			if (!Singleton<GameManager>.Instance.PitchForkDictionary[s].isLocked) {
				pitchforkInGrid [i].transform.GetChild(0).gameObject.SetActive (false);
			}
			i++;
		}
	}

	/// <summary>
	/// Steps through Shovel, Duster, PitchFork, Mop, FlyDuster, Next. Each tool step disables the
	/// previous toolbar item's collider, enables its own, sets its tint to white and shows its
	/// gesture hint. "Shovel" only reveals the grid, so bottomGridItems[0] needs its collider
	/// already enabled. Unknown names do nothing.
	/// </summary>
	public void ActiveNextItem(string name){
		switch (name) {
		case "Shovel":
			bottomGrid.SetActive (true);
			_gestures [0].SetActive (true);
			break;
		case "Duster":
			bottomGridItems[0].GetComponent<BoxCollider>().enabled = false;
			bottomGridItems[1].GetComponent<BoxCollider>().enabled = true;
			bottomGridItems[1].GetComponent<UITexture>().color = Color.white;
			_gestures [1].SetActive (true);
			break;
		case "PitchFork":
			bottomGridItems[1].GetComponent<BoxCollider>().enabled = false;
			bottomGridItems[2].GetComponent<BoxCollider>().enabled = true;
			bottomGridItems[2].GetComponent<UITexture>().color = Color.white;
			_gestures [2].SetActive (true);
			break;
		case "Mop":
			bottomGridTween.enabled = true;
			bottomGridItems[2].GetComponent<BoxCollider>().enabled = false;
			bottomGridItems[3].GetComponent<BoxCollider>().enabled = true;
			bottomGridItems[3].GetComponent<UITexture>().color = Color.white;
			_gestures [3].SetActive (true);
			break;
		case "FlyDuster":
			bottomGridTween.enabled = true;
			bottomGridItems[3].GetComponent<BoxCollider>().enabled = false;
			bottomGridItems[4].GetComponent<BoxCollider>().enabled = true;
			bottomGridItems[4].GetComponent<UITexture>().color = Color.white;
			_gestures [4].SetActive (true);
			break;
		case "Next":
			nextBtn.SetActive(true);
			break;
		default:
			break;
		}
	}

	public void OnBottomGridClicked(GameObject obj){
		// Hiding every cleaning item and variant grid first means only the clicked tool's item
		// stays on screen.
		UnloadOtherGrid ();
		sideGrid.SetActive (true);
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		switch (obj.name) {
		case "Shovel":
			_gestures [0].SetActive (false);
			cleaningItems [0].SetActive (true);
			cleaningGridItems [0].SetActive (true);
			break;
		// The duster and fly duster have no variants, so the side grid that was just shown is
		// hidden again.
		case "Duster":
			_gestures [1].SetActive (false);
			sideGrid.SetActive (false);
			cleaningItems [1].SetActive (true);
			break;
		case "PitchFork":
			_gestures [2].SetActive (false);
			cleaningItems [2].SetActive (true);
			cleaningGridItems [1].SetActive (true);
			break;
		case "Mop":
			_gestures [3].SetActive (false);
			cleaningItems [3].SetActive (true);
			cleaningGridItems [2].SetActive (true);
			break;
		case "FlyDuster":
			sideGrid.SetActive (false);
			_gestures [4].SetActive (false);
			cleaningItems [4].SetActive (true);
			break;
		default:
			break;
		}
	}

	private void UnloadOtherGrid(){
		for (int i = 0; i < cleaningGridItems.Length; i++) {
			cleaningGridItems[i].SetActive(false);
		}
		for (int i = 0; i < cleaningItems.Length; i++) {
			cleaningItems[i].SetActive(false);
		}
	}

	/// <summary>
	/// obj.name is the dictionary key, and a name not in ShovelDictionary throws. itemsToUnlock is
	/// set on both paths.
	/// </summary>
	public void OnShovelSelectionClicked(GameObject obj){
		itemsToUnlock = Singleton<GameManager>.Instance.ShovelDictionary [obj.name];
		if (!Singleton<GameManager>.Instance.ShovelDictionary [obj.name].isLocked) {
			// The variant keyed "0" plays the trash sound instead of the shine particles and
			// click.
			if (obj.name.Equals("0")){
				Singleton<SoundManager>.Instance.PlayTrashSound();
			} else {
				EmitShineParticles.Instance.EmitTheParticles();
				Singleton<SoundManager>.Instance.PlayButtonClickSound();
			}
			// For example, clicking variant "3" loads "StableCleaning/Shovel/3" into
			// cleaningTex[0]. A missing resource leaves mainTexture null.
			cleaningTex[0].mainTexture = Resources.Load<Texture> ("StableCleaning/Shovel/" + obj.name);
		} else {
			// These three fields are what WatchVideoPopup reads when it starts, so they are set
			// before the popup is pushed.
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
			Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
		}
	}
	
	public void OnPitchForkSelectionClicked(GameObject obj){
		itemsToUnlock = Singleton<GameManager>.Instance.PitchForkDictionary [obj.name];
		if (!Singleton<GameManager>.Instance.PitchForkDictionary [obj.name].isLocked) {
			if (obj.name.Equals("0")){
				Singleton<SoundManager>.Instance.PlayTrashSound();
			} else {
				EmitShineParticles.Instance.EmitTheParticles();
				Singleton<SoundManager>.Instance.PlayButtonClickSound();
			}
			cleaningTex [1].mainTexture = Resources.Load<Texture> ("StableCleaning/PitchFork/" + obj.name);
		} else {
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
			Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
		}
	}
	
	public void OnWebMopSelectionClicked(GameObject obj){
		itemsToUnlock = Singleton<GameManager>.Instance.MopDictionary [obj.name];
		if (!Singleton<GameManager>.Instance.MopDictionary [obj.name].isLocked) {
			if (obj.name.Equals("0")){
				Singleton<SoundManager>.Instance.PlayTrashSound();
			} else {
				EmitShineParticles.Instance.EmitTheParticles();
				Singleton<SoundManager>.Instance.PlayButtonClickSound();
			}
			// Mop variants are looked up in MopDictionary but loaded from the WebMop resource
			// folder, into cleaningTex[2].
			cleaningTex [2].mainTexture = Resources.Load<Texture> ("StableCleaning/WebMop/" + obj.name);
		} else {
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
			Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
		}
	}

	public void OnNextBtnClicked(){
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		EmitShineParticles.Instance.EmitTheParticles ();
		bottomGrid.SetActive (false);
		finalPanel.SetActive (true);
		nextBtn.SetActive(false);
		settings.SetActive (false);
		progressBar.SetActive (false);
		// The selection screen checks this key in VerifyTicks to show ticks[4].
		PlayerPrefs.SetInt("stable_cleaning_played_once", 1);
		AdvertisementManager.Instance.HideBannerAd();
		AdvertisementManager.Instance.ShowAd (eAdsLoop.GAMEOVER);
	}

	public void OnBacktoSelectionClicked(){
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.SelectionScene);
	}

	public void OnHomeButtonClicked(){
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.MainMenu);
	}

	public void OnFeedBackClicked(){
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.RateUsPanel);
	}

	public void OnShareButtonClicked(){
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		Singleton<NativeShareTest> .Instance.OnShare();
		buttons.SetActive (false);
		logos.SetActive (true);
		// The logos replace the buttons for 0.7 s, then OnButtonsEnable swaps them back. Invoke
		// finds the method by name, so renaming it stops the swap back.
		Invoke ("OnButtonsEnable", 0.7f);
	}

	public void OnStoreButtonclicked(){
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.Store);
	}

	void OnButtonsEnable(){
		buttons.SetActive (true);
		logos.SetActive (false);
	}

	/// <summary>
	/// Re-running the three passes hides the overlays of variants unlocked since Start. Overlays of
	/// entries locked again are not shown again.
	/// </summary>
	void UpdateUIChanges(){
		InitializeMopArray ();
		InitializePitchForkArray ();
		InitializeShovelArray ();
		EmitShineParticles.Instance.EmitTheParticles ();
	}
}
