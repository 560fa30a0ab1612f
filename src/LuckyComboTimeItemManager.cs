/*
 * Shows a floating "+N" lucky combo time bonus. Awake places the text at the generator point and
 * aims its entry animation at the gameplay timer label. When that animation finishes, the seconds
 * are added to TimeManaging's _Count and the object is destroyed.
 */
using UnityEngine;

public class LuckyComboTimeItemManager : GUIItemsManager
{

    public GUIText _LuckyComboTimeText;

    void Awake()
    {
        SetStartAndEndPosition();
    }

    void Start()
    {
        Init();
    }


    public void OnSubScreenSelectedEvent(GUIItem item)
    {

        if (meState != eGUI_ITEMS_MANAGER_STATE.Settled)
            return;
    }


    public override void OnEntryAnimationCompleted()
    {
        // The timer grows only on arrival, and the object is destroyed straight after, so each
        // instance adds its time once.
        TimeManaging.instance._Count += ArcadeScoreHandler.instance._LuckyComboTimeValue;
        Destroy(this.gameObject);
    }

    public override void OnExitAnimationCompleted()
    {

    }

    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {

        }

    }

    /// <summary>
    /// Called from Awake. Without a GamePlayScreen the text keeps its scene setup. The entry end
    /// copies the timer label's x and y with z set to 0.
    /// </summary>
    private void SetStartAndEndPosition()
    {
        if (GamePlayScreen.Instance != null)
        {
            _LuckyComboTimeText.text = "+" + ArcadeScoreHandler.instance._LuckyComboTimeValue;
            _LuckyComboTimeText.transform.position = SubScreenTextGenerators.Instance._LuckyComboTimeGenerationPoint;
            _LuckyComboTimeText.GetComponent<MenuItemExitAnim>()._EndPos = SubScreenTextGenerators.Instance._LuckyComboTimeGenerationPoint;
            _LuckyComboTimeText.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(GamePlayScreen.Instance._TimerValue.GetComponent<MenuItemEntryAnim>()._EndPos.x,
                                                                                        GamePlayScreen.Instance._TimerValue.GetComponent<MenuItemEntryAnim>()._EndPos.y, 0);
           
        }
    }

}
