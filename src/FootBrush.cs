/*
 * Scrubs Dirt colliders in hoof care, fading each patch and filling the bar by 0.0025 per
 * overlapping step. The rubbing sound plays on entry and stops on exit. Past 0.99 it hides its
 * parent and resets the bar.
 */
using UnityEngine;

public class FootBrush : MonoBehaviour {

    public UITexture progress;
    public HoofFixingPanel _panel;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerStay(Collider col) {
        if (col.CompareTag ("Dirt")) {
            col.gameObject.GetComponent<UITexture> ().alpha -= 0.0025f;
            progress.fillAmount += 0.0025f;

            if (progress.fillAmount > 0.99f) {
                Singleton<SoundManager>.Instance.StopInGameLoop ();
                EmitShineParticles.Instance.EmitTheParticles ();
                gameObject.transform.parent.gameObject.SetActive (false);
                progress.fillAmount = 0f;

                // The next item depends on which patch finished: the object named BackDirt leads
                // to the Filer, and any other Dirt object leads to Next.
                if (col.gameObject.name.Equals ("BackDirt")) {
                    _panel.ActiveNextItem ("Filer");
                } else {
                    _panel.ActiveNextItem ("Next");
                }
            
            }
        }
    }



    void OnTriggerEnter(Collider col) {
        if (col.CompareTag ("Dirt")) {
            Singleton<SoundManager>.Instance.PlayRubbingSound ();
        }
    }
    void OnTriggerExit(Collider col) {
        if (col.CompareTag ("Dirt")) {
            Singleton<SoundManager>.Instance.StopInGameLoop ();
        }
    }


}
