/*
 * Runs nail removal and stone clearing with the picker pivot. Touching a Nail while no nail is
 * held hides it and shows the carried nail. Touching the Plate while holding one drops it, shows
 * the next nailsOnPlate entry and adds 0.125. After eight drops the bar resets, the horseshoe
 * tween is enabled, the plate slides back, the stone colliders turn on, and the gesture returns
 * one second later. Each Stone touched then falls and adds 0.2 until the bar reaches 1 and the
 * panel is asked for the DirtTool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NailPicker : MonoBehaviour {
    /// <summary>
    /// Script for pivot to pick nail,collect and drop on the plate.
    /// </summary>

    public GameObject _nail;
    public UITexture progress;
    public HoofFixingPanel _panel;
    public GameObject _plate;
    public GameObject[] nailsOnPlate;
    public GameObject[] stones;
    public TweenPosition horseShoe;
    public GameObject _gesture;
    private int count;

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {

    }
    public void OnPressed()
    {
        _gesture.SetActive(false);
    }
    void OnTriggerEnter(Collider col) {
        // Any collider entered, whatever its tag, shows the plate.
        _plate.SetActive (true);
      

        // An active _nail means a nail is held. This check allows only one nail at a time, and a
        // plate touch without a nail does nothing.
        if (col.CompareTag ("Nail") && !_nail.activeSelf) {
            Singleton<SoundManager>.Instance.PlayNailPullSound ();
            col.gameObject.SetActive (false);
            _nail.SetActive (true);
        }
        if (col.CompareTag ("Plate") && _nail.activeSelf) {
            Singleton<SoundManager>.Instance.PlayMetalDropSound ();
            _nail.SetActive (false);
            // count rises by one per drop and indexes nailsOnPlate, so drop k shows entry k-1.
            nailsOnPlate [count].SetActive (true);
            count++;
            progress.fillAmount += 0.125f;

            // Eight drops at 0.125 sum to exactly 1.0.
            if (progress.fillAmount > 0.99f) {
                EmitShineParticles.Instance.EmitTheParticles ();
                progress.fillAmount = 0f;
                horseShoe.enabled = true;
                _plate.GetComponent<TweenPosition> ().PlayReverse ();
                StartCoroutine ("ActiveGesture");

                for (int a = 0; a < stones.Length; a++) {
                    stones [a].GetComponent<BoxCollider> ().enabled = true;
                }
            }
        }

        if (col.CompareTag ("Stone")) {
            Singleton<SoundManager>.Instance.PlayNailPullSound ();
            // Gravity makes the stone fall, and turning off its collider stops it from counting
            // again.
            col.gameObject.GetComponent<Rigidbody> ().useGravity = true;
            col.gameObject.GetComponent<BoxCollider> ().enabled = false;
            progress.fillAmount += 0.2f;
            // This check needs the bar to equal 1 exactly, not just pass a threshold. The bar
            // starts from the 0 set when the nail phase ended.
            if (progress.fillAmount == 1f) {
                EmitShineParticles.Instance.EmitTheParticles ();
                gameObject.transform.parent.gameObject.SetActive (false);
                progress.fillAmount = 0f;
                _panel.ActiveNextItem ("DirtTool");
            }
        }
    }


    /// <summary>
    /// Started by name after the nail phase. It shows the gesture hint again one second later, and
    /// OnPressed hides it.
    /// </summary>
    IEnumerator ActiveGesture(){
        yield return new WaitForSeconds (1f);
		_gesture.SetActive (true);
    }
}
