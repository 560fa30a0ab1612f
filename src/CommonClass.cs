/*
 * Holds game-wide static values shared between scripts. Start resets the level, screen and score
 * values and loads the rate-game counter from PlayerPrefs, and the counter is saved back when the
 * application quits.
 */
using UnityEngine;

public class CommonClass : MonoBehaviour {
	
	public static int _LevelSelectedButton;
	public static int _OpenGUIScreenMagInt;
	public static int _CurrentLevelScore;
	public static int _CurrentLevelStars;
	public static bool _backFromPause;
	public static int _CountForRateGame;
	public static int _StarsInlevel;
	public static bool twentyLevelUnlock;
	public static bool dontChangeCamPos;
	public static bool _AppQuit;
	void Start () {
		_LevelSelectedButton = 0;
		_OpenGUIScreenMagInt = 0;
		_CurrentLevelScore = 0;
		_CurrentLevelStars = 0;
		_CountForRateGame = PlayerPrefs.GetInt("RateCount");
	}
	
	void Update () {
	
	}
	
	void OnApplicationQuit()
	{
		PlayerPrefs.SetInt("RateCount",_CountForRateGame);
	}
}
