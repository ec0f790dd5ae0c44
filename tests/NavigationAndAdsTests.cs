/*
 * Checks how the navigation stack shows and hides panels, and how the advertisement manager picks
 * and gates ads. A popup leaves the panel below it active, while a full screen deactivates it
 * until popped. PopMenuToState destroys the panels down to the given state and builds that state
 * again. The ad tests read or add ad-service components on the manager's object and call the
 * manager directly, outside the typed commands.
 */
using UnityEngine;
using Xunit;
using State = GameNavigationController.GameState;

public class NavigationAndAdsTests : GameTest
{
	[Fact]
	public void PopupKeepsTheScreenBelowActiveAndAFullScreenCoversItUntilPopped()
	{
		Agree();
		GameObject menu = Top;
		Do("tap OnStoreButtonClicked");
		Assert.Equal(new[] { State.MainMenu, State.Store }, Stack);
		// The store is a popup, so the menu stays active under it; selection is a full screen and
		// deactivates the menu until it is popped.
		Assert.True(menu.activeSelf);
		Do("tap OnCloseButtonClicked", "tap OnPlayButtonClicked");
		Assert.Equal(new[] { State.MainMenu, State.SelectionScene }, Stack);
		Assert.False(menu.activeSelf);
		GameNavigationController.Instance.PopMenu();
		Assert.True(menu.activeSelf);
		Assert.Equal(new[] { State.MainMenu }, Stack);
	}

	[Fact]
	public void UncoveredScreenIsActivatedAgainAndShowsItsAd()
	{
		Agree();
		Do("tap OnPlayButtonClicked", "tap OnLevelClicked HoofFixing", "wait 0.5");
		// Index 1 is the selection screen, which is inactive under the open level. Closing a store
		// popup over the level shows no menu ad, but popping the level makes selection active
		// again and shows the MAINMENU interstitial.
		GameObject selection = GameNavigationController.Instance.navigationStack[1].Value;
		Assert.False(selection.activeSelf);
		string shown = Do("tap OnStoreButtonclicked", "tap OnCloseButtonClicked");
		Assert.DoesNotContain("(MAINMENU)", shown);
		Assert.Contains("[ads] interstitial shown (MAINMENU)", Do(() => GameNavigationController.Instance.PopMenu()));
		Assert.True(selection.activeSelf);
	}

	[Fact]
	public void PopMenuToStateRemovesDownToThatStateAndCreatesItAfresh()
	{
		OpenLevel("HorseCleaning");
		GameObject oldSelection = GameNavigationController.Instance.navigationStack[1].Value;
		GameObject level = Top;
		// A tenth of a second later, the old selection panel and the level are both destroyed and
		// a new, active selection panel is on top.
		GameNavigationController.Instance.PopMenuToState(State.SelectionScene);
		Do("wait 0.1");
		Assert.Equal(new[] { State.MainMenu, State.SelectionScene }, Stack);
		Assert.True(oldSelection == null);
		Assert.True(level == null);
		Assert.True(Top.activeSelf);
	}

	[Fact]
	public void VideoComesFromTheReadyNetworkOfHighestPriorityThenTryLater()
	{
		Agree();
		GameObject ads = AdvertisementManager.Instance.gameObject;
		AdServiceStandIn first = ads.GetComponents<AdServiceStandIn>()[3];
		AdServiceStandIn preferred = ads.AddComponent<AdServiceStandIn>();
		preferred.configuration = new AdNetworkConfiguration { adType = eAdsType.VIDEO, showAdAt = eAdsLoop.INCENTIVIZED, adPriority = 5 };
		// An item and its texture are set so that a rewarded video has something to unlock.
		InAppPurchases.Instance.itemToUnlock = GameManager.Instance.BootsDictionary["2"];
		InAppPurchases.Instance.itemToUnlockTexture = new Texture("icon", 10, 10);

		// The first call leaves the added priority-5 service unready and the fourth existing
		// service ready. The second call takes that service's video and opens CongratzPopup. The
		// third call, with no video ready, opens TryLaterVideoPopup.
		AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
		Assert.False(preferred.isVideoAdReady());
		Assert.True(first.isVideoAdReady());
		AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
		Assert.False(first.isVideoAdReady());
		Assert.Equal(State.CongratzPopup, Stack[^1]);
		AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
		Assert.Equal(State.TryLaterVideoPopup, Stack[^1]);
		// No GAMEOVER interstitial follows within a tenth of a second.
		Assert.DoesNotContain("GAMEOVER", Do("wait 0.1"));
	}

	[Fact]
	public void AdsShowNothingWithoutConsent()
	{
		// Before consent the play tap is refused because the popup is on top. Calling the button's
		// method directly still pushes selection, but neither it nor the direct ad calls print any
		// ad.
		Assert.Contains("refused: no active object of the top panel has OnPlayButtonClicked", Do("tap OnPlayButtonClicked"));
		string shown = Do(() => Object.FindObjectOfType<MainMenuPanel>().OnPlayButtonClicked());
		AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
		AdvertisementManager.Instance.ShowBannerAd();
		shown += Do("wait 0.1");
		Assert.DoesNotContain("[ads]", shown);
		Assert.Equal(new[] { State.MainMenu, State.GDPRConsentPopup, State.SelectionScene }, Stack);
	}
}
