using System;
using UnityEngine;
using System.Xml.Serialization;

public class LevelManager : MonoBehaviour
{
    public gcGameAvailableCombos[] _AvailableCombos;
    public GameObject _ComboObject;

    public float _Fixedtime;
    public float _Currenttime;

    [HideInInspector] public string _CurrentCombosText;
    [HideInInspector] public float _CurrentcombotimerValue;
    [HideInInspector] public int _Currentcomboscorevalue;
    [HideInInspector] public int _Currentcombomultipliervalue;
    [HideInInspector] public float _CurrentComboTimeBonusvalue;
    [HideInInspector] public bool _IsCombos;
    [HideInInspector] public bool _Isgenerate;
    [HideInInspector] public bool _IsComboGenerated;
    [HideInInspector] public int _Selectrandomcombo;

    // Use this for initialization
    void Start()
    {
    }

    #region MoveComboText Handling

    public virtual void GenerateCombos() /* Generates The Combo Renders the combo */
    {
    }

    public virtual void GenerateComboItem() /* Checks for the combo values and reverts back to generate combos */
    {
        // Random.Range with ints excludes the upper bound, giving 0 to Length - 1; with no combos
        // it returns 0, which is not a valid index.
        _Selectrandomcombo = UnityEngine.Random.Range(0, _AvailableCombos.Length);
        GenerateCombos();
    }

    public virtual void GenerateCombosWithTimeInterval() /* This function generates combo overtime once in a while */
    {
        // _Currenttime is not reset here, so once past _Fixedtime a combo is made each time
        // _Isgenerate is set true again.
        if (_Currenttime > _Fixedtime)
        {
            if (_Isgenerate)
            {
                GenerateComboItem();
                _Isgenerate = false;
            }
        }
        else
        {
            _Currenttime += Time.deltaTime;
        }
    }
    #endregion
}
