/*
 * Shows a floating "+N" three-hit combo score bonus. Awake places the text at the generator point
 * and aims its entry animation at the gameplay score label. When that animation finishes, the
 * bonus is added to the arcade score and the object destroys itself.
 */
using UnityEngine;

public class Hit3CombosScoreItemManager : GUIItemsManager
{

    public GUIText _Hit3CombosScoreText;
    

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
        // The score changes only when the text reaches the score label, and the object is
        // destroyed straight after, so each instance adds its bonus once.
        ArcadeScoreHandler.instance._ArcadeScore += ArcadeScoreHandler.instance._Hit3BonusScoreValue;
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
    /// Called from Awake, before Start calls Init. A bonus of 50 reads "+50". The entry end copies
    /// the label's x and y with z set to 0.
    /// </summary>
    private void SetStartAndEndPosition()
    {
        if (GamePlayScreen.Instance != null)
        {
            _Hit3CombosScoreText.text = "+" + ArcadeScoreHandler.instance._Hit3BonusScoreValue;
            _Hit3CombosScoreText.transform.position = SubScreenTextGenerators.Instance._3HitCombosScoreGenerationPoint;
            _Hit3CombosScoreText.GetComponent<MenuItemExitAnim>()._EndPos = SubScreenTextGenerators.Instance._3HitCombosScoreGenerationPoint;
            _Hit3CombosScoreText.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(GamePlayScreen.Instance._ScoreValue.GetComponent<MenuItemEntryAnim>()._EndPos.x,
                                                                                       GamePlayScreen.Instance._ScoreValue.GetComponent<MenuItemEntryAnim>()._EndPos.y, 0);
                                                                                    
        }
    }

}
