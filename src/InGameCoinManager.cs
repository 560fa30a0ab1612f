using UnityEngine;
using System;

[Serializable]
public class gcCoinHandler
{
    public string _CoinValue;
    public int _PurchasedCoinCount;
}

public class InGameCoinManager : MonoBehaviour
{
    public gcCoinHandler[] _Coinhandling;

    public int _AvailableCoinsCount;

    public static InGameCoinManager Instance = null;

    void Awake()
    {
        Instance = this; //Singleton for this class. To reference this class from any other classes.
        // GameSaveManager.Instance is set in its own Awake, which must run before this one. In
        // read mode the inspector value passed in is ignored, so a first launch starts at 0 coins,
        // not at that value.
        _AvailableCoinsCount = GameSaveManager.Instance.UpdateIntDataInDevice("AvailableCoinsCount",
            _AvailableCoinsCount,
            true); //According to the series we left with earlier it will display those coins now while u start now.
    }

    /**********************************************************************/
    ///this function updates the score in the device and also updates in the array
    /**********************************************************************/
    public void UpdateTotalCoinValue(int piCoinCount)
    {
        // piCoinCount is negative when spending; the balance is neither clamped nor checked, and
        // every change is saved at once.
        _AvailableCoinsCount += piCoinCount; /* Update the available count here*/
        GameSaveManager.Instance.UpdateIntDataInDevice("AvailableCoinsCount", _AvailableCoinsCount,
            false); /* Save it into the device for future purposes */
    } /* Updating the coin value based on the amount which user earned now. */

    /**********************************************************************/
    ///this function calculates the coins which he has won in the game
    /**********************************************************************/
    public void CalculateFinalGoldAwarded(int picurrentscore, GUIText pCoinGainedText, GUIText pEarnedCoinValue)
    {
        // Awards 10% of the score, truncated: 255 gives 2550 / 100 = 25, and scores below 10 give
        // 0. The multiply comes first, so scores above 214748364 overflow int.
        int coinvalue = (picurrentscore * 10) / 100;
        UpdateTotalCoinValue(coinvalue);
        pEarnedCoinValue.text = coinvalue.ToString();
        pCoinGainedText.text = _AvailableCoinsCount.ToString();
    }

    /**********************************************************************/
    ///this function is to update the image in the unity as well as to update according to the purchase of the games
    /**********************************************************************/
    public void InAppCoinPurchases(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
    {
        // Only the exact string "false" aborts; any other result credits the pack.
        if (result == "false")
        {
            return;
        }

        if (requestType == eEXTERNAL_REQ_TYPE.InAppConsumable)
        {
            // IDs "1" to "5" map to _Coinhandling[0] to [4], so the array needs at least five
            // entries; other IDs are ignored. Every pack also turns ads off once through
            // CheckRemoveAds.
            switch (requestedID)
            {
                case "1": // Coin Pack 1
                    UpdateTotalCoinValue(_Coinhandling[0]._PurchasedCoinCount);
                    MoreCoinsScreen.Instance._AvailableCoinsCountText.text = _AvailableCoinsCount.ToString();
                    SoundManager.Instance.InappPurchaseSoundEvent();
                    CheckRemoveAds();
                    break;
                case "2": // Coin Pack 2
                    UpdateTotalCoinValue(_Coinhandling[1]._PurchasedCoinCount);
                    MoreCoinsScreen.Instance._AvailableCoinsCountText.text = _AvailableCoinsCount.ToString();
                    SoundManager.Instance.InappPurchaseSoundEvent();
                    CheckRemoveAds();
                    break;
                case "3": // Coin Pack 3
                    UpdateTotalCoinValue(_Coinhandling[2]._PurchasedCoinCount);
                    MoreCoinsScreen.Instance._AvailableCoinsCountText.text = _AvailableCoinsCount.ToString();
                    SoundManager.Instance.InappPurchaseSoundEvent();
                    CheckRemoveAds();
                    break;
                case "4": // Coin Pack 4
                    UpdateTotalCoinValue(_Coinhandling[3]._PurchasedCoinCount);
                    MoreCoinsScreen.Instance._AvailableCoinsCountText.text = _AvailableCoinsCount.ToString();
                    SoundManager.Instance.InappPurchaseSoundEvent();
                    CheckRemoveAds();
                    break;
                case "5": // Coin Pack 5
                    UpdateTotalCoinValue(_Coinhandling[4]._PurchasedCoinCount);
                    MoreCoinsScreen.Instance._AvailableCoinsCountText.text = _AvailableCoinsCount.ToString();
                    SoundManager.Instance.InappPurchaseSoundEvent();
                    CheckRemoveAds();
                    break;
            }
        }
        else if (requestType == eEXTERNAL_REQ_TYPE.InAppNonConsumable)
        {
            switch (requestedID)
            {
                case "1":
                    break;
            }
        }
    }

/**********************************************************************/
///this function asks to rate the app
/**********************************************************************/

    public void onCheckRateApp()
    {
        // Counts calls down while RateApp is 0. The first call seeds RateAppCount at 1, the next
        // drops it to 0, and the third shows the prompt and resets it to 1, so after that the
        // prompt comes every second call. After a decline the count of 20 brings the prompt back
        // on the 21st call.
        if (PlayerPrefs.GetInt("RateApp") == 0)
        {
            if (PlayerPrefs.HasKey("RateAppCount"))
            {
                int rate = PlayerPrefs.GetInt("RateAppCount");
                if (rate > 0)
                {
                    PlayerPrefs.SetInt("RateAppCount", rate -= 1);
                }
                else
                {
                    ExternalInterfaceHandler.Instance
                        .SendRequest(eEXTERNAL_REQ_TYPE.RateApplication, string.Empty,
                            OnRateCompleted);
                    PlayerPrefs.SetInt("RateAppCount", 1);
                    PlayerPrefs.SetInt("MaxRateAppCount", 1);
                }
            }
            else
            {
                PlayerPrefs.SetInt("RateAppCount", 1);
                PlayerPrefs.SetInt("MaxRateAppCount", 1);
            }
        }
    }

    /**    
     * this event is called when a application review is completed
     */

    public void OnRateCompleted(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
    {
        Debug.Log("CallBack is Coming");

        // this is where the control returns back when external thrid part application will be completed
        // implement the necessary code from here
        if (requestType == eEXTERNAL_REQ_TYPE.RateApplication)
        {
            PlayerPrefs.SetInt("RateApp", 1); /* Apply it only once if they rate */
            MainGameManager.instance._RateUs = false;
            // The game-over screen may not exist when the callback arrives.
            if (GameOverScreen.instance != null)
            {
                GameOverScreen.instance._RateUsText.text = string.Empty;
                GameOverScreen.instance._FeedBackText.text = string.Empty;
                GameOverScreen.instance._RateUsButton._texDisabledState = null;
                GameOverScreen.instance._RateUsButton.setDisabled(true);
            }
        }

        if (result == "true")
        {
            Debug.Log("Rate is Done");
        }
        else if (result == "false")
        {
            PlayerPrefs.SetInt("RateApp", 0);
            PlayerPrefs.SetInt("MaxRateAppCount", 20);
            PlayerPrefs.SetInt("RateAppCount", 20);
            Debug.Log("Rate is not Done");
        }
    }

/**********************************************************************/
///this function checks if the user has bought any coin packs and removes ads
/**********************************************************************/
    public void CheckRemoveAds()
    {
        // A missing key reads as 0, so the first purchase of any pack turns ads off; later
        // purchases skip this.
        if (PlayerPrefs.GetInt("BBRemoveAdds") == 0)
            /* if he haven't bought it the first time then only give him one time remove ad packs */
        {
            PlayerPrefs.SetInt("BBRemoveAdds", 1);
            MainGameManager.instance._checkAdsStatus = false;
            MoreCoinsScreen.Instance._RemoveAddsMessage.text = string.Empty;
        }
    }
} /* Ends Here */
