/*
 * Runs two stable cleaning steps with the floor duster. Overlapping FloorHay fades the hay, fills
 * the bar, and plays the hay particles and cleaning sound. Past 0.99 the hay collider is turned
 * off, the duster is hidden, the panel is asked for the PitchFork and every collider in flies is
 * enabled. Separately, each Garbage collider entered is removed with a sound and adds 0.2, and
 * past 0.99 the panel is asked for Next.
 */
using UnityEngine;

public class Duster : MonoBehaviour {

    /// <summary>
    /// Attached to FLoorDuster to Clean Hay
    /// </summary>

    public BoxCollider[] flies;
    public UITexture progress;
    public GameObject hayParticle;
    public StableCleaningPanel _panel;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerStay(Collider col) {
        if (col.CompareTag ("FloorHay")) {
            col.gameObject.GetComponent<UITexture> ().alpha -= 0.004f;
            // At 0.004 per overlapping step, the hay phase needs about 248 steps from an empty
            // bar.
            progress.fillAmount += 0.004f;

            if (progress.fillAmount > 0.99f) {
                EmitShineParticles.Instance.EmitTheParticles ();
                // Turning off the hay collider stops this patch from triggering the duster again.
                col.gameObject.GetComponent<BoxCollider> ().enabled = false;
                hayParticle.SetActive (false);
                progress.fillAmount = 0f;
                Singleton<SoundManager>.Instance.StopInGameLoop ();
                _panel.ActiveNextItem ("PitchFork");
                gameObject.SetActive (false);
                for (int a = 0; a < flies.Length; a++) {
                    flies [a].enabled = true;
                }
            }
        }
    }
    void OnTriggerEnter(Collider col){
        if (col.CompareTag ("FloorHay")) {
            hayParticle.SetActive (true);
            Singleton<SoundManager>.Instance.PlayCleaningSound ();
        }
        if (col.CompareTag ("Garbage")) {
            Singleton<SoundManager>.Instance.PlayGermKillSound ();
            col.GetComponent<BoxCollider> ().enabled = false;
            col.gameObject.SetActive (false);
            // Starting from the empty bar left by the hay phase, five pieces at 0.2 each bring the
            // bar past 0.99.
            progress.fillAmount += 0.2f;
            if (progress.fillAmount > 0.99f) {
                EmitShineParticles.Instance.EmitTheParticles ();
                hayParticle.SetActive (false);
                progress.fillAmount = 0f;
                gameObject.SetActive (false);
                _panel.ActiveNextItem ("Next");
            }
        }
    }
    void OnTriggerExit(Collider col) {
        if (col.CompareTag ("FloorHay")) {
            hayParticle.SetActive (false);
            Singleton<SoundManager>.Instance.StopInGameLoop ();
        }
    }
}
