/*
 * Persistent singleton that plays the game's audio through two sources. The required AudioSource
 * on this object carries background music, which each music method replaces, plus one-shot effects
 * layered over it. A separate inGameLoopAudioSource plays one action clip at a time, such as
 * brushing or shower sounds, replacing whatever it held. Every play method does nothing when its
 * clip is unassigned. Mute state applies only to the main source.
 */
using UnityEngine;

/// <summary>
/// Ensures the GetComponent call in Awake finds a source on this object.
/// </summary>
[RequireComponent (typeof (AudioSource))]
public class SoundManager : Singleton<SoundManager> {
    
	/// <summary>
	/// Kept apart so swapping action clips never interrupts the background music.
	/// </summary>
	public AudioSource inGameLoopAudioSource;
	
	/// <summary>
	/// Decides at Start whether menu music or game music plays first.
	/// </summary>
	public bool isMultipleSounds;
	
	public AudioClip buttonClickSound;
	public AudioClip levelFailedSound;
	public AudioClip levelSuccessSound;
	public AudioClip trashSound;
	public AudioClip cameraClick;
	public AudioClip germKillSound;
	public AudioClip nailPullSound;
	public AudioClip metalDropSound;
	public AudioClip haySound;
	public AudioClip tapSound;
	public AudioClip noteSound;
	public AudioClip fruitCutSound;
	public AudioClip buzzerSound;
	public AudioClip popUpSound;
	public AudioClip iapSuccessSound;
	public AudioClip dailyBonusSound;
	public AudioClip creamApplySound;
	public AudioClip cleaningSound;
	public AudioClip showerSound;
	public AudioClip soapSound;
	public AudioClip brushingSound;
	public AudioClip hairBrushingSound;
	public AudioClip towelSound;
	public AudioClip rubbingSound;
	public AudioClip hammerSound;
	
	public AudioClip menuBGSound;
	public AudioClip gameBGSound;
	public AudioClip coinScreenBGSound;
	
	/// <summary>
	/// Start copies this into the main source's mute flag; the mute and unmute methods keep both in
	/// step.
	/// </summary>
	public bool isSound = true;
	AudioSource myAudioSource;

    void Awake()
    {
		myAudioSource = GetComponent<AudioSource>();
        // Keeps this object and its music alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
		if(!isSound)
		{
			myAudioSource.mute = true;
		}
		else
		{
			myAudioSource.mute = false;
		}
		
		if (isMultipleSounds)
		{
			PlayMenuBackgroundSound();
		}
		else
		{
			PlayBackgroundSound();
		}

        // If the chosen background clip was null, this plays whatever clip the source already
        // holds.
        if (myAudioSource.isPlaying == false)
            myAudioSource.Play();
    }
	
	
	
	public void PlayCreamApplySound()
	{
		// Only this method stops the loop source first, so with a null clip it leaves the loop
		// source silent instead of still playing the old clip.
		StopInGameLoop();
		if(creamApplySound != null)
		{
			inGameLoopAudioSource.clip = creamApplySound;
			inGameLoopAudioSource.Play();
		}
	}
	
	/// <summary>
	/// Apart from PlayCreamApplySound, the loop source keeps playing until another clip replaces it
	/// or this method is called.
	/// </summary>
	public void StopInGameLoop()
	{
		inGameLoopAudioSource.Stop();
	}
	
	public void PlayCleaningSound()
	{
		if(cleaningSound != null)
		{
			inGameLoopAudioSource.clip = cleaningSound;
			inGameLoopAudioSource.Play();
		}
	}
	
	public void PlayShowerSound()
	{
		if(showerSound != null)
		{
			inGameLoopAudioSource.clip = showerSound;
			inGameLoopAudioSource.Play();		
		}
	}
	
	public void PlaySoapSound()
	{
		if(soapSound != null)
		{
			inGameLoopAudioSource.clip = soapSound;
			inGameLoopAudioSource.Play();		
		}
	}
	
	public void PlayTowelSound()
	{
		if(towelSound != null)
		{
			inGameLoopAudioSource.clip = towelSound;
			inGameLoopAudioSource.Play();		
		}
	}
	
	public void PlayBrushingSound()
	{
		if(brushingSound != null)
		{
			inGameLoopAudioSource.clip = brushingSound;
			inGameLoopAudioSource.Play();		
		}
	}
	
	public void PlayHairBrushingSound()
	{
		if(hairBrushingSound != null)
		{
			inGameLoopAudioSource.clip = hairBrushingSound;
			inGameLoopAudioSource.Play();		
		}
	}
	
	public void PlayRubbingSound()
	{
		if(rubbingSound != null)
		{
			inGameLoopAudioSource.clip = rubbingSound;
			inGameLoopAudioSource.Play();		
		}
	}
	
	public void PlayHammerSound()
	{
		if(hammerSound != null)
		{
			inGameLoopAudioSource.clip = hammerSound;
			inGameLoopAudioSource.Play();		
		}
	}
	
	
	
	/// <summary>
	/// Music methods replace the main source's clip, so starting one stops the previous track; with
	/// a null clip the current music keeps playing.
	/// </summary>
	public void PlayCoinScreenBackgroundSound()
	{
		if(coinScreenBGSound != null)
		{
			myAudioSource.clip = coinScreenBGSound;
			myAudioSource.Play();
		}
	}
	
	public void PlayBackgroundSound()
	{
		if(gameBGSound != null)
		{
			myAudioSource.clip = gameBGSound;
			myAudioSource.Play();
		}
	}
	
	public void PlayMenuBackgroundSound()
	{
		if(menuBGSound != null)
		{
			myAudioSource.clip = menuBGSound;
			myAudioSource.Play();
		}
	}

    /// <summary>
    /// PlayOneShot layers the effect over the current music without changing its clip, and it
    /// follows the main source's mute.
    /// </summary>
    public void PlayButtonClickSound()
    {
        if (buttonClickSound != null)
        {
            myAudioSource.PlayOneShot(buttonClickSound);
        }
    }
	
	public void PlayCameraClickSound()
	{
        if (cameraClick != null)
        {
            myAudioSource.PlayOneShot(cameraClick);
        }		
	}
	
	public void PlayBuzzerSound()
	{
        if (buzzerSound != null)
        {
            myAudioSource.PlayOneShot(buzzerSound);
        }		
	}
	
	public void PlayTrashSound()
	{
        if (trashSound != null)
        {
            myAudioSource.PlayOneShot(trashSound);
        }		
	}
	
	public void PlayMetalDropSound()
	{
        if (metalDropSound != null)
        {
            myAudioSource.PlayOneShot(metalDropSound);
        }		
	}
	
	public void PlayNailPullSound()
	{
        if (nailPullSound != null)
        {
            myAudioSource.PlayOneShot(nailPullSound);
        }		
	}
	
	public void PlayHaySound()
	{
        if (haySound != null)
        {
            myAudioSource.PlayOneShot(haySound);
        }		
	}
	
	public void PlayGermKillSound()
	{
        if (germKillSound != null)
        {
            myAudioSource.PlayOneShot(germKillSound);
        }		
	}
	
	public void PlayFruitCutSound()
	{
        if (fruitCutSound != null)
        {
            myAudioSource.PlayOneShot(fruitCutSound);
        }		
	}
	
	public void PlayNoteSound()
	{
        if (noteSound != null)
        {
            myAudioSource.PlayOneShot(noteSound);
        }		
	}
	
	public void PlayTapSound()
	{
        if (tapSound != null)
        {
            myAudioSource.PlayOneShot(tapSound);
        }		
	}

    public void PlayLevelFailedSound()
    {
        if (levelFailedSound != null)
        {
            myAudioSource.PlayOneShot(levelFailedSound);
        }
    }

    public void PlayLevelCompleteSound()
    {
        if (levelSuccessSound != null)
        {
            myAudioSource.PlayOneShot(levelSuccessSound);
        }
    }

    public void PlayPopUpSound()
    {
        if (popUpSound != null)
        {
            myAudioSource.PlayOneShot(popUpSound);
        }
    }

    public void PlayIAPSucessSound()
    {
        if (iapSuccessSound != null)
        {
            myAudioSource.PlayOneShot(iapSuccessSound);
        }
    }

    public void PlayDailyBonusSound()
    {
        if (dailyBonusSound != null)
        {
            myAudioSource.PlayOneShot(dailyBonusSound);
        }
    }

    /// <summary>
    /// Mutes only the main source; inGameLoopAudioSource is left as it is, and isSound is held only
    /// in memory.
    /// </summary>
    public void PlayMuteSound()
    {
        isSound = false;
        myAudioSource.mute = true;
    }

    public void PlayUnMuteSound()
    {
        isSound = true;
        myAudioSource.mute = false;
    }
}
