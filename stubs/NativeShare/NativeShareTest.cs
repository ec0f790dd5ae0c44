// Stand-in for the native share plug-in: prints what it would hand to the device's share sheet.
using UnityEngine;

public class NativeShareTest : Singleton<NativeShareTest>
{
	public void OnShare()
	{
		Debug.Log("[share] screenshot with \"" + Constants.GAME_NAME + "\" and market://details?id=" + Constants.GAME_BUNDLE_ID);
	}
}
