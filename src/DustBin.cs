/*
 * Turns items dropped into the stable dustbin into cleaning progress. A collider tagged Garbage
 * hides the gesture hint and the dropped object, and its name then decides the outcome. Items 0 to
 * 3 each add 0.2 and make the matching garbage entry collidable and tweening. Item 4 finishes the
 * round and asks for the Shovel. Poop drops are counted until the fifth one ends the shovel step
 * and asks for the Duster.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DustBin : MonoBehaviour {

    /// <summary>
    /// Script Attached to Dustbin During Environment Cleaning
    /// </summary>

    public GameObject[] garbage;
    public GameObject _gesture;
    public StableCleaningPanel _panel;
    public GameObject _shovel;
    /// <summary>
    /// Number of poop drops. Only the poop case changes it, and reaching five ends the shovel step.
    /// </summary>
    private int count;
    public UITexture progress;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.tag.Equals ("Garbage")) {
			_gesture.SetActive(false);

            col.gameObject.SetActive (false);
            // The switch uses the GameObject name, so a Garbage object not named 0 to 4 or poop is
            // hidden with no progress and no sound.
            switch (col.name) {
            case "0":
                // Dropping object n makes garbage[n] collidable and starts its scale tween, so the
                // array needs at least four entries in that order.
                progress.fillAmount += 0.2f;
                garbage[0].GetComponent<BoxCollider> ().enabled = true;
                      
                garbage[0].GetComponent<TweenScale>().enabled=true;
                      
                Singleton<SoundManager>.Instance.PlayTrashSound ();
                break;
            case "1":
                progress.fillAmount += 0.2f;
                garbage[1].GetComponent<BoxCollider> ().enabled = true;
                garbage[1].GetComponent<TweenScale>().enabled=true;
                Singleton<SoundManager>.Instance.PlayTrashSound ();
                break; 
            case "2":
                progress.fillAmount += 0.2f;
                garbage[2].GetComponent<BoxCollider> ().enabled = true;
                garbage[2].GetComponent<TweenScale>().enabled=true;
                Singleton<SoundManager>.Instance.PlayTrashSound ();
                break;
            case "3":
                progress.fillAmount += 0.2f;
                garbage[3].GetComponent<BoxCollider> ().enabled = true;
                     
                garbage[3].GetComponent<TweenScale>().enabled=true;
                Singleton<SoundManager>.Instance.PlayTrashSound ();
                break;
            case "4":
                // After four earlier drops at 0.2 each, this brings the bar to about 1.0. The
                // reset waits 0.5 seconds in WaitBeforeNextItem, so the full bar is shown until
                // then.
                progress.fillAmount += 0.2f;
                        
                        
                _panel.ActiveNextItem ("Shovel");
                EmitShineParticles.Instance.EmitTheParticles ();
                StartCoroutine ("WaitBeforeNextItem");
                break;
            case "poop":
                // Re-enables the collider on _shovel so it can trigger again. Shovel turns its own
                // collider off whenever it collects poop.
                _shovel.GetComponent<BoxCollider> ().enabled = true;
                count++;
                Singleton<SoundManager>.Instance.PlayTrashSound ();
                progress.fillAmount += 0.2f;
                // Five drops at 0.2 bring the bar to about 1.0. Here the bar is reset at once,
                // with no delay, and the bin's position tween plays in reverse.
                if (count == 5) {
                    _shovel.SetActive (false);
                    progress.fillAmount = 0f;
                    EmitShineParticles.Instance.EmitTheParticles ();
                    gameObject.GetComponent<TweenPosition>().PlayReverse ();
                    _panel.ActiveNextItem ("Duster");
                }
                break;
            }
            

        }


        // Runs separately from the Garbage branch above, for any collider tagged Poop.
        if(col.tag.Equals("Poop")){
            col.gameObject.SetActive (false);
        }
             
    }

    /// <summary>
    /// Started by name from case 4. It clears the bar after half a second.
    /// </summary>
    IEnumerator WaitBeforeNextItem(){
        yield return new WaitForSeconds (0.5f);
        progress.fillAmount = 0f;
    }
}
