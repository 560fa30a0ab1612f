/*
 * Shows the help screen. The GoBack item and the device back button both load MainMenuScreen and
 * play the click sound.
 */
using UnityEngine;

public class HelpScreen : GUIItemsManager
{
	void Start ()
	{		
		Init ();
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
			Debug.Log("hai");
			if(item.name == "GoBack")
			{
				Debug.Log("hai");
				_screenManager.LoadScreen("MainMenuScreen");
				
				SoundManager.Instance.ButtonClickSoundEvent();
			}
		}
	}
	
	/// <summary>
	/// Acts the same as GoBack, without the settled-state check.
	/// </summary>
	public override void OnBackButton (string pString)
	{
		_screenManager.LoadScreen("MainMenuScreen");
		
		SoundManager.Instance.ButtonClickSoundEvent();
	}
}
