/*
 * Shows the session-over notice. Start disables pause, resets the game-over flag and plays the
 * session-over sound. One second after the entry animation, in Arcade mode, it loads
 * GameOverScreen, marks userdata "Gameover" and destroys itself. OnExitAnimationCompleted then
 * switches the music to the GUI state.
 */
using UnityEngine;

public class TimeorLifeScreenGUIItemsManager : GUIItemsManager
{
	private float startTime;
	private bool isTriger;
	
	
	void Start ()
	{
		
		Init ();
		
		GamePlayScreen.Instance._PauseButton.setDisabled(true);
		MainGameManager.instance._CheckGameOver = false;
		SoundManager.Instance.SessionOverSoundEvent();
	}
	
	public void OnSubScreenSelectedEvent ( GUIItem item )
	{
		if ( meState != eGUI_ITEMS_MANAGER_STATE.Settled ) { return; }
	}

	public override void OnSelectedEvent ( GUIItem item )
	{ 
		
		if ( meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null )
		{			
			
		}
	}
	
	public override void OnEntryAnimationCompleted()
	{	
		isTriger = true;
		startTime = Time.time;
		
	}

	public override void OnExitAnimationCompleted()
	{			
		// "Gameover" is set in Update when GameOverScreen is requested. It is cleared here so that
		// the music change runs once.
		if(MainGameManager.instance._ScreenManager.userdata == "Gameover")
		{
			SoundManager.Instance.SetBGMusicAccordingToState(SoundManager.eBGSoundState.GUIState);
			MainGameManager.instance._ScreenManager.userdata = string.Empty;
		}
	}

	void Update()
	{
		if(isTriger)
		{
			if(Time.time - startTime > 1f )
			{
				// Only Arcade mode moves on. Other modes leave the flag set, so this check repeats
				// every frame.
				switch (MainGameManager.instance._eRunningMode)
				{
				case geGameMode.Arcade:
				{	
					MainGameManager.instance._ScreenManager.LoadScreen("GameOverScreen");
					MainGameManager.instance._ScreenManager.userdata = "Gameover";
					Destroy(this.gameObject);
					isTriger =false;
					break;
				}			
				default:
					break;
				}		
			}	
			else
			{	
				
			}
		}
	}
}
