using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Stack of open panels. Each push instantiates the state's prefab afresh. A popup opens over the
/// screen below, which stays active; a full screen deactivates everything below it until uncovered.
/// </summary>
public class GameNavigationController : Singleton<GameNavigationController> {

	/// <summary>
	/// The full screens come first, up to StableCleaningPanel; the rest are popups.
	/// </summary>
	public enum GameState {
		MainMenu, SelectionScene, HorseDreamPanel, HoofFixingPanel, HorseCleaningPanel, HorseDecorPanel, StableCleaningPanel,
		GDPRConsentPopup, GDPRConsentWithdrawal, PrivacyPolicyPanel, RateUsPanel, Store, DailyBonusPopup,
		WatchVideoPopUp, TryLaterVideoPopup, CongratzPopup, StoreCongratzPopup
	}

	/// <summary>
	/// One prefab per GameState, in the enum's order.
	/// </summary>
	public GameObject[] panelPrefabs;
	public List<KeyValuePair<GameState, GameObject>> navigationStack = new List<KeyValuePair<GameState, GameObject>>();

	void Start () {
		PushPanel(GameState.MainMenu);
	}

	public void PushPanel(GameState state) {
		GameObject panel = Instantiate(panelPrefabs[(int)state]);
		navigationStack.Add(new KeyValuePair<GameState, GameObject>(state, panel));
		ShowTopPanels();
	}

	public void PopMenu() {
		Destroy(navigationStack[navigationStack.Count - 1].Value);
		navigationStack.RemoveAt(navigationStack.Count - 1);
		ShowTopPanels();
	}

	/// <summary>
	/// Removes panels down to and including the top one of this state, then pushes it afresh.
	/// </summary>
	public void PopMenuToState(GameState state) {
		while (navigationStack.Count > 0) {
			KeyValuePair<GameState, GameObject> top = navigationStack[navigationStack.Count - 1];
			navigationStack.RemoveAt(navigationStack.Count - 1);
			Destroy(top.Value);
			if (top.Key == state) {
				break;
			}
		}
		PushPanel(state);
	}

	public GameState NavigationStackPeek() {
		return navigationStack[navigationStack.Count - 1].Key;
	}

	/// <summary>
	/// Panels from the top down to the first full screen are active; the ones beneath are not.
	/// </summary>
	void ShowTopPanels() {
		bool covered = false;
		for (int i = navigationStack.Count - 1; i >= 0; i--) {
			navigationStack[i].Value.SetActive(!covered);
			if (navigationStack[i].Key <= GameState.StableCleaningPanel) {
				covered = true;
			}
		}
	}
}
