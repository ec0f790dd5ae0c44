/*
 * Serializable per-network ad settings: when to show, category, type and priority, plus load-state
 * flags exposed as read/write properties.
 */
using System;

[Serializable]
public class AdNetworkConfiguration
{
	// Fields
	public eAdsLoop showAdAt;
	public eAdsCategory adCategory;
	public eAdsType adType;
	public int adPriority;
	private bool adReady;
	private bool adFailedToLoad;


	// Properties
	public bool AdReady
	{
		get{ return adReady;}
		set{ adReady = value ;}
	}

	public bool AdFailedToLoad
	{
		get{ return adFailedToLoad;}
		set{ adFailedToLoad = value ;}
	}
}
