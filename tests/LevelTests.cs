/*
 * Plays each level of the game through typed taps, touches and waits, checking the objects,
 * sounds, progress bars and saved played flags that each step produces. Each test begins with
 * OpenLevel, which first agrees to the consent popup of a fresh start. The engine state carries
 * over between calls to Do, so the order of calls inside a test is the order the game sees them.
 * The two static command lists and PlayHoof hold the full hoof sequence, so the playthrough test
 * and the replay test can both use it.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using State = GameNavigationController.GameState;

public class LevelTests : GameTest
{
	/// <summary>
	/// Back-hoof sequence. Repeat fills {0} with the index, so the first part becomes Nail0, Plate,
	/// Nail1, Plate and so on up to Nail7, Plate (16 touches), followed by Stone0 to Stone4. After
	/// that, each grid tool is tapped and then dragged on its target, with the trailing number
	/// passed to the touch command as written.
	/// </summary>
	static readonly string[] backHoof = Repeat(8, "touch Picker Nail{0}", "touch Picker Plate")
		.Concat(Repeat(5, "touch Picker Stone{0}"))
		.Concat(new[] { "tap OnBottomGridClicked DirtTool", "touch Rasp Mud 300", "tap OnBottomGridClicked Brush", "touch BackBrush BackDirt 450",
			"tap OnBottomGridClicked Filer", "touch BackFiler Rust 500", "tap OnBottomGridClicked Shoe" }).ToArray();

	/// <summary>
	/// Front-hoof sequence: eight hammer touches on Hole0 to Hole7, a half-second wait before the
	/// front grid's Filer is tapped, then the filer and brush drags.
	/// </summary>
	static readonly string[] frontHoof = Repeat(8, "touch HammerTool Hole{0}")
		.Concat(new[] { "wait 0.5", "tap OnFrontHoofBottomGridClicked Filer", "touch FrontFiler FrontNail 420",
			"tap OnFrontHoofBottomGridClicked FootBrush", "touch FrontBrush FrontDirt 420" }).ToArray();

	/// <summary>
	/// Plays the whole hoof level from the first grid tap. The new nails go into the holes only
	/// after backHoof is done. The replay test shows that the Hammer collider is on half a second
	/// after the eighth nail, which is why a wait comes before the Hammer tap.
	/// </summary>
	void PlayHoof()
	{
		Do("tap OnBottomGridClicked NailPicker");
		Do(backHoof);
		Do(Repeat(8, "touch NewNail{0} Hole{0}"));
		Do("wait 0.5", "tap OnBottomGridClicked Hammer");
		Do(frontHoof);
	}

	/// <summary>
	/// Shared ending for a finished level: Next must be showing, tapping it opens FinalPanel and
	/// hides Next, and by then the level's played flag is saved as 1.
	/// </summary>
	void AssertFinalPanel(string playedFlag)
	{
		Assert.True(Active("Next"));
		Do("tap OnNextBtnClicked");
		Assert.True(Active("FinalPanel"));
		Assert.False(Active("Next"));
		Assert.Equal(1, PlayerPrefs.GetInt(playedFlag));
	}

	[Fact]
	public void HorseDreamPlaysToTheFinalPanel()
	{
		OpenLevel("HorseDream");
		Do("tap OnDreamSelected 2 RockStarDream");
		Assert.True(Active("RockStarDream"));
		// Right after the dream is chosen, the collider of the object named 0 inside it is off.
		Assert.False(Named("0").GetComponent<Collider>().enabled);
		// Tapping an item plays the note sound, and the item's alpha is 0 right after the tap and
		// back to 1 ten seconds later.
		Assert.Contains("[sound] noteSound", Do("tap OnItemsTapped RockStar1"));
		Assert.Equal(0f, Named("RockStar1").GetComponent<UIWidget>().alpha);
		Do("wait 10");
		Assert.Equal(1f, Named("RockStar1").GetComponent<UIWidget>().alpha);
		// Next is still hidden at 85 seconds (10 + 75) and shows after one more second, so the
		// dream ends between 85 and 86 seconds in.
		Do("wait 75");
		Assert.False(Active("Next"));
		Do("wait 1");
		AssertFinalPanel("horse_dream_played_once");
	}

	[Fact]
	public void DreamIsLostOnTheFifthMissAndRetryRestartsTheSameDream()
	{
		OpenLevel("HorseDream");
		// After these touches on the fail collider the label reads 4/5 and no lose popup shows.
		// The Fairy2 miss below is the one that shows LosePopup and stops Fairy2's position tween.
		Do("tap OnDreamSelected 1 FairyDream", "tap OnItemsTapped Fairy0", "touch Fairy0 FailCollider");
		Do(Repeat(4, "touch Fairy1 FailCollider"));
		Assert.Equal("4/5", Named("MissCount").GetComponent<UILabel>().text);
		Assert.False(Active("LosePopup"));
		Do("touch Fairy2 FailCollider");
		Assert.True(Active("LosePopup"));
		Assert.False(Named("Fairy2").GetComponent<TweenPosition>().enabled);
		// Waiting past the 86 seconds that end a won dream neither restarts the tween nor shows
		// Next once the dream is lost.
		Do("wait 86");
		Assert.False(Named("Fairy2").GetComponent<TweenPosition>().enabled);
		Assert.False(Active("Next"));
		// A reference to the lost panel is kept so the test can show that Retry destroys it.
		// Unity's overloaded == makes a destroyed object compare equal to null.
		GameObject lost = Top;
		Do("tap RetryButtonPressed");
		Assert.True(lost == null);
		// Retry puts a fresh HorseDreamPanel on top, opened straight into FairyDream with no
		// selection popup, no lose popup and the miss count back at 0/5.
		Assert.Equal(State.HorseDreamPanel, Stack[^1]);
		Assert.False(Active("SelPopup"));
		Assert.True(Active("FairyDream"));
		Assert.False(Active("LosePopup"));
		Assert.Equal("0/5", Named("MissCount").GetComponent<UILabel>().text);
	}

	[Fact]
	public void HoofFixingPlaysToTheFinalPanel()
	{
		OpenLevel("HoofFixing");
		PlayHoof();
		Assert.True(Active("FrontHoof") && !Active("BackHoof"));
		AssertFinalPanel("hoof_fixing_played_once");
	}

	[Fact]
	public void GridToolTakesNoTapBeforeTheToolBeforeItIsDone()
	{
		OpenLevel("HoofFixing");
		// At the start DirtTool's collider is off, and the picker is refused on Hole0 until the
		// nails and plates are out.
		Assert.Contains("refused: the collider of DirtTool is disabled", Do("tap OnBottomGridClicked DirtTool"));
		Do("tap OnBottomGridClicked NailPicker");
		Assert.Contains("refused: Hole0 is not active", Do("touch Picker Hole0"));
		Do(Repeat(8, "touch Picker Nail{0}", "touch Picker Plate"));
		// Once all eight nail-and-plate pairs are picked, the stone colliders are on. After four
		// of the five stones are removed, DirtTool is still refused and the rasp is hidden; the
		// fifth stone opens it.
		Assert.True(Named("Stone0").GetComponent<Collider>().enabled);
		Assert.DoesNotContain("refused", Do(Repeat(4, "touch Picker Stone{0}")));
		Assert.False(Active("Rasp"));
		Assert.Contains("refused", Do("tap OnBottomGridClicked DirtTool"));
		Do("touch Picker Stone4", "tap OnBottomGridClicked DirtTool");
		Assert.True(Active("Rasp"));
	}

	[Fact]
	public void ReplayedHoofLevelNeedsAllEightNewNails()
	{
		// After finishing once and going back to selection, the tick shows and the level opens
		// again. With only NewNail0 placed, the Hammer collider is still off half a second later,
		// and it turns on only after the other seven nails go in.
		OpenLevel("HoofFixing");
		PlayHoof();
		Do("tap OnNextBtnClicked", "tap OnBacktoSelectionClicked");
		Assert.True(Active("HoofFixingTick"));
		Do("tap OnLevelClicked HoofFixing", "wait 0.5", "tap OnBottomGridClicked NailPicker");
		Do(backHoof);
		Do("touch NewNail0 Hole0", "wait 0.5");
		Assert.False(Named("Hammer").GetComponent<Collider>().enabled);
		Do(Enumerable.Range(1, 7).Select(i => "touch NewNail" + i + " Hole" + i).ToArray());
		Do("wait 0.5");
		Assert.True(Named("Hammer").GetComponent<Collider>().enabled);
	}

	[Fact]
	public void HorseCleaningPlaysToTheFinalPanel()
	{
		OpenLevel("HorseCleaning");
		// Four pieces of garbage go to the bin before the brush. The shower's water emits only
		// between OnPressed and OnReleased, and its Bubbles drag is split into 200 and 300 around
		// the release.
		Do(Repeat(4, "touch Garbage{0} DustBin"));
		Do("tap OnBottomGridClicked Brush", "touch BrushTool Dirt 500", "tap OnBottomGridClicked Soap", "touch SoapTool Dust 500");
		Assert.Contains("[sound] water", Do("tap OnBottomGridClicked Shower", "tap OnPressed"));
		Assert.True(Named("Water").GetComponent<EllipsoidParticleEmitter>().emit);
		Do("touch ShowerTool Bubbles 200", "tap OnReleased");
		Assert.False(Named("Water").GetComponent<EllipsoidParticleEmitter>().emit);
		Do("touch ShowerTool Bubbles 300", "tap OnBottomGridClicked Towel", "touch TowelTool WaterDrops 500", "tap OnBottomGridClicked HairBrush");
		Do("touch HairBrushTool DirtyHair0 400", "touch HairBrushTool DirtyHair1 400");
		Assert.True(Active("CleanLeg") && !Active("DirtyLeg"));
		AssertFinalPanel("horse_cleaning_played_once");
	}

	[Fact]
	public void StableCleaningPlaysToTheFinalPanel()
	{
		OpenLevel("StableCleaning");
		// The five opening pieces of garbage are named 0 to 4, so the format string alone gives
		// each name.
		Do(Repeat(5, "touch {0} DustBin"));
		Do("tap OnBottomGridClicked Shovel");
		Do(Repeat(4, "touch ShovelTool Poop{0}", "touch poop DustBin"));
		Do("touch ShovelTool Poop4");
		// BinGesture shows while the fifth poop is on the shovel and is hidden once that poop is
		// dropped in the bin.
		Assert.True(Active("BinGesture"));
		Do("touch poop DustBin");
		Assert.False(Active("BinGesture"));
		Do("tap OnBottomGridClicked Duster", "touch DusterTool FloorHay 300", "tap OnBottomGridClicked PitchFork");
		// After five round trips from HayPile to FreshHay, HaySpot4 is active. One more HayPile
		// touch comes before the mop is tapped.
		Do(Repeat(5, "touch PitchForkTool HayPile", "touch PitchForkTool FreshHay"));
		Assert.True(Active("HaySpot4"));
		Do("touch PitchForkTool HayPile", "tap OnBottomGridClicked Mop", "touch MopTool Bug");
		// Mopping the bug turns on gravity for its rigidbody.
		Assert.True(Named("Bug").GetComponent<Rigidbody>().useGravity);
		Do(Repeat(5, "touch MopTool Web{0} 130"));
		Do("tap OnBottomGridClicked FlyDuster");
		Do(Repeat(5, "touch FlyDusterTool Fly{0}"));
		AssertFinalPanel("stable_cleaning_played_once");
	}

	[Fact]
	public void BinTakesGarbageInTurnByName()
	{
		OpenLevel("StableCleaning");
		// The bin takes garbage in name order: 1 is refused until 0 is in. With two of the five
		// in, the bar is 0.4 (2 / 5). The bottom grid appears after the fifth, and half a second
		// later the bar is back at 0.
		Assert.Contains("refused: the collider of 1 is disabled", Do("touch 1 DustBin"));
		Do("touch 0 DustBin", "touch 1 DustBin");
		Assert.Equal(0.4f, Named("ProgressBar").GetComponent<UITexture>().fillAmount, 3);
		Assert.False(Active("BottomGrid"));
		Do("touch 2 DustBin", "touch 3 DustBin", "touch 4 DustBin");
		Assert.True(Active("BottomGrid"));
		Do("wait 0.5");
		Assert.Equal(0f, Named("ProgressBar").GetComponent<UITexture>().fillAmount);
	}

	[Fact]
	public void FinalPanelButtons()
	{
		// Loading any decor category shows Next, which is enough to reach the final panel.
		OpenLevel("HorseDecor");
		Do("tap LoadGridItems Saddle", "tap OnNextBtnClicked");
		// Sharing hides the buttons behind the logos, and they are back 0.7 seconds later.
		Assert.Contains("[share] ", Do("tap OnShareButtonClicked"));
		Assert.True(Active("Logos") && !Active("Buttons"));
		Do("wait 0.7");
		Assert.True(Active("Buttons") && !Active("Logos"));
		Do("tap OnStoreButtonclicked");
		Assert.Equal(State.Store, Stack[^1]);
		Do("tap OnCloseButtonClicked", "tap OnFeedBackClicked");
		Assert.Equal(State.RateUsPanel, Stack[^1]);
		// Going back to selection leaves MainMenu and SelectionScene on the stack; Home from a
		// reopened level leaves only MainMenu.
		Do("tap btnNotNow", "tap OnBacktoSelectionClicked");
		Assert.Equal(new[] { State.MainMenu, State.SelectionScene }, Stack);
		Assert.True(Active("HorseDecorTick"));
		Do("tap OnLevelClicked HorseDecor", "wait 0.5", "tap OnHomeButtonClicked");
		Assert.Equal(new[] { State.MainMenu }, Stack);
	}
}
