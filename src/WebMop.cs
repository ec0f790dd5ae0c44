/*
 * Web-mop step of stable cleaning. Rubbing Web-tagged textures fades each one until it is hidden,
 * while also fading a shared dust overlay and filling progress. Touching a Bug disables its box
 * collider and turns on gravity. Full progress advances the panel to FlyDuster.
 */
using UnityEngine;

public class WebMop : MonoBehaviour {

	public UITexture		_dust;
	public	UITexture progress;

	public StableCleaningPanel	_panel;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerStay(Collider col)
	{
		if(col.gameObject.CompareTag("Web")){
			col.gameObject.GetComponent<UITexture>().alpha = col.gameObject.GetComponent<UITexture>().alpha-0.0081f;
			// Starting from alpha 1, a web drops below 0.02 after about 121 steps at 0.0081 each.
			if(col.gameObject.GetComponent<UITexture>().alpha<0.02f)
			{
				col.gameObject.SetActive(false);
				SoundManager.Instance.StopInGameLoop();
			}
			_dust.alpha = _dust.alpha-0.0018f;
			// Progress only grows while some web is touched; at 0.00165 per step, one web alone
			// needs about 600 steps to pass 0.99.
			progress.fillAmount += 0.00165f;
			if(progress.fillAmount>0.99f)
			{
				SoundManager.Instance.StopInGameLoop();
				EmitShineParticles.Instance.EmitTheParticles();
				gameObject.transform.parent.gameObject.SetActive(false);
				progress.fillAmount = 0;
				_panel.ActiveNextItem("FlyDuster");
			}
		}

	}

	void OnTriggerEnter(Collider col)
	{
		if(col.CompareTag("Bug"))
		{
			// With its box collider off, the falling bug stops producing trigger contacts.
			col.GetComponent<BoxCollider>().enabled=false;
			col.GetComponent<Rigidbody>().useGravity=true;
			SoundManager.Instance.PlayGermKillSound();
		}

		if(col.gameObject.CompareTag("Web")){
			SoundManager.Instance.PlayRubbingSound();
		}
	}

	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.CompareTag("Web")){
			SoundManager.Instance.StopInGameLoop();

		}
	}
}
