/*
 * A modal panel whose OK button pops itself off the navigation stack. The withdrawal button pushes
 * the GDPR consent-withdrawal panel on top.
 */
using UnityEngine;

public class PrivacyPolicyPanel : BasePanel
{

    // Use this for initialization
    void Start () {
	
	}

    public void OnOkButtonClicked()
    {

        
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();
    }

    public void OnGDPRWithdrawalButtonClicked()
    {
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.GDPRConsentWithdrawal);
    }

}
