// Stand-in for the Kidoz ad SDK: the calls that the panels make. Each does nothing, as there is no
// ad service here, but showRewarded prints a line.
using UnityEngine;

namespace KidozSDK
{
	public static class Kidoz
	{
		public enum BANNER_POSITION { TOP }
		public enum PANEL_TYPE { BOTTOM }
		public enum HANDLE_POSITION { START }

		public static void loadBanner(bool autoShow, BANNER_POSITION position) { }
		public static void loadInterstitialAd(bool autoShow) { }
		public static void addPanelToView(PANEL_TYPE panel, HANDLE_POSITION handle) { }
		public static void changePanelVisibility(bool visible) { }
		public static void loadRewardedAd(bool autoShow) { }
		public static void showRewarded() { Debug.Log("[kidoz] rewarded ad requested"); }
	}
}
