/*
 * Runs one horse cleaning step with the brush. While the brush overlaps a collider tagged Dirt,
 * each physics step fades that patch and fills the shared progress bar. The brushing sound starts
 * on entry and stops on exit. Once the bar passes 0.99, the bar is reset, the brush's parent is
 * hidden and the panel is asked for the Soap item.
 */
using UnityEngine;

public class Brush : MonoBehaviour {
    /// <summary>
    /// Script Attached to Brush On Cleaning Horse
    /// </summary>

    public UITexture progress;
    public HorseCleaningPanel _panel;

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {

    }

    void OnTriggerStay(Collider col) {
        if (col.CompareTag ("Dirt")) {
            // Patch alpha and bar both move by 0.002 per overlapping step, so an empty bar needs
            // about 496 steps to pass 0.99. Completion depends only on the bar, not on the patch
            // alpha.
            col.gameObject.GetComponent<UITexture> ().alpha -= 0.002f;
            progress.fillAmount += 0.002f;

            if (progress.fillAmount > 0.99f) {
                Singleton<SoundManager>.Instance.StopInGameLoop ();
                EmitShineParticles.Instance.EmitTheParticles ();
                // Hiding the parent makes this object inactive, so it gets no more trigger
                // callbacks once the step ends.
                gameObject.transform.parent.gameObject.SetActive (false);
                progress.fillAmount = 0f;
                _panel.ActiveNextItem ("Soap");
            }
        }
    }



    void OnTriggerEnter(Collider col) {
        if (col.CompareTag ("Dirt")) {
            Singleton<SoundManager>.Instance.PlayBrushingSound ();
        }
    }
    void OnTriggerExit(Collider col) {
        if (col.CompareTag ("Dirt")) {
            Singleton<SoundManager>.Instance.StopInGameLoop ();
        }
    }
}
