/*
 * Runs the arcade ball shop. On start it fills the ball name, price, rating and select button
 * through BallandEnvironmentManager and shows the coin balance. It then sends button presses to
 * ball browsing, unlocking, the coin shop, the main menu or gameplay. Starting play takes two
 * steps: OnSelectedEvent loads the gameplay screen and leaves "Play" in the screen manager's
 * userdata, and OnExitAnimationCompleted reads that tag after this screen has animated out.
 */
using UnityEngine;

public class ArcadeStoreScreen : GUIItemsManager
{
    public GUIText _BallNameText;
    public GUIText _BallNameTextShadow;

    public GUIText _BallPrice;
    public GUIItemButton _BallSelect;

    public GUITexture[] BallRatingTexture;

    public GUIText _AvailableCoinsCountText;

    void Start()
    {
        Init();

        BallandEnvironmentManager.Instance.CheckBallUnlockedAndSelected(_BallNameText, _BallNameTextShadow, _BallPrice, BallRatingTexture, _BallSelect);

        _AvailableCoinsCountText.text = InGameCoinManager.Instance._AvailableCoinsCount.ToString();
    }

    public void OnSubScreenSelectedEvent(GUIItem item)
    {

        if (meState != eGUI_ITEMS_MANAGER_STATE.Settled)
            return;
    }


    public override void OnExitAnimationCompleted()
    {
        // Only the "Play" tag starts the game. After it fires, userdata becomes a single space so
        // a later exit from this screen does not start the game again.
        if (_screenManager.userdata == "Play")
        {
            EventManager.OnGameStartTrigger();
            SoundManager.Instance.SetBGMusicAccordingToState(SoundManager.eBGSoundState.GamePlayState);
            _screenManager.userdata = " ";
        }
        // While _checkAdsStatus is false, the banner is hidden on every exit, whichever button
        // caused it.
        if (!MainGameManager.instance._checkAdsStatus)
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
    }


    public override void OnSelectedEvent(GUIItem item)
    {

        // Presses are ignored while the screen is not Settled, for example mid-animation, or when
        // no screen manager is set.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {

            #region Sub Screen Selections

            // The gameplay screen depends only on _checkAdsStatus: false loads the variant without
            // ads, and true loads the one with ads.
            if (item.name == "6_Play")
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
                _screenManager.userdata = "Play";
                SoundManager.Instance.ButtonClickSoundEvent();

            }
            else if (item.name == "3_AddCoin")
            {
                _screenManager.LoadScreen("MoreCoinsScreen");
                MainGameManager.instance._ScreenBeforeMoreCoins = "ArcadeStoreScreen";

                // The flag is false when leaving for the coin screen and true when leaving for the
                // main menu.
                BallandEnvironmentManager.Instance._CheckStateFromShopToCoin = false;
                SoundManager.Instance.ButtonClickSoundEvent();
            }
            else if (item.name == "6_GoBack")
            {

                _screenManager.LoadScreen("MainMenuScreen");
                BallandEnvironmentManager.Instance._CheckStateFromShopToCoin = true;
                SoundManager.Instance.ButtonClickSoundEvent();
            }

            if (item.name == "5_NextBall")
            {
                BallandEnvironmentManager.Instance.SelectBallInShop(_BallNameText, _BallNameTextShadow, _BallPrice, _BallSelect,BallRatingTexture, true);
                SoundManager.Instance.ButtonClickSoundEvent();
            }
            else if (item.name == "5_PreviousBall")
            {
                BallandEnvironmentManager.Instance.SelectBallInShop(_BallNameText, _BallNameTextShadow, _BallPrice, _BallSelect, BallRatingTexture, false);
                SoundManager.Instance.ButtonClickSoundEvent();
            }

            if (item.name == "5_SelectBall")
            {
                // The ball unlocked is the one _BallItemCounter points at, which is the one last
                // shown by browsing. The coin label is re-read afterwards so it matches
                // InGameCoinManager.
                BallandEnvironmentManager.Instance.UnlockBallFromShop(BallandEnvironmentManager.Instance._BallItemCounter, _BallPrice,_BallSelect);

                _AvailableCoinsCountText.text = InGameCoinManager.Instance._AvailableCoinsCount.ToString();
                SoundManager.Instance.ButtonClickSoundEvent();
            }

            #endregion
        }       
    }

    /// <summary>
    /// The hardware back button does the same as the "6_GoBack" button.
    /// </summary>
    public override void OnBackButton(string pString)
    {
        _screenManager.LoadScreen("MainMenuScreen");
        BallandEnvironmentManager.Instance._CheckStateFromShopToCoin = true;
        SoundManager.Instance.ButtonClickSoundEvent();

    }
}
