/*
 * Shows the pause menu: current score, time left, high score and one game tip, plus banner and
 * full-screen ad requests. Tips are dealt without repeats by moving each shown tip from
 * MainGameManager's _GameTipsText into _GameTipsTempStorage, refilling the list once it runs dry.
 * Buttons load a gameplay screen or the main menu and store "Resume", "Retry" or "Home" in the
 * screen manager's userdata. OnExitAnimationCompleted reads that tag after the screen animates
 * out, fires the matching game events and clears it.
 */
using UnityEngine;
using System;

public class PauseScreen : GUIItemsManager
{
    public GUIText _ScoreValue;
    public GUIText _TimeLeftValue;
    public GUIText _HighScoreValue;

    public GUIText _HighScoreNameText;
    public GUIText _HighScoreNameShadowText;
    public GUITexture _HighScorebackTexture;

    public GUIText _GameTipsText;
    private int miRandomGameTipChoose;
    
    void Start()
    {
        Init();
        _ScoreValue.text = ArcadeScoreHandler.instance._ArcadeScore.ToString();
        // "f0" rounds the countdown to a whole number, so 12.6 seconds shows as "13".
        _TimeLeftValue.text = TimeManaging.instance._Countdown.ToString("f0");
 
        // A high score below 1, such as 0, hides the value, its backing texture and both name
        // labels.
        if (ArcadeScoreHandler.instance._ArcadeHighScore < 1)
        {
            _HighScoreValue.text = string.Empty;
            _HighScorebackTexture.gameObject.SetActive(false);

            _HighScoreNameText.text = string.Empty;
            _HighScoreNameShadowText.text = string.Empty;
        }
        else
        {
            _HighScoreValue.text = ArcadeScoreHandler.instance._ArcadeHighScore.ToString();
        }

        if (MainGameManager.instance._GameTipsText.Count < 0)
        {
            foreach (string _TipText in MainGameManager.instance._GameTipsTempStorage)
            {
                MainGameManager.instance._GameTipsText.Add(_TipText);
            }
        }

        // With tips turned off, the label is blanked and both tip lists are left as they are.
        if (MainGameManager.instance._GameTips)
        {
            if (MainGameManager.instance._GameTipsText.Count > 0)
            {
                // Random.Range with int bounds excludes the upper bound, so 3 tips give index 0, 1
                // or 2.
                miRandomGameTipChoose = UnityEngine.Random.Range(0, MainGameManager.instance._GameTipsText.Count);
                _GameTipsText.text = MainGameManager.instance._GameTipsText[miRandomGameTipChoose];
                // The shown tip moves to storage and leaves the list, so it is not picked again
                // until the list is refilled.
                MainGameManager.instance._GameTipsTempStorage.Add(MainGameManager.instance._GameTipsText[miRandomGameTipChoose]);
                MainGameManager.instance._GameTipsText.RemoveAt(miRandomGameTipChoose);
            }
            else
            {
                // Once every tip has been shown, storage is poured back into the list and cleared
                // before drawing, which starts a new round.
                foreach (string _TipText in MainGameManager.instance._GameTipsTempStorage)
                {
                    MainGameManager.instance._GameTipsText.Add(_TipText);
                }
                MainGameManager.instance._GameTipsTempStorage.Clear();

                miRandomGameTipChoose = UnityEngine.Random.Range(0, MainGameManager.instance._GameTipsText.Count);
                _GameTipsText.text = MainGameManager.instance._GameTipsText[miRandomGameTipChoose];
                MainGameManager.instance._GameTipsTempStorage.Add(MainGameManager.instance._GameTipsText[miRandomGameTipChoose]);
                MainGameManager.instance._GameTipsText.RemoveAt(miRandomGameTipChoose);
            }
        }
        else
        {
            _GameTipsText.text = string.Empty;
        }
        // The top banner is requested when the screen starts. The full-screen ad waits for the
        // entry animation to finish.
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
    }
    

    public override void OnEntryAnimationCompleted()
    {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty, null);
    }

    public override void OnExitAnimationCompleted()
    {
        if (_screenManager.userdata == "Resume")
        {
            EventManager.OnResumeTrigger();
            // checkbackbuttonforgameplayscreen is set true only on resume. Retry and Home both set
            // it false.
            MainGameManager.instance.checkbackbuttonforgameplayscreen = true;

            SoundManager.Instance.SetBGMusicAccordingToState(SoundManager.eBGSoundState.GamePlayState);

            _screenManager.userdata = string.Empty;
        }
        else if (_screenManager.userdata == "Retry")
        {
            // Retry ends the current run before starting a new one: _isGameStarted is reset, then
            // game-over fires, then game-start.
            MainGameManager.instance._isGameStarted = false;
            EventManager.OnGameOverTrigger();
            EventManager.OnGameStartTrigger();
            MainGameManager.instance.checkbackbuttonforgameplayscreen = false;

            SoundManager.Instance.SetBGMusicAccordingToState(SoundManager.eBGSoundState.GamePlayState);

            _screenManager.userdata = string.Empty;
        }
        else if (_screenManager.userdata == "Home")
        {
            EventManager.OnGameOverTrigger();
            MainGameManager.instance.checkbackbuttonforgameplayscreen = false;
            _screenManager.userdata = string.Empty;
        }
        
        // While _checkAdsStatus is false, the banner is hidden on every exit, including one with
        // no tag.
        if (!MainGameManager.instance._checkAdsStatus)
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
    }

    public void OnSubScreenSelectedEvent(GUIItem item)
    {

        if (meState != eGUI_ITEMS_MANAGER_STATE.Settled)
            return;
    }


    public override void OnSelectedEvent(GUIItem item)
    {

        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {
           
            #region Sub Screen Selections

            // Retry and Resume pick the same gameplay screen by ad status. Only Retry sets
            // _IsGameFromStarting, and the stored tag decides what happens on exit.
            if (item.name == "6_Retry")
            {
                if (MainGameManager.instance._checkAdsStatus == false)
                {
                    _screenManager.LoadScreen("GamePlayWithoutAds");
                }
                else
                {
                    _screenManager.LoadScreen("GamePlayWithAds");
                }

                MainGameManager.instance._IsGameFromStarting = true;
                _screenManager.userdata = "Retry";
                SoundManager.Instance.ButtonClickSoundEvent();
            }

            if (item.name == "6_Resume")
            {
                if (MainGameManager.instance._checkAdsStatus == false)
                {
                    _screenManager.LoadScreen("GamePlayWithoutAds");
                }
                else
                {
                    _screenManager.LoadScreen("GamePlayWithAds");
                }

                _screenManager.userdata = "Resume";
                SoundManager.Instance.ButtonClickSoundEvent();
            }

            if (item.name == "6_Home")
            {
                _screenManager.LoadScreen("MainMenuScreen");
                _screenManager.userdata = "Home";
                SoundManager.Instance.ButtonClickSoundEvent();
            }

            // Both music buttons make the same call, setting music for the GUI state.
            if (item.name == "MusicOn")
            {
                SoundManager.Instance.SetBGMusicAccordingToState(SoundManager.eBGSoundState.GUIState);
                SoundManager.Instance.ButtonClickSoundEvent();
            }
            else if (item.name == "MusicOff")
            {
                SoundManager.Instance.SetBGMusicAccordingToState(SoundManager.eBGSoundState.GUIState);
                SoundManager.Instance.ButtonClickSoundEvent();
            }

            #endregion
        }
    }


    /// <summary>
    /// The hardware back button acts like the Resume button.
    /// </summary>
    public override void OnBackButton(string pString)
    {
        if (MainGameManager.instance._checkAdsStatus == false)
        {
            _screenManager.LoadScreen("GamePlayWithoutAds");
        }
        else
        {
            _screenManager.LoadScreen("GamePlayWithAds");
        }

        _screenManager.userdata = "Resume";
        SoundManager.Instance.ButtonClickSoundEvent();
    }
}
