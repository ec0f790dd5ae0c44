// Stand-in for the Google Analytics plug-in's component: prints each screen view and event it is
// handed instead of sending it.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public void LogScreen(string title) { Debug.Log("[analytics] screen view: " + title); }

	public void LogEvent(string category, string action, string label, long value)
	{
		Debug.Log("[analytics] event: " + category + " / " + action + " / " + label + " / " + value);
	}
}
