/*
 * Touches power-up pickups during a run and waits, checking the player state each one sets, its
 * icon and progress bar, the speed and effect objects it shows, and when each one ends.
 */
using UnityEngine;
using Xunit;

public class PowerUpTests : GameTest
{
	[Fact]
	public void DistanceCountsTwiceUnderTheMultiplierAndTheGameOverPanelOpensASecondAfterDeath()
	{
		Play();
		int start = Score.distance;
		Run("wait 1");
		// The first second adds 29 to 31. With the multiplier the next second adds about 60, so
		// the total is 88 to 92.
		Assert.InRange(Score.distance - start, 29, 31);
		Run("touch Multiplier", "wait 1");
		Assert.InRange(Score.distance - start, 88, 92);
		Run("hit LCollider", "wait 0.9");
		Assert.False(Hud.Game_overHUD.active);
		Run("wait 0.3");
		Assert.True(Hud.Game_overHUD.active && !Hud.Game_playHUD.active);
	}

	[Fact]
	public void APowerUpShowsItsBarForSevenPlusThreeSecondsAPerStoreLevelAndASecondOneTakesTheOtherBar()
	{
		PlayerPrefs.SetInt("MULTIPLIER", 1);
		Play();
		// MULTIPLIER level 1 gives 7 + 3 * 1 = 10 seconds, so the bar reads 0.5 at 5. The 3 paused
		// seconds do not count, so the multiplier is still on at 9.8 running seconds and off at
		// 10.2. CoinDouble at level 0 lasts 7 seconds from 5, so it ends between 10.2 and 12.2.
		Run("touch Multiplier", "wait 5");
		Assert.Equal(PlayerState.DoubleScorer, Game.playerState);
		Assert.Equal("DoubleScorer", SpriteOf("PowerIcon"));
		Assert.Equal(0.5f, Get<UISlider>("ProgressBar").sliderValue, 1);
		Run("touch CoinDouble", "touch Coins");
		Assert.Equal(PlayerState.CoinDoubler, Game.playerStateTwo);
		Assert.Equal("CoinDoubler", SpriteOf("SecondPowerIcon"));
		// 502 is the 500 daily coins plus one coin counted twice.
		Assert.Equal(502, Score.GetCoins());
		Run("tap HudManager PauseClickBtn", "wait 3", "tap HudManager ResumeClickBtn", "wait 4.8");
		Assert.Equal(PlayerState.DoubleScorer, Game.playerState);
		Run("wait 0.4");
		Assert.Equal(PlayerState.Normal, Game.playerState);
		Assert.False(Shown("ProgressBar") || Shown("PowerIcon"));
		Assert.True(Shown("SecondProgressBar"));
		Run("wait 2");
		Assert.Equal(PlayerState.Normal, Game.playerStateTwo);
		Assert.False(Shown("SecondProgressBar"));
	}

	[Fact]
	public void SprinterShieldAndMagnetShowTheirEffectsForTheirTime()
	{
		PlayerPrefs.SetInt("SPRINT", 1);
		Play();
		Run("touch Sprinter", "wait 0.5");
		Assert.Equal(70, Game.playerSpeed);
		Assert.True(Shown("Main Player/Tornado"));
		Assert.Equal(125, GameObject.Find("Main Player/Tornado").transform.localRotation.eulerAngles.z, 0);
		Run("touch Shield");
		Assert.True(Shown("Main Player/shield_power"));
		Assert.Equal("shield_1", Get<Renderer>("Main Player/shield_power").material.mainTexture.name);
		// SPRINT level 1 lasts 10 seconds, so it is over by 10.1. The shield and the magnet, at
		// level 0, last 7.
		Run("wait 9.6");
		Assert.Equal(30, Game.playerSpeed);
		Assert.False(Shown("Main Player/Tornado"));
		Assert.False(Shown("Main Player/shield_power"));
		Run("touch Magnet");
		Assert.True(Player.transform.FindChild("animation/group19/nurbsCircle15/nurbsCircle7/R_wrist_sj/joint23/Mag").gameObject.active);
		Run("wait 7.2");
		Assert.False(Player.transform.FindChild("animation/group19/nurbsCircle15/nurbsCircle7/R_wrist_sj/joint23/Mag").gameObject.active);
	}
}
