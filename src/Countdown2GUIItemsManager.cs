/*
 * Shows one countdown step. Start plays countdown sound 1, and once the entry animation has
 * finished, Update waits just over half a second and then asks the screen manager to load the
 * CountDown1 screen.
 */
using UnityEngine;

public class Countdown2GUIItemsManager : GUIItemsManager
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
		SoundManager.Instance.CountDownSoundEvent(1);
	}

	public void OnSubScreenSelectedEvent ( GUIItem item )
	{
		if ( meState != eGUI_ITEMS_MANAGER_STATE.Settled ) { return; }
	}

	public override void OnSelectedEvent ( GUIItem item )
	{ 
		
		if ( meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null )
		{			
			if(item.name == "PlayBG")
			{	

			}
		}
	}

	public override void OnEntryAnimationCompleted()
	{	
		ItemImage._EndPos.x = 1.05f;
		// Arms the timer that Update polls. Update clears the flag right after LoadScreen, so the
		// next screen is requested only once.
		isTriger = true;
		startTime = Time.time;	
	}

	void Update()
	{
		if(isTriger)
		{
			if(Time.time - startTime > 0.5f )
			{
				_screenManager.LoadScreen("CountDown1");
				isTriger =false;
			}
		}
	}
}
