/*
 * Drives the running arcade game through the test host: it taps GUI items, flicks the ball with
 * drags of set lengths, advances the engine frame by frame, and checks screens, popups, score,
 * clock and stored prefs. Each test starts play through StartAtMenu or StartPlay. Most waits are
 * frame loops with a cap, so a stuck game fails an assertion instead of hanging. Most tests end by
 * checking that Engine.Errors stayed empty.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
	/// <summary>
	/// Name of the screen the popups' manager is showing, or null when none shows; the countdown
	/// test relies on that null to skip frames with no popup.
	/// </summary>
	static string Popup { get { return Showing(MainGameManager.instance._OtherPopupsScreenManager); } }
	static ArcadeScoreHandler Score { get { return ArcadeScoreHandler.instance; } }

	/// <summary>Steps until the thrown ball falls back to the height of the hoop and gives its distance along the court.</summary>
	static float ZAtHoopHeight(GameObject ball)
	{
		// Keeps stepping while the ball still rises or is above 3.05, so it stops on the first
		// falling frame at or below that height. At the 300-frame cap it returns wherever the ball
		// is.
		for (int i = 0; i < 300 && (ball.rigidbody.velocity.y >= 0 || ball.transform.position.y > 3.05f); i++) Engine.Step();
		return ball.transform.position.z;
	}

	/// <summary>Steps until the named screen shows on the popups' manager, for at most three seconds.</summary>
	static string WaitForPopup(string name)
	{
		// Returns the popup even when the wait times out, so the caller's equality check reports
		// which screen showed instead.
		for (int i = 0; i < 180 && Popup != name; i++) Engine.Step();
		return Popup;
	}

	[Fact]
	public void PlayStartsWithCameraBallCountdownThenClock()
	{
		StartAtMenu();
		// Menu path into play: the arcade button, then the play button on the next screen.
		Tap("3_ArcadePlay");
		Engine.Run(1);
		Tap("6_Play");
		Engine.Run(0.5f);
		// The play screen woke after the shop's exit, and saw the start flag set after LoadScreen.
		Assert.Equal("GamePlayWithAds", MainScreen);
		GUIItem pause = Host.FindItem("2_Pause");
		// During the intro, pause is disabled and has no texture, so the tap below must not open
		// the pause screen.
		Assert.True(pause.IsDisabled);
		Assert.Null(pause.guiTexture.texture);
		Assert.True(RandomSpawn.instance._Movecam);
		Tap("2_Pause");

		List<string> steps = new List<string>();
		// Records each distinct popup in the order it first shows until flicking is enabled,
		// capped at 600 frames; a NaN anywhere in the scene description fails the test at once.
		for (int i = 0; i < 600 && !FlickHandler.instance.enabled; i++)
		{
			Engine.Step();
			if (Popup != null && !steps.Contains(Popup)) steps.Add(Popup);
			Assert.DoesNotContain("NaN", Host.Describe());
		}
		Assert.Equal(new[] { "CountDown3", "CountDown2", "CountDown1", "CountDownGO" }, steps);
		Assert.Equal("GamePlayWithAds", MainScreen);
		Assert.NotNull(Ball());
		// The ball spawns at the level manager's chosen flick position.
		Assert.Equal(ArcadeLevelManager.instance._CurrentRandomFlickPosition, RandomSpawn.instance.transform.position);
		Engine.Run(0.1f);
		Assert.Equal("60", Text("Time").text);
		Assert.False(pause.IsDisabled);
		Assert.True(FlickHandler.instance._PowerBarCamera.enabled);
		Engine.Run(2);
		// Two seconds after the clock first reads 60, it reads 58.
		Assert.Equal("58", Text("Time").text);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void DragLengthPicksTheThrowAndBadDragsThrowNothing()
	{
		StartPlay();
		float hoopZ = GameObject.Find("ClassicTarget").transform.position.z;

		// A 100-long drag fills the power bar to cutoff 0.83 and lands more than 0.15 short of the
		// hoop, so it scores nothing.
		Flick(100);
		Assert.Equal(0.83f, FlickHandler.instance._Powerbar.renderer.material.GetFloat("_Cutoff"), 2);
		Assert.True(ZAtHoopHeight(Ball()) < hoopZ - 0.15f);
		Engine.Run(2.5f);
		Assert.Equal(0, Score._ArcadeScore);

		GameObject ball = Ball();
		// Neither of these drags throws: the same ball stays kinematic on the NonSelectedBall
		// layer.
		Flick(240, 120);
		Flick(40);
		Engine.Run(1);
		Assert.Same(ball, Ball());
		Assert.True(ball.rigidbody.isKinematic);
		Assert.Equal(LayerMask.NameToLayer("NonSelectedBall"), ball.layer);

		// A 240 drag gives cutoff 0.6 and a direct hit worth 2.
		Flick(240);
		Assert.Equal(0.6f, FlickHandler.instance._Powerbar.renderer.material.GetFloat("_Cutoff"), 2);
		Engine.Run(2.5f);
		Assert.Equal(2, Score._ArcadeScore);

		// The band's speed is the throw's, however high on the screen the drag ends.
		Flick(290);
		Engine.Run(2.5f);
		// The 240 and 290 throws were both direct hits, so the counter reads 2.
		Assert.Equal(2, Score._Directhitcounter);
		// The longest drag overshoots into the board, which plays its sound.
		Flick(470);
		Engine.Run(2.5f);
		Assert.Contains("[sound] BoardHit", Output.ToString());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ShotsScoreByKindWithTheirEffects()
	{
		StartPlay();
		Vector3 spot = RandomSpawn.instance.transform.position;
		// Value of a plain score at this moment; the checks below compare against it.
		int value = Score._CurrentScoreInEachShot;
		Flick(240);
		for (int i = 0; i < 120 && GameObject.Find("NormalScoresText") == null; i++) Engine.Step();
		// A direct hit pays one more than the shot value and shows it as a floating "+n" while the
		// camera shakes.
		Assert.Equal("+" + (value + 1), Text("NormalScoresText").text);
		Assert.True(ObjectShake.instance.enabled);
		Engine.Run(1);
		Assert.Equal((value + 1).ToString(), Text("Score").text);
		Assert.Equal(1, Score._Directhitcounter);

		Engine.Run(1.5f);
		// After a shot the spawn point moves.
		Assert.NotEqual(spot, RandomSpawn.instance.transform.position);
		Flick(100);
		Engine.Run(2.5f);
		// A miss resets the direct-hit counter.
		Assert.Equal(0, Score._Directhitcounter);

		int before = Score._ArcadeScore;
		value = Score._CurrentScoreInEachShot;
		// A 360 drag scores without a direct hit. It shows the glow effect and adds exactly the
		// shot value.
		Flick(360);
		for (int i = 0; i < 120 && GameObject.Find("GlowEffect(Clone)") == null; i++) Engine.Step();
		Assert.NotNull(GameObject.Find("GlowEffect(Clone)"));
		Engine.Run(2.5f);
		Assert.Equal(before + value, Score._ArcadeScore);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ThreeHitCombosAddTheirBonuses()
	{
		StartPlay();
		for (int i = 0; i < 3; i++)
			Flick(240);
		Assert.Equal("PopUpsScreen", WaitForPopup("PopUpsScreen"));
		Engine.Run(1);
		// Three direct hits of 2 each plus the 10 bonus make 16.
		Assert.Equal(3 * 2 + 10, Score._ArcadeScore);
		// Five seconds of direct bonus and five of the round-up that the bonus set off.
		Assert.Equal(70, TimeManaging.instance._Count);

		StartPlay();
		// One plain score of 1 and then two direct hits of 2 give the other three-hit combo, whose
		// bonus is 5: 1 + 2 + 2 + 5 = 10.
		Flick(360);
		Engine.Run(2.5f);
		Flick(240);
		Flick(240);
		Assert.Equal("PopUpsScreen2", WaitForPopup("PopUpsScreen2"));
		Engine.Run(1);
		Assert.Equal(1 + 2 + 2 + 5, Score._ArcadeScore);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LuckyComboShowsCountsDownAndPaysOnAScore()
	{
		StartPlay();
		// About ten seconds into play, a lucky combo shows with the level manager's current text.
		Engine.Run(10.5f);
		GameObject combo = GameObject.Find("Combos Text(Clone)");
		Assert.Equal(ArcadeLevelManager.instance._CurrentCombosText, combo.GetComponent<TextMesh>().text);
		Engine.Run(8);
		// Left unused for 8 seconds, the combo hides and its type falls back to None.
		Assert.Null(GameObject.Find("Combos Text(Clone)"));
		Assert.Equal(geLuckyCombosType.None, Score._Luckycombotype);

		Engine.Run(10.5f);
		Assert.NotNull(GameObject.Find("Combos Text(Clone)"));
		geLuckyCombosType type = Score._Luckycombotype;
		LevelManager level = ArcadeLevelManager.instance;
		int bonus = level._Currentcomboscorevalue, multiplier = level._Currentcombomultipliervalue;
		float time = level._CurrentComboTimeBonusvalue, count = TimeManaging.instance._Count;
		Flick(240);
		Engine.Run(1.5f);
		Assert.Null(GameObject.Find("Combos Text(Clone)"));
		// Only the effect that matches the combo type is applied: bonus points, multiplier, or
		// extra seconds. The 2 is the direct hit itself.
		Assert.Equal(2 + (type == geLuckyCombosType.BonusScore ? bonus : 0), Score._ArcadeScore);
		Assert.Equal(1 + (type == geLuckyCombosType.Multipler ? multiplier : 0), Score._DefaultMultiplier);
		Assert.Equal(count + (type == geLuckyCombosType.TimeBonus ? time : 0), TimeManaging.instance._Count);

		while (TimeManaging.instance._Countdown > 4.9f) Engine.Step();
		// Near the end of the clock, the combo text does not show again.
		Engine.Run(4.5f);
		Assert.Null(GameObject.Find("Combos Text(Clone)"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PassingTheTargetRoundsUpToTheNextLevelAndWraps()
	{
		StartPlay();
		// Setting the score straight to level 1's target of 10 is enough to start the round-up.
		Score._ArcadeScore = 10;
		Engine.Run(0.5f);
		Assert.Equal("RoundUp", Popup);
		Assert.Equal("10", Text("RoundUpScore").text);
		Assert.Equal("Level 2", RandomSpawn.instance._LevelName);
		Assert.Equal(30, ArcadeLevelManager.instance._Levels[1]._TargetScore);
		// The round-up adds 5 seconds to the 60.
		Assert.Equal(65, TimeManaging.instance._Count);
		Assert.False(FlickHandler.instance.enabled);
		Engine.Run(2);
		Assert.Null(Popup);
		// After the 2-second hold, the popup closes and both flicking and the pause button work
		// again.
		Assert.True(FlickHandler.instance.enabled);
		Assert.False(Host.FindItem("2_Pause").IsDisabled);
		List<ZoneHandler> zones = ArcadeLevelManager.instance._Levels[1]._Zones;
		// The new spawn is one of level 2's zone flick positions.
		Assert.Contains(zones, z => System.Array.Exists(z._FlickPositionsWithAngle, p => p._ZoneFlickPositions == RandomSpawn.instance._Targetposition));

		// Reaching level index 4's target wraps play back to index 0, named Level 1.
		RandomSpawn.instance._CurrentRunningLevelValue = 4;
		Score._ArcadeScore = ArcadeLevelManager.instance._Levels[4]._TargetScore;
		Engine.Run(0.5f);
		Assert.Equal("Level 1", RandomSpawn.instance._LevelName);
		Assert.Equal(0, RandomSpawn.instance._CurrentRunningLevelValue);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void APauseDuringTheRoundUpHoldNeitherAddsNorLosesTime()
	{
		StartPlay();
		Score._ArcadeScore = 10;
		Engine.Run(0.5f);
		float held = TimeManaging.instance._Countdown;
		// The round-up's hold ends while the pause screen shows; the clock waits for the resume.
		Host.Back();
		Engine.Run(3);
		Assert.False(TimeManaging.instance.enabled);
		Tap("6_Resume");
		Engine.Run(1);
		// With the 5 seconds added once and about half a second to one second of play after the
		// resume, the clock lands between held+4 and held+4.5.
		Assert.InRange(TimeManaging.instance._Countdown, held + 5 - 1, held + 5 - 0.5f);

		// Here the pause ends first, and the clock waits for the round-up.
		Score._ArcadeScore = 30;
		Engine.Run(0.5f);
		held = TimeManaging.instance._Countdown;
		Host.Back();
		Engine.Run(0.5f);
		Tap("6_Resume");
		Engine.Run(2.5f);
		// The range is wider because up to about 1.5 s of play falls after the resume.
		Assert.InRange(TimeManaging.instance._Countdown, held + 5 - 1.5f, held + 5 - 0.5f);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PauseStopsPlayAndResumeRetryHomeLeaveIt()
	{
		// Seeds a stored best score of 40, which the pause screen must show.
		File.WriteAllText(PrefsFile, "int ArcadeHighScore = 40\n");
		StartPlay();
		Flick(240);
		Engine.Run(2.5f);
		Tap("2_Pause");
		Engine.Run(1);
		Assert.Equal("PauseScreen", MainScreen);
		string left = Text("TimeLeft").text;
		Assert.Equal("2", Text("Score").text);
		Assert.Equal("40", Text("BestScore").text);
		Assert.Contains(Text("Tip").text, MainGameManager.instance._GameTipsTempStorage);
		float countdown = TimeManaging.instance._Countdown, comboClock = ArcadeLevelManager.instance._Currenttime;
		// While paused, both the match clock and the combo clock stay frozen.
		Engine.Run(3);
		Assert.Equal(countdown, TimeManaging.instance._Countdown);
		Assert.Equal(comboClock, ArcadeLevelManager.instance._Currenttime);
		Assert.False(FlickHandler.instance.enabled);

		Tap("6_Resume");
		Engine.Run(1);
		Assert.Equal("GamePlayWithAds", MainScreen);
		// Resuming runs the clock again; one second later it has lost between half a second and
		// one second.
		Assert.InRange(TimeManaging.instance._Countdown, countdown - 1, countdown - 0.5f);
		// The host's back action opens the pause screen just as the pause button does.
		Host.Back();
		Engine.Run(1);
		Assert.Equal("PauseScreen", MainScreen);
		Tap("6_Retry");
		Engine.Run(1);
		Assert.Equal(0, Score._ArcadeScore);
		Engine.Run(5);
		Assert.True(FlickHandler.instance.enabled);
		// Retry resets the score to 0 and restarts the clock from about 60 once the intro
		// countdown has finished.
		Assert.InRange(TimeManaging.instance._Countdown, 58, 60);

		Tap("2_Pause");
		Engine.Run(1);
		Tap("6_Home");
		Engine.Run(1);
		Assert.Equal("MainMenuScreen", MainScreen);
		// Going home destroys the clock component.
		Assert.True(TimeManaging.instance == null);
		Assert.Empty(Engine.Errors);

		// With the Hints pref set, the pause screen's tip stays empty.
		PlayerPrefs.SetInt("Hints", 1);
		StartPlay();
		Tap("2_Pause");
		Engine.Run(1);
		Assert.Equal(string.Empty, Text("Tip").text);
	}

	[Fact]
	public void TimeUpEndsInGameOverWithCoinsBestScoreAndRating()
	{
		// Seeds a game-over count of 4 and 10 coins; the count is expected to reset to 0 after
		// this game over.
		File.WriteAllText(PrefsFile, "int miGameOverCount = 4\nint AvailableCoinsCount = 10\n");
		StartPlay();
		while (Popup != "TimeorLifeUpScreen") Engine.Step();
		Assert.False(FlickHandler.instance.enabled);
		// The score is set after time runs out but before the game-over screen, so 250 is the
		// final score.
		Score._ArcadeScore = 250;
		Engine.Run(2);
		Assert.Equal("GameOverScreen", MainScreen);
		Assert.Equal("250", Text("Score").text);
		// 250 points earn 25 coins, which makes 35 with the 10 already held; the score is also
		// saved as the new best and sent out.
		Assert.Equal("25", Text("EarnedCoins").text);
		Assert.Equal("35", Text("TotalCoins").text);
		Assert.NotNull(GameObject.Find("NewHighScore"));
		Assert.Equal(250, PlayerPrefs.GetInt("ArcadeHighScore"));
		string printed = Output.ToString();
		Assert.Contains("[native] Send_Score 1_250", printed);
		Assert.Contains("[native] RateApplication -> false", printed);
		Assert.Equal(0, PlayerPrefs.GetInt("miGameOverCount"));

		Tap("9_RateUs");
		Engine.Step();
		// Rate Us disables itself and clears its texture after one tap, and RateApp stays 0.
		Assert.True(Host.FindItem("9_RateUs").IsDisabled);
		Assert.Null(Host.FindItem("9_RateUs").guiTexture.texture);
		Assert.Equal(0, PlayerPrefs.GetInt("RateApp"));

		Tap("8_Retry");
		Engine.Run(6.5f);
		Assert.Equal("GamePlayWithAds", MainScreen);
		Assert.Equal(0, Score._ArcadeScore);
		Assert.True(FlickHandler.instance.enabled);
		while (MainScreen != "GameOverScreen") Engine.Step();
		Engine.Run(1);
		// The second game scores 0, so the best stays 250.
		Assert.Equal("250", Text("BestScore").text);
		Tap("8_Home");
		Engine.Run(1);
		Assert.Equal("MainMenuScreen", MainScreen);
		// The menu shows the coins and best score from the first game, unchanged by the second
		// one.
		Assert.Equal("35", Text("Coins").text);
		Assert.Equal("250", Text("HighScore").text);
		Assert.Empty(Engine.Errors);
	}
}
