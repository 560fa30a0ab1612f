/*
 * Sets music or SFX volume from a knob dragged between two end textures. Start restores the knob's
 * saved x and turns its offset along the track into a 0 to 1 value. Update follows a press that
 * begins on the knob and moves the knob with the mouse, clamped to the track. On release it saves
 * the position and passes the value to SoundManager.
 */
using UnityEngine;

public class HorozontalSlider : MonoBehaviour
{
    /// <summary>
    /// Each slider's Awake overwrites this field, so with two sliders it holds whichever woke last.
    /// </summary>
    public static HorozontalSlider instance = null;

    public enum _SliderType
    {

        Music,
        SFX

    }

    public _SliderType _sliderType = _SliderType.Music;

    private Rect mDefault;
    private bool mbToucActive = false;

    public GUITexture _RightTexture;
    public GUITexture _LeftTexture;

    private Vector3 mvPos;
    public float _Slidervalue;
    public float _SlidervalueSFX;

    private float mfSlideLenth;
    private float mfCurrentSlideLenth;

    public float _XcmpTransformPos;
    
    void Awake()
    {
        instance = this;
    }
    
    void Start()
    {
        switch (_sliderType)
        
        {
            case _SliderType.Music:
                Vector3 _MusicCmpTransform = transform.position;
                // The current x goes in and the returned float becomes the knob's x, so the
                // position stored under this key is restored.
                _XcmpTransformPos = GameSaveManager.Instance.UpdateFloatDataInDevice("MusicSliderPos", transform.position.x, true);
                if (_XcmpTransformPos != _MusicCmpTransform.x)
                    _MusicCmpTransform.x = _XcmpTransformPos;
                transform.position = _MusicCmpTransform;
                break;
            case _SliderType.SFX:
                Vector3 _SFXCmpTransform = transform.position;
                _XcmpTransformPos = GameSaveManager.Instance.UpdateFloatDataInDevice("SFXSliderPos", transform.position.x, true);
                if (_XcmpTransformPos != _SFXCmpTransform.x)
                    _SFXCmpTransform.x = _XcmpTransformPos;
                transform.position = _SFXCmpTransform;
                break;
        }

        mDefault = transform.GetComponent<GUITexture>().pixelInset;
        mvPos = transform.position;

        // Example: ends at x 0.2 and 0.8 give a track of 0.6. A knob at 0.5 is 0.3 along it, so
        // _Slidervalue is 0.5.
        mfSlideLenth = _RightTexture.transform.position.x - _LeftTexture.transform.position.x;
        mfCurrentSlideLenth = transform.position.x - _LeftTexture.transform.position.x;

        _Slidervalue = mfCurrentSlideLenth / mfSlideLenth;

    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && this.guiTexture.HitTest(Input.mousePosition, Camera.main))
        {
            mbToucActive = true;

        }
        // Any mouse release saves and applies this slider's value, whether or not this knob was
        // being dragged.
        if (Input.GetMouseButtonUp(0))
        {
            mbToucActive = false;

            switch (_sliderType)
            {
                case _SliderType.Music:
                    GameSaveManager.Instance.UpdateFloatDataInDevice("MusicSliderPos", _XcmpTransformPos, false);
                    SoundManager.Instance.SetMusic(_Slidervalue);
                    break;
                case _SliderType.SFX:
                    GameSaveManager.Instance.UpdateFloatDataInDevice( "SFXSliderPos",_XcmpTransformPos, false);
                    SoundManager.Instance.SetSFX(_Slidervalue);
                    break;
            }
        }

        if (mbToucActive && Input.GetMouseButton(0))
        {
            if (mvPos.x >= _LeftTexture.transform.position.x)
            {
                if (mvPos.x <= _RightTexture.transform.position.x)
                {
                    // Dividing mouse x by screen width gives a 0 to 1 viewport x, the same space
                    // as the GUITexture positions. The new x is then clamped to the two ends.
                    mvPos.x = Input.mousePosition.x / Screen.width;
                    if (mvPos.x >= _RightTexture.transform.position.x)
                    {
                        mvPos.x = _RightTexture.transform.position.x;
                    }
                    if (mvPos.x <= _LeftTexture.transform.position.x)
                    {
                        mvPos.x = _LeftTexture.transform.position.x;
                    }

                    transform.position = mvPos;
                    _XcmpTransformPos = transform.position.x;

                    // The exit animation's end follows the knob, so it ends where the knob now
                    // sits.
                    transform.GetComponent<MenuItemExitAnim>()._EndPos = mvPos;
                    mfCurrentSlideLenth = transform.position.x - _LeftTexture.transform.position.x;

                    _Slidervalue = mfCurrentSlideLenth / mfSlideLenth;
                }

            }


        }

    }

}
