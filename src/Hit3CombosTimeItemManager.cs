/*
 * Shows a floating "+N" three-hit combo time bonus. Awake places the text at the generator point
 * and aims its entry animation at the gameplay timer label. When the animation finishes, the
 * seconds are added to TimeManaging's _Count and the object destroys itself.
 */
using UnityEngine;

public class Hit3CombosTimeItemManager : GUIItemsManager
{

    public GUIText _TimeBonusText;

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
        // The time is added only on arrival, and the object is destroyed right away, so each
        // instance applies its bonus once.
        TimeManaging.instance._Count += ArcadeScoreHandler.instance._Hit3TimeBonusValue;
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
    /// Runs from Awake. If no GamePlayScreen exists, the text and animation ends keep their scene
    /// values. The exit animation ends back at the spawn point.
    /// </summary>
    private void SetStartAndEndPosition()
    {
        if (GamePlayScreen.Instance != null)
        {
            _TimeBonusText.text = "+" + ArcadeScoreHandler.instance._Hit3TimeBonusValue;
            _TimeBonusText.transform.position = SubScreenTextGenerators.Instance._3HitTimeBonusGenerationPoint; 
            _TimeBonusText.GetComponent<MenuItemExitAnim>()._EndPos = SubScreenTextGenerators.Instance._3HitTimeBonusGenerationPoint;
            _TimeBonusText.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(GamePlayScreen.Instance._TimerValue.GetComponent<MenuItemEntryAnim>()._EndPos.x,
                                                                                   GamePlayScreen.Instance._TimerValue.GetComponent<MenuItemEntryAnim>()._EndPos.y, 0);
        }
    }

}
