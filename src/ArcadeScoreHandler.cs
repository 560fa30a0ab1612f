/*
 * Resets the arcade score state at each game start and turns itself off between pause and resume.
 * Awake loads the stored arcade high score through GameSaveManager.
 */
using UnityEngine;

public class ArcadeScoreHandler : ScoreHandler 
{
	public static ArcadeScoreHandler instance = null;
	void Awake()
    {
		EventManager.OnGameStart += new EventManager.GameEvent(OnGameStart);
		instance = this;
		RetrieveAllStoredValues();
    }

    void OnGameStart()
    {
		// reset the score
		_ArcadeScore = 0;
		// Each shot is worth 1 until ArcadeLevelManager assigns the drawn flick position's default
		// score value.
		_CurrentScoreInEachShot = 1;
		_Anyhitcounter = 0;
		_Directhitcounter = 0;
		// The streak starts at counter 0 and value 3, the same pair FlickItemHandler restores when
		// a ball lands without scoring.
		_Directhitvalues = 3;
		_DefaultMultiplier = 1;
		_NormalScoreValue = 0;
		_Hit3BonusScoreValue = 0;
		_Hit3TimeBonusValue = 0;
		_LuckyComboMultiplierValue = 0;
		_LuckyComboScoreValue = 0;
		_LuckyComboTimeValue = 0;
        EventManager.OnPause += new EventManager.GameEvent(OnPause);
        EventManager.OnResume += new EventManager.GameEvent(OnResume);
        EventManager.OnGameOver += new EventManager.GameEvent(OnGameOver);
        enabled = true;

    }
    
    void OnPause()
    {
        enabled = false;
    }

    void OnResume()
    {
        enabled = true;
    }

    void OnGameOver()
    {
        EventManager.OnPause -= new EventManager.GameEvent(OnPause);
        EventManager.OnResume -= new EventManager.GameEvent(OnResume);
        EventManager.OnGameOver -= new EventManager.GameEvent(OnGameOver);
    }

    void OnDestroy()
    {
        EventManager.OnGameStart -= new EventManager.GameEvent(OnGameStart);
    }

	void RetrieveAllStoredValues()
	{
		// Keeps whatever the save manager returns for the ArcadeHighScore key, with the current
		// value passed in.
		_ArcadeHighScore = GameSaveManager.Instance.UpdateIntDataInDevice("ArcadeHighScore", _ArcadeHighScore, true);
	}


}
