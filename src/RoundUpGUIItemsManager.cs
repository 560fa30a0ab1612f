/*
 * Handles the transition between rounds. Start advances to the next level, or wraps to the first,
 * clears every spawned ball and disables the pause button. After the entry animation it adds 5 to
 * the time count and shows the score each frame. After more than 2 seconds in Arcade mode it
 * resumes time, targets a new random position and re-enables flicking and pause, then destroys
 * itself.
 */
using UnityEngine;

public class RoundUpGUIItemsManager : GUIItemsManager
{
	private float startTime;
	private bool isTriger;
	public GUIText _CurrentScoreValue;

	
	void Start ()
	{
		
		Init ();
		
		// With 10 levels, level index 3 becomes 4 and is named "Level 5". At the last index 9, the
		// else branch sets 9 - 9 = 0 and the name "Level 1".
		if(RandomSpawn.instance._CurrentRunningLevelValue < ArcadeLevelManager.instance._Levels.Length - 1)
		{
			RandomSpawn.instance._CurrentRunningLevelValue++;
			
			RandomSpawn.instance._LevelName = "Level "+ (RandomSpawn.instance._CurrentRunningLevelValue +1);
			RandomSpawn.instance._CameraMovingSpeed = ArcadeLevelManager.instance._Levels[RandomSpawn.instance._CurrentRunningLevelValue]._CameraMovingSpeed;
		}
		else
		{			
			RandomSpawn.instance._CurrentRunningLevelValue = RandomSpawn.instance._CurrentRunningLevelValue-(ArcadeLevelManager.instance._Levels.Length - 1);
			RandomSpawn.instance._LevelName = "Level "+ (RandomSpawn.instance._CurrentRunningLevelValue +1);
			RandomSpawn.instance._CameraMovingSpeed = ArcadeLevelManager.instance._Levels[RandomSpawn.instance._CurrentRunningLevelValue]._CameraMovingSpeed;
			
			Debug.Log("Cactching else");
		}
		
		// Flicking is disabled before the balls are destroyed, and the list is cleared afterwards.
		// Null entries are skipped.
		if(MainGameManager.instance._GeneratedBalls.Count > 0)
		{
			FlickHandler.instance.enabled = false;
			foreach ( GameObject lBallToDestroy in MainGameManager.instance._GeneratedBalls)
			{
				if( lBallToDestroy != null)
				{
					// Each ball's handler runs DestroyBall before its GameObject is destroyed.
					lBallToDestroy.GetComponent<FlickItemHandler>().DestroyBall();
					Destroy( lBallToDestroy );
				}
			}
			MainGameManager.instance._GeneratedBalls.Clear();
		}
		// The pause button stays disabled during the round-up until the Arcade branch in Update
		// enables it again.
		GamePlayScreen.Instance._PauseButton.setDisabled(true);
	}
	
	public void OnSubScreenSelectedEvent( GUIItem item )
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
		TimeManaging.instance._Count += 5f;
		isTriger = true;
		startTime = Time.time;	
		
	}
	
	void Update()
	{
		if(isTriger )
		{
			// The score text is refreshed every frame while the timer is armed.
			_CurrentScoreValue.text= ArcadeScoreHandler.instance._ArcadeScore.ToString();
			if(Time.time - startTime > 2f )
			{
				// Only Arcade mode finishes the round-up. In other modes the flag stays set and
				// this check repeats every frame.
				switch (MainGameManager.instance._eRunningMode)
				{
						case geGameMode.Arcade:
						{			
						TimeManaging.instance.ResumeTime();
						RandomSpawn.instance._Movecam=true;
							
						RandomSpawn.instance._CheckTarget= true;
						
						Debug.Log(RandomSpawn.instance._LevelName);
							
						// The new target comes from the zone named by _LevelName, which Start set,
						// for example "Level 5".
						ArcadeLevelManager.instance.GetRandomPositionsFromZone(RandomSpawn.instance._LevelName);
						RandomSpawn.instance._Targetposition = ArcadeLevelManager.instance._CurrentRandomFlickPosition;
							
						GamePlayScreen.Instance._PauseButton.setDisabled(false);
						FlickHandler.instance.enabled = true;
							
						// The power-bar camera is switched on or off to match _ShowPowerBar.
						if(MainGameManager.instance._ShowPowerBar)
						{
							FlickHandler.instance._PowerBarCamera.enabled = true;
						}
						else
						{
							FlickHandler.instance._PowerBarCamera.enabled = false;
						}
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
	public override void OnExitAnimationCompleted()
	{
		
	}
}
