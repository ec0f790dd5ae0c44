using UnityEngine;

// This class enable to initialize other Ad Script
public class BasicAdNetwork : MonoBehaviour 
{
	// Fields
	public AdNetworkConfiguration configuration;

	// methods
	public virtual void InitNetwork()
	{
	}
	
	public virtual void ShowAd()
	{
	}
	
	public virtual void HideAd()
	{
	}

	/// <summary>
	/// Base defaults report no ad ready and the DEFAULT network until a subclass overrides them.
	/// </summary>
	public virtual bool isVideoAdReady()
	{
		return false;
	}


	public virtual bool isInterstitialAdReady()
	{
		return false;
	}
	
	public virtual eAdsNetwork GetAdNetworkInfo()
	{
		return eAdsNetwork.DEFAULT;
	}



}
