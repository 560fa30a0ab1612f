/*
 * Moves the arcade camera rig and advances levels. On game start it asks ArcadeLevelManager for a
 * random position in the level. Update then glides the rig there while it keeps facing
 * ClassicTarget. On arrival it creates balls and, at the start of a game, shows CountDown3. While
 * _CheckGameOver is set, it checks each frame whether the score has reached the current level's
 * target. If so, it pauses, shows RoundUp, clears the balls and raises the next target. It also
 * rewrites combo slot 4 by level band.
 */
using UnityEngine;

[System.Serializable]
public class RandomSpawn : MonoBehaviour {


	public static RandomSpawn instance = null;
	[HideInInspector]
	public GameObject _Target;
	[HideInInspector]
	public Vector3 _Targetposition;
	[HideInInspector]
	public bool _Movecam;
	public bool _CheckTarget;
	Vector3 mvrandomtarget;
	public string _LevelName = "Level 2";
	public int _CurrentRunningLevelValue;
	[HideInInspector]
	public int _TargetScoreChanger;
	[HideInInspector]
	public int _LevelCounter;
	[HideInInspector]
	public int _LevelCounterCheckIndex;
	[HideInInspector]
	public int _scoreIndexValue;
	[HideInInspector]
	public float _CameraMovingSpeed;

	/// <summary>
	/// Start and game-over handlers live for the whole object; the pause and resume handlers are
	/// added only between OnGameStart and OnGameOver.
	/// </summary>
	void Awake()
	{
		instance = this;
		EventManager.OnGameStart += OnGameStart;
		EventManager.OnGameOver += OnGameOver;
	}

	void Start () 
	{

	}

	void FindObjects()
	{
		_Target = GameObject.Find ("ClassicTarget");
		transform.position = mvrandomtarget;
		// The look point takes this object's own height, so the rotation is yaw only and the view
		// stays level.
		Quaternion targetRotation = Quaternion.LookRotation(new Vector3(_Target.transform.position.x,transform.position.y,_Target.transform.position.z) - transform.position);
		transform.rotation = targetRotation;
	}

	public void GetCamPosition()
	{
		ArcadeLevelManager.instance.GetRandomPositionsFromZone (_LevelName);
		_Targetposition = ArcadeLevelManager.instance._CurrentRandomFlickPosition;

	}

	void Update () 
	{
		if(_Movecam)
		{

			// MoveTowards never overshoots; at speed 3 and 60 frames per second, the rig moves
			// 0.05 units per frame.
			transform.position = Vector3.MoveTowards (transform.position,_Targetposition,_CameraMovingSpeed * Time.deltaTime);
			
			Quaternion targetRotation = Quaternion.LookRotation(new Vector3(_Target.transform.position.x,transform.position.y,_Target.transform.position.z) - transform.position);
			transform.rotation = targetRotation;

			float CheckTargetDistance = Vector3.Distance(transform.position,_Targetposition);
			// This is the 0.03 arrival tolerance. Clearing _Movecam makes the arrival steps run
			// once per move.
			if(CheckTargetDistance < 0.03f)
			{
				MainGameManager.instance.GenerateBasketBalls(true);
				FlickItemHandler.instance._Checklife = true;
				// _IsGameFromStarting limits CountDown3 to the first arrival of a game and is
				// cleared so later moves skip it.
				if( MainGameManager.instance._IsGameFromStarting)
				{
					MainGameManager.instance._OtherPopupsScreenManager.LoadScreen("CountDown3");
					MainGameManager.instance._IsGameFromStarting = false;
				}
				_Movecam = false;
			}
		}
		if(MainGameManager.instance._CheckGameOver)
		{
			ChangeLevelWithTargetScoreOfEachLevels();
		}
	}

	public void ChangeLevelWithTargetScoreOfEachLevels()
	{

		// This guards the _Levels index used below.
		if(_CurrentRunningLevelValue < ArcadeLevelManager.instance._Levels.Length)
		{
			// _CheckTarget is cleared at the end of this block, so a reached target triggers one
			// round-up until OnGameStart sets the flag again.
			if(ArcadeScoreHandler.instance._ArcadeScore >= ArcadeLevelManager.instance._Levels[_CurrentRunningLevelValue]._TargetScore && _CheckTarget)
			{
				ArcadeLevelManager.instance._CurrentZone.Clear();
				ArcadeLevelManager.instance._CurrentFlickPosition.Clear();
				_Movecam = false;

				// Order matters: the step is raised first so the new target uses it. _LevelCounter
				// goes up afterwards, so the step check sees the count from before this round.
				CalculateNextTargetScore();

				CalculateScoreWithScoreIndexer();

				_LevelCounter++;


				//---------Pausing the game 
				if(TimeManaging.instance != null)
				{
					TimeManaging.instance.PauseTime();

				}
				FlickHandler.instance._PowerBarCamera.enabled = false;
				Debug.Log("Following here");
				//----printing the score of and showing level 
				MainGameManager.instance._OtherPopupsScreenManager.LoadScreen("RoundUp");
				Debug.Log("Following here2");
				if(MainGameManager.instance._GeneratedBalls.Count > 0 )
				{
					FlickHandler.instance.enabled = false;
					foreach(GameObject sgGeneratedItem in MainGameManager.instance._GeneratedBalls)
					{
						if(sgGeneratedItem != null)
						{
							sgGeneratedItem.GetComponent<FlickItemHandler>().DestroyBall();
							Destroy(sgGeneratedItem);
						}
					}
				}

				_CheckTarget = false;
			}

			// Sets the bonus for combo slot 4: levels 0 to 3 give +10, 4 to 6 give +20, and 7 and
			// above give +30. _AvailableCombos needs at least five entries. This runs every frame
			// whether or not a target was reached.
			if(_CurrentRunningLevelValue < 4)
			{
				ArcadeLevelManager.instance._AvailableCombos[4]._ComboType = "+10";
				ArcadeLevelManager.instance._AvailableCombos[4]._Luckycombotype = geLuckyCombosType.BonusScore;
				ArcadeLevelManager.instance._AvailableCombos[4]._Multiplierbonus = 0;
				ArcadeLevelManager.instance._AvailableCombos[4]._Scorebonus = 10;
				ArcadeLevelManager.instance._AvailableCombos[4]._Timebonus = 0;
				ArcadeLevelManager.instance._AvailableCombos[4]._Timer = 5;
				
			}
				else if(_CurrentRunningLevelValue < 7 && _CurrentRunningLevelValue > 3)
			{
				ArcadeLevelManager.instance._AvailableCombos[4]._ComboType = "+20";
				ArcadeLevelManager.instance._AvailableCombos[4]._Luckycombotype = geLuckyCombosType.BonusScore;
				ArcadeLevelManager.instance._AvailableCombos[4]._Multiplierbonus = 0;
				ArcadeLevelManager.instance._AvailableCombos[4]._Scorebonus = 20;
				ArcadeLevelManager.instance._AvailableCombos[4]._Timebonus = 0;
				ArcadeLevelManager.instance._AvailableCombos[4]._Timer = 5;

			}
				else if(_CurrentRunningLevelValue > 6)
			{
				ArcadeLevelManager.instance._AvailableCombos[4]._ComboType = "+30";
				ArcadeLevelManager.instance._AvailableCombos[4]._Luckycombotype = geLuckyCombosType.BonusScore;
				ArcadeLevelManager.instance._AvailableCombos[4]._Multiplierbonus = 0;
				ArcadeLevelManager.instance._AvailableCombos[4]._Scorebonus = 30;
				ArcadeLevelManager.instance._AvailableCombos[4]._Timebonus = 0;
				ArcadeLevelManager.instance._AvailableCombos[4]._Timer = 5;
				
			}
		}
	}

	//--------check and incrementing index which indexing the targetscore and levelcounter index-----
	public void CalculateNextTargetScore()
	{
		// With the OnGameStart values (counter 1, check index 5), this fires when _LevelCounter is
		// 5, 10, 15 and so on. For example, at 5 the index goes from 1 to 2, the changer from 20
		// to 40, and the next check moves to 10.
		if(_LevelCounter == _LevelCounterCheckIndex)
		{
			Debug.Log("EnteringHere");
		_scoreIndexValue = _scoreIndexValue + 1;
			_TargetScoreChanger = _TargetScoreChanger + 20;
			_LevelCounterCheckIndex = _LevelCounterCheckIndex + 5;
		}
	}

	//--------Calculating the target score according to the scoreindex and target score changer----
	public void CalculateScoreWithScoreIndexer()
	{
		// The next target is the current target plus changer times index. For example, 100 with a
		// changer of 20 and an index of 1 gives 120; after the first step (40, 2) the raise is 80.
		// On the last level the write wraps to index 0.
		if(_CurrentRunningLevelValue < ArcadeLevelManager.instance._Levels.Length - 1)
		{
			ArcadeLevelManager.instance._Levels[_CurrentRunningLevelValue + 1 ]._TargetScore = ArcadeLevelManager.instance._Levels[_CurrentRunningLevelValue]._TargetScore + (_TargetScoreChanger * _scoreIndexValue);
		}
		else
		{
			ArcadeLevelManager.instance._Levels[_CurrentRunningLevelValue - (ArcadeLevelManager.instance._Levels.Length - 1)]._TargetScore = ArcadeLevelManager.instance._Levels[_CurrentRunningLevelValue]._TargetScore + (_TargetScoreChanger * _scoreIndexValue);
		}
	}

	//--------these are events handlings-------

	void OnGameStart()
	{
		// Resets all progression values for a new game. GetCamPosition must run before _Movecam is
		// acted on, and FindObjects sets _Target, which Update needs.
		_CameraMovingSpeed = 3;
		_Movecam = true;
		_CheckTarget = true;
		this.enabled = true;
		_LevelName = "Level 1";
		_TargetScoreChanger = 20;
		_scoreIndexValue = 1;
		_LevelCounter = 1;
		_LevelCounterCheckIndex  = 5;

		// Calling this twice without OnGameOver in between adds these handlers twice.
		EventManager.OnPause += OnPause;
		EventManager.OnResume += OnResume;
		GetCamPosition ();
		FindObjects ();
		_CurrentRunningLevelValue = 0; // Levels
		// Setting _CheckGameOver turns on the per-frame level checks in Update.
		MainGameManager.instance._CheckGameOver = true;
	}

	void OnPause()
	{
		// Disabling stops Update, which freezes both the camera move and the level checks.
		this.enabled = false;
	}
	
	void OnResume()
	{
		this.enabled = true;
	}

	void OnGameOver()
	{
		_Movecam = false;
		_CheckTarget = false;
		// Zones and flick positions are cleared so the next game starts from empty lists.
		ArcadeLevelManager.instance._CurrentZone.Clear();
		ArcadeLevelManager.instance._CurrentFlickPosition.Clear();
		EventManager.OnPause -= OnPause;
		EventManager.OnResume -= OnResume;
	}

	void OnDestroy()
	{
		EventManager.OnGameStart -= OnGameStart;
		EventManager.OnGameOver -= OnGameOver;
	}

}
