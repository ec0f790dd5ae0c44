/*
 * Moves hay in the stable. Touching HayPile loads the fork by showing _hay. Touching FreshHay
 * while loaded unloads it, shows the next floorHay entry and adds 0.2. After five placements, the
 * next touch of either target resets the bar, hides the fork and asks the panel for the Mop.
 */
using UnityEngine;

public class PitchFork : MonoBehaviour {

    public UITexture progress;
    public GameObject _hay;
    public GameObject[] floorHay;
    public StableCleaningPanel _panel;

    private int count;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col) {
        if (col.CompareTag ("HayPile")) {
            // count only rises in the FreshHay branch, so the pile keeps reloading the fork until
            // five loads are placed. Only this end path emits the shine particles.
            if (count < 5) {
                Singleton<SoundManager>.Instance.PlayHaySound ();
                _hay.SetActive (true);
            } else {
                EmitShineParticles.Instance.EmitTheParticles ();
                _panel.ActiveNextItem ("Mop");
                progress.fillAmount = 0f;
                gameObject.SetActive (false);
            }
        }

        if (col.CompareTag ("FreshHay") && _hay.activeSelf) {
            if (count < 5) {
                progress.fillAmount += 0.2f;
                // count indexes floorHay before it is incremented, so entries 0 to 4 are used.
                floorHay [count].SetActive (true);
                _hay.SetActive (false);
                count++;
            } else {
                _panel.ActiveNextItem ("Mop");
                progress.fillAmount = 0f;
                gameObject.SetActive (false);
            }
        }
    }
}
