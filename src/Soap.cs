/*
 * Soap step of horse cleaning. While this trigger overlaps Dust-tagged textures, it fades them,
 * raises the bubble overlay and fills a progress bar, with particles and sound on contact. Once
 * progress passes 0.99 it hides its parent and hands off to the Shower item.
 */
using UnityEngine;

public class Soap: MonoBehaviour
{
	public GameObject _soapParticles;
	public UITexture bubbleParticles;
	public UITexture progress;
	public HorseCleaningPanel _panel;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.CompareTag ("Dust"))
		{
			_soapParticles.SetActive(true);
			SoundManager.Instance.PlaySoapSound();
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.CompareTag ("Dust"))
		{
			_soapParticles.SetActive(false);
			SoundManager.Instance.StopInGameLoop();
		}
	}

	void OnTriggerStay(Collider col)
	{
		if (col.CompareTag ("Dust"))
		{
			// Runs for each overlapping Dust collider every physics step, so two dust pieces fill
			// progress twice as fast.
			col.gameObject.GetComponent<UITexture>().alpha = col.gameObject.GetComponent<UITexture>().alpha-0.003f;
			                                                                                               
			bubbleParticles.alpha= bubbleParticles.alpha+0.002f;
			progress.fillAmount += 0.002f;
			
			// Progress gains 0.002 per step, so one dust piece alone needs roughly 500 steps to
			// get here.
			if(progress.fillAmount>0.99f)
			{
				SoundManager.Instance.StopInGameLoop();
				EmitShineParticles.Instance.EmitTheParticles();
				gameObject.transform.parent.gameObject.SetActive(false);
				// Reset after the parent is hidden, so the bar starts empty if this tool is shown
				// again.
				progress.fillAmount = 0;
				_panel.ActiveNextItem("Shower");
			}
		}
	}


}
