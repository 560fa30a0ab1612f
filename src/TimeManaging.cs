using UnityEngine;

/// <summary>
/// Arcade countdown. MainGameManager creates one instance per game, and it destroys itself on game
/// over.
/// </summary>
public class TimeManaging : MonoBehaviour {

    public static TimeManaging instance = null;
    public float _Countdown;
    public float _Timer;
    public float _Count;
    public float _Countdowntime;
    public float _Elaspsedtime;
    int miHolds;

    void Awake()
    {
        instance = this;
        EventManager.OnPause += OnPause;
        EventManager.OnResume += OnResume;
        EventManager.OnGameOver += OnGameOver;
        enabled = true;
    }

    // Use this for initialization
    void Start()
    {
        EventManager.ActiveObjectList.Add(gameObject);
        _Timer = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // This is the time since start minus pauses. With _Count 60 and 12 seconds elapsed,
        // _Countdown is 48.
        _Countdowntime = Time.time - _Timer;

        _Countdown = _Count - _Countdowntime;

        if (_Countdown < 5.0f && _Countdown > 0.0f)
        {
            ArcadeLevelManager.instance._Isgenerate = false;
            ArcadeLevelManager.instance._Currenttime = 0;
        }

        if (_Countdown <= 0.0f)
        {
            FlickHandler.instance.enabled = false;
            RandomSpawn.instance._Movecam = false;
            MainGameManager.instance.GenerateBasketBalls(false);
            MainGameManager.instance._OtherPopupsScreenManager.LoadScreen("TimeorLifeUpScreen");

            if (MainGameManager.instance._ShowPowerBar)
                FlickHandler.instance._PowerBarCamera.enabled = false;
            else
                FlickHandler.instance._PowerBarCamera.enabled = false;
                
            // Disabling stops Update, so the time-up block runs only once.
            enabled = false;  

        }
    }

    void OnPause()
    {
        // Stores when the first of the holds began (the pause screen and the round-up's hold may
        // overlap). When the last one ends, resume turns that into the held length and moves
        // _Timer forward by it, so a 3 second pause adds 3 seconds.
        if (miHolds++ == 0)
            _Elaspsedtime = Time.time;
        enabled = false;
    }

    void OnResume()
    {
        if (--miHolds > 0)
            return;
        _Elaspsedtime = Time.time - _Elaspsedtime;
        _Timer += _Elaspsedtime;
        enabled = true;
    }

    public void PauseTime()
    {
        OnPause();
    }

    public void ResumeTime()
    {
        OnResume();
    }

    void OnGameOver()
    {
        _Countdown = 60.0f;
        _Count = 60.0f;

        Destroy(gameObject);

        EventManager.OnPause -= OnPause;
        EventManager.OnResume -= OnResume;
        EventManager.OnGameOver -= OnGameOver;
    }
}
