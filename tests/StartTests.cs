/*
 * Drives the game from the splash scene through one whole run with scripted commands. It first
 * checks the splash images in turn, then searches the printed trace for level loads, states, prefs
 * and labels.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void SplashShowsItsImagesThenTheCommandsPlayARunToItsEnd()
	{
		Application.LoadLevel("Splash");
		Run("wait 0.5");
		Assert.Equal("splash_logo", Get<UITexture>("Splash").mainTexture.name);
		Run("wait 1");
		Assert.Equal("splash_title", Get<UITexture>("Splash").mainTexture.name);
		Run("wait 1.5", "show", "tap HudManager PlayClickBtn", "wait 2", "swipe left", "wait 1", "show", "hit LCollider", "wait 2", "show");
		string shown = output.ToString();
		Assert.Contains("LoadLevel templeRun", shown);
		Assert.Contains("state GameMenu lane 1 distance 0 coins 500", shown);
		Assert.Contains("pref Coins = 500", shown);
		// The left swipe moves the lane from 1 to 0, and the distance must have gone above zero.
		Assert.Matches("state GameRunning lane 0 distance [1-9]", shown);
		Assert.Contains("state GameOver", shown);
		Assert.Contains("pref Turn = 1", shown);
		Assert.Contains("label YourName: Type Here", shown);
	}
}
