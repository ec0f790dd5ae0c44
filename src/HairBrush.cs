using UnityEngine;

/// <summary>
/// Mane brush: the bar fills more slowly than the hair fades, so several hair patches are needed to
/// fill it.
/// </summary>
public class HairBrush : MonoBehaviour {
    /// <summary>
    /// Script Attached to Brush On Cleaning Horse
    /// </summary>
    public GameObject _hairParticles;

    public UITexture progress;
    public HorseCleaningPanel _panel;
    public GameObject[] horseLeg;

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {

    }

    void OnTriggerEnter(Collider col) {
        if (col.CompareTag ("DirtyHair")) {
            _hairParticles.SetActive (true);
            Singleton<SoundManager>.Instance.PlayHairBrushingSound ();
        }
    }

    void OnTriggerExit(Collider col) {
        if (col.CompareTag ("DirtyHair")) {
            _hairParticles.SetActive (false);
            Singleton<SoundManager>.Instance.StopInGameLoop ();
        }
    }

    void OnTriggerStay(Collider col) {
        if (col.CompareTag ("DirtyHair")) {
            col.gameObject.GetComponent<UITexture>().alpha -= 0.0025f;
            // At 0.0014 per step the bar needs about 708 steps, while one patch fades in about
            // 384.
            progress.fillAmount += 0.0014f;

            // A patch below 0.04 alpha is hidden, so it cannot keep filling the bar; no exit
            // follows, so its particles go here.
            if (col.gameObject.GetComponent<UITexture> ().alpha < 0.04f) {
                col.gameObject.SetActive (false);
                _hairParticles.SetActive (false);
                Singleton<SoundManager>.Instance.StopInGameLoop ();
            }

            if (progress.fillAmount > 0.99f) {
                Singleton<SoundManager>.Instance.StopInGameLoop ();
                EmitShineParticles.Instance.EmitTheParticles ();
                gameObject.transform.parent.gameObject.SetActive (false);
                progress.fillAmount = 0f;
                // The leg sprites are swapped, index 0 off and 1 on, to show the clean leg.
                horseLeg [0].SetActive (false);
                horseLeg [1].SetActive (true);
                _panel.ActiveNextItem ("Next");
            }
        }
    }
}
