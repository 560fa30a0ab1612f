/*
 * Shows the arcade results. Start awards gold for the final score, picks one of three high-score
 * displays and counts one more game over. After the entry animation the code saves any new record,
 * asks for a rating every fifth game over, submits the score and shows an ad. A button press
 * stores "Retry" or "Home" in the screen manager's userdata, and OnExitAnimationCompleted reads
 * that value once the screen has left, fires the matching events and then clears it.
 */
using UnityEngine;

public class GameOverScreen : GUIItemsManager
{
	/// <summary>
	/// Set in Awake, so the instance whose Awake ran last is the one held here.
	/// </summary>
	public static GameOverScreen instance = null;
	void Awake()
	{
		instance= this;
	}

	public GUIText _GainedScoreValue;
	public GUIText _HighScoreValue;
	public GUIText _EarnedCoinValue;
	public GUIText _TotalGoldValue;
	public GUITexture  _HighScoreTexture;
	public GUIText _HighScoreNameText;
	public GUIText _HighScoreNameShadowText;
	public GUITexture  _HighScorebackTexture;
	public GUIText _RateUsText;
	public GUIText _FeedBackText;
	public GUIItemButton _RateUsButton;
	
	 void Start()
	{
		Init();

		InGameCoinManager.Instance.CalculateFinalGoldAwarded(ArcadeScoreHandler.instance._ArcadeScore, _TotalGoldValue,_EarnedCoinValue);
		_GainedScoreValue.text = ArcadeScoreHandler.instance._ArcadeScore.ToString();

		// Chooses among three cases. If score 120 beats high score 100, the record texture shows.
		// If there is no high score (0), both textures stay hidden. If there is a positive high
		// score, the "High Score :" label shows. A score equal to the high score falls through to
		// the later branches.
		if(ArcadeScoreHandler.instance._ArcadeScore > ArcadeScoreHandler.instance._ArcadeHighScore)
		{
			_HighScoreTexture.gameObject.SetActive(true);
			_HighScorebackTexture.gameObject.SetActive(false);
			_HighScoreNameText.text = string.Empty;
			_HighScoreNameShadowText.text= string.Empty;
		}
		else if(ArcadeScoreHandler.instance._ArcadeHighScore == 0)
		{	
			_HighScoreTexture.gameObject.SetActive(false);
			_HighScorebackTexture.gameObject.SetActive(false);
			_HighScoreNameText.text = string.Empty;
			_HighScoreNameShadowText.text= string.Empty;
		}
		else if(ArcadeScoreHandler.instance._ArcadeHighScore > 0)
		{
			_HighScorebackTexture.gameObject.SetActive(true);
			_HighScoreTexture.gameObject.SetActive(false);
			_HighScoreNameText.text = "High Score :";	
			_HighScoreNameShadowText.text = "High Score :";
		}

		// The disabled texture is cleared before the button is disabled, so the disabled rate-us
		// button has no texture for that state. Its texts are blanked as well.
		if(!MainGameManager.instance._RateUs)
		{
			_RateUsText.text = string.Empty;
			_FeedBackText.text = string.Empty;
			_RateUsButton._texDisabledState = null;
			_RateUsButton.setDisabled(true);
		}
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads , string.Empty ,null);
	
		// Adds one per game-over screen. OnEntryAnimationCompleted reads this count.
		MainGameManager.instance.UpadateGameOverCount(1);
	}
	
	public void OnSubScreenSelectedEvent ( GUIItem item )
	{
		if ( meState != eGUI_ITEMS_MANAGER_STATE.Settled ) { return; }
	}	
	
	public override void OnEntryAnimationCompleted()
	{
		// The same comparison as in Start. The new high score is stored in memory and on the
		// device only once the entry animation completes, so the display choice in Start still
		// sees the old value.
		if(ArcadeScoreHandler.instance._ArcadeScore > ArcadeScoreHandler.instance._ArcadeHighScore)
		{
			ArcadeScoreHandler.instance._ArcadeHighScore = ArcadeScoreHandler.instance._ArcadeScore;
			GameSaveManager.Instance.UpdateIntDataInDevice("ArcadeHighScore", ArcadeScoreHandler.instance._ArcadeHighScore ,false);
			_HighScoreValue.text = string.Empty;
			_HighScoreTexture.gameObject.SetActive(true);
		}
		else if(ArcadeScoreHandler.instance._ArcadeHighScore > 0)
		{
			_HighScoreValue.text = ArcadeScoreHandler.instance._ArcadeHighScore.ToString();
		}
		
		// When the count is 5 or more, a rating request is sent and 5 is subtracted. For example,
		// a count of 6 sends the request and leaves 1.
		if(MainGameManager.instance.GetGameOverCount() >= 5)
		{	
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication , " " , null);
			MainGameManager.instance.UpadateGameOverCount(-5);
		}

		// The score is sent with a "1_" prefix. A score of 350 is sent as "1_350".
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score , "1_"+ArcadeScoreHandler.instance._ArcadeScore , null);
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads , string.Empty ,null);
	}

	public override void OnExitAnimationCompleted()
	{
		// userdata was set by OnSelectedEvent or OnBackButton before the exit animation started.
		// Retry fires the game-over event before the game-start event, and userdata is cleared so
		// that the branch does not run again.
		if(_screenManager.userdata == "Retry")
		{
			EventManager.OnGameOverTrigger();
			EventManager.OnGameStartTrigger();
			MainGameManager.instance.checkbackbuttonforgameplayscreen = false;
			SoundManager.Instance.SetBGMusicAccordingToState(SoundManager.eBGSoundState.GamePlayState);
			_screenManager.userdata = string.Empty;
			if(!MainGameManager.instance._checkAdsStatus)
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads , string.Empty ,null);
			}
		}
		else if(_screenManager.userdata == "Home")
		{
			EventManager.OnGameOverTrigger();
			MainGameManager.instance.checkbackbuttonforgameplayscreen = false;
			_screenManager.userdata = string.Empty;		
		}
	}
	
	public override void OnSelectedEvent ( GUIItem item )
	{ 
		if ( meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null )
		{			
			if(item.name == "8_Retry")
			{
				// The ads flag picks which gameplay screen loads. _IsGameFromStarting makes
				// GamePlayScreen.Awake disable the pause button until the countdown re-enables it.
				if(!MainGameManager.instance._checkAdsStatus)
				{
					_screenManager.LoadScreen("GamePlayWithoutAds");
				}
				else
				{
					_screenManager.LoadScreen("GamePlayWithAds");
				}
				MainGameManager.instance._IsGameFromStarting = true;
				_screenManager.userdata = "Retry";

				SoundManager.Instance.ButtonClickSoundEvent();
			}
			else if(item.name == "8_Home")
			{
				_screenManager.LoadScreen("MainMenuScreen");
				_screenManager.userdata = "Home";

				SoundManager.Instance.ButtonClickSoundEvent();
			}
			else if(item.name == "MusicOn")
			{
				SoundManager.Instance.SetBGMusicAccordingToState(SoundManager.eBGSoundState.GUIState);
				SoundManager.Instance.ButtonClickSoundEvent();
			}
			else if(item.name == "MusicOff")
			{
				SoundManager.Instance.SetBGMusicAccordingToState(SoundManager.eBGSoundState.GUIState);
				SoundManager.Instance.ButtonClickSoundEvent();
			}
			else if(item.name == "9_RateUs")
			{	
				// InGameCoinManager.OnRateCompleted is passed as the callback for the rating
				// request.
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication , string.Empty  , new ExternalInterfaceHandler.ReceivedCallBack(InGameCoinManager.Instance.OnRateCompleted));

				SoundManager.Instance.ButtonClickSoundEvent();
			}
		}
	}

	/// <summary>
	/// The device back button behaves like the Home item. It marks userdata "Home" so that
	/// OnExitAnimationCompleted fires the game-over event.
	/// </summary>
	public override void OnBackButton (string pString)
	{
		_screenManager.LoadScreen("MainMenuScreen");
		_screenManager.userdata = "Home";

		SoundManager.Instance.ButtonClickSoundEvent();
	}
}
