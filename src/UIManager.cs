/*
 * Draws immediate-mode buttons for the arcade menu flow and tracks which screen state the UI is
 * in. Awake disables the component, so OnGUI draws nothing until SetUIState first sets a state and
 * re-enables it. The global start event moves it to gameplay and wires pause and resume to switch
 * between the gameplay and pause states. Game over moves it to the game-over state.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
	/*
	 *The main responsibility of this class is to handle the UI part/part related to gameplay.
	 *#REMINDER# This class gets totally disabled and afterwards gets re-enabled again only when any of the state changes. 
	*/
	
	public static UIManager instance;
	
	public enum UIState
    {
        MainMenuScreen,
		SelectionScreen,
		Checkpoint,
	    LoadingScreen,    
	    GamePlayScreen,	    
	    PauseScreen,
	    GameOverScreen	
    };
	
    public UIState uistate;	
	public GUIStyle uistyle;
	
	private MainGameManager maingamemanager;
	/// <summary>
	/// A third of the screen width, taken once in Awake.
	/// </summary>
	private int sizeX;
	/// <summary>
	/// Height in pixels of every button drawn in OnGUI.
	/// </summary>
	private int sizeY = 50;
	
	void Awake ()
	{
		enabled=false;
		instance = this;
		sizeX = Screen.width/3;
	}
	
	// Use this for initialization
	void Start () 
	{
		EventManager.OnGameStart += OnGameStart; 
		EventManager.OnGameOver  += OnGameOver;
        maingamemanager = MainGameManager.instance;
	}
	
    void OnGUI()
	{	
		// Only the selection and loading states draw buttons, and only in Arcade mode; the other
		// states draw nothing.
		switch(uistate)
		{
		case UIState.MainMenuScreen:
			break;

        case UIState.SelectionScreen:

            switch (maingamemanager._eRunningMode)
            {
                case geGameMode.Arcade:
                    if (GUILayout.Button("Play", GUILayout.Width(sizeX), GUILayout.Height(sizeY)))
                    {
                        OnLoading();
                    }

                    if (GUILayout.Button("Back", GUILayout.Width(sizeX), GUILayout.Height(sizeY)))
                    {
                        SetUIState(UIState.MainMenuScreen);
                    }
                    break;
            }

            break;

		case UIState.LoadingScreen:
			
			if (GUILayout.Button("TaptoStart", GUILayout.Width(sizeX), GUILayout.Height(sizeY)))
			{
			    //Start the Game here.
			    switch(maingamemanager._eRunningMode)
				{
				case geGameMode.Arcade:
					SetUIState(UIState.GamePlayScreen);
                    // The state is set before the start event fires, and this class's own handler
                    // for that event sets GamePlayScreen again and subscribes pause and resume.
                    // Balls are requested only after the event has gone out.
                    EventManager.OnGameStartTrigger();
                    MainGameManager.instance.GenerateBasketBalls(true);		
					break;
				}
		    }
			break;

		case UIState.GamePlayScreen:
			
            switch (maingamemanager._eRunningMode)
			{
            case geGameMode.Arcade:               
                break;               
			}

			break;

		case UIState.PauseScreen:
			break;

		case UIState.GameOverScreen:
			break;
		}
	}

    public void SetUIState(UIState guistate) {
        uistate = guistate;
        // Always re-enables the component, which is what lets OnGUI run again after Awake turned
        // it off.
        instance.enabled = true;
    }
	
    void OnGameStart()
    {
        EventManager.OnPause += OnPause;
        EventManager.OnResume += OnResume;
        
		SetUIState(UIState.GamePlayScreen);
    }

	public void OnLoading()
	{
		SetUIState(UIState.LoadingScreen);
	}

    void OnPause()
    {
		SetUIState(UIState.PauseScreen);
    }
    
    void OnResume()
    {
		SetUIState(UIState.GamePlayScreen);
    }
    
	void OnGameOver()
    {
		SetUIState(UIState.GameOverScreen);
    }

	void OnDestroy()
	{
		EventManager.OnGameStart -= OnGameStart;
		EventManager.OnGameOver -= OnGameOver;
	}
}
