/*
 * Runs the nailing step of hoof care. Each Nail collider entered plays a sound, turns that nail's
 * collider off so it cannot count twice, starts its scale tween, swings the hammer forward and
 * adds 0.125. ResetHammer swings the hammer back 0.2 seconds later. The eighth nail fills the bar,
 * and 0.2 seconds after that the hammer's parent is hidden and the panel is asked for FootFiler.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Hammer : MonoBehaviour {

    public BoxCollider[] newNails;
    public UITexture progress;
    public HoofFixingPanel _panel;

    // Use this for initialization
    void Start () {
        // Turns on every collider in newNails once, when this component first starts.
        for (int a = 0; a < newNails.Length; a++) {
            newNails [a].enabled = true;
        }
    }

    // Update is called once per frame
    void Update () {

    }

    void OnTriggerEnter(Collider col) {
        if (col.CompareTag ("Nail")) {
            Singleton<SoundManager>.Instance.PlayNailPullSound ();
            col.gameObject.GetComponent<BoxCollider> ().enabled = false;
            col.gameObject.GetComponent<TweenScale> ().enabled = true;
            gameObject.GetComponent<TweenRotation> ().PlayForward ();
            // Each hit starts its own ResetHammer, so quick hits each schedule their own reverse
            // swing.
            StartCoroutine ("ResetHammer");
            // 0.125 is exactly representable as a float, so eight hits sum to exactly 1.0, which
            // passes 0.999.
            progress.fillAmount += 0.125f;

            if (progress.fillAmount > 0.999f) {
                StartCoroutine ("WaitBeforeNextItem");
            }
        }
    }

    IEnumerator WaitBeforeNextItem(){
        yield return new WaitForSeconds (0.2f);
        gameObject.transform.parent.gameObject.SetActive (false);
        EmitShineParticles.Instance.EmitTheParticles ();
        progress.fillAmount = 0f;
        _panel.ActiveNextItem ("FootFiler");
    }

    IEnumerator ResetHammer(){
        yield return new WaitForSeconds (0.2f);
        gameObject.GetComponent<TweenRotation> ().PlayReverse ();
        Singleton<SoundManager>.Instance.StopInGameLoop ();
    }

}
