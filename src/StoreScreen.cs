/*
 * Runs a store menu polled each frame through checkUserButtonInput. In Arcade mode "TapToStart"
 * loads GamePlayScreen and starts the game, and "Back" loads "MainMenu".
 */
using UnityEngine;

public class StoreScreen : GUIItemsManager
{   
    
    void Start()
    {

        Init();
    }

    public override void OnEntryAnimationCompleted()
    {

    }

    void Update()
    {
        checkUserButtonInput();
    }

    public void OnSubScreenSelectedEvent(GUIItem item)
    {

        if (meState != eGUI_ITEMS_MANAGER_STATE.Settled)
            return;
    }


    public override void OnSelectedEvent(GUIItem item)
    {

        // Selections count only once the screen is Settled and a screen manager is set.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {

            #region Sub Screen Selections

            if (item.name == "TapToStart")
            {
                // The running mode in MainGameManager decides what "TapToStart" does.
                switch (MainGameManager.instance._eRunningMode)
                {
                    case geGameMode.Arcade:
                        _screenManager.LoadScreen("GamePlayScreen");
                        MainGameManager.instance._IsGameFromStarting = true;
                        // The game-start event fires as soon as the button is pressed, not after
                        // an exit animation as in the shop and pause screens.
                        EventManager.OnGameStartTrigger();
                        break;

                    case geGameMode.Endless:
                        break;

                    case geGameMode.Survival:
                        break;
                }
            }
            else if (item.name == "Back")
            {
                _screenManager.LoadScreen("MainMenu");
            }
            else if (item.name == "AddCoin")
            { }
            else if (item.name == "SFXOn")
            { }
            else if (item.name == "SFXOff")
            { }
            else if (item.name == "MusicOn")
            { }
            else if (item.name == "MusicOff")
            { }

            #endregion
        }
    }

}
