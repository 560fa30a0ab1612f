/*
 * Picks shot positions for arcade levels and copies a randomly selected combo into the current
 * combo values, then spawns the combo object. For each shot, a flick position is drawn from one of
 * the matched level's zones. Its score value goes to ArcadeScoreHandler and its per-device angles
 * go to FlickHandler. A flag set at gameplay start and cleared by pause and game over lets Update
 * run the inherited timed combo generation. Pause, resume and game over reach the live combo
 * object by a scene search for its clone name and forward the call to its CombosManager.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class LevelsComponents
{
	public string			_LevelName;
	public int				_TargetScore;
	public List<ZoneHandler> _Zones;
	public float 			_CameraMovingSpeed;
}

public class ArcadeLevelManager : LevelManager 
{
	public LevelsComponents[] _Levels;
	[HideInInspector]
	public List<ZoneHandler> _CurrentZone;
	[HideInInspector]
	public Vector3 _CurrentRandomFlickPosition;
	[HideInInspector]
	public List<gcFlickPositionsWithAngle> _CurrentFlickPosition = new List<gcFlickPositionsWithAngle>();
	
	/// <summary>
	/// While true, Update calls the inherited timed combo generator every frame.
	/// </summary>
	bool mbiscombocheck;
	public static ArcadeLevelManager instance = null;
	void Awake()
	{
		EventManager.OnGameStart += new EventManager.GameEvent(OnGameStart);
		instance = this;
	}

	void Start()
	{

	}
	void Update()
	{
		if(mbiscombocheck)
		{
			GenerateCombosWithTimeInterval();
		}
	}

	public override void GenerateCombos()
	{
		// _Selectrandomcombo is an inherited index that must lie within _AvailableCombos; every
		// current combo value is read from that one entry.
		_CurrentCombosText = _AvailableCombos[_Selectrandomcombo]._ComboType;
		_CurrentcombotimerValue = _AvailableCombos[_Selectrandomcombo]._Timer;
		_Currentcomboscorevalue = _AvailableCombos[_Selectrandomcombo]._Scorebonus;
		_Currentcombomultipliervalue = _AvailableCombos[_Selectrandomcombo]._Multiplierbonus;
		_CurrentComboTimeBonusvalue = _AvailableCombos[_Selectrandomcombo]._Timebonus;
		ArcadeScoreHandler.instance._Luckycombotype = _AvailableCombos[_Selectrandomcombo]._Luckycombotype;
		_IsComboGenerated = true;
		Instantiate(_ComboObject);
	}

	public void GetRandomPositionsFromZone(string psZoneName)
	{

		// Every level whose name matches runs the whole draw, so two levels with the same name
		// would draw and remove two positions in one call.
		foreach(LevelsComponents litems in _Levels)
		{
			if(litems._LevelName == psZoneName)
			{
				int liCount = _CurrentZone.Count;
				if(liCount <= 0)
				{				
					for(int i = 0; i<litems._Zones.Count; i++)
					{
						_CurrentZone.Add(litems._Zones[i]);
					}

					liCount = _CurrentZone.Count;
				}
				
				// A zone is picked on every call, but its positions are copied only when the
				// position list is empty. Example: a zone with four positions serves four calls,
				// then the fifth call refills the list from a freshly picked zone.
				int liRandom = Random.Range(0, liCount);
				int liFlickPositionCount = _CurrentFlickPosition.Count;
				if(liFlickPositionCount <= 0)
				{
					for(int i = 0; i <_CurrentZone[liRandom]._FlickPositionsWithAngle.Length ; i++)
					{
						_CurrentFlickPosition.Add(_CurrentZone[liRandom]._FlickPositionsWithAngle[i]);
					}
					
					liFlickPositionCount = _CurrentFlickPosition.Count;
				}
				int liRandompositionInList = Random.Range(0, liFlickPositionCount);
				_CurrentRandomFlickPosition = _CurrentFlickPosition[liRandompositionInList]._ZoneFlickPositions;
				ArcadeScoreHandler.instance._CurrentScoreInEachShot = _CurrentFlickPosition[liRandompositionInList]._DefaultScoreValue;
				// The iPhone flag is checked first, then iPad HD; if neither is set, the default
				// angle pair is used.
				if(MainGameManager.instance._CheckifIphone)
				{
					FlickHandler.instance._Throwangle =  _CurrentFlickPosition[liRandompositionInList]._ThrowangleforIphone;
					FlickHandler.instance._Projectileangle = _CurrentFlickPosition[liRandompositionInList]._ProjectileangleforIphone;
				}
				else if(MainGameManager.instance._CheckifIpadHD)
				{
					FlickHandler.instance._Throwangle = _CurrentFlickPosition[liRandompositionInList]._ThrowangleforIpadHD;
					FlickHandler.instance._Projectileangle = _CurrentFlickPosition[liRandompositionInList]._ProjectileangleforIpadHD;
				}
				else
				{
					FlickHandler.instance._Throwangle = _CurrentFlickPosition[liRandompositionInList]._Throwangle;
					FlickHandler.instance._Projectileangle = _CurrentFlickPosition[liRandompositionInList]._Projectileangle;
				}
				// Removing the drawn entry means a position repeats only after the list has been
				// used up and refilled.
				_CurrentFlickPosition.RemoveAt(liRandompositionInList); 
			}
		}	
	}

	void OnGameStart()
	{
		// Gameplay handlers are added only once the game starts and removed again at game over.
		EventManager.OnStartGamePlay += new EventManager.GameEvent(OnStartGamePlay);
		EventManager.OnPause += new EventManager.GameEvent(OnPause);
		EventManager.OnResume += new EventManager.GameEvent(OnResume);
		EventManager.OnGameOver += new EventManager.GameEvent(OnGameOver);
		enabled = true;
	}
	
	void OnStartGamePlay()
	{
		// Clears the inherited combo clock and flags so timed generation starts fresh for this
		// round.
		_Currenttime = 0;
		_IsCombos = false;
		_Isgenerate = true;
		mbiscombocheck = true;
	}

	void OnPause()
	{
		mbiscombocheck = false;
		if(GameObject.Find("Combos Text(Clone)") != null)
		{
			GameObject.Find("Combos Text(Clone)").GetComponent<CombosManager>().OnPause();
		}
		// Disabling the component also stops Update until resume enables it.
		enabled = false ;
	}
	
	void OnResume()
	{
		mbiscombocheck = true;
		if(GameObject.Find("Combos Text(Clone)") != null)
		{
			GameObject.Find("Combos Text(Clone)").GetComponent<CombosManager>().OnResume();
		}
		enabled = true ;
	}
	
	void OnGameOver()
	{
		mbiscombocheck = false;
		if(GameObject.Find("Combos Text(Clone)") != null)
		{
			GameObject.Find("Combos Text(Clone)").GetComponent<CombosManager>().OnGameOver();
		}

		EventManager.OnStartGamePlay -= new EventManager.GameEvent(OnStartGamePlay);
		EventManager.OnPause -= new EventManager.GameEvent(OnPause);
		EventManager.OnResume -= new EventManager.GameEvent(OnResume);
		EventManager.OnGameOver -= new EventManager.GameEvent(OnGameOver);
	}

	void OnDestroy()
	{
		EventManager.OnGameStart -= new EventManager.GameEvent(OnGameStart);
	}

}
