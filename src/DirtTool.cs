/*
 * Runs the mud-scraping step of hoof care. Entering a Mud collider shows the dirt particle and
 * starts the rubbing sound, and leaving hides the particle and stops the loop. Each overlapping
 * step fades the mud and fills the bar. Past 0.99 the tool's parent is hidden, the bar is reset
 * and the HoofFixingPanel is moved on to the Brush item.
 */
using UnityEngine;

public class DirtTool : MonoBehaviour {
    
    /// <summary>
    /// Script Attached to Dirt tool/foot rasp on Cleaning Horse
    /// </summary>

    public GameObject dirtParticle;
    public UITexture progress;
    public HoofFixingPanel _panel;


    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {

    }

    void OnTriggerEnter(Collider col) {
        if (col.CompareTag ("Mud")) {
            dirtParticle.SetActive (true);
            Singleton<SoundManager>.Instance.PlayRubbingSound ();
        }
    }

    void OnTriggerExit(Collider col) {
        if (col.CompareTag ("Mud")) {
            dirtParticle.SetActive (false);
            Singleton<SoundManager>.Instance.StopInGameLoop ();
        }
    }

    void OnTriggerStay(Collider col) {
        if (col.CompareTag ("Mud")) {
            // A step of 0.004 is twice the brush's step, so about 248 overlapping steps (248 ×
            // 0.004 = 0.992) fill an empty bar past 0.99.
            col.gameObject.GetComponent<UITexture> ().alpha -= 0.004f;
            progress.fillAmount += 0.004f;

            if (progress.fillAmount > 0.99f) {
                Singleton<SoundManager>.Instance.StopInGameLoop ();
                EmitShineParticles.Instance.EmitTheParticles ();
                gameObject.transform.parent.gameObject.SetActive (false);
                progress.fillAmount = 0f;
                _panel.ActiveNextItem ("Brush");
            }
        }
    }
}
