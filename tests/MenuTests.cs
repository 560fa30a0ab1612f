/*
 * Scene tests of the menu screens through taps, drags and the back key. They cover boot to the
 * menu with saved defaults, each menu route and its way back, music toggling, the ball shop's
 * browsing, buying and selecting, coin purchases, settings, volume knobs, hand-written preferences
 * and a popup that removes itself. Results are read from PlayerPrefs, from the visible GUIText and
 * GUITexture items, and from the [native] lines printed to Output. Writing the prefs file before
 * StartAtMenu seeds the saved state the game boots with.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void BootShowsLoadingThenMenuAndSavesDefaults()
	{
		Start();
		Engine.Run(1);
		// About a second in, the loading screen shows; by six seconds the menu has replaced it and
		// the defaults have been saved.
		Assert.Equal("LoadingScreen", MainScreen);
		Engine.Run(5);
		Assert.Equal("MainMenuScreen", MainScreen);
		Assert.Equal("0", Text("Coins").text);
		Assert.Equal("0", Text("HighScore").text);
		Assert.Equal(1, PlayerPrefs.GetInt("BallisAvailable0"));
		Assert.Equal(1, PlayerPrefs.GetInt("BallisSelected0"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("Difficulty"));
		Assert.Equal(0, PlayerPrefs.GetInt("Hints"));
		Assert.Contains("[native] Show_Banner_Top_Ads", Output.ToString());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void MenuOpensEachScreenAndBackReturnsOrQuits()
	{
		Start();
		while (MainScreen != "MainMenuScreen") Engine.Step();
		// A tap before the screen settles does nothing.
		Tap("3_ArcadePlay");
		Engine.Run(1);
		Assert.Equal("MainMenuScreen", MainScreen);

		// Each route gives the menu button, the screen it opens and that screen's back button.
		// Every route is left once by its button and once by the back key.
		string[][] routes =
		{
			new[] { "3_ArcadePlay", "ArcadeStoreScreen", "6_GoBack" }, new[] { "5_AddCoin", "MoreCoinsScreen", "11_GoBack" },
			new[] { "7_Settings", "SettingScreen", "10_GoBack" }, new[] { "7_Info", "HelpScreen", "GoBack" },
		};
		foreach (string[] route in routes)
		{
			foreach (bool byKey in new[] { false, true })
			{
				Tap(route[0]);
				Engine.Run(1);
				Assert.Equal(route[1], MainScreen);
				if (byKey) Host.Back();
				else Tap(route[2]);
				Engine.Run(1);
				Assert.Equal("MainMenuScreen", MainScreen);
			}
		}
		// The Game Center tap shows scores natively, and the back key on the main menu quits the
		// application.
		Tap("6_GameCenter");
		Assert.Contains("[native] Show_Score", Output.ToString());
		Host.Back();
		Assert.Contains("[native] ApplicationQuit", Output.ToString());
		Assert.True(Engine.HasQuit);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void MusicToggleSavesBeforeReportingAndSilencesEffects()
	{
		StartAtMenu();
		AudioSource music = SoundManager.Instance._BGAudioSource;
		AudioSource effects = SoundManager.Instance._Audiosource;
		Assert.True(music.isPlaying);

		Tap("MusicOn");
		// Music saves 1 for off: the button swaps to its MusicOff texture and the background track
		// stops.
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Equal("MusicOff", Host.FindItem("MusicOff").guiTexture.texture.name);
		// The menu logs the saved value when it hears of the tap.
		Assert.Contains("[log] 1", Output.ToString());
		Assert.False(music.isPlaying);
		// The one-shot count must not grow over a visit to the help screen and back, so clicks are
		// silent while music is off.
		int played = effects.OneShotClips.Count;
		Tap("7_Info");
		Engine.Run(1);
		Tap("GoBack");
		Engine.Run(1);
		Assert.Equal(played, effects.OneShotClips.Count);

		// Turning music back on saves 0, restarts the menu track and plays a click again.
		Tap("MusicOff");
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.True(music.isPlaying);
		Assert.Equal("MenuMusic", music.clip.name);
		Assert.Equal("Click", effects.OneShotClips.Last().name);
	}

	static int Stars()
	{
		// Counts the enabled textures among Star1 to Star4.
		return Enumerable.Range(1, 4).Count(i => GameObject.Find("Star" + i).GetComponent<GUITexture>().enabled);
	}

	[Fact]
	public void BallShopWalksBuysSelectsAndSendsShortBuyersToCoins()
	{
		File.WriteAllText(PrefsFile, "int AvailableCoinsCount = 200\n");
		StartAtMenu();
		Assert.Equal("200", Text("Coins").text);
		Tap("3_ArcadePlay");
		Engine.Run(1);
		Assert.Equal("Classic", Text("BallName").text);
		Assert.Equal("Selected", Text("BallPrice").text);
		Assert.True(Host.FindItem("5_SelectBall").IsDisabled);

		// Going back from Classic, the owned and selected ball, shows Gold at 600 coins with 4
		// stars.
		Tap("5_PreviousBall");
		Assert.Equal("Gold", Text("BallName").text);
		Assert.Equal("600 Coins", Text("BallPrice").text);
		Assert.Equal(4, Stars());
		Tap("5_NextBall");
		Assert.Equal("Classic", Text("BallName").text);
		Assert.Equal(1, Stars());
		Tap("5_NextBall");
		Assert.Equal("150 Coins", Text("BallPrice").text);
		Assert.Equal(2, Stars());

		// Buying the 150-coin ball leaves 200 - 150 = 50 coins and moves the selected flag from 0
		// to 1. It also applies the ball's texture, glow colour and bounciness 0.55.
		Tap("5_SelectBall");
		Assert.Equal("50", Text("Coins").text);
		Assert.Equal("Selected", Text("BallPrice").text);
		Assert.Equal(1, PlayerPrefs.GetInt("BallisSelected1"));
		Assert.Equal(0, PlayerPrefs.GetInt("BallisSelected0"));
		BallandEnvironmentManager balls = BallandEnvironmentManager.Instance;
		Assert.Equal("StreetBall", balls._BallMaterial.mainTexture.name);
		Assert.Equal(balls._TotalBallsinGame[1]._GlowColor, balls._BallGlowMaterial.GetColor("_TintColor"));
		Assert.Equal(0.55f, balls._BallPhysicsMaterial.bounciness);

		Tap("5_NextBall");
		// The 300-coin Neon costs more than the 50 left, so the select tap opens the coin shop,
		// and coming back keeps Neon shown.
		Tap("5_SelectBall");
		Engine.Run(1);
		Assert.Equal("MoreCoinsScreen", MainScreen);
		Tap("11_GoBack");
		Engine.Run(1);
		Assert.Equal("ArcadeStoreScreen", MainScreen);
		Assert.Equal("Neon", Text("BallName").text);
		Assert.Equal("300 Coins", Text("BallPrice").text);

		// Two steps back reach Classic, already owned and so shown as Available; selecting it
		// costs nothing and coins stay at 50.
		Tap("5_PreviousBall");
		Tap("5_PreviousBall");
		Tap("3_AddCoin");
		Engine.Run(1);
		Tap("11_GoBack");
		Engine.Run(1);
		Assert.Equal("Available", Text("BallPrice").text);
		Tap("5_SelectBall");
		Assert.Equal("Selected", Text("BallPrice").text);
		Assert.Equal(1, PlayerPrefs.GetInt("BallisSelected0"));
		Assert.Equal(0, PlayerPrefs.GetInt("BallisSelected1"));
		Assert.Equal("50", Text("Coins").text);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void CoinShopShowsPacksAndOnlyAPaidPurchaseCredits()
	{
		StartAtMenu();
		Tap("5_AddCoin");
		Engine.Run(1);
		Assert.Equal("$0.99", Text("Price1").text);
		Assert.Equal("20000 Coins", Text("CoinCount5").text);

		string[] packs = { "5_GetCoinValue1", "6_GetCoinValue2", "7_GetCoinValue3", "8_GetCoinValue4", "9_GetCoinValue5" };
		for (int i = 0; i < packs.Length; i++)
		{
			// Each pack tap calls the native purchase with its 1-based number. An unpaid answer
			// credits nothing and keeps the remove-ads message.
			Tap(packs[i]);
			Engine.Step();
			Assert.Contains("[native] InAppConsumable " + (i + 1) + " -> false", Output.ToString());
		}
		Assert.Equal("0", Text("Coins").text);
		Assert.Equal(0, InGameCoinManager.Instance._AvailableCoinsCount);
		Assert.NotEqual(string.Empty, Text("RemoveAdsMessage").text);

		// After a paid answer the third pack credits 3500 coins, saves them and clears the
		// remove-ads message and _checkAdsStatus. The following unpaid tap adds nothing.
		NativePlugin.AnswerNextPurchasePaid();
		Tap("7_GetCoinValue3");
		Engine.Step();
		Assert.Equal("3500", Text("Coins").text);
		Assert.Equal(3500, PlayerPrefs.GetInt("AvailableCoinsCount"));
		Assert.Equal(string.Empty, Text("RemoveAdsMessage").text);
		Assert.False(MainGameManager.instance._checkAdsStatus);
		Tap("5_GetCoinValue1");
		Engine.Step();
		Assert.Equal("3500", Text("Coins").text);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SettingsSwapDifficultySaveHintsAndHideReflection()
	{
		StartAtMenu();
		Tap("7_Settings");
		Engine.Run(1);
		GUITexture normal = Host.FindItem("7_DifficultyNormal").guiTexture, hard = Host.FindItem("7_DifficultyHard").guiTexture;
		Assert.Equal("Enabled", normal.texture.name);
		// Hard saves Difficulty 0 and hides the power bar, and the Enabled and Disabled textures
		// swap between the two buttons.
		Tap("7_DifficultyHard");
		Assert.Equal("Enabled", hard.texture.name);
		Assert.Equal("Disabled", normal.texture.name);
		Assert.Equal(0f, PlayerPrefs.GetFloat("Difficulty"));
		Assert.False(MainGameManager.instance._ShowPowerBar);

		GUIItem reflection = Host.FindItem("ReflectionOn");
		Assert.False(reflection.enabled);
		Assert.Null(reflection.guiTexture.texture);
		Assert.Equal(string.Empty, Text("ReflectionText").text);

		// Hints are stored inverted: HintOn saves 1 and turns _GameTips off, HintOff the reverse.
		Tap("HintOn");
		Assert.Equal(1, PlayerPrefs.GetInt("Hints"));
		Assert.False(MainGameManager.instance._GameTips);
		Tap("HintOff");
		Assert.Equal(0, PlayerPrefs.GetInt("Hints"));
		Assert.True(MainGameManager.instance._GameTips);

		// On hard the power bar stays hidden in play.
		Tap("10_GoBack");
		Engine.Run(1);
		Tap("3_ArcadePlay");
		Engine.Run(1);
		Tap("6_Play");
		Engine.Run(6);
		Assert.True(FlickHandler.instance.enabled);
		Assert.False(FlickHandler.instance._PowerBarCamera.enabled);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void VolumeKnobsSetVolumeAndKeepTheirPlace()
	{
		StartAtMenu();
		Tap("7_Settings");
		Engine.Run(1);
		// Knobs start at the right end (x 0.872 of 960) of a track from x 0.55.
		Host.Drag(837, 224, 711, 224);
		// The track runs from 0.55 to 0.872 of 960, i.e. 528 to about 837 pixels. Dragging to 711
		// is (711 - 528) / (837 - 528) ≈ 0.592 of the way.
		Assert.Equal(0.592f, SoundManager.Instance._BGAudioSource.volume, 2);
		// Dragging to 300, left of the track, stops the knob at 0.55, so the volume is 0 and that
		// end position is saved.
		Host.Drag(837, 141, 300, 141);
		Assert.Equal(0f, SoundManager.Instance._SFXSliderValue, 3);
		Assert.Equal(0.55f, PlayerPrefs.GetFloat("SFXSliderPos"), 3);

		// After a restart the saved values must restore both the volume and the knob at 711/960.
		StartAtMenu();
		Assert.Equal(0.592f, SoundManager.Instance._BGAudioSource.volume, 2);
		Tap("7_Settings");
		Engine.Run(1);
		Assert.Equal(711f / 960, GameObject.Find("MusicKnob").transform.position.x, 3);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void HandWrittenStateIsReadAndChangesOutliveARestart()
	{
		File.WriteAllLines(PrefsFile, new[]
		{
			"int FirstTime = 1", "int BallisAvailable0 = 1", "int BallisAvailable2 = 1", "int BallisSelected2 = 1",
			"int AvailableCoinsCount = 420", "int ArcadeHighScore = 77", "float Difficulty = 0", "int Hints = 1", "int Music = 1",
		});
		// Ball 2 selected shows Neon, Music 1 means off, Difficulty 0 hides the power bar and
		// Hints 1 turns tips off.
		StartAtMenu();
		Assert.Equal("420", Text("Coins").text);
		Assert.Equal("77", Text("HighScore").text);
		Assert.False(SoundManager.Instance._BGAudioSource.isPlaying);
		Assert.Equal("MusicOff", Host.FindItem("MusicOff").guiTexture.texture.name);
		Assert.False(MainGameManager.instance._ShowPowerBar);
		Assert.False(MainGameManager.instance._GameTips);
		Tap("3_ArcadePlay");
		Engine.Run(1);
		Assert.Equal("Neon", Text("BallName").text);
		Assert.Equal("NeonBall", BallandEnvironmentManager.Instance._BallMaterial.mainTexture.name);

		Tap("6_GoBack");
		Engine.Run(1);
		// The MusicOff tap turns music on, and the restart must show that saved while the 420
		// coins stay.
		Tap("MusicOff");
		StartAtMenu();
		Assert.True(SoundManager.Instance._BGAudioSource.isPlaying);
		Assert.Equal("420", Text("Coins").text);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AScreenThatRemovesItselfWhileLeavingStillHandsOver()
	{
		StartAtMenu();
		ScreenManager popups = MainGameManager.instance._OtherPopupsScreenManager;
		popups.LoadScreen("PopUpsScreen");
		while (popups.mcurGUIItemsManager.meState != eGUI_ITEMS_MANAGER_STATE.Settled) Engine.Step();
		// It removes itself half a second after settling, before its exit could end.
		Engine.Run(0.4f);
		// Loading another screen 0.4 s after settling makes the popup remove itself during its
		// exit; CountDown3 must still become the current screen.
		popups.LoadScreen("CountDown3");
		Engine.Run(0.3f);
		Assert.Equal("CountDown3", Showing(popups));
		Assert.Empty(Engine.Errors);
	}
}
