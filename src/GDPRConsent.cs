/*
 * Agreeing enables ads and analytics, logs a screen view, shows a tick, and after one second pops
 * this panel off the navigation stack.
 */
using UnityEngine;
using System.Collections;

public class GDPRConsent : BasePanel {
	
	public GameObject tick;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	public void OnAgree()
	{
		GameManager.Instance.Ads_Enabled = true;
		GameManager.Instance.OnAnalyticsComponentEnable();
		GoogleAnalytics.LogScreenView("GDPRConsent Screen");
		tick.SetActive(true);
    	StartCoroutine("OnResumeGame");
	}
	
	IEnumerator OnResumeGame()
	{
  	  yield return new WaitForSeconds(1f);
    	GameNavigationController.Instance.PopMenu();
	}
}
