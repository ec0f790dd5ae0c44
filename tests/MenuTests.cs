/*
 * Checks the main menu and the screens opened from it on a fresh start with no saved prefs: the
 * first stack, the consent popup, the sound toggle, level selection, store, daily bonus, rating,
 * privacy policy, and the reminder scheduled on quit. Results are read from printed tags such as
 * [sound], [analytics] and [ads] that Do captures, and from the navigation stack through Stack.
 * Most tests call Agree first, because the consent popup covers the menu until it is answered.
 */
using UnityEngine;
using Xunit;
using State = GameNavigationController.GameState;

public class MenuTests : GameTest
{
	[Fact]
	public void StartShowsMainMenuWithMusicWinkAndConsentAndRecordsFirstPlay()
	{
		// A fresh start puts the consent popup over the main menu; six boots exist and boot 2
		// starts locked.
		Assert.Equal(new[] { State.MainMenu, State.GDPRConsentPopup }, Stack);
		Assert.Equal(6, GameManager.Instance.BootsDictionary.Count);
		Assert.True(GameManager.Instance.BootsDictionary["2"].isLocked);
		// EyeLids is looked up in the bottom panel because the consent popup is on top. The lids
		// are on at 1.2 seconds and off at 1.8, so the wink ends in between.
		GameObject eyeLids = Named("EyeLids", GameNavigationController.Instance.navigationStack[0].Value);
		Do("wait 1.2");
		Assert.True(eyeLids.activeSelf);
		Do("wait 0.6");
		Assert.False(eyeLids.activeSelf);
		// The first-play flag is still 0 at 1.8 seconds and is 1 by 2.1, with its log line printed
		// in that last 0.3 seconds.
		Assert.Equal(0, PlayerPrefs.GetInt("G176_played"));
		Assert.Contains("Making Playerpefs", Do("wait 0.3"));
		Assert.Equal(1, PlayerPrefs.GetInt("G176_played"));
	}

	[Fact]
	public void ConsentAgreeTurnsAdsAndAnalyticsOnShowsTickAndClosesAfterASecond()
	{
		// Before consent, opening and closing the store sends no analytics.
		Assert.DoesNotContain("[analytics]", Do("tap OnStoreButtonClicked", "tap OnCloseButtonClicked"));
		string agreed = Do("tap OnAgree");
		Assert.Contains("[analytics] screen view: GDPRConsent Screen", agreed);
		Assert.True(GameManager.Instance.Ads_Enabled);
		Assert.True(Active("Tick"));
		// The popup closes one second after the tap: it is still on top at 0.9 seconds and gone at
		// 1.0.
		Do("wait 0.9");
		Assert.Equal(State.GDPRConsentPopup, Stack[^1]);
		Do("wait 0.1");
		Assert.Equal(new[] { State.MainMenu }, Stack);
		Assert.Contains("[analytics] screen view: StoreScreen", Do("tap OnStoreButtonClicked"));
	}

	[Fact]
	public void WithdrawalFromPrivacyPolicyTurnsAdsOffAndReturnsToAFreshMainMenu()
	{
		Agree();
		// Starting a withdrawal and then closing with the cross leaves the privacy panel open and
		// the ads state unchanged.
		Do("tap OnPrivacyPolicyButtonClicked", "tap OnGDPRWithdrawalButtonClicked", "tap OnCross");
		Assert.Equal(new[] { State.MainMenu, State.PrivacyPolicyPanel }, Stack);
		GameObject oldMenu = GameNavigationController.Instance.navigationStack[0].Value;
		// A banner is shown first so that the withdrawal's hide message can be seen.
		AdvertisementManager.Instance.ShowBannerAd();
		string withdrawn = Do("tap OnGDPRWithdrawalButtonClicked", "tap OnAgree");
		Assert.Contains("[ads] banner hidden", withdrawn);
		Assert.DoesNotContain("[analytics]", withdrawn);
		Assert.False(GameManager.Instance.Ads_Enabled);
		Assert.False(AdvertisementManager.Instance.enabled);
		Assert.False(GameManager.Instance.analytics.GetComponent<GoogleAnalyticsV4>().enabled);
		// One second after the withdrawal, a new main menu is built with the consent popup over
		// it, and the old menu object is destroyed.
		Do("wait 1");
		Assert.Equal(new[] { State.MainMenu, State.GDPRConsentPopup }, Stack);
		Assert.True(oldMenu == null);
	}

	[Fact]
	public void ConsentIsKeptForTheNextStart()
	{
		// quit saves the consent and Start(true) keeps it, so the next start opens on the bare
		// main menu with ads enabled.
		Agree();
		Do("quit");
		Start(true);
		Assert.Equal(new[] { State.MainMenu }, Stack);
		Assert.True(AdvertisementManager.Instance.enabled);
	}

	[Fact]
	public void MainMenuButtonsOpenTheirScreens()
	{
		Agree();
		// Play shows the MAINMENU interstitial. Each other button pushes its screen over the main
		// menu, and that screen is popped before the next button is tried.
		string play = Do("tap OnPlayButtonClicked");
		Assert.Contains("[ads] interstitial shown (MAINMENU)", play);
		Assert.Equal(new[] { State.MainMenu, State.SelectionScene }, Stack);
		GameNavigationController.Instance.PopMenu();
		foreach (var button in new[] { ("OnFeedBackClicked", State.RateUsPanel), ("OnStoreButtonClicked", State.Store), ("OnDailyBonusClicked", State.DailyBonusPopup), ("OnPrivacyPolicyButtonClicked", State.PrivacyPolicyPanel) })
		{
			Do("tap " + button.Item1);
			Assert.Equal(new[] { State.MainMenu, button.Item2 }, Stack);
			GameNavigationController.Instance.PopMenu();
		}
		Assert.Contains("[sound] buttonClickSound", Do("tap OnMoreGamesButtonClicked"));
	}

	[Fact]
	public void SoundButtonMutesAndUnmutes()
	{
		Agree();
		// Muting plays no click, sets the listener volume to 0 and shows SoundOff; unmuting plays
		// the click and sets the volume back to 1.
		Assert.DoesNotContain("[sound]", Do("tap OnSoundButtonClicked"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(Active("SoundOff"));
		Assert.Contains("[sound] buttonClickSound", Do("tap OnSoundButtonClicked"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.False(Active("SoundOff"));
	}

	[Fact]
	public void SelectionOpensALevelHalfASecondAfterItsTapAndLoopsTheDream()
	{
		Agree();
		Do("tap OnPlayButtonClicked");
		// Dream0 becomes active half a second after selection opens.
		Assert.False(Active("Dream0"));
		Do("wait 0.5");
		Assert.True(Active("Dream0"));
		// The level opens half a second after its tap: the stack is still on selection at 0.4
		// seconds and on the level at 0.5.
		Do("tap OnLevelClicked StableCleaning", "wait 0.4");
		Assert.Equal(State.SelectionScene, Stack[^1]);
		Do("wait 0.1");
		Assert.Equal(State.StableCleaningPanel, Stack[^1]);
	}

	[Fact]
	public void TicksShowTheLevelsPlayedSinceTheMainMenu()
	{
		Agree();
		// The played flags are written straight into prefs, and the first selection screen ticks
		// those two levels. After the main menu is rebuilt and consent is given again,
		// HoofFixingTick is off even though its flag was set.
		PlayerPrefs.SetInt("hoof_fixing_played_once", 1);
		PlayerPrefs.SetInt("stable_cleaning_played_once", 1);
		Do("tap OnPlayButtonClicked");
		Assert.False(Active("HorseDreamTick"));
		Assert.True(Active("HoofFixingTick"));
		Assert.False(Active("HorseDecorTick"));
		Assert.True(Active("StableCleaningTick"));
		GameNavigationController.Instance.PopMenuToState(State.MainMenu);
		Do("tap OnAgree", "wait 1", "tap OnPlayButtonClicked");
		Assert.False(Active("HoofFixingTick"));
	}

	[Fact]
	public void StoreDailyBonusRateUsAndPrivacyPolicy()
	{
		Agree();
		// With EverythingUnlocked set and boot 5 unlocked, the store's buy button has its collider
		// off and shows the greyed texture.
		PlayerPrefs.SetInt("EverythingUnlocked", 1);
		GameManager.Instance.BootsDictionary["5"].isLocked = false;
		Do("tap OnStoreButtonClicked");
		Assert.False(Named("BuyButton").GetComponent<Collider>().enabled);
		Assert.Equal("BuyButtonGreyed", Named("BuyButton").GetComponent<UITexture>().mainTexture.name);
		// Category three unlocks mop 2. After six seconds the store shows WatchVideo2 off while
		// WatchVideo1 stays on.
		Do("tap OnCategoryThreeClicked");
		Assert.False(GameManager.Instance.MopDictionary["2"].isLocked);
		Do("wait 6", "tap OnStoreButtonClicked");
		Assert.False(Named("WatchVideo2").GetComponent<Collider>().enabled);
		Assert.True(Named("WatchVideo1").GetComponent<Collider>().enabled);
		Do("tap OnCloseButtonClicked", "tap OnDailyBonusClicked");
		// With boot 5 unlocked, the daily bonus ticks Boots but not HairDecor.
		Assert.True(Active("BootsTick"));
		Assert.False(Active("HairDecorTick"));
		// Tapping star 3 fills the stars up to it, so 3 is full and 4 is empty. Rate opens the
		// store page built from the bundle id.
		Do("tap OnCloseButtonClicked", "tap OnFeedBackClicked", "tap btnStarClicked 3");
		Assert.Equal("FullStar", Named("3").GetComponent<UITexture>().mainTexture.name);
		Assert.Equal("EmptyStar", Named("4").GetComponent<UITexture>().mainTexture.name);
		Assert.Contains("[open url] market://details?id=" + Constants.GAME_BUNDLE_ID, Do("tap btnRate"));
		Do("tap OnFeedBackClicked", "tap btnNotNow");
		Assert.Equal(new[] { State.MainMenu }, Stack);
		Do("tap OnPrivacyPolicyButtonClicked", "tap OnOkButtonClicked");
		Assert.Equal(new[] { State.MainMenu }, Stack);
	}

	[Fact]
	public void QuitSchedulesOneReminderEightHoursLater()
	{
		// Quitting prints exactly one notification line. It is scheduled eight hours ahead and
		// made of the game name, a dash and one of the three messages.
		string quit = Do("quit");
		Assert.Single(quit.Split('\n'), l => l.StartsWith("[notification]"));
		string[] messages = {
			"Play Pony Horse Princess Care to show your creativity",
			"New categories waiting just for you, Pony Horse Princess Care now!",
			"Select from range of colors. Pony Horse Princess Care now!"
		};
		Assert.Contains(messages, m => quit.Contains("[notification] in 08:00:00: " + Constants.GAME_NAME + " - " + m));
	}
}
