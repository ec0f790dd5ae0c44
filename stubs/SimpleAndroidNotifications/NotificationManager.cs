// Stand-in for the Simple Android Notifications plug-in: prints the notification that the device
// would schedule, with its delay.
using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
	public enum NotificationIcon { Bell }

	public static class NotificationManager
	{
		public static void SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon)
		{
			Debug.Log("[notification] in " + delay + ": " + title + " - " + message);
		}
	}
}
