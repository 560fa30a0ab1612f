/*
 * Scene tests that drive single game components through the GameTest base and the Engine harness:
 * power-up selection, purchase counts and spawned power-up lifetimes, the recording camera glide
 * and ball throw, camera paging with its indicator dots, and the rate-the-app countdown and its
 * saving at quit. Most tests first call Start or StartAtMenu, so static game state is cleared and
 * a fresh scene is built. The two power-up selection tests only reset the engine through PowerUps.
 * Each scene test ends by asserting Engine.Errors is empty, so any error logged during its frames
 * fails it.
 */
using UnityEngine;
using Xunit;

public class ComponentTests : GameTest
{
	/// <summary>
	/// Engine.Reset runs before the manager is created and no GameScene is built, so the manager
	/// sees only the catalogue and carry count set here.
	/// </summary>
	static PowerUpsManager PowerUps(int carry, params gcPowerUpManager[] powerUps)
	{
		Engine.Reset();
		PowerUpsManager manager = new GameObject("PowerUpsManager").AddComponent<PowerUpsManager>();
		manager._TotalPowerups = powerUps;
		manager._Carrycount = carry;
		return manager;
	}

	/// <summary>
	/// The name is the enum's text, e.g. "Homeball" for gePowerUpType.Homeball; prefab stays null
	/// for tests that never spawn.
	/// </summary>
	static gcPowerUpManager PowerUp(gePowerUpType type, bool available, GameObject prefab = null)
	{
		return new gcPowerUpManager { _PowerupName = type.ToString(), _Poweruptype = type, _isAvailable = available, _Powerupreference = prefab };
	}

	[Fact]
	public void TapsSelectAndDeselectPowerUpsUpToTheCarryCount()
	{
		gcPowerUpManager home = PowerUp(gePowerUpType.Homeball, true), fire = PowerUp(gePowerUpType.Fireball, true);
		// With a carry count of 1, the first Homeball tap fills the one slot and the Fireball tap
		// is ignored. A second Homeball tap deselects it, leaving the selection empty.
		PowerUpsManager manager = PowerUps(1, home, fire);
		manager.AddPowerUp(gePowerUpType.Homeball);
		Assert.Equal(new[] { home }, manager._SelectedPowerups);
		manager.AddPowerUp(gePowerUpType.Fireball);
		Assert.Equal(new[] { home }, manager._SelectedPowerups);
		manager.AddPowerUp(gePowerUpType.Homeball);
		Assert.Empty(manager._SelectedPowerups);

		// Below the carry count a second tap deselects too; one that is not available is never selected.
		fire = PowerUp(gePowerUpType.Fireball, true);
		// Homeball is registered as unavailable here, so its later tap must leave the selection
		// empty even though a slot is free.
		manager = PowerUps(2, PowerUp(gePowerUpType.Homeball, false), fire);
		manager.AddPowerUp(gePowerUpType.Fireball);
		Assert.Equal(new[] { fire }, manager._SelectedPowerups);
		manager.AddPowerUp(gePowerUpType.Fireball);
		manager.AddPowerUp(gePowerUpType.Homeball);
		Assert.Empty(manager._SelectedPowerups);
	}

	[Fact]
	public void PurchasedCountIsReadBackForASelectedType()
	{
		PowerUpsManager manager = PowerUps(2, PowerUp(gePowerUpType.Homeball, true), PowerUp(gePowerUpType.Fireball, true));
		// The 3 bought are read back only once Fireball is selected. Before that, and for the
		// unselected Homeball, the call returns the supplied default of -1.
		manager.ShopItemPurchase(gePowerUpType.Fireball, 3);
		Assert.Equal(-1, manager.GetPowerupCount(gePowerUpType.Fireball, -1));
		manager.AddPowerUp(gePowerUpType.Fireball);
		Assert.Equal(3, manager.GetPowerupCount(gePowerUpType.Fireball, -1));
		Assert.Equal(-1, manager.GetPowerupCount(gePowerUpType.Homeball, -1));
	}

	[Fact]
	public void SpawnedPowerUpCountsDownKeepsItsTimeOverAPauseAndGoesWhenItRunsOutOrAtGameOver()
	{
		Start();
		GameObject prefab = new GameObject("Fireball");
		prefab.transform.parent = Engine.PrefabRoot.transform;
		// The handler gives a 10-second count, and the ID "fire" lets the test confirm that the
		// clone's ID came from this prefab.
		PowerUpHandler handler = prefab.AddComponent<PowerUpHandler>();
		handler._Powerups = gePowerUpType.Fireball;
		handler._Count = 10;
		prefab.AddComponent<ID>()._ID = "fire";
		GameObject homePrefab = new GameObject("Homeball");
		homePrefab.transform.parent = Engine.PrefabRoot.transform;
		PowerUpsManager manager = new GameObject("PowerUpsManager").AddComponent<PowerUpsManager>();
		manager._Carrycount = 2;
		manager._TotalPowerups = new[] { PowerUp(gePowerUpType.Fireball, true, prefab), PowerUp(gePowerUpType.Homeball, true, homePrefab) };

		// Only Fireball is selected, so generating Homeball must create no clone, while Fireball
		// clones its prefab.
		manager.AddPowerUp(gePowerUpType.Fireball);
		manager.GeneratePowerUp(gePowerUpType.Fireball);
		manager.GeneratePowerUp(gePowerUpType.Homeball);
		Assert.Null(GameObject.Find("Homeball(Clone)"));
		GameObject spawned = GameObject.Find("Fireball(Clone)");
		Assert.Equal("fire", spawned.GetComponent<ID>().GetID());
		PowerUpHandler running = spawned.GetComponent<PowerUpHandler>();

		// After 3 seconds the count of 10 reads 7. Two paused seconds plus the resume frame leave
		// it at 7, so time spent paused is not counted.
		Engine.Run(3);
		Assert.Equal(7f, running._Countdown, 1);
		EventManager.OnPauseTrigger();
		Engine.Run(2);
		EventManager.OnResumeTrigger();
		Engine.Step();
		Assert.Equal(7f, running._Countdown, 1);
		// These two runs bracket the moment the clone is destroyed, pinning its end within 0.6
		// seconds rather than to an exact frame.
		Engine.Run(5.5f);
		Assert.False(spawned == null);
		Engine.Run(0.6f);
		Assert.True(spawned == null);

		// A fresh clone is gone one frame after the game-over event, long before its count runs
		// out.
		manager.GeneratePowerUp(gePowerUpType.Fireball);
		spawned = GameObject.Find("Fireball(Clone)");
		EventManager.OnGameOverTrigger();
		Engine.Step();
		Assert.True(spawned == null);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void RecordingGlidesTheCameraToItsStartAndThrowsTheFirstBallOnce()
	{
		Start();
		GameObject go = new GameObject("RecordingManager");
		RecordingManager recording = go.AddComponent<RecordingManager>();
		Transform hoop = GameObject.Find("ClassicTarget").transform;
		recording.baskethoop = hoop;
		// After its first frame the component is disabled, and only the game-start event switches
		// it on.
		Engine.Step();
		Assert.False(recording.enabled);
		EventManager.OnGameStartTrigger();
		Assert.True(recording.enabled);

		// The game's own camera move brings the first ball; then the recording takes the camera.
		Engine.Run(3);
		Transform camera = GameObject.Find("Main Camera2").transform;
		// The target is offset by (1, 0, -2), about 2.24 units away. One frame moves the camera
		// 4/60 units, i.e. 4 units a second at 60 frames a second, so one more second is enough to
		// arrive.
		recording.IntialCameraPosition = camera.position + new Vector3(1, 0, -2);
		recording.SetBallPosition = true;
		Vector3 before = camera.position;
		Engine.Step();
		Assert.Equal(4f / 60f, Vector3.Distance(before, camera.position), 4);
		Engine.Run(1);
		Assert.True(Vector3.Distance(recording.IntialCameraPosition, camera.position) < 1e-4f);
		// Height is dropped from the hoop direction: on arrival the camera must face the hoop
		// level.
		Vector3 toHoop = hoop.position - camera.position;
		toHoop.y = 0;
		Assert.True(Vector3.Distance(toHoop.normalized, camera.forward) < 1e-4f);
		recording.SetBallPosition = false;

		Rigidbody ball = MainGameManager.instance._GeneratedBalls[0].rigidbody;
		// A mass of 2 still gives a velocity of exactly 5 times the direction, so the throw sets
		// velocity rather than applying force. The next frame adds only gravity over 1/60 s.
		ball.mass = 2;
		recording.BallSpeed = 5;
		recording.BallDirection = new Vector3(0, 1, 1).normalized;
		recording.Throwball = true;
		Engine.Step();
		// Throwball is cleared after one frame, so the ball is thrown once.
		Assert.False(recording.Throwball);
		Assert.False(ball.isKinematic);
		Assert.True(Vector3.Distance(5 * recording.BallDirection, ball.velocity) < 1e-3f);
		Vector3 thrown = ball.velocity;
		Engine.Step();
		Assert.True(Vector3.Distance(thrown + Physics.gravity / 60f, ball.velocity) < 1e-3f);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PageViewPagesTheCameraByDragFlickAndKeysAndLightsTheDot()
	{
		StartAtMenu();
		GameObject dot = new GameObject("Dot");
		dot.transform.parent = Engine.PrefabRoot.transform;
		dot.AddComponent<Renderer>();
		GameObject go = new GameObject("Pages");
		// The object stays inactive while its components are added and configured; activating it
		// afterwards runs their Awake with the fields already set.
		go.SetActive(false);
		CPageView view = go.AddComponent<CPageView>();
		view._ScreenMag = MainGameManager.instance._ScreenManager;
		view._ScrollType = eScrollType.ScorllHorizontal;
		view._NumPages = 3;
		// Pages are 5 units apart, so page n has the camera at x = 5(n - 1), which AssertPage
		// checks.
		view._PageSize = 5;
		view._Bounds = new Rect(0, 1.9f, 0, 0);
		CPagingIndicator indicator = go.AddComponent<CPagingIndicator>();
		indicator._PageIndicatorPrefab = dot;
		go.SetActive(true);
		Transform camera = Camera.main.transform;
		Engine.Step();
		// One dot is cloned from the prefab per page, three here.
		Assert.Equal(3, indicator.transform.childCount);
		AssertPage(1, camera, indicator);

		// Dragging 100 pixels to the left carries the camera 2 units and turns to page 2.
		Engine.SetMouse(600, 300, true);
		Engine.Step();
		for (int x = 590; x >= 500; x -= 10)
		{
			Engine.SetMouse(x, 300, true);
			Engine.Step();
		}
		Assert.Equal(2f, camera.position.x, 3);
		// Releasing at 2 units, past a fifth of the 5-unit page (1 unit), settles on page 2 within
		// two seconds.
		Engine.SetMouse(500, 300, false);
		Engine.Run(2);
		AssertPage(2, camera, indicator);

		// A quick flick to the right goes back.
		Engine.SetMouse(400, 300, true);
		Engine.Step();
		// A single 40-pixel frame moves only 0.8 units, under a fifth of a page, so the speed of
		// the move is what turns back to page 1.
		Engine.SetMouse(440, 300, true);
		Engine.Step();
		Engine.SetMouse(440, 300, false);
		Engine.Run(2);
		AssertPage(1, camera, indicator);

		// A slow 30-pixel drag carries the camera 0.6 units, short of a fifth of a page: it springs back.
		Engine.SetMouse(600, 300, true);
		Engine.Step();
		// Steps of 3 pixels per frame keep this drag too slow to count as a flick.
		for (int x = 597; x >= 570; x -= 3)
		{
			Engine.SetMouse(x, 300, true);
			Engine.Step();
		}
		Engine.SetMouse(570, 300, false);
		Engine.Run(2);
		AssertPage(1, camera, indicator);

		// Keys stay within the first and last page.
		Engine.PressKey(KeyCode.LeftArrow);
		Engine.Run(2);
		AssertPage(1, camera, indicator);
		// Three right presses from page 1 would pass the last page, so the camera must stop at
		// page 3.
		for (int i = 0; i < 3; i++)
		{
			Engine.PressKey(KeyCode.RightArrow);
			Engine.Step();
		}
		Engine.Run(2);
		AssertPage(3, camera, indicator);
		Assert.Empty(Engine.Errors);
	}

	/// <summary>
	/// Allows 0.05 units in x because the camera may still be settling. The page argument is
	/// 1-based while GetCurrentPage is 0-based, and only the current page's dot must carry the
	/// active colour.
	/// </summary>
	static void AssertPage(int page, Transform camera, CPagingIndicator indicator)
	{
		Assert.True(Mathf.Abs(camera.position.x - 5 * (page - 1)) <= 0.05f, "camera at " + camera.position);
		Assert.Equal(1.9f, camera.position.y, 3);
		Assert.Equal(page - 1, indicator.GetCurrentPage());
		for (int i = 0; i < indicator.transform.childCount; i++)
			Assert.Equal(i == page - 1 ? indicator._ActiveColor : indicator._InActiveColor, indicator.transform.GetChild(i).renderer.material.color);
	}

	[Fact]
	public void RateCheckCountsDownThenAsksForARating()
	{
		StartAtMenu();
		InGameCoinManager coins = InGameCoinManager.Instance;
		// The first call saves 1 and the second saves 0, with no prompt. The call made at 0 asks
		// the native rating dialog, and a declined answer resets the count to 20, which the next
		// call lowers to 19.
		coins.onCheckRateApp();
		Assert.Equal(1, PlayerPrefs.GetInt("RateAppCount"));
		coins.onCheckRateApp();
		Assert.Equal(0, PlayerPrefs.GetInt("RateAppCount"));
		Assert.DoesNotContain("RateApplication", Output.ToString());
		coins.onCheckRateApp();
		Assert.Contains("[native] RateApplication -> false", Output.ToString());
		// The declined answer's effects are checked only after a step, so they are applied on a
		// later frame than the call.
		Engine.Step();
		// Declined: not marked rated, so the count runs down again from 20.
		Assert.Equal(0, PlayerPrefs.GetInt("RateApp"));
		Assert.Equal(20, PlayerPrefs.GetInt("RateAppCount"));
		coins.onCheckRateApp();
		Assert.Equal(19, PlayerPrefs.GetInt("RateAppCount"));
		Assert.False(MainGameManager.instance._RateUs);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void DeclinedRatingFromGameOverHidesTheRateButton()
	{
		StartAtMenu();
		// Declining from the game-over screen also sets MaxRateAppCount to 20, blanks the button's
		// text and texture and disables the button.
		MainGameManager.instance._ScreenManager.LoadScreen("GameOverScreen");
		Engine.Run(1);
		Assert.Equal("GameOverScreen", MainScreen);
		Tap("9_RateUs");
		Engine.Step();
		Assert.Contains("[native] RateApplication -> false", Output.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt("RateApp"));
		Assert.Equal(20, PlayerPrefs.GetInt("RateAppCount"));
		Assert.Equal(20, PlayerPrefs.GetInt("MaxRateAppCount"));
		Assert.Equal(string.Empty, Text("RateUsText").text);
		Assert.True(Host.FindItem("9_RateUs").IsDisabled);
		Assert.Null(Host.FindItem("9_RateUs").guiTexture.texture);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void RateCountIsSavedAtQuitAndReadAtTheNextLaunch()
	{
		Start();
		Assert.Equal(0, CommonClass._CountForRateGame);
		CommonClass._CountForRateGame = 3;
		Application.Quit();
		Assert.True(Engine.HasQuit);
		Assert.Empty(Engine.Errors);
		// The second Start clears all static fields again, so the 3 read after it can only come
		// from the RateCount preference saved at quit.
		Start();
		Assert.Equal(3, CommonClass._CountForRateGame);
		Assert.Equal(3, PlayerPrefs.GetInt("RateCount"));
		Assert.Empty(Engine.Errors);
	}
}
