using UnityEngine;

/// <summary>
/// Keeps the ball list and the shared ball materials in step with the saved shop state. Selecting a
/// ball rewrites the shared materials, so everything using them changes at once.
/// </summary>
public class BallandEnvironmentManager : MonoBehaviour
{
    public gcBallHandling[] _TotalBallsinGame;
    public Material _BallMaterial;
    public Material _StoreBallMaterial;
    public PhysicMaterial _BallPhysicsMaterial;
    public Material _BallGlowMaterial;

    public gcEnvironmentHandling[] _TotalEnvironments;
    public Vector3 _EnvironmentRequiredPosition;
    public Vector3 _EnvironmentFarPosition;
    public Texture2D _BuyNormal;
    public Texture2D _BuyPressed;
    public Texture2D _UseNormal;
    public Texture2D _UsePressed;
    public Texture2D _NormalTexture;

    /// <summary>
    /// True means the shop opens on the selected ball; UnlockBallFromShop clears it when sending
    /// the player to buy coins.
    /// </summary>
    [HideInInspector] public bool _CheckStateFromShopToCoin = true;
    [HideInInspector] public int _BallItemCounter;
    [HideInInspector] public int _EnvironmentItemCounter;
    public static BallandEnvironmentManager Instance = null;

    void Awake()
    {
        // Other scripts reach this through Instance, so it is null until this Awake has run; the
        // last Awake to run wins.
        Instance = this; //Singleton for this class. To reference this class from any other classes.
    }

    // Use this for initialization
    void Start()
    {
        // Until something is saved every ball loads as locked; first-run defaults are written by
        // GameSaveManager.CheckFirstTimeSavingInDevice.
        RetrieveDataAfterSaving();
    }

    /**********************************************************************/
    ///this function applies the changes if we get a new ball from the store
    /**********************************************************************/
    public void UnlockBallFromShop(int piIndex, GUIText pBallPrice, GUIItemButton pSelectButton)
    {
        // Buying needs the ball to be locked and the price to be at most the balance, so an exact
        // balance buys it and leaves 0 coins.
        if (!_TotalBallsinGame[piIndex]._isAvailable &&
            _TotalBallsinGame[piIndex]._BallValue <= InGameCoinManager.Instance._AvailableCoinsCount)
        {
            // _isAvailable must be set before SetCurrentBallSelectedFromShop below, which skips
            // balls that are not available.
            _TotalBallsinGame[piIndex]._isAvailable = true;
            _TotalBallsinGame[piIndex]._isSelected = true;
            pBallPrice.text = "Selected";
            pSelectButton._texNormalState = _NormalTexture; /* Change The State of the button that next time when we click on for that button it has to appear like this*/
            pSelectButton._texDisabledState = _NormalTexture;
            pSelectButton._texHoverState = _NormalTexture;
            pSelectButton._texSelectedState = _NormalTexture;
            pSelectButton.setDisabled(true);
            // Coins are taken by passing the negative price; this call also saves the new balance.
            InGameCoinManager.Instance.UpdateTotalCoinValue(-_TotalBallsinGame[piIndex]._BallValue);
            SetCurrentBallSelectedFromShop(_TotalBallsinGame[piIndex]._BallName);
            GameSaveManager.Instance.UpdateIntDataInDevice("BallisAvailable" + piIndex, 1, false); /* Save this data to the device for future purpose */
            GameSaveManager.Instance.UpdateIntDataInDevice("BallisSelected" + piIndex, 1, false); /* Save this data to the device for future purpose */

            // Only available balls are deselected and saved as 0; locked balls keep whatever
            // selected flag they had.
            for (int i = 0; i < _TotalBallsinGame.Length; i++)
            {
                if (i != piIndex)
                {
                    if (_TotalBallsinGame[i]._isAvailable)
                    {
                        _TotalBallsinGame[i]._isSelected = false;
                        GameSaveManager.Instance.UpdateIntDataInDevice("BallisSelected" + i, 0, false);
                    }
                }
            }
        }
        else if (_TotalBallsinGame[piIndex]._isAvailable)
        {
            for (int i = 0; i < _TotalBallsinGame.Length; i++)
            {
                if (i != piIndex)
                {
                    if (_TotalBallsinGame[i]._isAvailable)
                    {
                        _TotalBallsinGame[i]._isSelected = false;
                        GameSaveManager.Instance.UpdateIntDataInDevice("BallisSelected" + i, 0, false);
                    }
                }
                else
                {
                    // Re-selecting the current ball rewrites the same values and saves 1 again.
                    _TotalBallsinGame[i]._isSelected = true;
                    pBallPrice.text = "Selected";
                    pSelectButton._texNormalState =
                        _NormalTexture; /* Change The State of the button that next time when we click on for that button it has to appear like this*/
                    pSelectButton._texDisabledState = _NormalTexture;
                    pSelectButton._texHoverState = _NormalTexture;
                    pSelectButton._texSelectedState = _NormalTexture;
                    pSelectButton.setDisabled(true);
                    SetCurrentBallSelectedFromShop(_TotalBallsinGame[i]._BallName);
                    GameSaveManager.Instance.UpdateIntDataInDevice("BallisSelected" + i, 1, false);
                }
            }
        }
        else
        {
            // Not owned and not affordable. Clearing _CheckStateFromShopToCoin makes
            // CheckBallUnlockedAndSelected reopen the shop on _BallItemCounter instead of the
            // selected ball when the player returns.
            MainGameManager.instance._ScreenManager
                .LoadScreen("MoreCoinsScreen"); /* If you dont have enough coins to purchase go to more coins screen */
            MainGameManager.instance._ScreenBeforeMoreCoins = "ArcadeStoreScreen";
            _CheckStateFromShopToCoin = false;
        }
    }

    /**********************************************************************/
    ///this function gets the selected from shop and applies the changes to all the materials and rigidboldy accordingly
    /**********************************************************************/
    public void SetCurrentBallSelectedFromShop(string psBallName)
    {
        foreach (gcBallHandling ball in _TotalBallsinGame)
        {
            if (ball._BallName == psBallName && ball._isAvailable)
            {
                _BallMaterial
                    .mainTexture =
                    ball
                        ._BallTexture; /* set the texture from the selected ball from the list on to the game ball and store ball */
                _BallGlowMaterial.SetColor("_TintColor", ball._GlowColor); /* Changing the ball glow color to the selected ball glow color */
                _BallPhysicsMaterial
                    .dynamicFriction = ball
                    ._Balldynamicfriction; /* getting the ball physics change for the selected ball from the list */
                _BallPhysicsMaterial.staticFriction = ball._Ballstaticfriction;
                _BallPhysicsMaterial.bounciness = ball._Ballbouncines;
            }
        }
    }

    /**********************************************************************/
    ///this function is called when u scroll through the left and right arrow buttons in the shop screen
    /**********************************************************************/
    public void SelectBallInShop(GUIText pBallName, GUIText pBallNameShadow, GUIText pBallPrice,
        GUIItemButton pSelectButton, GUITexture[] pRatingTexture, bool pbNext)
    {
        // Steps _BallItemCounter one place forward or back, wrapping at both ends, and shows that
        // ball's name, price and button state. pRatingTexture needs at least as many entries as
        // there are balls.
        if (pbNext) /* if we select the next button show the list items */
        {
            // Rating textures here follow position, not _BallRating: after each move, textures 0
            // to _BallItemCounter are on. With 4 balls, index 2 shows three; wrapping to 0 shows
            // only the first, and wrapping back to the last shows all four.
            if (_BallItemCounter == _TotalBallsinGame.Length -
                1) /* For Endless looping we check if we got to the last element in the list then we have to start from the begining */
            {
                _BallItemCounter = 0;
                for (int i = 0; i <= _TotalBallsinGame.Length - 1; i++)
                {
                    if (i != _BallItemCounter)
                        pRatingTexture[i].enabled = false;
                    else
                        pRatingTexture[i].enabled = true;
                }
            }
            else
            {
                // Only the newly reached texture is enabled, relying on the lower ones still being
                // on from earlier steps.
                _BallItemCounter++;
                pRatingTexture[_BallItemCounter].enabled = true;
            }

            // The store preview has its own material, so browsing does not change the in-game
            // ball.
            _StoreBallMaterial.mainTexture = _TotalBallsinGame[_BallItemCounter]._BallTexture;

            // Three button states: selected shows the plain texture and disables the button, owned
            // shows Use, locked shows the price and Buy.
            if (_TotalBallsinGame[_BallItemCounter]._isAvailable)
            {
                if (_TotalBallsinGame[_BallItemCounter]._isSelected) /* Check if its available and its selected then do the part accordingly*/
                {
                    pBallName.text = _TotalBallsinGame[_BallItemCounter]._BallName; /* Change the name in the front of the store*/
                    pBallNameShadow.text = _TotalBallsinGame[_BallItemCounter]._BallName; /* Change the name in the end of the store however you wont be able to see this because of the shadow behind it*/
                    pBallPrice.text = "Selected"; /* Change the price or the use button to select*/
                    pSelectButton._texNormalState =
                        _NormalTexture; /* Change The State of the button that next time when we click on for that button it has to appear like this*/
                    pSelectButton._texDisabledState = _NormalTexture;
                    pSelectButton._texHoverState = _NormalTexture;
                    pSelectButton._texSelectedState = _NormalTexture;
                    pSelectButton.setDisabled(true);
                }
                else /* If we have the ball but we are not using it we check for it and apply the use butoon accordingly with respective values*/
                {
                    pBallName.text = _TotalBallsinGame[_BallItemCounter]._BallName;
                    pBallNameShadow.text = _TotalBallsinGame[_BallItemCounter]._BallName;
                    pBallPrice.text = "Available";
                    pSelectButton._texNormalState =
                        _UseNormal; /* Change The State of the button that next time when we click on for that button it has to appear like this*/
                    pSelectButton._texDisabledState = _UsePressed;
                    pSelectButton._texHoverState = _UsePressed;
                    pSelectButton._texSelectedState = _UsePressed;
                    pSelectButton.setDisabled(false);
                }
            }
            else /* If we are finding a new ball which is not there in the device*/
            {
                pBallName.text = _TotalBallsinGame[_BallItemCounter]._BallName;
                pBallNameShadow.text = _TotalBallsinGame[_BallItemCounter]._BallName;
                pBallPrice.text = _TotalBallsinGame[_BallItemCounter]._BallValue + " Coins";
                pSelectButton._texNormalState =
                    _BuyNormal; /* Change The State of the button that next time when we click on for that button it has to appear like this*/
                pSelectButton._texDisabledState = _BuyPressed;
                pSelectButton._texHoverState = _BuyPressed;
                pSelectButton._texSelectedState = _BuyPressed;
                pSelectButton.setDisabled(false);
            }
        }
        else /* If pbNext is false which means we find the previous button clicked */
        {
            if (_BallItemCounter == 0)
            {
                _BallItemCounter = _TotalBallsinGame.Length - 1;
                for (int i = 0; i <= _TotalBallsinGame.Length - 1; i++)
                {
                    // _BallItemCounter + 1 equals the array length here, so no index matches and
                    // every texture is enabled.
                    if (i != _BallItemCounter + 1)
                        pRatingTexture[i].enabled = true;
                    else
                        pRatingTexture[i].enabled = false;
                }
            }
            else
            {
                _BallItemCounter--;
                // Turning off the texture above the new index keeps the count at index plus one.
                pRatingTexture[_BallItemCounter + 1].enabled = false;
            }

            _StoreBallMaterial.mainTexture = _TotalBallsinGame[_BallItemCounter]._BallTexture;

            if (_TotalBallsinGame[_BallItemCounter]._isAvailable)
            {
                if (_TotalBallsinGame[_BallItemCounter]._isSelected) /* Check if its available and its selected then do the part accordingly*/
                {
                    pBallName.text = _TotalBallsinGame[_BallItemCounter]._BallName; /* Change the name in the front of the store*/
                    pBallNameShadow.text = _TotalBallsinGame[_BallItemCounter]._BallName; /* Change the name in the end of the store however you wont be able to see this because of the shadow behind it*/
                    pBallPrice.text = "Selected"; /* Change the price or the use button to select*/
                    pSelectButton._texNormalState =
                        _NormalTexture; /* Change The State of the button that next time when we click on for that button it has to appear like this*/
                    pSelectButton._texDisabledState = _NormalTexture;
                    pSelectButton._texHoverState = _NormalTexture;
                    pSelectButton._texSelectedState = _NormalTexture;
                    pSelectButton.setDisabled(true);
                }
                else /* If we have the ball but we are not using it we check for it and apply the use butoon accordingly with respective values*/
                {
                    pBallName.text = _TotalBallsinGame[_BallItemCounter]._BallName;
                    pBallNameShadow.text = _TotalBallsinGame[_BallItemCounter]._BallName;
                    pBallPrice.text = "Available";
                    pSelectButton._texNormalState =
                        _UseNormal; /* Change The State of the button that next time when we click on for that button it has to appear like this*/
                    pSelectButton._texDisabledState = _UsePressed;
                    pSelectButton._texHoverState = _UsePressed;
                    pSelectButton._texSelectedState = _UsePressed;
                    pSelectButton.setDisabled(false);
                }
            }
            else /* If we are finding a new ball which is not there in the device*/
            {
                pBallName.text = _TotalBallsinGame[_BallItemCounter]._BallName;
                pBallNameShadow.text = _TotalBallsinGame[_BallItemCounter]._BallName;
                pBallPrice.text = _TotalBallsinGame[_BallItemCounter]._BallValue + " Coins";
                pSelectButton._texNormalState =
                    _BuyNormal; /* Change The State of the button that next time when we click on for that button it has to appear like this*/
                pSelectButton._texDisabledState = _BuyPressed;
                pSelectButton._texHoverState = _BuyPressed;
                pSelectButton._texSelectedState = _BuyPressed;
                pSelectButton.setDisabled(false);
            }
        }
    }

    /**********************************************************************/
    ///this function opens the shop screen and displays the last item we had seen before leaving the shop screen
    /**********************************************************************/
    public void CheckBallUnlockedAndSelected(GUIText pBallName, GUIText pBallNameShadow, GUIText pBallPrice,
        GUITexture[] pRatingTexture, GUIItemButton pSelectButton)
    {
        // When _CheckStateFromShopToCoin is true, the shop opens on the selected ball. If none is
        // selected, the counter and labels stay as they were; if several are, the last one wins.
        // When false, the body ignores i, so every pass repeats the same display of
        // _BallItemCounter.
        for (int i = 0; i < _TotalBallsinGame.Length; i++)
        {
            if (_CheckStateFromShopToCoin) /*Check if we came out of shop or we just went to the coin screen and came back */
            {
                if (_TotalBallsinGame[i]._isAvailable &&
                    _TotalBallsinGame[i]._isSelected) /* Check if its available and its selected then do the part accordingly*/
                {
                    _BallItemCounter = i; /* if its selected then we set the last item index that we seen*/
                    pBallName.text = _TotalBallsinGame[_BallItemCounter]._BallName;
                    pBallNameShadow.text = _TotalBallsinGame[_BallItemCounter]._BallName;
                    _StoreBallMaterial.mainTexture = _TotalBallsinGame[_BallItemCounter]._BallTexture;
                    pBallPrice.text = "Selected";
                    pSelectButton._texNormalState =
                        _NormalTexture; /* Change The State of the button that next time when we click on for that button it has to appear like this*/
                    pSelectButton._texDisabledState = _NormalTexture;
                    pSelectButton._texHoverState = _NormalTexture;
                    pSelectButton._texSelectedState = _NormalTexture;
                    pSelectButton.setDisabled(true);
                    // Ratings here come from _BallRating, which must not exceed
                    // pRatingTexture.Length. Textures are only turned on, never off, so any
                    // already on stay on. The count matches SelectBallInShop only if each
                    // _BallRating equals its index plus one.
                    for (int j = 0; j < _TotalBallsinGame[_BallItemCounter]._BallRating; j++)
                        pRatingTexture[j].enabled = true;
                }
            }
            else /* this else is applied when we came back from more coin screen */
            {
                // This method never sets the flag back to true, so later openings keep showing
                // _BallItemCounter.
                if (!_TotalBallsinGame[_BallItemCounter]
                    ._isAvailable) /* If the ball item itsm still not unlocked, it means we just came back from more coins screen as we didnt have the money to get that item*/
                {
                    pBallName.text = _TotalBallsinGame[_BallItemCounter]._BallName;
                    pBallNameShadow.text = _TotalBallsinGame[_BallItemCounter]._BallName;
                    _StoreBallMaterial.mainTexture = _TotalBallsinGame[_BallItemCounter]._BallTexture;
                    pBallPrice.text = _TotalBallsinGame[_BallItemCounter]._BallValue + " Coins";
                    pSelectButton._texNormalState =
                        _BuyNormal; /* Change The State of the button that next time when we click on for that button it has to appear like this*/
                    pSelectButton._texDisabledState = _BuyPressed;
                    pSelectButton._texHoverState = _BuyPressed;
                    pSelectButton._texSelectedState = _BuyPressed;
                    pSelectButton.setDisabled(false);
                    for (int j = 0; j < _TotalBallsinGame[_BallItemCounter]._BallRating; j++)
                        pRatingTexture[j].enabled = true;
                }
                else
                {
                    if (_TotalBallsinGame[_BallItemCounter]._isAvailable &&
                        _TotalBallsinGame[_BallItemCounter]._isSelected) /* Check if its available and its selected then do the part accordingly*/
                    {
                        pBallName.text = _TotalBallsinGame[_BallItemCounter]._BallName;
                        pBallNameShadow.text = _TotalBallsinGame[_BallItemCounter]._BallName;
                        _StoreBallMaterial.mainTexture = _TotalBallsinGame[_BallItemCounter]._BallTexture;
                        pBallPrice.text = "Selected";
                        pSelectButton._texNormalState =
                            _NormalTexture; /* Change The State of the button that next time when we click on for that button it has to appear like this*/
                        pSelectButton._texDisabledState = _NormalTexture;
                        pSelectButton._texHoverState = _NormalTexture;
                        pSelectButton._texSelectedState = _NormalTexture;
                        pSelectButton.setDisabled(true);
                        for (int j = 0; j < _TotalBallsinGame[_BallItemCounter]._BallRating; j++)
                            pRatingTexture[j].enabled = true;
                    }
                    else /* If we have the ball but we are not using it we check for it and apply the use butoon accordingly with respective values*/
                    {
                        pBallName.text = _TotalBallsinGame[_BallItemCounter]._BallName;
                        pBallNameShadow.text = _TotalBallsinGame[_BallItemCounter]._BallName;
                        _StoreBallMaterial.mainTexture = _TotalBallsinGame[_BallItemCounter]._BallTexture;
                        pBallPrice.text = "Available";
                        pSelectButton._texNormalState =
                            _UseNormal; /* Change The State of the button that next time when we click on for that button it has to appear like this*/
                        pSelectButton._texDisabledState = _UsePressed;
                        pSelectButton._texHoverState = _UsePressed;
                        pSelectButton._texSelectedState = _UsePressed;
                        pSelectButton.setDisabled(false);
                        for (int j = 0; j < _TotalBallsinGame[_BallItemCounter]._BallRating; j++)
                            pRatingTexture[j].enabled = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reads each ball's saved flags. The passed 1 is ignored in read mode, and a missing key reads
    /// as 0, so unsaved balls load as locked and unselected. If more than one ball is saved as
    /// selected, the highest index sets the materials last and wins.
    /// </summary>
    public void RetrieveDataAfterSaving()
    {
        for (int i = 0; i < _TotalBallsinGame.Length; i++)
        {
            if (GameSaveManager.Instance.UpdateIntDataInDevice("BallisAvailable" + i, 1, true) ==
                1) /* Check if the data is saved in the device if its saved save it and apply it*/
            {
                _TotalBallsinGame[i]._isAvailable = true;
            }
            else
            {
                _TotalBallsinGame[i]._isAvailable = false;
            }

            if (GameSaveManager.Instance.UpdateIntDataInDevice("BallisSelected" + i, 1, true) ==
                1) /* Check if the data is saved in the device if its saved save it and apply it*/
            {
                _TotalBallsinGame[i]._isSelected = true;
                _BallMaterial.mainTexture = _TotalBallsinGame[i]._BallTexture; /* apply all the changes on the ball*/
                _StoreBallMaterial.mainTexture = _TotalBallsinGame[i]._BallTexture;
                _BallGlowMaterial.SetColor("_TintColor", _TotalBallsinGame[i]._GlowColor); /* Changing the ball glow color to the selected ball glow color */
                _BallPhysicsMaterial
                    .dynamicFriction =
                    _TotalBallsinGame[i]
                        ._Balldynamicfriction; /* getting the ball physics change for the selected ball from the list */
                _BallPhysicsMaterial.staticFriction = _TotalBallsinGame[i]._Ballstaticfriction;
                _BallPhysicsMaterial.bounciness = _TotalBallsinGame[i]._Ballbouncines;
            }
            else
            {
                _TotalBallsinGame[i]._isSelected = false;
            }
        }
    }
}
