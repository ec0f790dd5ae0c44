// Builds the scene as Unity would load it: the persistent objects, then one inactive prefab per
// GameNavigationController.GameState with every field that its script reads, and the first frame.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using State = GameNavigationController.GameState;

public static class Scene
{
	static GameObject[] prefabs;

	/// <summary>
	/// Order matters here: the persistent objects come first, then GameNavigationController
	/// receives the prefabs array while it is still empty, and only then do the level and popup
	/// builders fill its slots. This works because arrays are reference types, so the controller
	/// sees every later fill through the same array object.
	/// </summary>
	public static void Build()
	{
		// The quitting flag is a static field on the generic Singleton type, so it outlives any
		// earlier build in the same process and has to be cleared before any object is created.
		Singleton<GameManager>.applicationIsQuitting = false;
		World.BeginLoad();
		// Only GameManager is given a tag, and it is the only persistent object created with an
		// explicit active flag.
		GameManager manager = Go("GameManager", null, true, "GameManager").AddComponent<GameManager>();
		// Both analytics components sit on one object because GoogleAnalytics.Tracker finds the
		// GoogleAnalytics component and then looks for GoogleAnalyticsV4 beside it, requiring both
		// to be enabled.
		manager.analytics = Go("GoogleAnalytics", null);
		manager.analytics.AddComponent<GoogleAnalyticsV4>();
		manager.analytics.AddComponent<GoogleAnalytics>();
		manager.adsManager = Go("AdvertisementManager", null);
		manager.adsManager.AddComponent<AdvertisementManager>();
		// Four networks are added: a banner and an interstitial for the main menu, an interstitial
		// for game over, and a video for incentivized ads. ShowAd(INCENTIVIZED) can therefore
		// choose only the video network, and when that video is not ready it pushes
		// TryLaterVideoPopup.
		Network(manager.adsManager, eAdsType.BANNER, eAdsLoop.MAINMENU);
		Network(manager.adsManager, eAdsType.INTERSTITIAL, eAdsLoop.MAINMENU);
		Network(manager.adsManager, eAdsType.INTERSTITIAL, eAdsLoop.GAMEOVER);
		Network(manager.adsManager, eAdsType.VIDEO, eAdsLoop.INCENTIVIZED);

		GameObject soundObject = Go("SoundManager", null);
		soundObject.AddComponent<AudioSource>();
		SoundManager sound = soundObject.AddComponent<SoundManager>();
		// The loop source is a child of the manager's object, which also has its own separate
		// AudioSource.
		sound.inGameLoopAudioSource = Go("InGameLoop", soundObject).AddComponent<AudioSource>();
		// GetFields with no flags returns public fields only, so every public AudioClip field,
		// instance or static, is given a clip named after the field, and no such field is left
		// null.
		foreach (FieldInfo f in typeof(SoundManager).GetFields())
			if (f.FieldType == typeof(AudioClip)) f.SetValue(sound, new AudioClip(f.Name));

		Go("InAppPurchases", null).AddComponent<InAppPurchases>();
		Go("EmitShineParticles", null).AddComponent<EmitShineParticles>();
		Go("NativeShareTest", null).AddComponent<NativeShareTest>();
		// There is one slot per GameState value, 17 in all, indexed by the enum's integer value.
		// Each of the 17 is filled by exactly one Panel<T> call in the builders below.
		prefabs = new GameObject[Enum.GetValues(typeof(State)).Length];
		Go("GameNavigationController", null).AddComponent<GameNavigationController>().panelPrefabs = prefabs;

		// Each builder writes only its own prefab slots, so the order of these calls does not
		// change the table. Each must still run after the controller line above, because Panel<T>
		// writes into the shared array.
		Menus();
		HorseDream();
		HoofFixing();
		HorseCleaning();
		HorseDecor();
		StableCleaning();
		Popups();
		World.EndLoad();
		World.Step();
	}

	static void Network(GameObject ads, eAdsType type, eAdsLoop loop)
	{
		// Every network gets adPriority 1. ShowAd replaces its choice only on a strictly greater
		// priority, so among equally ranked ready networks the first in GetComponents order wins.
		ads.AddComponent<AdServiceStandIn>().configuration = new AdNetworkConfiguration { adType = type, showAdAt = loop, adPriority = 1 };
	}

	/// <summary>
	/// The parent is attached before SetActive, so an object created active under an inactive
	/// parent still stays inactive in the hierarchy. For example, a tool created inside its
	/// inactive holder counts as inactive until the holder is switched on.
	/// </summary>
	static GameObject Go(string name, GameObject parent, bool active = true, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		if (tag != null) go.tag = tag;
		return go;
	}

	/// <summary>
	/// Objects are named by suffixing their index, for example Dream0 to Dream4. Unlike Go, they
	/// default to inactive.
	/// </summary>
	static GameObject[] Gos(string name, GameObject parent, int count, bool active = false)
	{
		GameObject[] all = new GameObject[count];
		for (int i = 0; i < count; i++) all[i] = Go(name + i, parent, active);
		return all;
	}

	/// <summary>An image with a collider, that can be touched or tapped.</summary>
	static GameObject Touchable(string name, GameObject parent, string tag = null, bool colliderOn = true, bool active = true, float alpha = 1f)
	{
		GameObject go = Go(name, parent, active, tag);
		go.AddComponent<UITexture>().alpha = alpha;
		go.AddComponent<BoxCollider>().enabled = colliderOn;
		return go;
	}

	static GameObject[] Touchables(string name, GameObject parent, int count, string tag, bool colliderOn = true)
	{
		GameObject[] all = new GameObject[count];
		// All copies share one tag, and their names run from name0 to name(count - 1), for example
		// Nail0 to Nail7.
		for (int i = 0; i < count; i++) all[i] = Touchable(name + i, parent, tag, colliderOn);
		return all;
	}

	/// <summary>Grid buttons: only the first one takes a tap, the others are greyed out.</summary>
	static GameObject[] Grid(GameObject parent, params string[] names)
	{
		GameObject[] buttons = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			// Passing i == 0 as colliderOn leaves a collider enabled only on the first button, so
			// a tap on any other grid button is refused until a script enables its collider.
			buttons[i] = Touchable(names[i], parent, null, i == 0);
			buttons[i].AddComponent<UIButton>();
			// The 0.5 grey tint is applied only to buttons 1 and up, so the greyed look matches
			// their disabled colliders.
			if (i > 0) buttons[i].GetComponent<UITexture>().color = new Color(0.5f, 0.5f, 0.5f);
		}
		return buttons;
	}

	/// <summary>Item cells named by their catalogue key, each with its icon and a lock as child 0.</summary>
	static GameObject[] Cells(GameObject grid, string folder, int count)
	{
		GameObject[] cells = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			// A cell is named only by its index, so a tap names it "0", "1" and so on. Its icon
			// path is folder plus index, for example HorseDecor/Boots/3.
			cells[i] = Touchable(i.ToString(), grid);
			cells[i].GetComponent<UITexture>().mainTexture = Resources.Load<Texture>(folder + i);
			Go("Lock", cells[i]);
		}
		return cells;
	}

	static T Panel<T>(State state) where T : MonoBehaviour
	{
		// The root is created inactive so the prefab itself never counts as a live panel.
		// PushPanel instantiates a copy, and ShowTopPanels decides whether that copy is active.
		GameObject root = Go(state.ToString(), null, false);
		prefabs[(int)state] = root;
		return root.AddComponent<T>();
	}

	static void Set(object target, string field, object value)
	{
		// GetField with only a name finds public fields alone. A missing field is skipped
		// silently, which lets the shared helpers serve panels and tools that lack some fields;
		// TweenPosition, for instance, has neither progress nor _panel. A field of the wrong type
		// would make SetValue throw.
		FieldInfo f = target.GetType().GetField(field);
		if (f != null) f.SetValue(target, value);
	}

	/// <summary>A tool in its own inactive holder, with the level's progress bar and panel.</summary>
	static T Tool<T>(MonoBehaviour panel, GameObject[] items, int index, string name, UITexture progress) where T : Component
	{
		// The inactive holder is what gets stored in items[index], not the tool, so switching a
		// cleaningItems entry on or off shows or hides the tool inside it. For example, BackFiler
		// sits under BackFilerHolder.
		items[index] = Go(name + "Holder", panel.gameObject, false);
		T tool = Touchable(name, items[index]).AddComponent<T>();
		Set(tool, "progress", progress);
		Set(tool, "_panel", panel);
		return tool;
	}

	static UITexture ProgressBar(MonoBehaviour panel, bool active)
	{
		GameObject bar = Go("ProgressBar", panel.gameObject, active);
		Set(panel, "progressBar", bar);
		UITexture progress = bar.AddComponent<UITexture>();
		// The bar starts empty at fill 0, which Commands.Show prints as fill=0 because it lists
		// fill only below 1.
		progress.fillAmount = 0f;
		return progress;
	}

	/// <summary>The settings, next button and final panel that every level has.</summary>
	static void LevelEnd(MonoBehaviour panel)
	{
		GameObject root = panel.gameObject;
		Set(panel, "settings", Go("Settings", root));
		// Next and FinalPanel start hidden. Buttons is created active but sits under the inactive
		// FinalPanel, so it appears only once the final panel is shown, while Logos stays hidden
		// even then.
		Set(panel, "nextBtn", Go("Next", root, false));
		GameObject final = Go("FinalPanel", root, false);
		Set(panel, "finalPanel", final);
		Set(panel, "buttons", Go("Buttons", final));
		Set(panel, "logos", Go("Logos", final, false));
		// Gestures are created only for panels that declare _gestures: 8 for HoofFixingPanel and 5
		// for any other, all inactive through Gos.
		if (panel.GetType().GetField("_gestures") != null) Set(panel, "_gestures", Gos("Gesture", root, panel is HoofFixingPanel ? 8 : 5));
	}

	/// <summary>The store's and the surprise box's categories: the locked shovel, pitchfork and mop.</summary>
	static Texture[] CategoryTextures()
	{
		// Index 2 is the last of the three cells that StableCleaning creates in each of these
		// folders. The order shovel, pitchfork, mop matches the surprise box's categoriesText and
		// the stable's cleaningGridItems.
		return new[] { "Shovel", "PitchFork", "WebMop" }.Select(tool => Resources.Load<Texture>("StableCleaning/" + tool + "/2")).ToArray();
	}

	static void Menus()
	{
		MainMenuPanel menu = Panel<MainMenuPanel>(State.MainMenu);
		// The sound-off mark and the eyelids start hidden, while the surprise box is active on the
		// menu from the start.
		menu.soundOff = Go("SoundOff", menu.gameObject, false);
		menu.eyeLids = Go("EyeLids", menu.gameObject, false);
		GameObject box = Go("SurprizeBox", menu.gameObject);
		box.AddComponent<TweenScale>();
		SurprizeBox surprize = box.AddComponent<SurprizeBox>();
		surprize.categoriesText = new[] { "Shovel", "Pitchfork", "Mop" };
		surprize.categoriesTextures = CategoryTextures();

		SelectionScreenPanel selection = Panel<SelectionScreenPanel>(State.SelectionScene);
		// Five inactive Dream objects, Dream0 to Dream4, one for each of the five levels listed
		// below.
		selection._dream = Gos("Dream", selection.gameObject, 5);
		string[] levels = { "HorseDream", "HoofFixing", "HorseCleaning", "HorseDecor", "StableCleaning" };
		selection.ticks = new GameObject[levels.Length];
		for (int i = 0; i < levels.Length; i++)
		{
			Touchable(levels[i], selection.gameObject);
			// ticks[i] is the tick of levels[i], and each tick starts hidden next to its level's
			// touchable button.
			selection.ticks[i] = Go(levels[i] + "Tick", selection.gameObject, false);
		}
	}

	static void HorseDream()
	{
		HorseDreamPanel dream = Panel<HorseDreamPanel>(State.HorseDreamPanel);
		GameObject root = dream.gameObject;
		dream._horseDream = new[] { new Texture("PrincessDream", 200, 200), new Texture("FairyDream", 200, 200), new Texture("RockStarDream", 200, 200) };
		dream.selPopup = Go("SelPopup", root);
		dream.gameOptions = new GameObject[3];
		dream._dreams = new UITexture[3];
		for (int i = 0; i < 3; i++)
		{
			// The options are named "0" to "2" inside the active selection popup, so a tap names
			// them by index, and _dreams[i] is the texture of option i.
			dream.gameOptions[i] = Touchable(i.ToString(), dream.selPopup);
			dream.gameOptions[i].AddComponent<TweenScale>();
			dream._dreams[i] = dream.gameOptions[i].GetComponent<UITexture>();
		}
		// Option "0" is the princess dream, "1" the fairy and "2" the rock star.
		string[] kinds = { "Princess", "Fairy", "RockStar" };
		TweenPosition[][] items = new TweenPosition[3][];
		dream.gameModes = new GameObject[3];
		for (int d = 0; d < 3; d++)
		{
			dream.gameModes[d] = Go(kinds[d] + "Dream", root, false);
			items[d] = new TweenPosition[3];
			// Each dream mode holds three floating items, for example Princess0 to Princess2.
			// items[d][k] keeps the TweenPosition of item k of dream d, and all three tween arrays
			// are assigned to the panel below.
			for (int k = 0; k < 3; k++)
			{
				GameObject item = Touchable(kinds[d] + k, dream.gameModes[d]);
				item.AddComponent<FloatItem>().dObj = dream;
				item.AddComponent<TweenAlpha>();
				items[d][k] = item.AddComponent<TweenPosition>();
			}
		}
		dream.princessTapItems = items[0];
		dream.fairyTapItems = items[1];
		dream.rockStarTapItems = items[2];
		// FailCollider is an active touchable on the panel root, outside any dream mode.
		Touchable("FailCollider", root);
		dream.missCount = Go("MissCount", root, false).AddComponent<UILabel>();
		// The miss counter text starts at 0/5, and the label sits on an object created inactive.
		dream.missCount.text = "0/5";
		dream.losePopup = Go("LosePopup", root, false);
		LevelEnd(dream);
	}

	static void HoofFixing()
	{
		HoofFixingPanel hoof = Panel<HoofFixingPanel>(State.HoofFixingPanel);
		GameObject root = hoof.gameObject;
		// Unlike the cleaning and stable levels, this progress bar starts inactive.
		UITexture progress = ProgressBar(hoof, false);
		LevelEnd(hoof);
		// horseHoof keeps the order back, front. Only the back hoof is active at first.
		GameObject back = Go("BackHoof", root), front = Go("FrontHoof", root, false);
		hoof.horseHoof = new[] { back, front };
		Touchables("Nail", back, 8, "Nail");
		// The stones are tagged Stone, start with disabled colliders and carry Rigidbody
		// components. The same array is handed to the nail picker further down.
		GameObject[] stones = Touchables("Stone", back, 5, "Stone", false);
		foreach (GameObject stone in stones) stone.AddComponent<Rigidbody>();
		Touchable("Mud", back, "Mud");
		Touchable("BackDirt", back, "Dirt");
		// The one Rust texture is shared by the back filer and the front filer.
		UITexture rust = Touchable("Rust", back, "Rust").GetComponent<UITexture>();
		Touchable("FrontNail", front, "FrontNail");
		Touchable("FrontDirt", front, "Dirt");
		hoof.newNailsPlate = Go("NewNailsPlate", root, false);
		Touchables("NewNail", hoof.newNailsPlate, 8, "NewNail");
		hoof.bottomGrid = Go("BottomGrid", root, false);
		// The grid's slide tween starts disabled, and the same pattern is repeated in the cleaning
		// and stable levels.
		hoof.bottomGridTween = hoof.bottomGrid.AddComponent<TweenPosition>();
		hoof.bottomGridTween.enabled = false;
		// Only NailPicker takes a tap at first; Grid greys out the other five.
		hoof.bottomGridItems = Grid(hoof.bottomGrid, "NailPicker", "DirtTool", "Brush", "Filer", "Shoe", "Hammer");
		hoof.frontHoofBottomGrid = Go("FrontHoofBottomGrid", root, false);
		hoof.frontHoofBottomGridItems = Grid(hoof.frontHoofBottomGrid, "Filer", "FootBrush");

		// cleaningItems: 0 filer, 1 brush, 2 nail picker, 3 dirt tool, 4 shoe, 5 hammer, 6 front filer, 7 front brush.
		hoof.cleaningItems = new GameObject[8];
		Tool<Filer>(hoof, hoof.cleaningItems, 0, "BackFiler", progress)._rust = rust;
		Tool<FootBrush>(hoof, hoof.cleaningItems, 1, "BackBrush", progress);
		NailPicker picker = Tool<NailPicker>(hoof, hoof.cleaningItems, 2, "Picker", progress);
		DirtTool rasp = Tool<DirtTool>(hoof, hoof.cleaningItems, 3, "Rasp", progress);
		rasp.dirtParticle = Go("DirtParticle", rasp.gameObject, false);
		// The shoe holder is cleaningItems[4]. Its TweenPosition has no progress or _panel field,
		// so Set does nothing for it.
		TweenPosition shoe = Tool<TweenPosition>(hoof, hoof.cleaningItems, 4, "HorseShoe", progress);
		shoe.enabled = false;
		// The eight holes for the new nails come with the shoe.
		BoxCollider[] holes = new BoxCollider[8];
		for (int i = 0; i < 8; i++)
		{
			// The holes reuse the back nails' tag Nail and are invisible with alpha 0. They are
			// active children of the inactive shoe holder, so they become reachable only when the
			// shoe is shown.
			GameObject hole = Touchable("Hole" + i, hoof.cleaningItems[4], "Nail", true, true, 0f);
			hole.AddComponent<TweenScale>().enabled = false;
			NewNails newNail = hole.AddComponent<NewNails>();
			newNail._plate = hoof.newNailsPlate;
			newNail.progress = progress;
			newNail._panel = hoof;
			holes[i] = hole.GetComponent<BoxCollider>();
		}
		Hammer hammer = Tool<Hammer>(hoof, hoof.cleaningItems, 5, "HammerTool", progress);
		// The hammer receives the colliders of all eight holes, in hole order.
		hammer.newNails = holes;
		hammer.gameObject.AddComponent<TweenRotation>();
		Tool<Filer>(hoof, hoof.cleaningItems, 6, "FrontFiler", progress)._rust = rust;
		Tool<FootBrush>(hoof, hoof.cleaningItems, 7, "FrontBrush", progress);

		picker._nail = Go("HeldNail", picker.gameObject, false);
		// The plate is a touchable created inactive on the panel root, not inside the picker's
		// holder, so it can be shown while the picker is hidden.
		picker._plate = Touchable("Plate", root, "Plate", true, false);
		picker._plate.AddComponent<TweenPosition>();
		// PlateNail0 to PlateNail7, all inactive, one for each of the eight nails.
		picker.nailsOnPlate = Gos("PlateNail", picker._plate, 8);
		picker.stones = stones;
		picker.horseShoe = shoe;
		picker._gesture = Go("PickerGesture", root, false);
	}

	static void HorseCleaning()
	{
		HorseCleaningPanel cleaning = Panel<HorseCleaningPanel>(State.HorseCleaningPanel);
		GameObject root = cleaning.gameObject;
		// This level's progress bar is active from the start.
		UITexture progress = ProgressBar(cleaning, true);
		LevelEnd(cleaning);
		GameObject binObject = Touchable("DustBin", root);
		binObject.AddComponent<TweenPosition>();
		HorseCleaningDustBin bin = binObject.AddComponent<HorseCleaningDustBin>();
		bin.progress = progress;
		// The bin's gesture object is created active, unlike the gestures made by LevelEnd.
		bin._gesture = Go("BinGesture", root);
		bin._panel = cleaning;
		Touchables("Garbage", root, 4, "Garbage");
		Touchable("Dirt", root, "Dirt");
		Touchable("Dust", root, "Dust");
		// Bubbles and water drops start invisible at alpha 0, with their colliders on. The soap
		// and the shower receive these textures.
		UITexture bubbles = Touchable("Bubbles", root, "Bubbles", true, true, 0f).GetComponent<UITexture>();
		UITexture drops = Touchable("WaterDrops", root, "WaterDrops", true, true, 0f).GetComponent<UITexture>();
		Touchables("DirtyHair", root, 2, "DirtyHair");
		// The leg order is dirty then clean, with only the dirty leg active. The hair brush
		// receives both.
		GameObject[] legs = { Go("DirtyLeg", root), Go("CleanLeg", root, false) };
		cleaning.bottomGrid = Go("BottomGrid", root, false);
		cleaning.bottomGridTween = cleaning.bottomGrid.AddComponent<TweenPosition>();
		cleaning.bottomGridTween.enabled = false;
		cleaning.bottomGridItems = Grid(cleaning.bottomGrid, "Brush", "Soap", "Shower", "Towel", "HairBrush");

		cleaning.cleaningItems = new GameObject[5];
		Tool<Brush>(cleaning, cleaning.cleaningItems, 0, "BrushTool", progress);
		Soap soap = Tool<Soap>(cleaning, cleaning.cleaningItems, 1, "SoapTool", progress);
		soap._soapParticles = Go("SoapParticles", soap.gameObject, false);
		soap.bubbleParticles = bubbles;
		Shower shower = Tool<Shower>(cleaning, cleaning.cleaningItems, 2, "ShowerTool", progress);
		// The water child is active inside the shower's inactive holder. It carries both the
		// particle emitter and an AudioSource with a clip named water.
		GameObject water = Go("Water", shower.gameObject);
		shower._waterParticles = water.AddComponent<EllipsoidParticleEmitter>();
		water.AddComponent<AudioSource>().clip = new AudioClip("water");
		shower.dropsOnBody = drops;
		Tool<Towel>(cleaning, cleaning.cleaningItems, 3, "TowelTool", progress);
		HairBrush hairBrush = Tool<HairBrush>(cleaning, cleaning.cleaningItems, 4, "HairBrushTool", progress);
		hairBrush._hairParticles = Go("HairParticles", hairBrush.gameObject, false);
		hairBrush.horseLeg = legs;
	}

	static void HorseDecor()
	{
		HorseDecorPanel decor = Panel<HorseDecorPanel>(State.HorseDecorPanel);
		GameObject root = decor.gameObject;
		LevelEnd(decor);
		string[] categories = { "Boots", "HairDecor", "NeckRibbon", "Briddle", "Saddle", "Cart" };
		// Unlike the other levels, the decor bottom grid starts active and its category buttons
		// are not greyed. The side grid starts hidden.
		decor.bottomGrid = Go("BottomGrid", root);
		decor.sideGrid = Go("SideGrid", root, false);
		decor.horseItemsGrid = new GameObject[6];
		decor.horseItem = new UITexture[6];
		GameObject[][] cells = new GameObject[6][];
		for (int i = 0; i < 6; i++)
		{
			Touchable(categories[i], decor.bottomGrid);
			decor.horseItemsGrid[i] = Go(categories[i] + "Grid", decor.sideGrid, false);
			// Cart gets 5 cells and every other category gets 6. For example, Boots has cells "0"
			// to "5" with icons from HorseDecor/Boots/0 to HorseDecor/Boots/5.
			cells[i] = Cells(decor.horseItemsGrid[i], "HorseDecor/" + categories[i] + "/", categories[i] == "Cart" ? 5 : 6);
			// There is one active texture on the horse per category, in the same order as
			// categories, and each starts with no texture set.
			decor.horseItem[i] = Go(categories[i] + "OnHorse", root).AddComponent<UITexture>();
		}
		// cells[i] follows the categories order, so index 0 is Boots and index 5 is Cart.
		decor.bootsInGrid = cells[0];
		decor.hairDecorInGrid = cells[1];
		decor.ribbonInGrid = cells[2];
		decor.briddleInGrid = cells[3];
		decor.saddleInGrid = cells[4];
		decor.cartInGrid = cells[5];
	}

	static void StableCleaning()
	{
		StableCleaningPanel stable = Panel<StableCleaningPanel>(State.StableCleaningPanel);
		GameObject root = stable.gameObject;
		UITexture progress = ProgressBar(stable, true);
		LevelEnd(stable);
		// Garbage "0" goes into the bin first; each piece dropped frees the next one.
		GameObject[] garbage = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// Only garbage "0" starts with its collider on. The bin is given pieces 1 to 4, whose
			// colliders start off.
			garbage[i] = Touchable(i.ToString(), root, "Garbage", i == 0);
			garbage[i].AddComponent<TweenScale>().enabled = false;
		}
		GameObject binObject = Touchable("DustBin", root);
		binObject.AddComponent<TweenPosition>();
		DustBin bin = binObject.AddComponent<DustBin>();
		// The bin's list skips piece 0, so bin.garbage[0] is the piece named "1".
		bin.garbage = new[] { garbage[1], garbage[2], garbage[3], garbage[4] };
		bin._gesture = Go("BinGesture", root);
		bin._panel = stable;
		bin.progress = progress;
		Touchables("Poop", root, 5, "Poop");
		Touchable("FloorHay", root, "FloorHay");
		Touchable("HayPile", root, "HayPile");
		Touchable("FreshHay", root, "FreshHay");
		Touchables("Web", root, 5, "Web");
		Touchable("Bug", root, "Bug").AddComponent<Rigidbody>();
		// The flies are tagged Garbage and start with disabled colliders. The duster receives
		// their colliders in the same order.
		stable.flies = Touchables("Fly", root, 5, "Garbage", false);
		// This one particle object is shared by the duster and the fly duster.
		GameObject hayParticle = Go("HayParticle", root, false);

		stable.bottomGrid = Go("BottomGrid", root, false);
		stable.bottomGridTween = stable.bottomGrid.AddComponent<TweenPosition>();
		stable.bottomGridTween.enabled = false;
		stable.bottomGridItems = Grid(stable.bottomGrid, "Shovel", "Duster", "PitchFork", "Mop", "FlyDuster");
		stable.sideGrid = Go("SideGrid", root, false);
		// The three side grids follow the order shovel, pitchfork, mop, and each gets three cells
		// whose icons come from its own StableCleaning folder.
		stable.cleaningGridItems = new[] { Go("ShovelGrid", stable.sideGrid, false), Go("PitchForkGrid", stable.sideGrid, false), Go("MopGrid", stable.sideGrid, false) };
		stable.shovelInGrid = Cells(stable.cleaningGridItems[0], "StableCleaning/Shovel/", 3);
		stable.pitchforkInGrid = Cells(stable.cleaningGridItems[1], "StableCleaning/PitchFork/", 3);
		stable.mopInGrid = Cells(stable.cleaningGridItems[2], "StableCleaning/WebMop/", 3);

		stable.cleaningItems = new GameObject[5];
		Shovel shovel = Tool<Shovel>(stable, stable.cleaningItems, 0, "ShovelTool", progress);
		// The carried poop is inactive and tagged Garbage. The shovel shares the bin's gesture
		// object, and the bin keeps a reference to the shovel's object.
		shovel._poop = Touchable("poop", shovel.gameObject, "Garbage", true, false);
		shovel._gesture = bin._gesture;
		bin._shovel = shovel.gameObject;
		Duster duster = Tool<Duster>(stable, stable.cleaningItems, 1, "DusterTool", progress);
		duster.flies = Array.ConvertAll(stable.flies, f => f.GetComponent<BoxCollider>());
		duster.hayParticle = hayParticle;
		PitchFork fork = Tool<PitchFork>(stable, stable.cleaningItems, 2, "PitchForkTool", progress);
		fork._hay = Go("CarriedHay", fork.gameObject, false);
		// The five hay spots, HaySpot0 to HaySpot4, are inactive children of the panel root.
		fork.floorHay = Gos("HaySpot", root, 5);
		WebMop mop = Tool<WebMop>(stable, stable.cleaningItems, 3, "MopTool", progress);
		mop._dust = Go("StableDust", root).AddComponent<UITexture>();
		Duster flyDuster = Tool<Duster>(stable, stable.cleaningItems, 4, "FlyDusterTool", progress);
		// The fly duster is a second Duster given an empty collider array rather than null.
		flyDuster.flies = new BoxCollider[0];
		flyDuster.hayParticle = hayParticle;
		// cleaningTex holds the tools' own textures in the same shovel, pitchfork, mop order as
		// cleaningGridItems.
		stable.cleaningTex = new[] { shovel.GetComponent<UITexture>(), fork.GetComponent<UITexture>(), mop.GetComponent<UITexture>() };
	}

	static void Popups()
	{
		// The assignment target is evaluated first, so Panel<T> has already filled the slot by the
		// time Go reads prefabs for the tick's parent.
		Panel<GDPRConsent>(State.GDPRConsentPopup).tick = Go("Tick", prefabs[(int)State.GDPRConsentPopup], false);
		Panel<GDPRConsentWithdrawal>(State.GDPRConsentWithdrawal).tick = Go("Tick", prefabs[(int)State.GDPRConsentWithdrawal], false);
		Panel<PrivacyPolicyPanel>(State.PrivacyPolicyPanel);
		Panel<TryLaterVideoPopup>(State.TryLaterVideoPopup);

		RateScript rate = Panel<RateScript>(State.RateUsPanel);
		rate.emptyStar = new Texture("EmptyStar", 64, 64);
		rate.fullStar = new Texture("FullStar", 64, 64);
		rate.starsRoot = Go("Stars", rate.gameObject);
		// The stars are named "1" to "5", and all of them start with the empty star texture.
		for (int i = 1; i <= 5; i++) Touchable(i.ToString(), rate.starsRoot).GetComponent<UITexture>().mainTexture = rate.emptyStar;

		StorePanel store = Panel<StorePanel>(State.Store);
		// The store reuses the same three category textures as the surprise box.
		store.itemsTextures = CategoryTextures();
		store.watchVideoButtons = new UITexture[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject watch = Touchable("WatchVideo" + i, store.gameObject);
			watch.AddComponent<UIButton>();
			store.watchVideoButtons[i] = watch.GetComponent<UITexture>();
		}
		GameObject buy = Touchable("BuyButton", store.gameObject);
		buy.GetComponent<UITexture>().mainTexture = new Texture("BuyButton", 200, 80);
		store.buyButton = buy.AddComponent<UIButton>();
		store.watchButtonGreyed = new Texture("WatchButtonGreyed", 200, 80);
		store.buyButtonGreyed = new Texture("BuyButtonGreyed", 200, 80);

		DailyBonusPopup bonus = Panel<DailyBonusPopup>(State.DailyBonusPopup);
		// There is one hidden tick per decor category, in the same order as the categories array
		// in HorseDecor.
		bonus.tick = new[] { "Boots", "HairDecor", "NeckRibbon", "Briddle", "Saddle", "Cart" }.Select(c => Go(c + "Tick", bonus.gameObject, false)).ToArray();

		WatchVideoPopup watchVideo = Panel<WatchVideoPopup>(State.WatchVideoPopUp);
		watchVideo.itemToUnlockTexture = Go("ItemIcon", watchVideo.gameObject).AddComponent<UITexture>();
		// The field name itemToUnloclText is used exactly as the type declares it.
		watchVideo.itemToUnloclText = Go("ItemName", watchVideo.gameObject).AddComponent<UILabel>();

		CongratzPopup congratz = Panel<CongratzPopup>(State.CongratzPopup);
		congratz.gameObject.AddComponent<TweenAlpha>();
		congratz.imageHolder = Go("ItemIcon", congratz.gameObject).AddComponent<UITexture>();
		congratz.imageName = Go("ItemName", congratz.gameObject).AddComponent<UILabel>();
		// The store's congratulations popup gets nothing but a TweenAlpha on its root.
		Panel<StoreCongratzPopup>(State.StoreCongratzPopup).gameObject.AddComponent<TweenAlpha>();
	}
}
