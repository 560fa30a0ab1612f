/*
 * Shows a floating "+N" lucky combo multiplier bonus. Awake sets the text and points its entry
 * animation from the generator point to the gameplay multiplier label. When that animation ends,
 * the value is added to ArcadeScoreHandler's _DefaultMultiplier and the object is destroyed.
 */
using UnityEngine;

public class LuckyComboMultiplierItemManager : GUIItemsManager
{

    public GUIText _LuckyComboMultiplierText;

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
        // The multiplier grows only on arrival, and the object is destroyed right after, so each
        // instance adds once. For example, a multiplier of 2 plus a lucky value of 1 becomes 3.
        ArcadeScoreHandler.instance._DefaultMultiplier += ArcadeScoreHandler.instance._LuckyComboMultiplierValue;

        if (GamePlayScreen.Instance != null)
        {
        }
        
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
    /// Called from Awake. With no GamePlayScreen present, the text and animation ends are left
    /// unchanged. The entry end copies only the label's x and y, with z set to 0.
    /// </summary>
    private void SetStartAndEndPosition()
    {
        if(GamePlayScreen.Instance != null)
        {
            _LuckyComboMultiplierText.text = "+" + ArcadeScoreHandler.instance._LuckyComboMultiplierValue;
            _LuckyComboMultiplierText.transform.position = SubScreenTextGenerators.Instance._LuckyComboMultiplierGenerationPoint;
            _LuckyComboMultiplierText.GetComponent<MenuItemExitAnim>()._EndPos = SubScreenTextGenerators.Instance._LuckyComboMultiplierGenerationPoint;
            _LuckyComboMultiplierText.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(GamePlayScreen.Instance._MultiplierValue.GetComponent<MenuItemEntryAnim>()._EndPos.x,
                                                                                              GamePlayScreen.Instance._MultiplierValue.GetComponent<MenuItemEntryAnim>()._EndPos.y, 0);
                                                                                        
                                                                                          
        }
    }

}
