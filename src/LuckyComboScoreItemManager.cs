/*
 * Shows a floating "+N" lucky combo score bonus. Awake sets the text at the generator point and
 * aims its entry animation at the gameplay score label. When the animation finishes, the value is
 * added to the arcade score and the object destroys itself.
 */
using UnityEngine;

public class LuckyComboScoreItemManager : GUIItemsManager
{

    public GUIText _LuckyComboScoreText;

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
        // The score rises only when the text arrives. Destroying the object straight after means
        // each instance adds its value once.
        ArcadeScoreHandler.instance._ArcadeScore += ArcadeScoreHandler.instance._LuckyComboScoreValue;
        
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
    /// Runs from Awake, before Init in Start. A value of 100 shows "+100". The exit animation
    /// returns to the spawn point.
    /// </summary>
    private void SetStartAndEndPosition()
    {
        if (GamePlayScreen.Instance != null)
        {
            _LuckyComboScoreText.text = "+" + ArcadeScoreHandler.instance._LuckyComboScoreValue;
            _LuckyComboScoreText.transform.position = SubScreenTextGenerators.Instance._LuckyComboScoreGenerationPoint;
            _LuckyComboScoreText.GetComponent<MenuItemExitAnim>()._EndPos = SubScreenTextGenerators.Instance._LuckyComboScoreGenerationPoint;
            _LuckyComboScoreText.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(GamePlayScreen.Instance._ScoreValue.GetComponent<MenuItemEntryAnim>()._EndPos.x,
                                                                                         GamePlayScreen.Instance._ScoreValue.GetComponent<MenuItemEntryAnim>()._EndPos.y, 0);
        }
    }

}
