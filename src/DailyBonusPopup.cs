/*
 * Ticks each daily bonus reward already unlocked by reading fixed entries from six GameManager
 * item dictionaries, and closes through the navigation stack.
 */
using UnityEngine;

public class DailyBonusPopup : BasePanel {

	public GameObject[] tick;

	// Use this for initialization
	void Start () {
		OnDailyBonusTickMark();
	}
	
	public void OnDailyBonusTickMark()
	{
		if(!GameManager.Instance.BootsDictionary["5"].isLocked)
		{
			tick[0].SetActive(true);
		}
		
		if(!GameManager.Instance.HairDecorDictionary["5"].isLocked)
		{
			tick[1].SetActive(true);
		}
		
		if(!GameManager.Instance.NeckRibbonDictionary["5"].isLocked)
		{
			tick[2].SetActive(true);
		}
		
		if(!GameManager.Instance.BriddleDictionary["5"].isLocked)
		{
			tick[3].SetActive(true);
		}
		
		if(!GameManager.Instance.SaddleDictionary["5"].isLocked)
		{
			tick[4].SetActive(true);
		}
		
		// The cart entry uses key "4" while the others use "5"; the tick array must follow this
		// order.
		if(!GameManager.Instance.CartDictionary["4"].isLocked)
		{
			tick[5].SetActive(true);
		}
	}
	
	
	public void OnCloseButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
	}
}
