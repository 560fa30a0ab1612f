/*
 * Scene tests for effects and the debug GUI: the board-hit glow, goal effect and hoop shake, the
 * swinging banner, the turning store ball, a basket that follows the pointer, and combo and popup
 * text. They also cover the UIManager states driven by its buttons and by pause, resume and
 * game-over events, and the store screen's routes. Effects that appear after a delay are awaited
 * with StepUntilFound, which polls by name once per frame.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EffectsAndDebugTests : GameTest
{
	/// <summary>Steps frames until the named object shows, at most the given count.</summary>
	static GameObject StepUntilFound(string name, int frames)
	{
		// The check runs before the first step, so an object already present costs no frame; null
		// means it never appeared within the limit.
		GameObject go = GameObject.Find(name);
		for (int i = 0; i < frames && go == null; i++)
		{
			Engine.Step();
			go = GameObject.Find(name);
		}
		return go;
	}

	[Fact]
	public void BoardHitGlowsAndFadesDirectScoreShakesHoopAndGoalEffectFades()
	{
		StartPlay();
		// A 360-pixel flick must bring the glow at z 6.9 within a band of heights. Its tint alpha
		// must drop on the next frame, and the glow must be destroyed within a second.
		Flick(360);
		GameObject glow = StepUntilFound("GlowEffect(Clone)", 90);
		Assert.NotNull(glow);
		Assert.Equal(6.9f, glow.transform.position.z, 3);
		Assert.InRange(glow.transform.position.y, 2.87f, 3.93f);
		Material glowMaterial = glow.renderer.material;
		float alpha = glowMaterial.GetColor("_TintColor").a;
		Engine.Step();
		Assert.True(glowMaterial.GetColor("_TintColor").a < alpha);
		Engine.Run(1);
		Assert.True(glow == null);

		Transform hoop = GameObject.Find("ClassicTarget").transform;
		ObjectShake shake = hoop.GetComponent<ObjectShake>();
		Quaternion rest = hoop.rotation;
		// A 240-pixel flick waits up to 90 frames for the shake to switch on. The goal effect must
		// sit on ScoreObject, and only one copy may exist.
		Flick(240);
		for (int i = 0; i < 90 && !shake.enabled; i++) Engine.Step();
		GameObject goal = GameObject.Find("GoalEffect(Clone)");
		Assert.Equal(GameObject.Find("ScoreObject").transform.position, goal.transform.position);
		Engine.Step();
		Assert.True(shake.enabled);
		Assert.NotEqual(rest, hoop.rotation);
		Assert.Single(Engine.AllObjects, go => go.name == "GoalEffect(Clone)");
		// After 1.5 s the shake is off, the rotation is back exactly at rest, and the goal effect
		// is destroyed.
		Engine.Run(1.5f);
		Assert.False(shake.enabled);
		Assert.Equal(rest, hoop.rotation);
		Assert.True(goal == null);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void BannerSwingsBetweenItsEndsStoreBallTurnsAndBasketFollowsPointer()
	{
		StartAtMenu();
		Transform banner = GameObject.Find("EnvironmentBanner").transform;
		List<float> ends = new List<float>();
		float last = banner.eulerAngles.z;
		bool rising = true;
		// Records the z angle at each reversal, the first while rising and the next while falling,
		// and gives up after 40 seconds of frames.
		for (int i = 0; i < 60 * 40 && ends.Count < 2; i++)
		{
			Engine.Step();
			float now = banner.eulerAngles.z;
			if (now > last != rising)
			{
				ends.Add(last);
				rising = !rising;
			}
			last = now;
		}
		Assert.Equal(2, ends.Count);
		Assert.InRange(ends[0], 359f, 360f);
		Assert.InRange(ends[1], 0f, 1f);

		Tap("3_ArcadePlay");
		Engine.Run(1);
		Transform storeBall = GameObject.Find("StoreBall").transform;
		Vector3 facing = storeBall.forward;
		Engine.Run(1);
		// One second of spin turns the store ball's facing by 45 degrees, to the nearest degree.
		Assert.Equal(45f, Vector3.Angle(facing, storeBall.forward), 0);

		Transform hoop = GameObject.Find("ClassicTarget").transform;
		GameObject basket = new GameObject("Basket");
		basket.transform.position = new Vector3(0, 0, 6);
		BasketHandler handler = basket.AddComponent<BasketHandler>();
		// With fRadius 0.5 the basket sits 0.5 units toward the pointer from a point 0.17 below
		// the hoop. A pointer to the right gives +0.5 in x, one above gives +0.5 in y, and z stays
		// at 6.
		handler.target = hoop;
		handler.fRadius = 0.5f;
		Vector3 hoopOnScreen = Camera.main.WorldToScreenPoint(hoop.position);
		Engine.SetMouse(hoopOnScreen.x + 100, hoopOnScreen.y, false);
		Engine.Step();
		Assert.Equal(new Vector3(hoop.position.x + 0.5f, hoop.position.y - 0.17f, 6), basket.transform.position);
		Engine.SetMouse(hoopOnScreen.x, hoopOnScreen.y + 100, false);
		Engine.Step();
		Assert.Equal(new Vector3(hoop.position.x, hoop.position.y - 0.17f + 0.5f, 6), basket.transform.position);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ComboTextGrowsByTwoUpToFortyThenBackAndPopupTextComesToFront()
	{
		StartAtMenu();
		ArcadeLevelManager.instance.GenerateCombos();
		TextMesh combo = GameObject.Find("Combos Text(Clone)").GetComponent<TextMesh>();
		Assert.Equal(30, combo.fontSize);
		// The font grows by 2 per frame from 30 to 40, shrinks back to 30 and then holds there.
		foreach (int size in new[] { 32, 34, 36, 38, 40, 38, 36, 34, 32, 30, 30 })
		{
			Engine.Step();
			Assert.Equal(size, combo.fontSize);
		}
		Assert.Equal("x2", combo.text);

		GameObject popup = new GameObject("PopupText");
		popup.transform.position = new Vector3(0.5f, 0.4f, 3);
		popup.AddComponent<GUIText>();
		popup.AddComponent<PopupScaleHandler>();
		// One frame of PopupScaleHandler must move z to 0 and keep x and y.
		Engine.Step();
		Assert.Equal(new Vector3(0.5f, 0.4f, 0), popup.transform.position);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void DebugGuiSelectsLoadsStartsGameAndFollowsPauseResumeAndGameOver()
	{
		StartAtMenu();
		UIManager ui = UIManager.instance;
		ui.SetUIState(UIManager.UIState.SelectionScreen);
		Engine.Step();
		// SelectionScreen offers Play and Back in that order; Back returns to the main menu state
		// after one frame.
		Assert.Equal(new[] { "Play", "Back" }, Engine.GUIButtons);
		Engine.ClickButton("Back");
		Engine.Step();
		Assert.Equal(UIManager.UIState.MainMenuScreen, ui.uistate);

		ui.SetUIState(UIManager.UIState.SelectionScreen);
		Engine.Step();
		Engine.ClickButton("Play");
		Engine.Step();
		Assert.Equal(UIManager.UIState.LoadingScreen, ui.uistate);
		Engine.Step();
		Assert.Equal(new[] { "TaptoStart" }, Engine.GUIButtons);
		// A pause while loading leaves the state unchanged; only once play has begun does pause
		// move to PauseScreen.
		EventManager.OnPauseTrigger();
		Assert.Equal(UIManager.UIState.LoadingScreen, ui.uistate);

		Engine.ClickButton("TaptoStart");
		Engine.Step();
		Assert.Equal(UIManager.UIState.GamePlayScreen, ui.uistate);
		Assert.True(GameObject.Find("BasketBall") != null);
		EventManager.OnPauseTrigger();
		Assert.Equal(UIManager.UIState.PauseScreen, ui.uistate);
		EventManager.OnResumeTrigger();
		Assert.Equal(UIManager.UIState.GamePlayScreen, ui.uistate);
		EventManager.OnGameOverTrigger();
		Assert.Equal(UIManager.UIState.GameOverScreen, ui.uistate);
		Engine.Step();
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void StoreScreenBackGoesToMenuAndTapToStartShowsPlayAndStartsGame()
	{
		StartAtMenu();
		ScreenManager screens = MainGameManager.instance._ScreenManager;
		screens.LoadScreen("StoreScreen");
		Engine.Run(1);
		Assert.Equal("StoreScreen", MainScreen);
		Tap("Back");
		Engine.Run(1);
		Assert.Equal("MainMenu", MainScreen);

		screens.LoadScreen("StoreScreen");
		Engine.Run(1);
		// TapToStart switches UIManager to gameplay at once. The GamePlayScreen and ball follow
		// within two seconds, and the flick handler and the 59 timer four seconds later.
		Tap("TapToStart");
		Assert.Equal(UIManager.UIState.GamePlayScreen, UIManager.instance.uistate);
		Engine.Run(2);
		Assert.Equal("GamePlayScreen", MainScreen);
		Assert.True(GameObject.Find("BasketBall") != null);
		Engine.Run(4);
		Assert.True(FlickHandler.instance.enabled);
		Assert.Equal("59", Text("Time").text);
		Assert.Empty(Engine.Errors);
	}
}
