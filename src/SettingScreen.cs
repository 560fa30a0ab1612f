/*
 * Settings menu screen that reflects and changes game-wide options held on the MainGameManager and
 * GameSaveManager singletons. On start it marks the current difficulty by swapping textures, and
 * it disables and blanks the reflection toggle when _CheckReflection is false. Selections arrive
 * through OnSelectedEvent, where the item's name picks the action: return to the main menu, set
 * difficulty, switch ground reflection, or switch hints. Each recognised action plays the click
 * sound before or after applying its change.
 */
using UnityEngine;

public class SettingScreen : GUIItemsManager
{
    public UnityEngine.Texture2D _EnableTexture;
    public UnityEngine.Texture2D _DisableTexture;
    public UnityEngine.GUITexture _DifficultyNormal;
    public UnityEngine.GUITexture _DifficultyHard;
    public GUIToggleButton ReflectionButton;
    public GUIText RefelectionText;
    public GUIText RefelectionTextShadow;

    private void Start()
    {
        Init();

        // _ShowPowerBar true shows Normal as the enabled choice; false shows Hard as enabled.
        if (MainGameManager.instance._ShowPowerBar)
        {
            _DifficultyNormal.texture = _EnableTexture;
            _DifficultyHard.texture = _DisableTexture;
        }
        else
        {
            _DifficultyHard.texture = _EnableTexture;
            _DifficultyNormal.texture = _DisableTexture;
        }

        // With reflection unavailable, the toggle stops responding and its texture and both label
        // texts are cleared, leaving nothing visible.
        if (!MainGameManager.instance._CheckReflection)
        {
            ReflectionButton.enabled = false;
            ReflectionButton.GetComponent<GUITexture>().texture = null;
            RefelectionText.text = string.Empty;
            RefelectionTextShadow.text = string.Empty;
        }
    }

    public override void OnEntryAnimationCompleted()
    {
  
    }

    public void OnSubScreenSelectedEvent(GUIItem item)
    {
        Debug.Log(item.name + "here");
        if (meState != eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            return;
        }
    }
	
    public override void OnSelectedEvent(GUIItem item)
    {
        // Selections are ignored unless the manager is Settled and has a screen manager to load
        // screens with.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {
            if (item.name == "10_GoBack")
            {
                    _screenManager.LoadScreen("MainMenuScreen");
              			SoundManager.Instance.ButtonClickSoundEvent();
            }

            if (item.name == "7_DifficultyNormal")
            {
                SoundManager.Instance.ButtonClickSoundEvent();
                MainGameManager.instance.SetDifficultyForGameplay(_DifficultyNormal, _DifficultyHard, _EnableTexture, _DisableTexture, true);

            }
            else if (item.name == "7_DifficultyHard")
            {
                SoundManager.Instance.ButtonClickSoundEvent();
                MainGameManager.instance.SetDifficultyForGameplay(_DifficultyNormal, _DifficultyHard, _EnableTexture, _DisableTexture, false);
            }
            

            if (item.name == "ReflectionOff")
            {
                SoundManager.Instance.ButtonClickSoundEvent();
            
                // The reflection choice is saved as a float under "GroundReflection": 0 for off, 1
                // for on.
                GameSaveManager.Instance.UpdateFloatDataInDevice("GroundReflection", 0, false);

                foreach (MirrorReflection mirror in MainGameManager.instance._ReflectionObjects)
                {
                    mirror.enabled = false;
                }

                // Index 0 takes the court material and index 1 the outside material, so
                // _ReflectionObjects needs at least two entries.
                MainGameManager.instance._ReflectionObjects[0].gameObject.renderer.material = GameSaveManager.Instance._NormalCourtMaterial;
                MainGameManager.instance._ReflectionObjects[1].gameObject.renderer.material = GameSaveManager.Instance._NormalCourtOutsideMaterial;

            }
            else if (item.name == "ReflectionOn")
            {
                SoundManager.Instance.ButtonClickSoundEvent();
            
                GameSaveManager.Instance.UpdateFloatDataInDevice("GroundReflection", 1, false);

                foreach (MirrorReflection mirror in MainGameManager.instance._ReflectionObjects)
                {
                    mirror.enabled = true;
                }

                MainGameManager.instance._ReflectionObjects[0].gameObject.renderer.material = GameSaveManager.Instance._RefelctionCourtMaterial;
                MainGameManager.instance._ReflectionObjects[1].gameObject.renderer.material = GameSaveManager.Instance._RefelctionCourtOutsideMaterial;


            }

            if (item.name == "HintOn")
            {
                SoundManager.Instance.ButtonClickSoundEvent();
                // The stored flag is inverted relative to _GameTips: 0 means tips on, 1 means tips
                // off.
                PlayerPrefs.SetInt("Hints", 0);
                MainGameManager.instance._GameTips = true;
            }
            else if (item.name == "HintOff")
            {
                SoundManager.Instance.ButtonClickSoundEvent();
                PlayerPrefs.SetInt("Hints", 1);
                MainGameManager.instance._GameTips = false;
            }
            
        }
    }

    public override void OnBackButton(string pString)
    {
        // The back button returns to MainMenuScreen whatever meState is, then plays the click
        // sound.
        _screenManager.LoadScreen("MainMenuScreen");
        SoundManager.Instance.ButtonClickSoundEvent();
    }
}
