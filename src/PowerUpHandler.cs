using UnityEngine;

public class PowerUpHandler : MonoBehaviour 
{
	/// <summary>
	/// Last instance to run Awake wins; a second handler replaces the first.
	/// </summary>
	public static PowerUpHandler instance = null;
	//------------CountdownManagement----------
	public gePowerUpType _Powerupsover;
	public gePowerUpType _Powerups;
	public float _Countdown;
	public float _Timer;
	public float _Count;
	public float _Countdowntime;
	public float _Elaspsedtime;

	//-------function awake is registering the instance and the game events--------
	void Awake()
	{
		instance = this;
		EventManager.OnPause += GamePause;
		EventManager.OnResume += GameResume;
		EventManager.OnGameOver += GameOver;
	}

	void Start () 
	{
		//---------setting the current timer as console started timer-----
		_Timer = Time.time;
		//--------calling the method to handle the selected power up------
		Powerups();
	}

	//-------method to call the particluar power ups-------
	public void Powerups()
	{
		switch(_Powerups)
		{
		case gePowerUpType.Homeball:
			break;

		case gePowerUpType.Fireball:
			break;

		}
	}

	//---------called when this power up is being destroyed----
	void PowerupsOver()
	{
		switch(_Powerupsover)
		{
		case gePowerUpType.Homeball:
			break;

		case gePowerUpType.Fireball:
			break;

		}
	}

	void Update () 
	{
		//------this is for to find how much time is left for the particular powerup--
		_Countdowntime = Time.time - _Timer;
		// Seconds left for this power-up: _Count minus the time since _Timer; with _Count 10 and 3
		// seconds gone this is 7.
		_Countdown = _Count - _Countdowntime;
		if(_Countdown <1)
		{
			DestroyObject();
		}
	}

	//--------this method is to find which gameobject has to be destoryed-----
	void DestroyObject()
	{
		if(_Powerups == gePowerUpType.Homeball)
		{
			_Powerupsover = gePowerUpType.Homeball;
			PowerupsOver();
		}
		else if(_Powerups == gePowerUpType.Fireball)
		{
			_Powerupsover = gePowerUpType.Fireball;
			PowerupsOver();
		}

		// Unsubscribes before Destroy so the static events hold no handlers of a destroyed object.
		EventManager.OnPause -= GamePause;
		EventManager.OnResume -= GameResume;
		EventManager.OnGameOver -= GameOver;
		Destroy(gameObject);
	}


	//-------this method is to handle game if it is paused-----
	void GamePause()
	{
		// Holds the pause moment here; GameResume turns it into the paused duration.
		_Elaspsedtime = Time.time;
		enabled = false;
	}

	/// <summary>
	/// Pushes _Timer forward by the paused span so the countdown does not lose the paused seconds;
	/// Awake subscribes before Start, so GamePause always records a time first.
	/// </summary>
	void GameResume()
	{

		_Elaspsedtime =  Time.time - _Elaspsedtime;
		_Timer = _Timer + _Elaspsedtime;
		enabled = true;
	}

	void GameOver()
	{
		DestroyObject();
	}
}
