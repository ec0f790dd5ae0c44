/*
 * Runs a tap game after the player picks one of three dreams: "0" Princess, "1" Fairy or "2"
 * RockStar. ResetTween replays all nine tap-item tweens in timed rounds and then reveals the Next
 * button. Tapping an item marks it pressed, fades it out and restores it after 10 s. GameLose
 * freezes the round and shows the lose popup. A retry sets GameManager.fromLosePopup and pops back
 * to the panel on top of the navigation stack. Awake then skips the selection popup and replays
 * the stored option.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HorseDreamPanel : BasePanel
{
	public Texture[] _horseDream;

	public UITexture[] _dreams;
	public TweenPosition[] rockStarTapItems;
	public TweenPosition[] princessTapItems;
	public TweenPosition[] fairyTapItems;

	public GameObject nextBtn;
	public GameObject finalPanel;
	public GameObject settings;
	public GameObject buttons;
	public GameObject logos;

	public int count;
	private string dreamType;
    public int failCount;
    public GameObject losePopup;
    public GameObject[] gameModes;
    public GameObject[] gameOptions;
    public UILabel missCount;
    public GameObject selPopup;

    void Awake(){
        // Awake reuses selectedOption, which OnDreamSelected parsed from the option object's name.
        // Option objects must therefore be named "0" to "2" to match their index in gameOptions
        // and gameModes. The flag is cleared so the next ordinary visit shows the selection popup
        // again.
        if (Singleton<GameManager>.Instance.fromLosePopup)
        {            
            selPopup.SetActive(false);
            Singleton<GameManager>.Instance.fromLosePopup = false;
            OnDreamSelected(gameOptions[Singleton<GameManager>.Instance.selectedOption], gameModes[Singleton<GameManager>.Instance.selectedOption]);
            
        }
    }

    void Start() {
			// The coroutine is started by string name because GameLose stops it with
			// StopCoroutine("ResetTween"), and the string overload only stops coroutines started
			// that way.
			StartCoroutine("ResetTween");
			Singleton<SoundManager>.Instance.PlayCoinScreenBackgroundSound();
            AdvertisementManager.Instance.ShowBannerAd();
        
		GoogleAnalytics.LogScreenView("Horse Dream Screen");
    }
    
    void Update() {
    }

	/// <summary>
	/// The timing assumes count begins at 0. Rounds then play at 22, 44 and 66 s, with count
	/// reaching 1, 2 and 3. After a further 20 s the Next button appears, at about 86 s. Each round
	/// resets the tweens before playing them, so every round starts from the initial positions.
	/// </summary>
	IEnumerator ResetTween(){

		yield return new WaitForSeconds(22f);

		rockStarTapItems[0].ResetToBeginning();
		rockStarTapItems[1].ResetToBeginning();
		rockStarTapItems[2].ResetToBeginning();

		rockStarTapItems[0].PlayForward();
		rockStarTapItems[1].PlayForward();
		rockStarTapItems[2].PlayForward();

		princessTapItems[0].ResetToBeginning();
		princessTapItems[1].ResetToBeginning();
		princessTapItems[2].ResetToBeginning();
		
		princessTapItems[0].PlayForward();
		princessTapItems[1].PlayForward();
		princessTapItems[2].PlayForward();

		fairyTapItems[0].ResetToBeginning();
		fairyTapItems[1].ResetToBeginning();
		fairyTapItems[2].ResetToBeginning();
		
		fairyTapItems[0].PlayForward();
		fairyTapItems[1].PlayForward();
		fairyTapItems[2].PlayForward();

		count++;

		if(count<3){
			StartCoroutine("ResetTween");
		}
		else{

			yield return new WaitForSeconds(20f);
			nextBtn.SetActive(true);
		}
	}

    /// <summary>
    /// Stops the rounds and every tap tween so items freeze behind the lose popup.
    /// </summary>
    public void GameLose()
    {
        StopCoroutine("ResetTween");
        rockStarTapItems[0].enabled = false;
        rockStarTapItems[1].enabled = false;
        rockStarTapItems[2].enabled = false;

        princessTapItems[0].enabled = false;
        princessTapItems[1].enabled = false;
        princessTapItems[2].enabled = false;

        fairyTapItems[0].enabled = false;
        fairyTapItems[1].enabled = false;
        fairyTapItems[2].enabled = false;        

        losePopup.SetActive(true);
    }

	public void OnDreamSelected(GameObject obj, GameObject panel){
			Singleton<SoundManager>.Instance.PlayButtonClickSound();
        // int.Parse throws on any name that is not an integer. The stored value is what Awake
        // reads back after a retry.
        Singleton<GameManager>.Instance.selectedOption = int.Parse(obj.name);
        StartCoroutine(ActiveDreamPanel(panel));
		// Each case assigns the _horseDream textures only to the two _dreams slots the player did
		// not pick. The chosen slot keeps its current texture; for example, "0" sets slots 1 and
		// 2.
		switch(obj.name){
		case "0":
			dreamType = "Princess";
			_dreams[1].mainTexture = _horseDream[1];
			_dreams[2].mainTexture = _horseDream[2];
			break;
		case "1":
			dreamType = "Fairy";
			_dreams[0].mainTexture = _horseDream[0];
			_dreams[2].mainTexture = _horseDream[2];
			break;
		case "2":
			dreamType = "RockStar";
			_dreams[1].mainTexture = _horseDream[1];
			_dreams[0].mainTexture = _horseDream[0];
			break;

		default:
			break;
		}
		// Disabling the scale tweens and colliders on all three choices stops any further
		// selection.
		for(int i=0; i<_dreams.Length; i++){
			_dreams[i].gameObject.GetComponent<TweenScale>().enabled = false;
			_dreams[i].gameObject.GetComponent<BoxCollider>().enabled = false;
		}
		missCount.gameObject.SetActive(true);
	}

	public void OnItemsTapped(GameObject obj){

		switch(dreamType){
		case "Princess":
			Singleton<SoundManager>.Instance.PlayTapSound();
			break;

		case "Fairy":
			Singleton<SoundManager>.Instance.PlayFruitCutSound();
			break;

		case "RockStar":
			Singleton<SoundManager>.Instance.PlayNoteSound();
			break;

		default:
			break;
		}
		// An unset dreamType plays no sound, but the item still fades. AppearTapItem reverses the
		// fade after 10 s and clears pressed.
		obj.GetComponent<FloatItem>().pressed = true;
		obj.GetComponent<TweenAlpha>().PlayForward();
		StartCoroutine(AppearTapItem(obj));
	}

	IEnumerator AppearTapItem(GameObject obj){
		yield return new WaitForSeconds(10f);
		obj.GetComponent<FloatItem>().pressed = false;
		obj.GetComponent<TweenAlpha>().PlayReverse();

	}

    IEnumerator ActiveDreamPanel(GameObject obj)
    {
        // A zero-second wait still puts off activating the panel until a later frame, after the
        // rest of OnDreamSelected has run.
        yield return new WaitForSeconds(0f);
        obj.SetActive(true);
    }

	public void OnNextBtnClicked(){

		Singleton<SoundManager>.Instance.PlayButtonClickSound();
        EmitShineParticles.Instance.EmitTheParticles();
		PlayerPrefs.SetInt("horse_dream_played_once",1);
		missCount.gameObject.SetActive(false);
		finalPanel.SetActive(true);
		nextBtn.SetActive(false);
		settings.SetActive(false);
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

    public void RetryButtonPressed()
    {          
              
        Singleton<GameManager>.Instance.fromLosePopup = true;
        // The flag must be set before popping, since Awake on the panel that is shown next reads
        // it and clears it.
        GameNavigationController.Instance.PopMenuToState(GameNavigationController.Instance.NavigationStackPeek());
    }
}
