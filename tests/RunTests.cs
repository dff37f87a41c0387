/*
 * Plays runs and checks the player and the world around them. This covers lanes, jumps, rolls and
 * turns from swipes, hits and the chasing zombie, zombie kills and pickups, pausing, the camera
 * and the blink after a hit. Facts set PlayerPrefs before Play, or call the track script during
 * the run, to set up their case.
 */
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
	[Fact]
	public void SwipesChangeLaneJumpAndRollOrKickAtTheChosenSensitivity()
	{
		Play();
		Run("swipe left", "wait 0.3");
		// Lanes run from 0 to 2, 5.5 apart on x. From lane 0, three right swipes stop at lane 2,
		// so the extra swipe does not carry past the edge.
		Assert.Equal(0, Player.playerLane);
		Assert.Equal(-5.5f, Player.transform.position.x, 1);
		Run("swipe right", "swipe right", "swipe right", "wait 0.3");
		Assert.Equal(2, Player.playerLane);
		Assert.Equal(5.5f, Player.transform.position.x, 1);
		Run("swipe up");
		Assert.Equal(PlayerAnimations.Jump, Player.playerAnimation);
		Assert.True(Player.transform.position.y > 0);
		// The second of waiting lets the jump land before the down swipe, which may roll or kick.
		Run("wait 1", "swipe down");
		Assert.Contains(Player.playerAnimation, new[] { PlayerAnimations.Roll, PlayerAnimations.Kick });

		// Goes home through the pause screen to choose low sensitivity, whose option then shows
		// the tick sprite.
		Run("wait 2", "tap HudManager PauseClickBtn", "tap HudManager HomeClickBtn", "wait 0.1", "tap MainMenu TochSelectBtnClick", "tap TouchSelection LowSensetivityClick");
		Assert.Equal("box-with-arrow", SpriteOf("LowSensitivity"));
		Run("tap TouchSelection HomeBtnClick", "tap HudManager PlayClickBtn", "wait 0.5");
		// At low sensitivity a 70-pixel swipe leaves the lane unchanged. After Touch is set to 0,
		// the same swipe moves one lane right.
		Swipe(70);
		Assert.Equal(1, Player.playerLane);
		PlayerPrefs.SetInt("Touch", 0);
		Swipe(70);
		Assert.Equal(2, Player.playerLane);
	}

	/// <summary>
	/// Presses at (400, 300) and releases 0.034 seconds later, moved only along x. It then waits so
	/// the lane change can take place before the caller checks it.
	/// </summary>
	static void Swipe(float pixels)
	{
		Host.Pointer(new Vector3(400, 300, 0), true);
		Run("wait 0.034");
		Host.Pointer(new Vector3(400 + pixels, 300, 0), false);
		Run("wait 0.1");
	}

	[Fact]
	public void ALeftSwipeInATurnZoneTakesTheCorner()
	{
		Play();
		InstantiationScript track = Get<InstantiationScript>("GameManager");
		// Setting platformID to 1 before CreatePlatformJoin gives a lastPlatform with a Turn12
		// child, which the checks below read.
		track.platformID = 1;
		track.CreatePlatformJoin();
		// Inside the turn zone the left swipe starts the turn instead of changing lane, so the
		// lane stays 1.
		Run("touch Turn", "swipe left");
		Assert.Equal(1, Player.playerLane);
		Assert.True(Player.isTurn);
		Run("touch Turn11", "wait 0.3", "touch Turn12", "leave Turn");
		// Passing the markers and leaving the zone turns the player to 270 degrees, puts x on
		// Turn12's x and clears all three turn flags. Half a second later x has dropped by more
		// than 5, so the run heads toward negative x.
		Assert.Equal(270, Player.transform.eulerAngles.y, 1);
		Assert.Equal(track.lastPlatform.transform.FindChild("Turn12").position.x, Player.transform.position.x, 2);
		Assert.False(Player.isTurn || Player.startTurn || Player.isTurnStarted);
		Run("wait 0.5");
		Assert.True(Player.transform.position.x < track.lastPlatform.transform.FindChild("Turn12").position.x - 5);
	}

	[Fact]
	public void AHitBringsTheZombieCloseAndAHitWhileItIsSeenEndsTheRun()
	{
		Play();
		ChasingZombie zombie = Get<ChasingZombie>("ZombieChase");
		// Five seconds in, the zombie is out of sight. A first obstacle hit only plays the hit
		// animation, and 2.5 seconds later the zombie is seen with backDistance under 15.
		Run("wait 5");
		Assert.False(zombie.isZombieVisible);
		Run("hit Obstacles", "wait 0.1");
		Assert.Equal(PlayerAnimations.Hit, Player.playerAnimation);
		Assert.Equal(GameState.GameRunning, Game.gameState);
		Run("wait 2.5");
		Assert.True(zombie.isZombieVisible);
		Assert.True(zombie.backDistance < 15);
		// A zombie hit while the zombie is seen ends the run with the second death animation and
		// leaves Turn at 0.
		Run("hit Zombie");
		Assert.Equal(GameState.GameOver, Game.gameState);
		Assert.Equal(PlayerAnimations.DeadTwo, Player.playerAnimation);
		Assert.Equal(0, PlayerPrefs.GetInt("Turn"));
	}

	[Fact]
	public void RollingOrKickingKillsAZombieForFifteenCoinsAndPickupsAreCounted()
	{
		// From Mission 2, ten JumpObs touches advance to 3, and ten zombie kills advance to 4.
		// Each kill while rolling or kicking is worth 15, so the ten kills give 150.
		PlayerPrefs.SetInt("Mission", 2);
		Play();
		for (int i = 0; i < 10; i++) Run("touch JumpObs");
		Run("wait 0.1");
		Assert.Equal(3, Score.GetMissionNumber());
		Run("swipe down", "touch Zombie");
		Assert.Equal(515, Score.GetCoins());
		// The killed zombie is knocked away, so its body is moving.
		Assert.True(FirstTagged("Zombie").rigidbody.velocity.magnitude > 0);
		for (int i = 0; i < 9; i++) Run("touch Zombie");
		Run("wait 0.1");
		Assert.Equal(4, Score.GetMissionNumber());
		Run("touch Coins", "wait 0.034");
		Assert.Equal("coin_2", Get<Renderer>("Main Player/GrabAnimation").material.mainTexture.name);
		// The two coin touches and the CoinPat touch add 3 between them: 500 + 150 + 3.
		Run("touch CoinPat", "touch Coins");
		Assert.Equal(500 + 150 + 3, Score.GetCoins());
	}
}

public class PauseTests : GameTest
{
	[Fact]
	public void PauseByButtonEscapeOrBackgroundThenResumeRestartAndHome()
	{
		Play();
		Run("tap HudManager PauseClickBtn", "wait 1");
		// Distance is read after a second of pause and must not change during the next second. The
		// pause panel is checked at its slid-in x.
		int distance = Score.distance;
		Assert.Equal(GameState.GamePaused, Game.gameState);
		Assert.Equal(56.9537f, GameObject.Find("GamePause/PausePanel").transform.localPosition.x, 2);
		Run("wait 1");
		Assert.Equal(distance, Score.distance);
		Run("tap HudManager ResumeClickBtn", "wait 1");
		Assert.Equal(GameState.GameRunning, Game.gameState);
		Assert.False(Shown("GamePause"));
		Assert.True(Score.distance > distance);
		Run("key escape");
		Assert.Equal(GameState.GamePaused, Game.gameState);
		// The background command pauses a running game, so the pause screen shows with time
		// stopped.
		Run("tap HudManager ResumeClickBtn", "wait 1", "background");
		Assert.True(Shown("GamePause"));
		Assert.Equal(0, Time.timeScale);
		// Restart runs again from near zero distance. Home from pause returns to the menu state
		// and sets timeScale back to 1.
		Run("tap HudManager RestartClickBtn", "wait 0.1");
		Assert.Equal(GameState.GameRunning, Game.gameState);
		Assert.True(Shown("GamePlay") && !Shown("MainMenu"));
		Assert.InRange(Score.distance, 0, 4);
		Run("tap HudManager PauseClickBtn", "tap HudManager HomeClickBtn", "wait 0.1");
		Assert.Equal(GameState.GameMenu, Game.gameState);
		Assert.True(Shown("MainMenu"));
		Assert.Equal(1, Time.timeScale);
	}
}

public class SceneryTests : GameTest
{
	[Fact]
	public void CameraAndChasingZombieFollowThePlayerZombiesGetSkinsAndObstaclesTurnSolid()
	{
		Play();
		Run("wait 2");
		Transform camera = GameObject.Find("Main Camera").transform;
		Vector3 player = Player.transform.position;
		// After two seconds of running, the camera is at height 12 and 15 to 35 behind the player
		// on z, and ZombieChase is 5 to 30 behind.
		Assert.Equal(12, camera.position.y, 2);
		Assert.InRange(player.z - camera.position.z, 15, 35);
		Assert.InRange(player.z - GameObject.Find("ZombieChase").transform.position.z, 5, 30);

		// Every active zombie's ZombieModel must wear one of the three skins.
		foreach (GameObject zombie in Host.Objects)
		{
			if (zombie.tag != "Zombie" || !zombie.active) continue;
			Texture skin = zombie.transform.FindChild("ZombieModel").gameObject.renderer.material.mainTexture;
			Assert.Contains(skin.name, new[] { "zombie_green", "zombie_grey", "zombie_red" });
		}
		GameObject slide = FirstTagged("SlideOb");
		// The test makes the obstacle a trigger itself, so the check shows that leaving it turns
		// the collider solid again and hides the obstacle.
		slide.collider.isTrigger = true;
		Run("leave SlideOb");
		Assert.False(slide.active || slide.collider.isTrigger);
	}

	[Fact]
	public void TheRunSoundRepeatsWhileRunningAndANonFatalHitBlinksTheCharacter()
	{
		Play();
		Run("wait 5");
		// The running sound is counted in the console output: once in the first five seconds, and
		// twice by 5 + 0.15 + 3.5 = 8.65 seconds.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(output.ToString(), "PlayOneShot Running"));
		Renderer body = Player.transform.FindChild("animation/low_poly3").gameObject.renderer;
		Material own = body.material;
		Run("hit Obstacles", "wait 0.15");
		// 0.15 seconds after a non-fatal hit the body wears the transparent material. 3.5 seconds
		// later its own material is back.
		Assert.Same(Player.transparentMat, body.material);
		Run("wait 3.5");
		Assert.Same(own, body.material);
		Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(output.ToString(), "PlayOneShot Running").Count);

		Host.Reset();
		// With ME at 2 the girl model runs, and the default body stays hidden. The blink swaps her
		// texture and shader for the transparent ones, and her texture is back 2.5 seconds later.
		PlayerPrefs.SetInt("ME", 2);
		Play();
		Material girl = Player.transform.FindChild("girlv2/girl").gameObject.renderer.material;
		Texture skin = girl.mainTexture;
		Run("wait 5", "hit Obstacles", "wait 0.05");
		Assert.Same(Player.transparentTex, girl.mainTexture);
		Assert.Same(Player.transparentMat.shader, girl.shader);
		Run("wait 2.5");
		Assert.Same(skin, girl.mainTexture);
		Assert.False(Shown("Main Player/animation"));
	}
}
