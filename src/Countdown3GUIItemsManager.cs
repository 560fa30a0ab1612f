/*
 * Shows the first countdown step. Start plays countdown sound 0, and after the entry animation
 * Update waits more than 0.5 seconds and then loads the CountDown2 screen.
 */
using UnityEngine;

public class Countdown3GUIItemsManager : GUIItemsManager
{
	private float startTime;
	private bool isTriger;

	public MenuItemExitAnim ItemImage;

	void Awake()
	{

	}

	void Start ()
	{
		
		Init ();	
		SoundManager.Instance.CountDownSoundEvent(0);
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
		ItemImage._EndPos.x = 1.05f;
		isTriger = true;
		startTime = Time.time;	
	}

	void Update()
	{
		if(isTriger)
		{
			if(Time.time - startTime > 0.5f )
			{
				// The flag is cleared in the same frame, so later Update calls do not request
				// CountDown2 again.
				_screenManager.LoadScreen("CountDown2");
				isTriger =false;
			}
		}
	}
}
