/*
 * Shows a short popup. Start picks one random texture and plays the popup sound, and the popup
 * destroys itself just over half a second after its entry animation ends.
 */
using UnityEngine;

public class PopupsScreenGUIItemsManager : GUIItemsManager
{
	public Texture2D[] PopupsTexture;
	public GUITexture PopupTextureObj;
	private float startTime;
	private bool isTriger;
	
	void Start ()
	{		
		Init ();	
		// The integer Random.Range excludes its upper bound, so with 4 textures the index is 0 to
		// 3. An empty array leaves no valid index.
		PopupTextureObj.texture = PopupsTexture[Random.Range(0,PopupsTexture.Length)];
		
		SoundManager.Instance.PopUpsSoundEvent();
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
			if(Time.time - startTime > 0.5f )
			{
				Destroy(this.gameObject);
				isTriger =false;
			}
		}
	}
}
