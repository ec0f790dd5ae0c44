/*
 * Agreeing turns ads off, hides the banner and disables analytics, shows a tick, then returns to
 * the main menu after one second; the cross only pops this panel.
 */
using UnityEngine;
using System.Collections;

public class GDPRConsentWithdrawal : BasePanel {

	public GameObject tick;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnAgree()
	{
		GameManager.Instance.Ads_Enabled = false;
		AdvertisementManager.Instance.HideBannerAd();
		GameManager.Instance.OnAnalyticsComponentDisable();
		GoogleAnalytics.LogEvent("GDPR","GDPR WITHDRAWAL","Agree",0);
		tick.SetActive(true);
    	StartCoroutine("OnResumeGame");
	}
	
	public void OnCross()
	{
		GameNavigationController.Instance.PopMenu();
	}
	
	IEnumerator OnResumeGame()
	{
  	  yield return new WaitForSeconds(1f);
    	// Unwinds the whole stack to MainMenu rather than popping one level.
    	GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MainMenu);
	}
}
