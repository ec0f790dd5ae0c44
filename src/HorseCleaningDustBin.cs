using UnityEngine;

/// <summary>
/// attached to horse cleaning stable
/// </summary>

public class HorseCleaningDustBin : MonoBehaviour {

    /// <summary>
    /// Stable bin for the horse-cleaning scene: four pieces at 0.25 each.
    /// </summary>
    public UITexture progress;
    public GameObject _gesture;
    public HorseCleaningPanel _panel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col) {
        if (col.CompareTag ("Garbage")) {
			_gesture.SetActive(false);
			Singleton<SoundManager>.Instance.PlayTrashSound ();
            col.gameObject.SetActive (false);
            progress.fillAmount += 0.25f;
            // Using > 0.75 instead of == 1 lets the fourth piece, which brings the bar to 1, pass
            // even with float rounding.
            if (progress.fillAmount > 0.75f) {
                EmitShineParticles.Instance.EmitTheParticles ();
                // The bin slides back out before the brush is activated.
                gameObject.GetComponent<TweenPosition>().PlayReverse ();
                progress.fillAmount = 0f;
                _panel.ActiveNextItem ("Brush");
            }

        }
    }
}
