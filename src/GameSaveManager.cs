using UnityEngine;

//Save game data to device so that we ll have all the purchases we made


public class GameSaveManager : MonoBehaviour
{
    public BallandEnvironmentManager _BallandEnvironmentManager;

    public Material _RefelctionCourtMaterial;
    public Material _RefelctionCourtOutsideMaterial;
    public Material _NormalCourtMaterial;
    public Material _NormalCourtOutsideMaterial;
    public static GameSaveManager Instance = null;

    void Awake()
    {
        Instance = this; //Singleton for this class. To reference this class from any other classes.
        // SoundState reads MainGameManager.instance, so MainGameManager must finish its Awake
        // before this one.
        SoundState();
    }

    // Use this for initialization
    void Start()
    {
        CheckFirstTimeSavingInDevice();
    }

    public void SoundState()
    {
        /* Goes into this if condition only for the first time u play the game. */
        if (!PlayerPrefs.HasKey("MusicValue"))
        {
            // Runs only while MusicValue has never been saved; it is written last, so an
            // interrupted first run repeats these defaults.
            UpdateFloatDataInDevice("MusicSliderPos", 0.872f, false);
            UpdateFloatDataInDevice("SFXSliderPos", 0.872f, false);
            UpdateFloatDataInDevice("SFXValue", 1f, false);
            UpdateFloatDataInDevice("MusicValue", 1f, false);

            MainGameManager.instance._CheckFullScreenAddOneTime =
                false; /* Its going to be used for checking only here.Cos we dont display banner the first time the game is loaded. */
        }
        else /* Need to check it again cos " FullScreen " screen has to be displayes only once which means some other screen has to be displayed initially the first how it could be Music Screen */
        {
            MainGameManager.instance._CheckFullScreenAddOneTime =
                true; /* We have to activate full screen ads only once which means when u finish the first game u will get a full screen ad . */
        }
    }

    /*
    *  Use this class for updating in the device. isFromDevice = true means we want to retrieve from the device.
    */

    public string UpdateStringDataInDevice(string key, string value, bool isFromDevice)
    {
        // Read mode ignores value; write mode always returns string.Empty, so use the return only
        // when reading.
        if (isFromDevice)
        {
            return PlayerPrefs.GetString(key);
        }
        PlayerPrefs.SetString(key, value);
        return string.Empty;
    }

    /// <summary>
    /// When isFromDevice is true, value is ignored and a missing key reads as 0; in write mode the
    /// return is always 0 and means nothing.
    /// </summary>
    public int UpdateIntDataInDevice(string key, int value, bool isFromDevice)
    {
        if (isFromDevice)
        {
            return PlayerPrefs.GetInt(key);
        }
        PlayerPrefs.SetInt(key, value);
        return 0;
    }

    public float UpdateFloatDataInDevice(string key, float value, bool isFromDevice)
    {
        if (isFromDevice)
        {
            return PlayerPrefs.GetFloat(key);
        }
        PlayerPrefs.SetFloat(key, value);
        return 0;
    }

    public void CheckFirstTimeSavingInDevice()
    {
        // FirstTime is written last, so if setup is cut short it runs again next launch. Ball 0 is
        // the starter ball, so the list must not be empty.
        if (UpdateIntDataInDevice("FirstTime", 0, true) != 1)
            /* Starts Here for the first time */
        {
            // Set before SetCurrentBallSelectedFromShop, which ignores locked balls.
            _BallandEnvironmentManager._TotalBallsinGame[0]._isAvailable = true;
            UpdateIntDataInDevice("BallisAvailable" + 0, 1, false); /* Save this data to the device for future purpose */
            _BallandEnvironmentManager._TotalBallsinGame[0]._isSelected = true;
            UpdateIntDataInDevice("BallisSelected" + 0, 1, false); /* Save this data to the device for future purpose */
            _BallandEnvironmentManager.SetCurrentBallSelectedFromShop(_BallandEnvironmentManager._TotalBallsinGame[0]._BallName);
            MainGameManager.instance._ShowPowerBar = true;
            UpdateFloatDataInDevice("Difficulty", 1f, false);
            PlayerPrefs.SetInt("Hints", 0);
            PlayerPrefs.SetInt("RateApp", 0);
            MainGameManager.instance._RateUs = true;
            if (!MainGameManager.instance._CheckReflection)
                /* This checks if we are in hd or normal iphone,ipad to apply reflections respectively */
            {
                foreach (MirrorReflection mirror in MainGameManager.instance._ReflectionObjects)
                {
                    mirror.enabled = false;
                }
                // _ReflectionObjects needs at least two entries: index 0 takes the court material
                // and index 1 the outside one.
                MainGameManager.instance._ReflectionObjects[0].gameObject.renderer.material = _NormalCourtMaterial;
                MainGameManager.instance._ReflectionObjects[1].gameObject.renderer.material = _NormalCourtOutsideMaterial;
            }
            else
            {
                foreach (MirrorReflection mirror in MainGameManager.instance._ReflectionObjects)
                {
                    mirror.enabled = true;
                }
                MainGameManager.instance._ReflectionObjects[0].gameObject.renderer.material = _RefelctionCourtMaterial;
                MainGameManager.instance._ReflectionObjects[1].gameObject.renderer.material =
                    _RefelctionCourtOutsideMaterial;
                // GroundReflection is saved only when reflections are on.
                UpdateFloatDataInDevice("GroundReflection", 1f, false);
            }

            UpdateIntDataInDevice("FirstTime", 1, false);
        }
    } /* Ends here for the first time */

    public void CheckDeviceCondition()
    {
        FlickHandler.instance._PowerBarCamera.orthographicSize = 0.65f;
        MainGameManager.instance._CheckifIphone = false;
        MainGameManager.instance._CheckifIpadNormal = true;
        MainGameManager.instance._CheckifIpadHD = false;
        MainGameManager.instance._CheckReflection = false;
        MainGameManager.instance._checkAdsStatus = true;
        // A saved BBRemoveAdds of 1 overrides the ads flag set just above, so this check must stay
        // after it.
        if (PlayerPrefs.GetInt("BBRemoveAdds") == 1)
        {
            MainGameManager.instance._checkAdsStatus = false;
        }
    }
}
