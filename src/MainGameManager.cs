using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Other scripts reach this through the static instance. It turns the global start, pause, resume
/// and game-over events into local state changes.
/// </summary>
public class MainGameManager : MonoBehaviour
{
	/*
	 * This class implements the all important functionalities so that everything
	 * runs during the game.
	 * 
	 * A. This class is responsible for the starting of the game by informing 
	 *    various classes through global events defined which subscribe themselves
	 *    to the action event. 
	 * 
	 * B. Various things that happens during the course of the game is 
	 *    handled by this class and those are Pausing, Resuming, Changing States
	 *    when Gameover etc.
	 */
	
	public static MainGameManager instance;

    public GameObject _TimeManager;
    public ObjectShake[] ObjectShake;
    public ScreenManager _ScreenManager;
    public ScreenManager _OtherPopupsScreenManager;
    public Camera _MainCamera;
    [HideInInspector]
    public geGameMode _RunningMode;
	
    [HideInInspector]
	public GameObject _ClassicFlickProvider;
		
    [HideInInspector]
	public bool _IsGameFromStarting;
    [HideInInspector]
	public bool _isGameStarted = false;

    [HideInInspector]
    public string _ScreenBeforeMoreCoins;
    [HideInInspector]
	public bool _ShowPowerBar = false;
    [HideInInspector]
    public bool _GameTips = false;
    public bool _RateUs = false;
    public bool _CheckReflection = false;
    [HideInInspector]
    public bool _CheckGameOver = false;
    [HideInInspector]
    public bool _CheckifIphone=false;
    [HideInInspector]
    public bool _CheckifIpadNormal = false;
    [HideInInspector]
    public bool _CheckifIpadHD = false;
    [HideInInspector]
    public bool _CheckFullScreenAddOneTime = false;
   [HideInInspector]
    public bool checkbackbuttonforgameplayscreen;

	public List<MirrorReflection> _ReflectionObjects = new List<MirrorReflection>();
    public List<GameObject> _GeneratedBalls = new List<GameObject>();

    public bool _checkAdsStatus=true;

    /*
     * These are the various Tips which are
     * shown during the course of game.
    */
    public List<string> _GameTipsText = new List<string>();
    public List<string> _GameTipsTempStorage = new List<string>();

    private int miGameOverCount;

    public geGameMode _eRunningMode
    {
        get { return _RunningMode; }
        set { _RunningMode = value; }
    }

    //Setting the instance and the frame rate of the game.
	void Awake()
    {
        // The last MainGameManager to run Awake becomes the instance. ScoreHandler, TimeManaging
        // and UIManager all read it through this field.
        instance = this;
        instance.enabled = true;
        Application.targetFrameRate = 60;
    }

	/*
     * Setting the subscriber methods for the two main
     * global events of the game. 
     * 
     * REMINDER -> Do keep in mind the Event subscription should start only in 
     * the Start().
    */
    void Start()
    {
        // These two stay subscribed for the object's lifetime. The gameplay handlers are added in
        // OnGameStart and removed in OnGameOver.
        EventManager.OnGameStart += OnGameStart;
        EventManager.OnGameOver += OnGameOver;
        UIManager.instance.SetUIState(UIManager.UIState.MainMenuScreen);
        RetrieveValueAfterSaving();
    }

	//On the Game Start, some events are set
    void OnGameStart()
    {
        // These are added on every game start and removed again in OnGameOver. Each start must
        // therefore be followed by a game over, or the handlers run twice.
        EventManager.OnStartGamePlay += OnStartGamePlay;
        EventManager.OnPause += OnPause;
        EventManager.OnResume += OnResume;       
    }

	//Once the Game has started, Instatiate the few things and check for game mode
    void OnStartGamePlay()
    {
        switch (_eRunningMode)
        {
            case geGameMode.Arcade:

                // Only Arcade creates a timer. The timer destroys itself on game over, so each
                // game gets a fresh one.
                Instantiate(_TimeManager);
                _isGameStarted = true;
                break;
        }
    }

	//Pausing and Resuming functionalities
    void OnPause()
    {
        // A disabled component still receives event callbacks, so OnResume can re-enable it.
        enabled = false;
    }

    void OnResume()
    {
        enabled = true;
    }

	
	//Tasks when Gameover event occurs.
    private void OnGameOver()
    {        
		// Only the list is emptied; the ball objects themselves are not destroyed here.
		_GeneratedBalls.Clear();

        EventManager.OnStartGamePlay -= OnStartGamePlay;
        EventManager.OnPause -= OnPause;
        EventManager.OnResume -= OnResume;
    }

    void OnDestroy()
    {
        EventManager.OnGameStart -= OnGameStart;
        EventManager.OnGameOver -= OnGameOver;
    }

	//Generate the Ball on the basis of the condition
	public void GenerateBasketBalls(bool pbisgenerate)
    {
        // False does nothing. TimeManaging passes false when the countdown ends.
        if (pbisgenerate)
        {        
            _ClassicFlickProvider.GetComponent<FlickItemProvider>().GenerateBall();
        }
    }

    //Set the Difficulty on the Basis of the condition
    public void SetDifficultyForGameplay(GUITexture pNormalButton,GUITexture pHardButton,Texture2D pEnable,Texture2D pDisable,bool pbSetDifficulty)
	{
        // True means normal difficulty with the power bar and is saved as 1. False means hard and
        // is saved as 0. The read in RetrieveValueAfterSaving compares against 1.
        if (pbSetDifficulty)
        {
            _ShowPowerBar = true;

            pNormalButton.texture = pEnable;
            pHardButton.texture = pDisable;

            GameSaveManager.Instance.UpdateFloatDataInDevice("Difficulty", 1, false);
        }

        else
        {
            _ShowPowerBar = false;
            
            pHardButton.texture = pEnable;
            pNormalButton.texture = pDisable;

            GameSaveManager.Instance.UpdateFloatDataInDevice("Difficulty", 0, false);
        }      
    }

    //Retrieve value from device
    private void RetrieveValueAfterSaving()
    {
        GameSaveManager.Instance.CheckDeviceCondition();

        #region Difficulty

        if (GameSaveManager.Instance.UpdateFloatDataInDevice("Difficulty", 1, true) == 1)
        {
            _ShowPowerBar = true;
        }
        else
        {
            _ShowPowerBar = false;
        }

        #endregion Difficulty

        #region Floor
        
        // This is an inspector switch. When it is off, reflections stay off whatever the saved
        // setting.
        if (_CheckReflection)
        {
            if (GameSaveManager.Instance.UpdateFloatDataInDevice("GroundReflection", 1, true) == 1)
            {
                foreach (MirrorReflection mirror in _ReflectionObjects)
                    mirror.enabled = true;

                // The list needs at least two entries: index 0 gets the court material and index 1
                // the outside material.
                instance._ReflectionObjects[0].gameObject.renderer.material = GameSaveManager.Instance._RefelctionCourtMaterial;
                instance._ReflectionObjects[1].gameObject.renderer.material = GameSaveManager.Instance._RefelctionCourtOutsideMaterial;
            }
            else
            {
                foreach (MirrorReflection mirror in _ReflectionObjects)
                    mirror.enabled = false;

                instance._ReflectionObjects[0].gameObject.renderer.material = GameSaveManager.Instance._NormalCourtMaterial;
                instance._ReflectionObjects[1].gameObject.renderer.material = GameSaveManager.Instance._NormalCourtOutsideMaterial;
                
            }
        }
        else
        {
            foreach (MirrorReflection mirror in _ReflectionObjects)
                mirror.enabled = false;

            instance._ReflectionObjects[0].gameObject.renderer.material = GameSaveManager.Instance._NormalCourtMaterial;
            instance._ReflectionObjects[1].gameObject.renderer.material = GameSaveManager.Instance._NormalCourtOutsideMaterial;        
        }
	
        #endregion Floor

        #region GameTips

        // PlayerPrefs.GetInt returns 0 for a missing key, so hints are on at first launch. Any
        // value other than 0 or 1 leaves _GameTips unchanged.
        if (PlayerPrefs.GetInt("Hints") == 0)
            _GameTips = true;
        else if (PlayerPrefs.GetInt("Hints") == 1)
            _GameTips = false;

        #endregion GameTips

        #region RateApp

        if (PlayerPrefs.GetInt("RateApp") == 0)
            _RateUs = true;
        else if (PlayerPrefs.GetInt("RateApp") == 1)
            _RateUs = false;

        #endregion RateApp

        #region GameOverCount

        miGameOverCount = PlayerPrefs.GetInt("miGameOverCount");

        #endregion GameOverCount
	}

    #region MiscPurpose

    /// <summary>
    /// The total is saved on every call, and a negative count lowers it.
    /// </summary>
    public void UpadateGameOverCount(int piCount)
    {
        miGameOverCount = miGameOverCount + piCount;
        PlayerPrefs.SetInt("miGameOverCount", miGameOverCount);
    }

    public int GetGameOverCount()
    {
       return miGameOverCount;
    }

    #endregion
}
