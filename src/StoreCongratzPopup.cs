/*
 * Stays up for 5 s, then fades with its TweenAlpha and pops itself 1 s later.
 */
using UnityEngine;

public class StoreCongratzPopup : BasePanel {

	// Use this for initialization
	void Start () {
		Invoke ("HidePopup", 5.0f);
	}

	void HidePopup(){
		gameObject.GetComponent<TweenAlpha> ().PlayForward ();
		Invoke ("PopPanel", 1.0f);
	}

	void PopPanel(){
		GameNavigationController.Instance.PopMenu ();
	}
}
