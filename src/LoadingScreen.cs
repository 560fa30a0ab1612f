/*
 * Shows the loading screen. Once its entry animation completes, Update waits more than 5 seconds
 * and then loads MainMenuScreen once.
 */
using UnityEngine;

public class LoadingScreen : GUIItemsManager
{
	private float startTime;
	private bool isTriger;
	
	void Awake()
	{
		
	}
	
	void Start ()
	{		
		Init ();
		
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
		// Update reads this flag, and it is cleared after the load request so that the menu is
		// requested only once.
		isTriger = true;
		startTime = Time.time;
		
	}
	
	void Update()
	{
		if(isTriger)
		{
			if(Time.time - startTime > 5 )
			{
				_screenManager.LoadScreen("MainMenuScreen");
				isTriger =false;
			}
		}
	}
}
