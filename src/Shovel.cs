/*
 * Touching Poop hides it, shows the carried poop and the gesture hint, and turns off the shovel's
 * own collider. Touching Mud hides the gesture and clears its texture.
 */
using UnityEngine;

public class Shovel : MonoBehaviour {

    public GameObject _poop;
    public GameObject _gesture;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col) {
        if (col.CompareTag ("Poop")) {
            _poop.SetActive (true);
            _gesture.SetActive (true);
            GetComponent<BoxCollider> ().enabled = false;
            col.gameObject.SetActive (false);
        }
        if(col.CompareTag("Mud")){
            _gesture.SetActive (false);
            _gesture.GetComponent<UITexture> ().mainTexture = null;
        }
    }
}
