/*
 * Dresses the horse in six categories with shared indices 0 to 5: Boots, HairDecor, NeckRibbon,
 * Briddle, Saddle and Cart. Indices in horseItemsGrid and horseItem follow that order. At Start
 * each Initialize method hides the lock overlay on grid cells whose GameManager entry is unlocked.
 * LoadGridItems shows one category grid at a time. A cell click either loads the texture at
 * "HorseDecor/<Category>/<cell name>" onto that category's horse slot, or, if the item is locked,
 * hands it to InAppPurchases and pushes the watch-video popup. OnNextBtnClicked ends the session
 * on the final panel.
 */
using UnityEngine;

public class HorseDecorPanel : BasePanel
{
	public GameObject[] horseItemsGrid;

	public UITexture[] horseItem;
	public GameObject sideGrid;
	public BaseItem itemsToUnlock;
	public GameObject[] bootsInGrid;
	public GameObject[] hairDecorInGrid;
	public GameObject[] ribbonInGrid;
	public GameObject[] briddleInGrid;
	public GameObject[] saddleInGrid;
	public GameObject[] cartInGrid;


	public GameObject bottomGrid;
	public GameObject finalPanel;
	public GameObject nextBtn;
	public GameObject settings;
	public GameObject buttons;
	public GameObject logos;

    void Start() {

		InitializeBootsArray();
		InitializeHairDecorArray();
		InitializeNeckRibbonArray();
		InitializeBriddleArray();
		InitializeSaddleArray();
		InitializeCartArray();

		Singleton<SoundManager>.Instance.PlayBackgroundSound();
		AdvertisementManager.Instance.ShowBannerAd();

		GoogleAnalytics.LogScreenView("Horse Decor Screen");
    }
    
    void Update() {
    }
	
		/// <summary>
		/// i advances for every key, locked or not, so bootsInGrid[i] must line up with the i-th
		/// key in the dictionary's enumeration order. The array needs at least as many cells as
		/// there are keys, or indexing throws. Child 0 of each cell is treated as the lock overlay.
		/// It is only ever hidden here and never re-shown.
		/// </summary>
		public void InitializeBootsArray(){

		int i = 0;
		foreach (string key in Singleton<GameManager>.Instance.BootsDictionary.Keys){

			if(!Singleton<GameManager>.Instance.BootsDictionary[key].isLocked){
				bootsInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			i++;
		}
	}

	/// <summary>
	/// Follows the same alignment rule as the boots method: hairDecorInGrid[i] pairs with the i-th
	/// dictionary key.
	/// </summary>
	public void InitializeHairDecorArray(){

		int i = 0;
		foreach (string key in Singleton<GameManager>.Instance.HairDecorDictionary.Keys){
			
			if(!Singleton<GameManager>.Instance.HairDecorDictionary[key].isLocked){
				hairDecorInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			i++;
		}
	}

	public void InitializeNeckRibbonArray(){

		int i = 0;
		foreach (string key in Singleton<GameManager>.Instance.NeckRibbonDictionary.Keys){
			
			if(!Singleton<GameManager>.Instance.NeckRibbonDictionary[key].isLocked){
				ribbonInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			i++;
		}
	}
	public void InitializeBriddleArray(){

		int i = 0;
		foreach (string key in Singleton<GameManager>.Instance.BriddleDictionary.Keys){
			
			if(!Singleton<GameManager>.Instance.BriddleDictionary[key].isLocked){
				briddleInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			i++;
		}

	}
	public void InitializeSaddleArray(){
	int i = 0;
		foreach (string key in Singleton<GameManager>.Instance.SaddleDictionary.Keys){
			
			if(!Singleton<GameManager>.Instance.SaddleDictionary[key].isLocked){
				saddleInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			i++;
		}
	}

	public void InitializeCartArray(){
		int i = 0;
		foreach (string key in Singleton<GameManager>.Instance.CartDictionary.Keys){
			
			if(!Singleton<GameManager>.Instance.CartDictionary[key].isLocked){
				cartInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			i++;
		}
	}

	/// <summary>
	/// UnloadOtherGrid runs first so at most one category grid stays visible. The Next button
	/// appears as soon as any category is opened. A name that matches no case leaves every category
	/// grid hidden while the side grid still shows.
	/// </summary>
	public void LoadGridItems(GameObject val){
		nextBtn.SetActive(true);
		UnloadOtherGrid();
		sideGrid.SetActive(true);
		
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		switch(val.name){
		case "Boots":
			horseItemsGrid[0].SetActive(true);
			break;
		case "HairDecor":
			horseItemsGrid[1].SetActive(true);
			break;
		case "NeckRibbon":
			horseItemsGrid[2].SetActive(true);
			break;
		case "Briddle":
			horseItemsGrid[3].SetActive(true);
			break;
		case "Saddle":
			horseItemsGrid[4].SetActive(true);
			break;
		case "Cart":
			horseItemsGrid[5].SetActive(true);
			break;
		default:
			break;
		}
	}
	
	void UnloadOtherGrid(){
		
		for(int i=0; i<horseItemsGrid.Length; i++){
			horseItemsGrid[i].SetActive(false);
		}
	}

	/// <summary>
	/// Select Items from Grids
	/// </summary>
	/// <param name="obj">Object.</param>
	public void OnBootsSelectionClicked(GameObject obj){
		// The cell's name is both the dictionary key and the resource file name, so both must
		// match exactly. itemsToUnlock is updated on every click, including clicks on unlocked
		// items.
		itemsToUnlock = Singleton<GameManager>.Instance.BootsDictionary[obj.name];
		if(!Singleton<GameManager>.Instance.BootsDictionary[obj.name].isLocked){
			// The cell named "0" plays the trash sound instead of the particles and click. Its
			// texture is still loaded and applied like any other cell.
			if(obj.name.Equals("0")){
				Singleton<SoundManager>.Instance.PlayTrashSound();
			}
			else{
				EmitShineParticles.Instance.EmitTheParticles();
				Singleton<SoundManager>.Instance.PlayButtonClickSound();
			}
			// If the resource is missing or is not a Texture, the as-cast yields null, and that
			// null is what gets assigned.
			horseItem[0].mainTexture = Resources.Load("HorseDecor/Boots/" + obj.name) as Texture;
		}
		else{
			// The item, its name and the clicked cell's own texture are stored on InAppPurchases
			// before the popup is pushed, so they are already set when the popup opens.
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
			Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp); 
		}
	}

	public void OnHairDecorSelectionClicked(GameObject obj){
		// Same flow as boots, but writes to horseItem[1] from the HairDecor resource folder.
		itemsToUnlock = Singleton<GameManager>.Instance.HairDecorDictionary[obj.name];
		if(!Singleton<GameManager>.Instance.HairDecorDictionary[obj.name].isLocked){
			if(obj.name.Equals("0")){
				Singleton<SoundManager>.Instance.PlayTrashSound();
			}
			else{
				EmitShineParticles.Instance.EmitTheParticles();
				Singleton<SoundManager>.Instance.PlayButtonClickSound();
			}
			horseItem[1].mainTexture = Resources.Load("HorseDecor/HairDecor/" + obj.name) as Texture;
		}
		else{
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
			Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp); 
		}
	}

	public void OnNeckRibbonSelectionClicked(GameObject obj){
		// Same flow as boots, targeting horseItem[2] and the NeckRibbon folder.
		itemsToUnlock = Singleton<GameManager>.Instance.NeckRibbonDictionary[obj.name];
		if(!Singleton<GameManager>.Instance.NeckRibbonDictionary[obj.name].isLocked){
			if(obj.name.Equals("0")){
				Singleton<SoundManager>.Instance.PlayTrashSound();
			}
			else{
				EmitShineParticles.Instance.EmitTheParticles();
				Singleton<SoundManager>.Instance.PlayButtonClickSound();
			}
			horseItem[2].mainTexture = Resources.Load("HorseDecor/NeckRibbon/" + obj.name) as Texture;
		}
		else{
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
			Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp); 
		}
	}

	public void OnBriddleSelectionClicked(GameObject obj){
		// Same flow as boots, targeting horseItem[3] and the Briddle folder.
		itemsToUnlock = Singleton<GameManager>.Instance.BriddleDictionary[obj.name];
		if(!Singleton<GameManager>.Instance.BriddleDictionary[obj.name].isLocked){
			if(obj.name.Equals("0")){
				Singleton<SoundManager>.Instance.PlayTrashSound();
			}
			else{
				EmitShineParticles.Instance.EmitTheParticles();
				Singleton<SoundManager>.Instance.PlayButtonClickSound();
			}
			horseItem[3].mainTexture = Resources.Load("HorseDecor/Briddle/" + obj.name) as Texture;
		}
		else{
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
			Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp); 
		}
	}

	public void OnSaddleSelectionClicked(GameObject obj){
		// Same flow as boots, targeting horseItem[4] and the Saddle folder.
		itemsToUnlock = Singleton<GameManager>.Instance.SaddleDictionary[obj.name];
		if(!Singleton<GameManager>.Instance.SaddleDictionary[obj.name].isLocked){
			if(obj.name.Equals("0")){
				Singleton<SoundManager>.Instance.PlayTrashSound();
			}
			else{
				EmitShineParticles.Instance.EmitTheParticles();
				Singleton<SoundManager>.Instance.PlayButtonClickSound();
			}
			horseItem[4].mainTexture = Resources.Load("HorseDecor/Saddle/" + obj.name) as Texture;
		}
		else{
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
			Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp); 
		}
	}

	public void OnCartSelectionClicked(GameObject obj){
		// Same flow as boots, targeting horseItem[5] and the Cart folder.
		itemsToUnlock = Singleton<GameManager>.Instance.CartDictionary[obj.name];
		if(!Singleton<GameManager>.Instance.CartDictionary[obj.name].isLocked){
			if(obj.name.Equals("0")){
				Singleton<SoundManager>.Instance.PlayTrashSound();
			}
			else{
				EmitShineParticles.Instance.EmitTheParticles();
				Singleton<SoundManager>.Instance.PlayButtonClickSound();
			}
			horseItem[5].mainTexture = Resources.Load("HorseDecor/Cart/" + obj.name) as Texture;
		}
		else{
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
			Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp); 
		}
	}
	
	public void OnNextBtnClicked(){

		EmitShineParticles.Instance.EmitTheParticles();
		bottomGrid.SetActive(false);
		sideGrid.SetActive(false);
		finalPanel.SetActive(true);
		nextBtn.SetActive(false);
		settings.SetActive(false);
		// MainMenuPanel sets this flag back to 0 in its Start.
		PlayerPrefs.SetInt("horse_decor_played_once",1);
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
		// OnButtonsEnable is invoked by its method name after 0.7 s, so renaming it stops the
		// buttons from returning.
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

	/// <summary>
	/// Re-runs all six overlay passes so newly unlocked items lose their lock, then plays the shine
	/// particles. Because the passes only hide overlays, an item that becomes locked again keeps
	/// its overlay hidden.
	/// </summary>
	void UpdateUIChanges(){

		InitializeBootsArray();
		InitializeHairDecorArray();
		InitializeNeckRibbonArray();
		InitializeBriddleArray();
		InitializeSaddleArray();
		InitializeCartArray();
		EmitShineParticles.Instance.EmitTheParticles();
	}
}
