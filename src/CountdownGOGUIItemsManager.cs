/*
 * Runs the last countdown step. After the entry animation, Update waits more than 0.4 seconds,
 * fires the gameplay-start event, re-enables the back-button check and the gameplay pause button,
 * and then destroys this screen's GameObject.
 */
using UnityEngine;

public class CountdownGOGUIItemsManager : GUIItemsManager
{
	private float startTime;
	private bool isTriger;

	private MainGameManager maingamemanager; 

	void Awake()
	{

	}
	void Start ()
	{
		
		Init ();
		SoundManager.Instance.CountDownSoundEvent(3);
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

	void Update()
	{
		if(isTriger)
		{
			if(Time.time - startTime > 0.4f )
			{
				EventManager.OnStartGamePlayTrigger();
				MainGameManager.instance.checkbackbuttonforgameplayscreen=true;
				GamePlayScreen.Instance._PauseButton.setDisabled(false);
				// Unity defers Destroy to the end of the frame, so the flag reset below still
				// runs.
				Destroy(this.gameObject);
				isTriger =false;
			}
		}
	}
}
