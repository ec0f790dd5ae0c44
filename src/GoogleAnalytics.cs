using UnityEngine;

/// <summary>
/// Hands screen views and events to the GoogleAnalyticsV4 component beside it, only while both
/// components are enabled (GDPR consent given).
/// </summary>
public class GoogleAnalytics : MonoBehaviour {

	public static void LogScreenView(string screenName) {
		GoogleAnalyticsV4 tracker = Tracker();
		if (tracker != null) {
			tracker.LogScreen(screenName);
		}
	}

	public static void LogEvent(string category, string action, string label, long value) {
		GoogleAnalyticsV4 tracker = Tracker();
		if (tracker != null) {
			tracker.LogEvent(category, action, label, value);
		}
	}

	static GoogleAnalyticsV4 Tracker() {
		GoogleAnalytics analytics = FindObjectOfType<GoogleAnalytics>();
		if (analytics == null || !analytics.enabled) {
			return null;
		}
		GoogleAnalyticsV4 tracker = analytics.GetComponent<GoogleAnalyticsV4>();
		return tracker != null && tracker.enabled ? tracker : null;
	}
}
