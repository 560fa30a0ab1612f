using UnityEngine;

public class Countdown1GUIItemsManager : GUIItemsManager
{
	public MenuItemExitAnim ItemImage;
	private float startTime;
	private bool isTriger = false;

	void Awake()
	{

	}
	// Use this for initialization
	void Start () 
	{
		Init ();
		// Plays sound event 2 when this countdown screen starts.
		SoundManager.Instance.CountDownSoundEvent(2);
	}

	public void OnSubScreenSelectedEvent( GUIItem item )
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.Settled) return;
	}

	public override void OnSelectedEvent( GUIItem item )
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
			if (_screenManager != null)
		{
			if(item.name == "PlayBG")
			{
			}
		}
	}

	//-----When ease out function is applied to a gameobject in the prefabs ,ease out function triggers this function to change scene after countdown mark appears-----
	public override void OnEntryAnimationCompleted()
	{
		// Sets where the exit animation ends before the next screen is timed.
		ItemImage._EndPos.x = 1.05f;
		isTriger = true;
		startTime = Time.time;
	}
//----Timer for changing the   countdown mark-----
	void Update()
	{
		// Loads the GO screen half a second after the entry animation ends, once only since
		// isTriger is cleared.
		if(isTriger && Time.time - startTime > 0.5)
		{
			_screenManager.LoadScreen("CountDownGO");
			isTriger = false;
		}
	}

}
