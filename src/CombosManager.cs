/*
 * Shows the current combo's text and counts down its timer. When time runs out it clears the lucky
 * combo type, lets ArcadeLevelManager generate the next combo and destroys itself. Ondestroy ends
 * the combo early with the same resets.
 */
using UnityEngine;

public class CombosManager : MonoBehaviour 
{
	public float _Countdown;

	public float _Timer;

	public float _Count;

	public float _Countdowntime;
	
	public float _Elaspsedtime;

	public TextMesh _CombosTextMesh;

	public static CombosManager instance = null;
	void Awake()
	{
		instance = this;
	}
	void Start()
	{
		_Timer = Time.time;
		_CombosTextMesh.text = ArcadeLevelManager.instance._CurrentCombosText;
		_Countdown = ArcadeLevelManager.instance._CurrentcombotimerValue;
		_Count = ArcadeLevelManager.instance._CurrentcombotimerValue;
	}

	void Update()
	{
		_Countdowntime = Time.time - _Timer;

		// Remaining time is the combo timer minus the time since start; for example, a 5-second
		// combo started at t=2 expires on the first frame after t=7.
		_Countdown = _Count - _Countdowntime;

		if(_Countdown < 0)
		{
			ArcadeScoreHandler.instance._Luckycombotype = geLuckyCombosType.None;
			
			ArcadeLevelManager.instance._Currenttime = 0;
			ArcadeLevelManager.instance._Isgenerate = true;
			ArcadeLevelManager.instance._IsComboGenerated = false;
			
			EventManager.OnPause -= new EventManager.GameEvent(OnPause);
			EventManager.OnResume -= new EventManager.GameEvent(OnResume);
			EventManager.OnGameOver -= new EventManager.GameEvent(OnGameOver);
			
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Called when a ball enters a trigger; ends the combo with the same resets as expiry.
	/// </summary>
	public void Ondestroy()
	{
		ArcadeScoreHandler.instance._Luckycombotype = geLuckyCombosType.None;
		
		ArcadeLevelManager.instance._Currenttime = 0;
		ArcadeLevelManager.instance._Isgenerate = true;
		ArcadeLevelManager.instance._IsComboGenerated = false;

		EventManager.OnPause -= new EventManager.GameEvent(OnPause);
		EventManager.OnResume -= new EventManager.GameEvent(OnResume);
		EventManager.OnGameOver -= new EventManager.GameEvent(OnGameOver);
		
		Destroy(gameObject);
	}
	public void OnPause()
	{
		_Elaspsedtime = Time.time;
		enabled = false;
	}
	
	public void OnResume()
	{
		// Moving _Timer forward by the length of the pause keeps that pause out of the countdown:
		// paused at t=10 and resumed at t=13 moves the start 3 seconds later.
		_Elaspsedtime = Time.time - _Elaspsedtime;
		_Timer = _Timer + _Elaspsedtime;
		enabled = true;
	}
	
	public void OnGameOver()
	{
		Destroy(gameObject);
		
		EventManager.OnPause -= new EventManager.GameEvent(OnPause);
		EventManager.OnResume -= new EventManager.GameEvent(OnResume);
		EventManager.OnGameOver -= new EventManager.GameEvent(OnGameOver);
	}
}
