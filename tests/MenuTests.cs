using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void BootShowsLoadingThenMenuAndSavesDefaults()
	{
		Start();
		Engine.Run(1);
		Assert.Equal("LoadingScreen", MainScreen);
		Engine.Run(5);
		Assert.Equal("MainMenuScreen", MainScreen);
		Assert.Equal("0", Text("Coins").text);
		Assert.Equal("0", Text("HighScore").text);
		Assert.Equal(1, PlayerPrefs.GetInt("BallisSelected0"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("Difficulty"));
		Assert.Contains("[native] Show_Banner_Top_Ads", Output.ToString());
		Assert.Empty(Engine.Errors);
	}
}
