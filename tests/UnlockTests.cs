/*
 * Checks how locked items are shown, offered and unlocked across the decor and stable levels, the
 * store, the surprise box and the daily bonus. Tapping a locked item opens WatchVideoPopUp. A
 * watched rewarded video unlocks the item in GameManager's dictionaries and shows CongratzPopup,
 * while a tap with no video ready gets TryLaterVideoPopup. Worn reads the texture an object wears,
 * whose name follows the level/category/index pattern the assertions compare against.
 */
using UnityEngine;
using Xunit;
using State = GameNavigationController.GameState;

public class UnlockTests : GameTest
{
	UITexture Worn(string name) { return Named(name).GetComponent<UITexture>(); }

	[Fact]
	public void DecorCategoriesWearUnlockedItemsAndOfferLockedOnes()
	{
		OpenLevel("HorseDecor");
		string[] categories = { "Boots", "HairDecor", "NeckRibbon", "Briddle", "Saddle", "Cart" };
		// Loading each category shows only that category's grid plus Next, and choosing item 1
		// dresses the horse with it.
		foreach (string category in categories)
		{
			Do("tap LoadGridItems " + category);
			foreach (string other in categories) Assert.Equal(other == category, Active(other + "Grid"));
			Assert.True(Active("Next"));
			Do("tap On" + category + "SelectionClicked 1");
			Assert.Equal("HorseDecor/" + category + "/1", Worn(category + "OnHorse").mainTexture.name);
		}
		// Cart item 0 plays the trash sound and puts cart texture 0 on the horse.
		Assert.Contains("[sound] trashSound", Do("tap OnCartSelectionClicked 0"));
		Assert.Equal("HorseDecor/Cart/0", Worn("CartOnHorse").mainTexture.name);
		// Locked saddle 4 opens the popup with the item's name and icon, sized 90 by 68.
		Do("tap LoadGridItems Saddle", "tap OnSaddleSelectionClicked 4");
		Assert.Equal(State.WatchVideoPopUp, Stack[^1]);
		Assert.Equal("Saddle", Named("ItemName").GetComponent<UILabel>().text);
		UITexture icon = Named("ItemIcon").GetComponent<UITexture>();
		Assert.Equal("HorseDecor/Saddle/4", icon.mainTexture.name);
		Assert.Equal((90, 68), (icon.width, icon.height));
	}

	[Fact]
	public void LockedItemIsNeverWorn()
	{
		OpenLevel("HorseDecor");
		// Boot 3 is worn, then locked boot 2 is offered. Cancelling returns to the decor panel
		// with boot 3 still worn.
		Do("tap LoadGridItems Boots", "tap OnBootsSelectionClicked 3", "tap OnBootsSelectionClicked 2");
		Assert.Equal(State.WatchVideoPopUp, Stack[^1]);
		Do("tap OnCancelButtonClicked");
		Assert.Equal(State.HorseDecorPanel, Stack[^1]);
		Assert.Equal("HorseDecor/Boots/3", Worn("BootsOnHorse").mainTexture.name);
	}

	[Fact]
	public void StableCleaningVariantsAreChosenOrOffered()
	{
		OpenLevel("StableCleaning");
		Do(Repeat(5, "touch {0} DustBin"));
		// Shovel 1 is worn at once and shovel 2 is offered. The pitchfork and web mop follow the
		// same pattern later in the level.
		Do("tap OnBottomGridClicked Shovel", "tap OnShovelSelectionClicked 1");
		Assert.Equal("StableCleaning/Shovel/1", Worn("ShovelTool").mainTexture.name);
		Do("tap OnShovelSelectionClicked 2");
		Assert.Equal("Shovel", Named("ItemName").GetComponent<UILabel>().text);
		Do("tap OnCancelButtonClicked");
		Do(Repeat(5, "touch ShovelTool Poop{0}", "touch poop DustBin"));
		Do("tap OnBottomGridClicked Duster", "touch DusterTool FloorHay 300", "tap OnBottomGridClicked PitchFork", "tap OnPitchForkSelectionClicked 1");
		Assert.Equal("StableCleaning/PitchFork/1", Worn("PitchForkTool").mainTexture.name);
		Do(Repeat(5, "touch PitchForkTool HayPile", "touch PitchForkTool FreshHay"));
		Do("touch PitchForkTool HayPile", "tap OnBottomGridClicked Mop", "tap OnWebMopSelectionClicked 1");
		Assert.Equal("StableCleaning/WebMop/1", Worn("MopTool").mainTexture.name);
		Do("tap OnWebMopSelectionClicked 2");
		Assert.Equal(State.WatchVideoPopUp, Stack[^1]);
	}

	[Fact]
	public void WatchedVideoUnlocksTheItemAndTheNextTapBeforeAVideoIsReadyGetsTryLater()
	{
		OpenLevel("HorseDecor");
		Do("tap LoadGridItems Boots", "tap OnBootsSelectionClicked 5");
		// The lock overlay is looked up under boot 5 in the BootsGrid of the decor panel at stack
		// index 2, because the popup is on top.
		Assert.True(Active("Lock", Named("5", Named("BootsGrid", GameNavigationController.Instance.navigationStack[2].Value))));
		string watched = Do("tap OnWatchVideoButtonClicked");
		Assert.Contains("[ads] rewarded video watched to the end", watched);
		Assert.False(GameManager.Instance.BootsDictionary["5"].isLocked);
		Assert.Equal(State.CongratzPopup, Stack[^1]);
		Assert.Equal("Boots", Named("ItemName").GetComponent<UILabel>().text);
		Assert.Equal("HorseDecor/Boots/5", Named("ItemIcon").GetComponent<UITexture>().mainTexture.name);
		// CongratzPopup closes after six seconds, and the lock overlay on boot 5 is gone.
		Do("wait 6");
		Assert.Equal(State.HorseDecorPanel, Stack[^1]);
		Assert.False(Active("Lock", Named("5", Named("BootsGrid"))));
		Do("tap OnBootsSelectionClicked 5");
		Assert.Equal("HorseDecor/Boots/5", Worn("BootsOnHorse").mainTexture.name);
		// A second video tapped right after is not ready, so boot 4 stays locked. After 30 seconds
		// a video is ready again and unlocks it.
		Do("tap OnBootsSelectionClicked 4", "tap OnWatchVideoButtonClicked");
		Assert.Equal(State.TryLaterVideoPopup, Stack[^1]);
		Assert.True(GameManager.Instance.BootsDictionary["4"].isLocked);
		Do("tap OnOKButtonClicked", "wait 30", "tap OnBootsSelectionClicked 4", "tap OnWatchVideoButtonClicked");
		Assert.False(GameManager.Instance.BootsDictionary["4"].isLocked);
	}

	bool Active(string name, GameObject under) { return Named(name, under).activeInHierarchy; }

	[Fact]
	public void UnlockEverythingIsAnsweredUnpaidFromEachPopup()
	{
		OpenLevel("HorseDecor");
		Do("tap LoadGridItems Cart", "tap OnCartSelectionClicked 4");
		// Unlock everything answers not paid from the watch-video popup, the try-later popup and
		// the store. Nothing is unlocked, and the stack ends on the decor panel.
		Assert.Contains("[billing] unlock_everything: not paid", Do("tap OnUnlockEverythingClicked"));
		Do("tap OnCartSelectionClicked 4", "tap OnWatchVideoButtonClicked", "wait 6", "tap OnCartSelectionClicked 3", "tap OnWatchVideoButtonClicked");
		Assert.Equal(State.TryLaterVideoPopup, Stack[^1]);
		Assert.Contains("not paid", Do("tap OnUnlockEverythingClicked"));
		Do("tap OnStoreButtonclicked");
		Assert.Contains("not paid", Do("tap OnUnlockEverythingClicked", "wait 1"));
		Assert.True(GameManager.Instance.CartDictionary["3"].isLocked);
		Assert.False(InAppPurchases.Instance.EverythingUnlocked);
		Assert.Equal(State.HorseDecorPanel, Stack[^1]);
	}

	[Fact]
	public void PaidPurchaseUnlocksEveryItemAndGreysTheBuyButton()
	{
		Agree();
		Do("tap OnStoreButtonClicked");
		// PayNextPurchase makes the next purchase succeed. Half a second later StoreCongratzPopup
		// is up and items in other categories are unlocked; six seconds later it is popped and the
		// buy button is off.
		AppStoreBilling.PayNextPurchase();
		Do("tap OnUnlockEverythingClicked", "wait 0.5");
		Assert.Equal(new[] { State.MainMenu, State.StoreCongratzPopup }, Stack);
		Assert.False(GameManager.Instance.PitchForkDictionary["2"].isLocked);
		Assert.False(GameManager.Instance.CartDictionary["4"].isLocked);
		Do("wait 6");
		Assert.Equal(new[] { State.MainMenu }, Stack);
		Do("tap OnStoreButtonClicked");
		Assert.False(Named("BuyButton").GetComponent<Collider>().enabled);
	}

	[Fact]
	public void SurprizeBoxOffersTheFirstLockedCategoryAndMovesPastItOnceWatched()
	{
		Agree();
		// After 24 seconds the surprise box offers Shovel. Watching the video unlocks shovel 2 and
		// stores 1 under SBOX_ITEMS.
		Do("wait 24", "tap OnSurprizeBoxClicked");
		Assert.Equal("Shovel", Named("ItemName").GetComponent<UILabel>().text);
		Do("tap OnWatchVideoButtonClicked");
		Assert.False(GameManager.Instance.ShovelDictionary["2"].isLocked);
		Assert.Equal(1, PlayerPrefs.GetInt("SBOX_ITEMS"));
	}

	[Fact]
	public void DailyBonusTicksAnUnlockedBonusItem()
	{
		OpenLevel("HorseDecor");
		// Unlocking boot 5 by video ticks Boots in the daily bonus, while Saddle stays unticked.
		Do("tap LoadGridItems Boots", "tap OnBootsSelectionClicked 5", "tap OnWatchVideoButtonClicked", "wait 6", "tap OnHomeButtonClicked", "tap OnDailyBonusClicked");
		Assert.True(Active("BootsTick"));
		Assert.False(Active("SaddleTick"));
	}

	[Fact]
	public void SavedUnlockIsNotRelockedByTheCatalogue()
	{
		// A BaseItem built with its lock flag true reads as unlocked while GameManager holds that
		// item unlocked. After the dictionary entry is set locked again, GetSaddleList still gives
		// saddle 5 unlocked.
		GameManager.Instance.SaddleDictionary["5"].isLocked = false;
		Assert.False(new BaseItem("5", "Saddle", BaseItem.CurrencyType.Default, 0, true).isLocked);
		GameManager.Instance.SaddleDictionary["5"].isLocked = true;
		Assert.False(DataProvider.GetSaddleList()["5"].isLocked);
	}

	[Fact]
	public void VideoUnlockIsLockedAgainTwoSecondsIntoTheNextStart()
	{
		OpenLevel("HorseDecor");
		// The video unlock and firstSessionPlayed survive quit and Start(true). Two seconds into
		// the new start, Reset done is printed and boot 5 is locked again while boot 1 stays
		// unlocked.
		Do("wait 1", "tap LoadGridItems Boots", "tap OnBootsSelectionClicked 5", "tap OnWatchVideoButtonClicked", "quit");
		Start(true);
		Assert.True(AdvertisementManager.Instance.firstSessionPlayed);
		Assert.False(GameManager.Instance.BootsDictionary["5"].isLocked);
		Assert.Contains("Reset done", Do("wait 2"));
		Assert.True(GameManager.Instance.BootsDictionary["5"].isLocked);
		Assert.False(GameManager.Instance.BootsDictionary["1"].isLocked);
	}
}
