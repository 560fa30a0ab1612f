/*
 * Drives the gameplay HUD. Awake registers the static Instance, which other screens use to toggle
 * the pause button. While the game is started, Update copies the score, timer and multiplier into
 * the texts every frame. The pause item, and the back button when MainGameManager allows it, fire
 * the pause event, load PauseScreen and mark userdata "Pause" for OnExitAnimationCompleted.
 */
using UnityEngine;

public class GamePlayScreen : GUIItemsManager
{

	public static GamePlayScreen Instance = null;

	public GUIText _ScoreValue;
	public GUIText _TimerValue;
	public GUIText _MultiplierValue;
	public GUIItemButton _PauseButton;
		
	private Vector3 tempvector;

	void Awake()
	{
		Instance = this;
		// On a fresh start the pause button stays disabled with no disabled texture, until
		// CountdownGOGUIItemsManager enables it.
		if(MainGameManager.instance._IsGameFromStarting)
		{
			_PauseButton._texDisabledState = null;
			_PauseButton.setDisabled(true);
		}
	}


	void Start()
	{	
		Init();
	}
	
	void Update()
	{
		
		if(MainGameManager.instance._isGameStarted)
		{
			_ScoreValue.text = ArcadeScoreHandler.instance._ArcadeScore.ToString();
			// "f0" rounds to whole numbers, so 12.6 seconds shows as "13".
			_TimerValue.text = TimeManaging.instance._Countdown.ToString("f0");
			_MultiplierValue.text = "x"+ArcadeScoreHandler.instance._DefaultMultiplier.ToString();
		}

		checkUserButtonInput();	
	}
	public override void OnExitAnimationCompleted()
	{	
		// Only an exit caused by pausing switches the music to the GUI state and clears userdata.
		if(_screenManager.userdata == "Pause")
		{
			SoundManager.Instance.SetBGMusicAccordingToState(SoundManager.eBGSoundState.GUIState);
			_screenManager.userdata = string.Empty;
		}
	}
	
	public override void OnEntryAnimationCompleted()
	{
	}

	public void OnSubScreenSelectedEvent ( GUIItem item )
	{
		if ( meState != eGUI_ITEMS_MANAGER_STATE.Settled ) { return; }
	}
	
	public override void OnSelectedEvent ( GUIItem item )
	{ 
		if ( meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null )
		{			
			if(item.name == "2_Pause")
			{	
				EventManager.OnPauseTrigger();

				SoundManager.Instance.ButtonClickSoundEvent();
				
				_screenManager.LoadScreen("PauseScreen");
				_screenManager.userdata = "Pause";

				_ScoreValue.text = string.Empty;
				_TimerValue.text = string.Empty;
				_MultiplierValue.text = string.Empty;
			}
		}
	}
	public override void OnBackButton (string pString)
	{
		// The flag is set true by the final countdown step and set false by GameOverScreen, so the
		// back button pauses only during live play.
		if(MainGameManager.instance.checkbackbuttonforgameplayscreen)
		{
			Debug.Log("Entering");
			EventManager.OnPauseTrigger();

			
			SoundManager.Instance.ButtonClickSoundEvent();
			
			_screenManager.LoadScreen("PauseScreen");
			_screenManager.userdata = "Pause";

			_ScoreValue.text = string.Empty;
			_TimerValue.text = string.Empty;
			_MultiplierValue.text = string.Empty;
		}
	}
}
