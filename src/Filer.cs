/*
 * Runs two hoof-filing steps, chosen by the tag of what the filer overlaps. Rust fades by 0.002
 * per step and FrontNail by 0.0025, and both fill the shared bar. For both tags the rubbing sound
 * starts on entry and stops on exit. Finishing rust hides the rust object and asks the
 * HoofFixingPanel for the Shoe, and finishing the front nail asks for the FootBrush. In both cases
 * the filer's parent is hidden and the bar reset.
 */
using UnityEngine;

public class Filer : MonoBehaviour {


    public UITexture _rust;
    public UITexture progress;
    public HoofFixingPanel _panel;
    private bool isPlaying;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col) {
        if (col.CompareTag ("FrontNail")) {
            Singleton<SoundManager>.Instance.PlayRubbingSound ();
        }
        if (col.CompareTag ("Rust")) {
            Singleton<SoundManager>.Instance.PlayRubbingSound ();
        }
    }

    void OnTriggerStay(Collider col) {
        if (col.CompareTag ("Rust")) {
            col.gameObject.GetComponent<UITexture> ().alpha -= 0.002f;
            progress.fillAmount += 0.002f;

            // At 0.002 per step, rust needs about 496 overlapping steps to pass 0.99.
            if (progress.fillAmount > 0.99f) {
                Singleton<SoundManager>.Instance.StopInGameLoop ();
                col.gameObject.SetActive (false);
                EmitShineParticles.Instance.EmitTheParticles ();
                gameObject.transform.parent.gameObject.SetActive (false);
                progress.fillAmount = 0f;
                _panel.ActiveNextItem ("Shoe");
            }
        }

        if (col.CompareTag ("FrontNail")) {
            col.gameObject.GetComponent<UITexture> ().alpha -= 0.0025f;
            progress.fillAmount += 0.0025f;

            // This branch needs the bar above 0.999 rather than 0.99. At 0.0025 per step, that
            // takes about 400 overlapping steps from empty.
            if (progress.fillAmount > 0.999f) {
                Singleton<SoundManager>.Instance.StopInGameLoop ();
                EmitShineParticles.Instance.EmitTheParticles ();
                gameObject.transform.parent.gameObject.SetActive (false);
                progress.fillAmount = 0f;
                _panel.ActiveNextItem ("FootBrush");
            }
        }
    }


    void OnTriggerExit(Collider col) {
        if (col.CompareTag ("FrontNail")) {
            Singleton<SoundManager>.Instance.StopInGameLoop ();
        }

        if (col.CompareTag ("Rust")) {
            Singleton<SoundManager>.Instance.StopInGameLoop ();
        }
    }

}
