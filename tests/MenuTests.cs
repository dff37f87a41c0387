/*
 * Drives the main menu through facts that each start from a game reset by the GameTest
 * constructor. They tap buttons and press keys through the command runner, then check which panels
 * are shown, what PlayerPrefs holds and which lines reached the captured console output.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MenuButtonsOpenTheirPanelsAndTheirWayBackReturns()
	{
		Menu();
		Run("tap HudManager MeButtonClick");
		Assert.True(Shown("Character") && !Shown("MainMenu"));
		// Home from the character screen gets a short wait before the menu is checked, while the
		// missions and shop returns below are checked at once.
		Run("tap HudManager BackButtonOnMeHUDClick", "wait 0.1");
		Assert.True(Shown("MainMenu") && !Shown("Character"));
		Run("tap HudManager MissionBtnClick", "tap Missions BackButtonOnMissionClick");
		Assert.True(Shown("MainMenu") && !Shown("Missions"));
		Run("tap HudManager ShopClickBtn");
		Assert.True(Shown("InAppPurchase") && !Shown("MainMenu"));
		Run("tap InAppPurchase HomeBtnClick", "tap MainMenu HighScoreBtnClick");
		Assert.True(Shown("HighScore") && !Shown("MainMenu"));
		Run("tap HighScore HomeBtnClick", "wait 0.1", "tap MainMenu TochSelectBtnClick");
		Assert.True(Shown("TouchSelection"));
		// Playing from here must hide both the menu and the touch-selection panel, not just the
		// panel last opened.
		Run("tap TouchSelection HomeBtnClick", "tap HudManager PlayClickBtn");
		Assert.True(Shown("GamePlay") && !Shown("MainMenu") && !Shown("TouchSelection"));
		Assert.Equal(GameState.GameRunning, Game.gameState);
	}

	[Fact]
	public void BackAtTheMenuShowsTheExitAdOrQuitsAndOffersTheRateDialogOnEvenCounts()
	{
		Menu();
		// Online, escape at the menu shows the exit ad, then quits, and leaves rateapp at 1.
		Run("key escape");
		Assert.Contains("StartAppWrapper.showAd True", output.ToString());
		Assert.True(Host.quit);
		Assert.Equal(1, PlayerPrefs.GetInt("rateapp"));

		Host.Reset();
		Run("offline");
		Menu();
		// Only output written after this point is searched, because the ad line from the first
		// part is still in the captured text.
		int before = output.ToString().Length;
		Run("key escape");
		Assert.True(Host.quit);
		Assert.DoesNotContain("showAd", output.ToString().Substring(before));

		Host.Reset();
		// With rateapp at 2, escape opens the rate dialog instead of quitting. The rate link
		// stores ratequit and closes the dialog, and only the next escape quits and sets
		// onetimecall.
		PlayerPrefs.SetInt("rateapp", 2);
		Menu();
		Run("key escape");
		Assert.True(Shown("MainMenu/RateDialog") && !Host.quit);
		Run("tap MainMenu ShowRateLink");
		Assert.Contains("OpenURL market://details?id=com.velnono.zombierun", output.ToString());
		Assert.Equal("yes", PlayerPrefs.GetString("ratequit"));
		Assert.False(Shown("MainMenu/RateDialog"));
		Run("key escape");
		Assert.True(Host.quit);
		Assert.Equal(1, PlayerPrefs.GetInt("onetimecall"));
	}

	[Fact]
	public void SoundTurnsOffAndOnFromTheMenuAndThePauseScreenAndIsKept()
	{
		Menu();
		// The source is looked up again after going home, so the last check shows that the muted
		// state carries over the return to the menu.
		AudioSource source = Get<AudioSource>("Main Camera/AudioManager");
		Run("tap HudManager SoundClickBtn");
		Assert.Equal("off", PlayerPrefs.GetString("sound"));
		Assert.True(source.mute);
		Run("tap HudManager SoundClickBtn");
		Assert.False(source.mute);
		// The pause screen's own sound button writes the same sound preference as the menu's and
		// must also switch the pause sprite.
		Run("tap HudManager PlayClickBtn", "wait 0.5", "tap HudManager PauseClickBtn", "wait 0.2", "tap HudManager SoundClickBtnGamePause");
		Assert.Equal("off", PlayerPrefs.GetString("sound"));
		Assert.True(source.mute);
		Assert.Equal("soundoff_pause", SpriteOf("PauseSoundButton/Background"));
		Run("tap HudManager HomeClickBtn", "wait 0.1");
		Assert.True(Get<AudioSource>("Main Camera/AudioManager").mute);
		Assert.Equal("mute_button", SpriteOf("SoundButton/Background"));
	}

	[Fact]
	public void DailyBonusIsGrantedOncePerCalendarDayWithItsBanner()
	{
		// The first menu grants 500 coins and its banner, which is gone four seconds later. A
		// second menu the same day adds nothing. Only after Todaydate is set to an earlier day
		// does a third add 500 more, giving 1000.
		Menu();
		Assert.Equal(500, Score.GetCoins());
		Assert.Equal("500  Coins  Added", Text("DailyCoins/DailyCoinsLabel"));
		Run("wait 4");
		Assert.False(Shown("DailyCoins"));
		Menu();
		Assert.Equal(500, Score.GetCoins());
		PlayerPrefs.SetString("Todaydate", "01/01/2000");
		Menu();
		Assert.Equal(1000, Score.GetCoins());
	}

	[Fact]
	public void FacebookButtonGrantsItsCoinsOnce()
	{
		Menu();
		// The second tap adds nothing: 1500 is the 500 daily coins plus one grant of 1000.
		Run("tap HudManager FbButtonClick", "tap HudManager FbButtonClick");
		Assert.Equal(1500, Score.GetCoins());
		Assert.Equal("fb-desaturat", SpriteOf("FbButton/Background"));
		Assert.Equal(1, PlayerPrefs.GetInt("FacebookButton"));
	}

	[Fact]
	public void ShareAndSettingsGridsSlideAndSharesReachTheAndroidSide()
	{
		Menu();
		// Each slide is given 0.6 seconds to settle before its y is read to two decimals. A second
		// settings tap slides the grid back to its rest position, and the share tap then brings
		// the share panel up to 30.
		Run("tap HudManager settinsclick", "wait 0.6");
		Assert.Equal(30, GameObject.Find("MainMenu/SettingsGrid").transform.localPosition.y, 2);
		Run("tap HudManager settinsclick", "wait 0.6", "tap HudManager ShareClick", "wait 0.6");
		Assert.Equal(-137.095f, GameObject.Find("MainMenu/SettingsGrid").transform.localPosition.y, 2);
		Assert.Equal(30, GameObject.Find("MainMenu/ShareBg").transform.localPosition.y, 2);
		Run("tap HudManager shareButtonWhatsApp", "tap HudManager shareButtonCommon");
		// Both shares are checked by the lines written for the Android method calls, by method
		// name and the start of the message.
		Assert.Contains("Android com.melrilin.sharingsdk.MainActivity.whatAppSharing(Hey Friend", output.ToString());
		Assert.Contains("Android com.melrilin.sharingsdk.MainActivity.commomnSharing(Hey Friend", output.ToString());
	}
}
