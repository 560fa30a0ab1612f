/*
 * Spawns floating score and bonus texts at the on-screen position of ScoreObjectPosition. Each
 * Generate method converts that transform's world position to viewport coordinates with the main
 * camera and stores the result in its own field. It then asks its screen manager to load the
 * matching screen. The loaded screens read these fields through the static Instance, so each point
 * must be stored before LoadScreen is called.
 */
using UnityEngine;

public class SubScreenTextGenerators : MonoBehaviour {

	public Transform ScoreObjectPosition;

	public ScreenManager _NormalScoreScreenManager;
	/// <summary>
	/// Hidden in the inspector because the value is computed at runtime by the matching Generate
	/// method.
	/// </summary>
	[HideInInspector]
	public Vector3 _NormalScoreGenerationPoint;

	public ScreenManager _Hit3ScoreBonusScreenManager;
	[HideInInspector]
	public Vector3 _3HitCombosScoreGenerationPoint;

	public ScreenManager _Hit3TimeBonusScreenManager;
	[HideInInspector]
	public Vector3 _3HitTimeBonusGenerationPoint;


	public ScreenManager _LuckyComboMultiplierScreenManager;
	[HideInInspector]
	public Vector3 _LuckyComboMultiplierGenerationPoint;

	public ScreenManager _LuckyComboTimeScreenManager;
	[HideInInspector]
	public Vector3 _LuckyComboTimeGenerationPoint;

	public ScreenManager _LuckyComboScoreScreenManager;
	[HideInInspector]
	public Vector3 _LuckyComboScoreGenerationPoint;

	/// <summary>
	/// Set in Awake, so it refers to the most recently awakened copy and is null before any copy
	/// has awakened.
	/// </summary>
	public static SubScreenTextGenerators Instance = null;

	void Awake()
	{
		Instance = this;
	}


	public void GenerateNormalScoreText()
	{
		// Viewport coordinates run from 0 to 1 across the camera view, so the centre is (0.5,
		// 0.5); the next line drops the camera depth so the point sits at z 0.
		_NormalScoreGenerationPoint = MainGameManager.instance._MainCamera.WorldToViewportPoint(ScoreObjectPosition.position);

		_NormalScoreGenerationPoint  = new Vector3(_NormalScoreGenerationPoint.x, _NormalScoreGenerationPoint.y, 0f);
		_NormalScoreScreenManager.LoadScreen("NormalScores");

	}



	public void Generate3HitCombosScoreText()
	{
		_3HitCombosScoreGenerationPoint = MainGameManager.instance._MainCamera.WorldToViewportPoint(ScoreObjectPosition.position);
		
		_3HitCombosScoreGenerationPoint  = new Vector3(_3HitCombosScoreGenerationPoint.x, _3HitCombosScoreGenerationPoint.y, 0f);
		_Hit3ScoreBonusScreenManager.LoadScreen("3HitCombos");
		
	}

	
	
	public void Generate3HitCombosTimeText()
	{
		_3HitTimeBonusGenerationPoint = MainGameManager.instance._MainCamera.WorldToViewportPoint(ScoreObjectPosition.position);
		
		_3HitTimeBonusGenerationPoint  = new Vector3(_3HitTimeBonusGenerationPoint.x, _3HitTimeBonusGenerationPoint.y, 0f);
		_Hit3TimeBonusScreenManager.LoadScreen("3HitTime");
	}


	public void GenerateLuckyComboMultiplierTimeText()
	{
		_LuckyComboMultiplierGenerationPoint = MainGameManager.instance._MainCamera.WorldToViewportPoint(ScoreObjectPosition.position);
		
		_LuckyComboMultiplierGenerationPoint  = new Vector3(_LuckyComboMultiplierGenerationPoint.x, _LuckyComboMultiplierGenerationPoint.y, 0f);
		_LuckyComboMultiplierScreenManager.LoadScreen("LuckyComboMultiplier");
		
	}



	public void GenerateLuckyComboTimeTimeText()
	{
		_LuckyComboTimeGenerationPoint = MainGameManager.instance._MainCamera.WorldToViewportPoint(ScoreObjectPosition.position);
		
		_LuckyComboTimeGenerationPoint  = new Vector3(_LuckyComboTimeGenerationPoint.x, _LuckyComboTimeGenerationPoint.y, 0f);
		_LuckyComboTimeScreenManager.LoadScreen("LuckyComboTime");
		
	}

	
	
	public void GenerateLuckyComboScoreTimeText()
	{
		_LuckyComboScoreGenerationPoint = MainGameManager.instance._MainCamera.WorldToViewportPoint(ScoreObjectPosition.position);
		
		_LuckyComboScoreGenerationPoint  = new Vector3(_LuckyComboScoreGenerationPoint.x, _LuckyComboScoreGenerationPoint.y, 0f);
		_LuckyComboScoreScreenManager.LoadScreen("LuckyComboScore");
		
	}



}
