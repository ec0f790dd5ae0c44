/*
 * Shows the label and texture held by InAppPurchases for a just-unlocked item, limits its size,
 * fades out after five seconds and pops itself one second later.
 */
using UnityEngine;

public class CongratzPopup : BasePanel {

	public UITexture imageHolder;
	public UILabel imageName;

	// Use this for initialization
	void Start () {
		imageName.text = InAppPurchases.Instance.itemToUnlockText;
		imageHolder.mainTexture = InAppPurchases.Instance.itemToUnlockTexture;
		imageHolder.MakePixelPerfect();
		// Taller textures are capped by height and others by width, keeping the aspect ratio; a
		// 300x600 texture ends up 290 high and 145 wide.
		if(InAppPurchases.Instance.itemToUnlockTexture.height > InAppPurchases.Instance.itemToUnlockTexture.width)
		{
			if(InAppPurchases.Instance.itemToUnlockTexture.height > 290)
			{
				imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
				imageHolder.height = 290;
			}
		}
		else
		{
			if(InAppPurchases.Instance.itemToUnlockTexture.width > 290)
			{
				imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
				imageHolder.width = 290;
			}
		}
		Invoke("HidePopup",5f);
	}

	void HidePopup()
	{
		gameObject.GetComponent<TweenAlpha>().PlayForward();
		Invoke("PopPanel",1f);
	}

	void PopPanel()
	{
		GameNavigationController.Instance.PopMenu();
	}
}
