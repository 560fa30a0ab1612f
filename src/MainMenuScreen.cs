/*
 * Runs the main menu. It requests a top banner in Awake, fills in the coin and high-score texts in
 * Start, and keeps the sound toggle disabled until the entry animation ends. Selecting items
 * routes to other screens or sends external requests. Any settled selection clears the one-time
 * full-screen ad flag.
 */
using UnityEngine;

public class MainMenuScreen : GUIItemsManager
{
	public GUIText _AvailableCoinsCountText;
	public GUIText _HighScoreText;
	public GameObject IOSLeaderBoard;
	public GameObject AndroidLeaderBoard;
	public GUIToggleButton soundbutton;

	void Awake()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads , string.Empty ,null);
	}

	void Start ()
	{		
		Init ();
		Debug.Log("Start:" + PlayerPrefs.GetInt("Music"));
		IOSLeaderBoard.SetActive(false);
		// The sound toggle stays disabled until OnEntryAnimationCompleted enables it again.
		soundbutton.SetDisabled(true);
		_AvailableCoinsCountText.text = InGameCoinManager.Instance._AvailableCoinsCount.ToString();	
		_HighScoreText.text = ArcadeScoreHandler.instance._ArcadeHighScore.ToString();
	}

	public override void OnEntryAnimationCompleted()
	{
		soundbutton.SetDisabled(false);
		// A full-screen ad is requested only while this flag is true. OnSelectedEvent clears it.
		if(MainGameManager.instance._CheckFullScreenAddOneTime)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads , string.Empty ,null);
		}

	}
	
	public void OnSubScreenSelectedEvent ( GUIItem item )
	{
		if ( meState != eGUI_ITEMS_MANAGER_STATE.Settled ) { return; }
	}
	
	public override void OnExitAnimationCompleted()
	{
	
	}
	
	public override void OnSelectedEvent ( GUIItem item )
	{ 
		if ( meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null )
		{			
			if(item.name == "3_ArcadePlay")
			{
				_screenManager.LoadScreen("ArcadeStoreScreen");
				
				// The mode set here is the value that RoundUp and TimeorLife switch on. Only the
				// Arcade case does anything there.
				MainGameManager.instance._eRunningMode= geGameMode.Arcade;
				
				SoundManager.Instance.ButtonClickSoundEvent();
			}
			else if(item.name == "5_AddCoin")
			{
				_screenManager.LoadScreen("MoreCoinsScreen");
				// Records where MoreCoinsScreen should return when GoBack or the back button is
				// used.
				MainGameManager.instance._ScreenBeforeMoreCoins = "MainMenuScreen";
				
				SoundManager.Instance.ButtonClickSoundEvent();
			}
			else if(item.name == "7_Settings")
			{
				
				_screenManager.LoadScreen("SettingScreen");
				SoundManager.Instance.ButtonClickSoundEvent();
				
			}
			else if(item.name == "MusicOn")
			{
				Debug.Log(PlayerPrefs.GetInt("Music"));
				SoundManager.Instance.ButtonClickSoundEvent();
					SoundManager.Instance.SetBGMusicAccordingToState(SoundManager.eBGSoundState.GUIState);
			}
			else if(item.name == "MusicOff")
			{
				Debug.Log(PlayerPrefs.GetInt("Music"));
				SoundManager.Instance.ButtonClickSoundEvent();
					SoundManager.Instance.SetBGMusicAccordingToState(SoundManager.eBGSoundState.GUIState);
			}
			else if(item.name == "6_GameCenter")
			{
				SoundManager.Instance.ButtonClickSoundEvent();
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score , string.Empty , null);
		
			}
			else if(item.name == "6_LeaderBoard")
			{
				SoundManager.Instance.ButtonClickSoundEvent();
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score , string.Empty , null);
			}
			else if(item.name == "7_Info")
			{
				_screenManager.LoadScreen("HelpScreen");
				SoundManager.Instance.ButtonClickSoundEvent();
			}
			// This runs after every settled selection, including unmatched item names, so the ad
			// flag is cleared by any press.
			MainGameManager.instance._CheckFullScreenAddOneTime = false;
		}
	}

	public override void OnBackButton (string pString)
	{
		// Back on the main menu sends an application-quit request.
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit , string.Empty ,null);
	}
}
