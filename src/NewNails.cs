/*
 * Each nail slot with this script accepts one NewNail. It turns off its own collider, makes its
 * texture fully opaque, hides the carried nail and raises the nail count on the GameManager
 * singleton. Once that count reaches eight, the plate is hidden after half a second and the panel
 * is asked for the Hammer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewNails : MonoBehaviour {

    public GameObject[] nailsOnPlate;
    public GameObject _plate;
    public UITexture progress;
    public HoofFixingPanel _panel;
    
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider col) {
        if (col.CompareTag ("NewNail")) {
            col.gameObject.GetComponent<BoxCollider> ().enabled = false;
            // Turning off this slot's own collider stops it from accepting a second nail.
            GetComponent<BoxCollider> ().enabled = false;
            GetComponent<UITexture> ().alpha = 1f;
            Singleton<SoundManager>.Instance.PlayMetalDropSound ();
            col.gameObject.SetActive (false);
            Singleton<GameManager>.Instance.nailCount++;

            // Eight slots at 0.13 make 1.04, which is more than a full bar. Completion depends on
            // nailCount, not on the bar.
            progress.fillAmount += 0.13f;

            // nailCount is shared through the singleton, so every slot checks the same total.
            if (Singleton<GameManager>.Instance.nailCount >= 8) {
                StartCoroutine ("WaitBeforeNextItem");
            }
        }
    }


    IEnumerator WaitBeforeNextItem(){
        yield return new WaitForSeconds (0.5f);
        _plate.SetActive (false);
        EmitShineParticles.Instance.EmitTheParticles ();
        progress.fillAmount = 0f;
        _panel.ActiveNextItem ("Hammer");
    }
}
