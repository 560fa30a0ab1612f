/*
 * Scores each successful shot from a table of combo entries. CheckTypeofScore is the entry point.
 * It counts hits, sets the normal score through CalculateScoreWithNormalShots, and plays text,
 * sound and shake feedback. When the hit counters reach their limits it awards a three-hit bonus
 * through CalculationWith3HitsCombo. While a combos manager exists, it then refreshes the lucky
 * combo value through CalculationWithLuckyCombos. Results are stored in public fields, not
 * returned.
 */
using UnityEngine;

/// <summary>
/// One combo entry edited in the inspector. Each lookup below scans the whole array and matches on
/// _Combotype, so when two entries share a type the later one wins. A type with no entry leaves the
/// incoming value unchanged.
/// </summary>
[System.Serializable]
public class gcCombosDetails
{
	public string _CombosTypeName;
	public geCombosTypes _Combotype;
	public int _BonusScore;
	public int _Multiplier;
	public float _TimeCount;
}

public class ScoreHandler : MonoBehaviour
{
    /// <summary>
    /// Chooses between the direct and deflection formulas in CalculateScoreWithNormalShots. That
    /// method reads this field, not the shot type passed to CheckTypeofScore.
    /// </summary>
    public geCheckTypeofScore _Checktypeofscore;
    public gcCombosDetails[] _Combodetails;
    public int _ArcadeScore;
    public int _ArcadeHighScore;
    public int _DefaultMultiplier;
    
    [HideInInspector]
    public geLuckyCombosType _Luckycombotype;
    [HideInInspector]
    public geCombosTypes _Combotype = geCombosTypes.defaulttype;
    [HideInInspector]
    public int _CurrentScoreInEachShot;

    /// <summary>
    /// _Anyhitcounter counts scoring shots of either kind toward the any-three combo.
    /// _Directhitcounter counts consecutive direct shots and is cleared by any deflection.
    /// </summary>
    public int _Anyhitcounter=0;
    public int _Directhitcounter=0;

    //Hits counter for Direct Shot
    [HideInInspector]
    public int _Directhitvalues;

    //Score Value variables(needed for Arcade mode)
    [HideInInspector]
    public int _NormalScoreValue;
    [HideInInspector]
    public int _Hit3BonusScoreValue;
    [HideInInspector]
    public float _Hit3TimeBonusValue;
    [HideInInspector]
    public int _LuckyComboMultiplierValue;
    [HideInInspector]
    public int _LuckyComboScoreValue;
    [HideInInspector]
    public float _LuckyComboTimeValue;
	
    //Check TypeofScore
	public virtual void CheckTypeofScore(geCheckTypeofScore pechecktype)
	{
        switch (pechecktype)
        {            
            case geCheckTypeofScore.DirectShot:

                // Both counters rise on a direct shot. Take _Directhitvalues as 3: direct, direct,
                // direct gives counts of 3 and 3, so the direct combo fires. Direct, deflection,
                // direct leaves the direct count at 1 and the any count at 3, so the any-three
                // combo fires instead.
                _Directhitcounter = _Directhitcounter + 1;
                _Anyhitcounter = _Anyhitcounter + 1;

                _NormalScoreValue = CalculateScoreWithNormalShots(_NormalScoreValue, geCombosTypes.defaulttype);
			
                SubScreenTextGenerators.Instance.GenerateNormalScoreText();

                SoundManager.Instance.DirectScoreSoundEvent();

                #region Generate 3 Hit Combo

                // Every non-null shaker listed on the game manager shakes on each direct shot,
                // before the combo checks.
                foreach(ObjectShake pscriptobj in MainGameManager.instance.ObjectShake)
                {
					if(pscriptobj != null)
                    	pscriptobj.DoShake();
                }

                //Hit 3 Combos
                if (_Directhitcounter == _Directhitvalues)
                {
                    // The direct combo is tested first, so when both counters reach their limit on
                    // the same shot only the direct combo pays, with its time bonus and the first
                    // popup screen.
                    _Hit3BonusScoreValue = CalculationWith3HitsCombo(_Hit3BonusScoreValue, geCombosTypes.Direct3hitCombos);
                    SubScreenTextGenerators.Instance.Generate3HitCombosScoreText();
                    SubScreenTextGenerators.Instance.Generate3HitCombosTimeText();
                    MainGameManager.instance._OtherPopupsScreenManager.LoadScreen("PopUpsScreen");                    
                    _Directhitcounter = 0;
                    _Anyhitcounter = 0;
                    // Returning here skips the lucky combo update at the end of the method for
                    // this shot.
                    return;
                }
                else if (_Anyhitcounter == 3)
                {
                    // Reached only while the direct count is short of its limit. Both counters are
                    // then reset, so the next combo needs three fresh hits.
                    _Hit3BonusScoreValue = CalculationWith3HitsCombo(_Hit3BonusScoreValue, geCombosTypes.Any3HitCombos);
                    SubScreenTextGenerators.Instance.Generate3HitCombosScoreText();
                    MainGameManager.instance._OtherPopupsScreenManager.LoadScreen("PopUpsScreen2");
                    _Directhitcounter = 0;
                    _Anyhitcounter = 0;
                }
                #endregion Generate 3 Hit Combo 
                break;


            case geCheckTypeofScore.SingleDeflection:

                _Anyhitcounter = _Anyhitcounter + 1;

                _NormalScoreValue = CalculateScoreWithNormalShots(_NormalScoreValue, geCombosTypes.defaulttype);
                SubScreenTextGenerators.Instance.GenerateNormalScoreText();

                // A deflection breaks the direct streak but still counts toward the any-three
                // combo.
                _Directhitcounter = 0;

                SoundManager.Instance.NormalScoreSoundEvent();

                #region Generate 3 Hit Combo

                if (_Anyhitcounter == 3)
                {
                    _Hit3BonusScoreValue = CalculationWith3HitsCombo(_Hit3BonusScoreValue, geCombosTypes.Any3HitCombos);
                    SubScreenTextGenerators.Instance.Generate3HitCombosScoreText();
                    _Anyhitcounter = 0;
                }
                #endregion Generate 3 Hit Combo

                break;           
        }
       
        // Runs after either branch unless the direct combo returned early, and its result
        // overwrites _LuckyComboScoreValue.
        if(CombosManager.instance!=null)
            _LuckyComboScoreValue = CalculationWithLuckyCombos(_LuckyComboScoreValue, _Luckycombotype);
	}

    //Calculate the score as per the Default shots
    public virtual int CalculateScoreWithNormalShots(int piscorevalue, geCombosTypes pecombotype)
    {
        // The result depends only on _Checktypeofscore, the per-shot score and the multiplier, not
        // on piscorevalue. A per-shot score of 2 with a multiplier of 3 gives 9 for a direct shot
        // and 6 for a deflection. Without a defaulttype entry the input comes back unchanged.
        foreach (gcCombosDetails pscript in _Combodetails)
        {
            if (pscript._Combotype == pecombotype)
            {
                switch (pecombotype)
                {                    
                    case geCombosTypes.defaulttype:
                        {
	                        switch (_Checktypeofscore)
	                        {
	                            case geCheckTypeofScore.DirectShot:
	
	                                piscorevalue = (_CurrentScoreInEachShot + 1) * _DefaultMultiplier;
	                                break;
	
	                            case geCheckTypeofScore.SingleDeflection:
	
	                                piscorevalue = _CurrentScoreInEachShot * _DefaultMultiplier;
	                                break;
	                        }
                        }
                        break;
                }
            }
        }
        return piscorevalue;
    }

    //Calculate the Score with 3 Hits Combos
    public virtual int CalculationWith3HitsCombo(int piscorevalue, geCombosTypes pecombotype)
    {
        // Both combo types take the entry's _BonusScore. Only the direct type also sets
        // _Hit3TimeBonusValue, so after an any-three combo that field keeps its earlier value.
        foreach (gcCombosDetails pscript in _Combodetails)
        {
            if (pscript._Combotype == pecombotype)
            {
                switch (pecombotype)
                {
                    case geCombosTypes.Any3HitCombos:
                        {
                            piscorevalue = pscript._BonusScore;
                        }
                        break;

                    case geCombosTypes.Direct3hitCombos:
                        {
                            piscorevalue = pscript._BonusScore;
                            _Hit3TimeBonusValue = pscript._TimeCount;
                        }
                        break;
                }
            }
        }
        return piscorevalue;
    }

    //Calculate the Score with Lucky Combos
    public virtual int CalculationWithLuckyCombos (int piscorevalue, geLuckyCombosType peluckycombo)
    {
        // Runs the switch once for each LuckyCombos entry. Multiplier and TimeBonus return 0 and
        // store their value from ArcadeLevelManager in a separate field. BonusScore returns that
        // manager's current combo score and stores it too. None returns the input unchanged.
        foreach (gcCombosDetails pscript in _Combodetails)
        {
            if (pscript._Combotype == geCombosTypes.LuckyCombos)
            {
                switch (peluckycombo)
                {
                    case geLuckyCombosType.None:
                        break;

                    case geLuckyCombosType.Multipler:
                        {
                            piscorevalue = 0;
                            _LuckyComboMultiplierValue = ArcadeLevelManager.instance._Currentcombomultipliervalue;
                            SubScreenTextGenerators.Instance.GenerateLuckyComboMultiplierTimeText();
                        }
                        break;

                    case geLuckyCombosType.BonusScore:
                        {
                            piscorevalue = ArcadeLevelManager.instance._Currentcomboscorevalue;
                            _LuckyComboScoreValue = piscorevalue;
                            SubScreenTextGenerators.Instance.GenerateLuckyComboScoreTimeText();
                        }
                        break;

                    case geLuckyCombosType.TimeBonus:
                        {
                            piscorevalue = 0;
                            _LuckyComboTimeValue = ArcadeLevelManager.instance._CurrentComboTimeBonusvalue;
                            SubScreenTextGenerators.Instance.GenerateLuckyComboTimeTimeText();
                        }
                        break;
                }
            }
        }
        return piscorevalue;
    }
}
