/*
 * Towel step of horse cleaning: fades WaterDrops-tagged textures it rubs and fills a progress bar,
 * with a towel sound while in contact, then advances the panel to HairBrush.
 */
using UnityEngine;

public class Towel : MonoBehaviour {
	public	UITexture	progress;
	public HorseCleaningPanel _panel;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnTriggerStay(Collider col)
	{
		if (col.CompareTag ("WaterDrops"))
		{
			col.gameObject.GetComponent<UITexture>().alpha = col.gameObject.GetComponent<UITexture>().alpha-0.002f;
			// Adds 0.002 per overlapping drop each physics step, so a single drop needs roughly
			// 500 steps to pass 0.99.
			progress.fillAmount += 0.002f;
			if(progress.fillAmount>0.99f)
			{
				SoundManager.Instance.StopInGameLoop();
				EmitShineParticles.Instance.EmitTheParticles();
				gameObject.transform.parent.gameObject.SetActive(false);
				// Reset so the bar is empty if the towel is shown again.
				progress.fillAmount = 0;
				_panel.ActiveNextItem("HairBrush");
			}
		}
	}


	void OnTriggerEnter(Collider col)
	{
		if (col.CompareTag ("WaterDrops"))
		{
			
			SoundManager.Instance.PlayTowelSound();
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.CompareTag ("WaterDrops"))
		{
			SoundManager.Instance.StopInGameLoop();
		}
	}

}
