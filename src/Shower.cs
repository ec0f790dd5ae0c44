/*
 * Rinses soap off the horse. OnPressed and OnReleased switch the water emitter and its audio on
 * and off. While the shower overlaps Bubbles, each step fades the bubbles, raises the water drops
 * on the body and fills the bar by 0.002. Past 0.99 the audio stops, the shower's parent is
 * hidden, the bar is reset and the panel is asked for the Towel.
 */
using UnityEngine;

public class Shower : MonoBehaviour {

    public EllipsoidParticleEmitter _waterParticles;
    public UITexture dropsOnBody;
    public UITexture progress;
    public HorseCleaningPanel _panel;

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {

    }


    public void OnPressed(){
        _waterParticles.emit = true;
        _waterParticles.gameObject.GetComponent<AudioSource>().Play();
    }
    public void OnReleased(){
        _waterParticles.emit = false;
        _waterParticles.gameObject.GetComponent<AudioSource>().Stop();
    }


    void OnTriggerStay(Collider col) {
        if (col.CompareTag ("Bubbles")) {
            col.gameObject.GetComponent<UITexture> ().alpha -= 0.002f;
            // The drops rise at the same rate the bubbles fade, so the two alphas move in opposite
            // directions together.
            dropsOnBody.alpha+=0.002f;
            progress.fillAmount += 0.002f;

            if (progress.fillAmount > 0.99f) {
                Singleton<SoundManager>.Instance.StopInGameLoop ();
                EmitShineParticles.Instance.EmitTheParticles ();
                _waterParticles.gameObject.GetComponent<AudioSource>().Stop();
                gameObject.transform.parent.gameObject.SetActive (false);
                progress.fillAmount = 0f;
                _panel.ActiveNextItem ("Towel");
            }
        }
    }



    void OnTriggerEnter(Collider col) {
        if (col.CompareTag ("Bubbles")) {
            // Entering Bubbles starts the water audio. In this class only OnReleased or finishing
            // the step stops it.
            _waterParticles.gameObject.GetComponent<AudioSource>().Play();
        }
    }

    void OnTriggerExit(Collider col) {
        if (col.CompareTag ("Bubbles")) {
        }
    }
}
