using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays background music and one-shot effects. The "Music" preference mutes both: 0 means sound on
/// and 1 means off.
/// </summary>
public class SoundManager : MonoBehaviour 
{
    	public enum eBGSoundState
	{
		GUIState = 0,
		GamePlayState
	};
	
	public static SoundManager Instance = null;
	
	//Background state
	public eBGSoundState _BGSoundState;
	
	//Background sounds
	public AudioClip _BGUIMusic;
	public AudioClip _GameplayMusic;
	
	//Various Sounds
	public AudioClip _BallFickingSound;
	public AudioClip _DirectScoreSound;
	public AudioClip _NormalScoreSound;
	public AudioClip _DirectScoreParticleSound;
	public AudioClip _BoardHittingSound;
	public AudioClip _RingHittingSound;
	public AudioClip _BallBounceSound; 
	public AudioClip _InappPurchaseSound;
	public AudioClip _SessionOverSound;
    public AudioClip[] _CountDownsound;
	public AudioClip _ButtonClickSound;
	public AudioClip _PopUpsSound;
	
	//Audio Source
	public AudioSource _Audiosource;
	public AudioSource _BGAudioSource;

    //	Lists to hold speaker animation
    public List<Animation> Speakers = new List<Animation>();

    //	Lists to hold speaker gameobject
    public List<GameObject> Speakersforandroid = new List<GameObject>();
	
	public bool _SoundOn = true;
	
	public float _MusicSliderValue;
	public float _SFXSliderValue;

	void Awake()
	{
		Instance = this;
	 	
		// This runs in Awake, before Start applies the saved volume, so the first track starts at
		// the source's inspector volume.
		SetBGMusicAccordingToState(eBGSoundState.GUIState);
	}
	
	// Use this for initialization
	void Start () 
	{
		RetriveMusicAndSFXValue();
		
		foreach(Animation pAnim in Speakers)
            pAnim.gameObject.SetActive(false);
	}
	
	#region BGMusic
	
	public void SetBGMusicAccordingToState (eBGSoundState peBGSoundState)
    {
		switch(peBGSoundState)
		{
		case eBGSoundState.GUIState:
			
			// A missing key reads as 0, so sound is on by default. Any value other than 0 or 1
			// leaves the current track as it is.
			if(PlayerPrefs.GetInt("Music") == 0)
			{
				if(_BGUIMusic != null)
				{
		        	// Stopping first restarts the track from the beginning, even when the same
		        	// clip is set again.
		        	_BGAudioSource.audio.Stop();
		        	_BGAudioSource.audio.clip = _BGUIMusic;
		        	_BGAudioSource.audio.Play();
				}
			}
	
			else if(PlayerPrefs.GetInt("Music") == 1)
			{
				// The clip is still assigned while muted, so the source holds the track for the
				// current state.
				_BGAudioSource.audio.clip = _BGUIMusic;
				_BGAudioSource.audio.Stop();
			}
			
			break;
			
		case eBGSoundState.GamePlayState:
			
			if(PlayerPrefs.GetInt("Music") == 0)
			{
				if(_GameplayMusic != null)
				{
		        	_BGAudioSource.audio.Stop();
		        	_BGAudioSource.audio.clip = _GameplayMusic;
		        	_BGAudioSource.audio.Play();
				}
			}
	
			else if(PlayerPrefs.GetInt("Music") == 1)
			{
				_BGAudioSource.audio.clip = _GameplayMusic;
				_BGAudioSource.audio.Stop();
			}
			
			break;
		}
    }
	
	#endregion BGMusic
	
	#region sounds
	
	public void BallFickingSoundEvent()
	{
		if(PlayerPrefs.GetInt("Music") == 0)
		{
			if(_BallFickingSound != null)
		  		_Audiosource.PlayOneShot(_BallFickingSound,0.8f*_SFXSliderValue);	
		}
	}
	
	public void DirectScoreSoundEvent()
	{
		if(PlayerPrefs.GetInt("Music") == 0)
		{
			if(_DirectScoreSound != null)
				_Audiosource.PlayOneShot(_DirectScoreSound,0.8f*_SFXSliderValue);
		}
	}
	
	public void NormalScoreSoundEvent()
	{
		if(PlayerPrefs.GetInt("Music") == 0)
		{
			if(_NormalScoreSound != null)
				_Audiosource.PlayOneShot(_NormalScoreSound,0.8f*_SFXSliderValue);
		}	
	}
	
	public void BoardHittingSoundEvent()
	{
		if(PlayerPrefs.GetInt("Music") == 0)
		{
			if(_BoardHittingSound != null)
				_Audiosource.PlayOneShot(_BoardHittingSound,0.8f*_SFXSliderValue);	
		}
	}
	
	public void RingHittingSoundEvent()
	{
		if(PlayerPrefs.GetInt("Music") == 0)
		{
			if(_RingHittingSound != null)
				_Audiosource.PlayOneShot(_RingHittingSound,0.8f*_SFXSliderValue);
		}
	}
	
	public void BallBounceSoundEvent(float pfbouncecounter)
	{
		if(PlayerPrefs.GetInt("Music") == 0)
		{
			if(_BallBounceSound != null)
				_Audiosource.PlayOneShot(_BallBounceSound,pfbouncecounter*_SFXSliderValue);
		}
	}
	
	public void InappPurchaseSoundEvent()
	{
		if(PlayerPrefs.GetInt("Music") == 0)
		{
			if(_InappPurchaseSound != null)
				_Audiosource.PlayOneShot(_InappPurchaseSound,1.0f*_SFXSliderValue);
		}
	}
	
	
	public void SessionOverSoundEvent()
	{
		if(PlayerPrefs.GetInt("Music") == 0)
		{
			if(_SessionOverSound != null)
				_Audiosource.PlayOneShot(_SessionOverSound,1.0f*_SFXSliderValue);
		}
	}

    public void CountDownSoundEvent(int piindex)
	{
		if(PlayerPrefs.GetInt("Music") == 0)
		{
			// piindex must be a valid index into _CountDownsound; there is no range check.
			if(_CountDownsound[piindex] != null)
				_Audiosource.PlayOneShot(_CountDownsound[piindex],1.0f*_SFXSliderValue);
		}	
	}
	
	public void ButtonClickSoundEvent()
	{
		if(PlayerPrefs.GetInt("Music") == 0)
		{
			if(_ButtonClickSound != null)
				_Audiosource.PlayOneShot(_ButtonClickSound,1.0f*_SFXSliderValue);
		}
	}
	
	public void PopUpsSoundEvent()
	{
		if(PlayerPrefs.GetInt("Music") == 0)
		{
			if(_PopUpsSound != null)
				_Audiosource.PlayOneShot(_PopUpsSound,1.0f*_SFXSliderValue);
		}
	}
	#endregion sounds
	
	
	/*
	 * The below methods saves there parameter to the device itself. 
	 
	 * #REASON TO SAVE THE DATA:
	 * 
	 * When the app is relaunch, these saved variable parameters are used to set any single instance of the game(scene). 
	 
	 * #TYPE OF DATA SAVED: 
	 *
	 * Int,Float and Bool can be saved to the device, choose wisely according to the requirement.
	 
	 * #RULES TO SAVE THE DATA:
	 
	 * Specify a variable name to save SFX and it should have a global scope(not to be local),
	 * and give it a same name when calling the saving mechanism(see below to understand).
	
	*/
	
	//SFX DETAILS
	public void SetSFX(float pfSFXSlider)
	{
		_SFXSliderValue = pfSFXSlider;  

	    GameSaveManager.Instance.UpdateFloatDataInDevice("SFXValue",_SFXSliderValue,false);
	}	
	
	//BGMUSIC DETAILS
	public void SetMusic(float pfMusicSlider)
	{
		_MusicSliderValue = pfMusicSlider;

        Debug.Log(_MusicSliderValue);
       
        // Music volume is applied to the source at once. The SFX value is only read when each
        // effect plays.
        Instance._BGAudioSource.volume = _MusicSliderValue;

       GameSaveManager.Instance.UpdateFloatDataInDevice("MusicValue",_MusicSliderValue,false);
	}
	
	
	
	/*
	 * The below method, Retrieve and set the value of SFX and MusicValue
	 * that was saved in the device.
	 
	 * #REASON TO RETRIEVE THE DATA:
	 
	 * This method retrieves the data which we have saved in the device
	 * and then applies it in the game according to the data saved.
	 
	 * #HOW TO RETRIVE THE DATA:
	 
	 * Check the struture of the game and know when the data saving structure 
	 * is executed in the game, we use the global events for the game to save 
	 * or retrieve the data from the device. And also needed to specify the 
	 * name of the variable which was saved in the device.
	*/
	
	void RetriveMusicAndSFXValue()
	{
		// The SFX value scales every effect above, while the music value goes straight onto the
		// background source.
		_SFXSliderValue = GameSaveManager.Instance.UpdateFloatDataInDevice("SFXValue",1,true);

        _BGAudioSource.volume = GameSaveManager.Instance.UpdateFloatDataInDevice("MusicValue",1,true);

        // This is set only here at Start; later changes to the preference do not update it.
        if(PlayerPrefs.GetInt("Music")== 0)
            _SoundOn = true;
        else
            _SoundOn = false;
	}
}
