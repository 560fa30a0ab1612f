/*
 * Shows a short-lived "+score" text for a normal hit. Awake sets the text and places it at the
 * point recorded by SubScreenTextGenerators. The text's entry animation ends at the score
 * display's position, and when that animation finishes the normal score value is added to the
 * arcade score and this object is destroyed.
 */
using UnityEngine;

public class NormalScoreItemManager : GUIItemsManager
{

	public UnityEngine.GUIText _NormalScoreText;
	


	void Awake()
	{
		SetStartAndEndPosition ();
	}

	// Use this for initialization
	void Start () {
		Init ();



	}

	public void OnSubScreenSelectedEvent(GUIItem item)
	{
		
		// Selection is ignored until the manager has settled.
		if ( meState != eGUI_ITEMS_MANAGER_STATE.Settled )
		{
			return;
		}
		

	}
	
	public override void OnEntryAnimationCompleted ()
	{
		// The score is credited only when the entry animation ends, so the total changes as the
		// text reaches the score display.
		ArcadeScoreHandler.instance._ArcadeScore += ArcadeScoreHandler.instance._NormalScoreValue;
		
		Destroy(this.gameObject);
	}

	public override void OnExitAnimationCompleted ()
	{
		
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		
		if ( meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null )
		{


		}

	}

	//this contains positions to be set from subscreen manager to sub screen
	void SetStartAndEndPosition()
	{
		if(GamePlayScreen.Instance != null)
		{
			_NormalScoreText.text           = "+" + ArcadeScoreHandler.instance._NormalScoreValue.ToString();
			
			_NormalScoreText.transform.position   
				= SubScreenTextGenerators.Instance._NormalScoreGenerationPoint;
			
			_NormalScoreText.GetComponent<MenuItemExitAnim>()._EndPos 
				= SubScreenTextGenerators.Instance._NormalScoreGenerationPoint;
			
			_NormalScoreText.GetComponent<MenuItemEntryAnim>()._EndPos 
				= new Vector3(
					GamePlayScreen.Instance._ScoreValue.GetComponent<MenuItemEntryAnim>()._EndPos.x,
					GamePlayScreen.Instance._ScoreValue.GetComponent<MenuItemEntryAnim>()._EndPos.y,0);
		}

	}
}
