/*
 * Star rating panel: tapping a star fills it and every star before it, "Not now" closes the panel,
 * and "Rate" closes it and opens the store page built from the game's bundle id.
 */
using UnityEngine;
using System.Collections.Generic;


public class RateScript : BasePanel {

	public Texture emptyStar;
	public Texture fullStar;
	string rateUsURL = "market://details?id=" + Constants.GAME_BUNDLE_ID;
	List<GameObject> stars;
	public GameObject starsRoot;

	int currentStars = 1;

	// Use this for initialization
	void Start () {
		stars = new List<GameObject> ();
		// Stars are collected in child order, so the order in the hierarchy decides which stars a
		// count fills.
		foreach (Transform g in starsRoot.transform) {
			stars.Add(g.gameObject);
		}
		currentStars = 1;
	}

	void DisableAll(){
		foreach(GameObject g in stars){
			g.GetComponent<UITexture>().mainTexture = emptyStar;
		}
	}

	void Enable(int count){
		DisableAll ();
		for (int i = 0; i < count; i++) {
			stars[i].GetComponent<UITexture>().mainTexture = fullStar;
		}
	}

	public void btnStarClicked(GameObject star){
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		// The star's GameObject name must be its count. A star named "3" fills stars 0 to 2. A
		// non-numeric name throws here.
		int i = System.Int32.Parse (star.name);
		Enable (i);
		currentStars = i;
	}

	public void btnNotNow(){
		Debug.LogError ("Not Now");
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GoogleAnalytics.LogEvent ("Feedback", "Not Now", "Button Clicked", 0);
		GameNavigationController.Instance.PopMenu ();
	}

	public void btnRate(){
		Debug.LogError ("Rate");		
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
		if (currentStars > 0 || currentStars == 0) {
			GoogleAnalytics.LogEvent ("Feedback", "Rate", "Store", 0);
			Application.OpenURL (rateUsURL);
		}
	}

	void SendEmail(){
		Debug.LogError ("Send Email");
		string email = "info@games.example";
		string subject = MyEscapeURL ("Deficiencies in " + Constants.GAME_NAME);
		string body = MyEscapeURL ("Hello! Following is what I think can improve the game " + Constants.GAME_NAME + "\nSent from Android");
		Application.OpenURL ("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}
	
	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}
}
