/*
 * Checks the high-score screens, the missions screen and mission progress, the store's upgrade
 * buys, the character picker and the shop panels. The score facts make real HTTP posts. WWW_HOST
 * routes them either to the server that StartServer opens, or to a free port where nothing listens
 * for the failure case. Offline, no request is made at all.
 */
using UnityEngine;
using Xunit;

public class ScoreTests : GameTest
{
	static void Post(string uid, int score, string name)
	{
		var form = new WWWForm();
		form.AddField("uid", uid);
		form.AddField("score", score);
		form.AddField("name", name);
		Assert.Equal("done", new WWW("http://scores.example/enterprenaurBattle/postScore.php", form).text);
	}

	[Fact]
	public void GameOverAsksANameOncePostsEachNewBestAndShowsTheFiveBest()
	{
		StartServer();
		Play();
		// Submitting with the name field empty leaves the name prompt up and the leaderboard
		// hidden.
		Run("wait 1", "hit LCollider", "wait 2", "tap GameOver OnSubmitButton", "type YourName", "tap GameOver OnSubmitButton");
		Assert.True(Shown("GameOver/EnterYourName") && !Shown("GameOver/LeaderBoard"));
		Run("type YourName Alexandria The Great", "tap GameOver OnSubmitButton", "wait 4");
		int best = Score.distance;
		Assert.Equal(best, PlayerPrefs.GetInt("HighScoreNew"));
		Assert.True(Shown("GameOver/NewRecord"));
		// The board shows the long name cut to its first fourteen characters followed by two dots,
		// and the player's own row is yellow.
		Assert.Equal("Alexandria The..", Text("Name1"));
		Assert.Equal(best.ToString(), Text("Score1"));
		Assert.Equal("1", Text("Rank1"));
		Assert.Equal(Color.yellow, Get<UILabel>("Name1").color);

		// The second run is hit after 0.3 seconds, so it stays below the best: there is no name
		// prompt, no new record, nothing is posted and the board is unchanged. The third run lasts
		// 3 seconds, beats the best, so it is posted and tops the board.
		Run("tap HudManager RestartScreen", "wait 0.3", "hit LCollider", "wait 5");
		Assert.False(Shown("GameOver/EnterYourName") || Shown("GameOver/NewRecord"));
		Assert.False(Get<GlobalHighScoreDataScript>("GameManager").scoreIsPosted);
		Assert.Equal(best.ToString(), Text("Score1"));
		Run("tap HudManager RestartScreen", "wait 3", "hit LCollider", "wait 5");
		Assert.True(Get<GlobalHighScoreDataScript>("GameManager").scoreIsPosted);
		Assert.Equal(Score.distance.ToString(), Text("Score1"));
		Assert.True(Score.distance > best);
	}

	[Fact]
	public void HighScoreScreenAsksTheNameAndShowsTheBoardWithThePlayersRowYellow()
	{
		StartServer();
		// Bob leads with 300. Ann's uid is mine, and storing mine as UUID makes hers the player's
		// row.
		Post("rival", 300, "Bob");
		Post("mine", 120, "Ann");
		PlayerPrefs.SetString("UUID", "mine");
		Menu();
		// Ann ranks second and hers is the only yellow row. The typed name is kept as username,
		// and the loading label is gone.
		Run("tap MainMenu HighScoreBtnClick", "type PlayerName Ann", "tap HighScore SubButtonClicked", "wait 3");
		Assert.Equal("Bob", Text("HsName1"));
		Assert.Equal("300", Text("HsScore1"));
		Assert.Equal("2", Text("HsRank2"));
		Assert.Equal("Ann", Text("HsName2"));
		Assert.Equal(Color.yellow, Get<UILabel>("HsName2").color);
		Assert.NotEqual(Color.yellow, Get<UILabel>("HsName1").color);
		Assert.Equal("Ann", PlayerPrefs.GetString("username"));
		Assert.False(Shown("HsLoading"));
	}

	[Fact]
	public void WithTheServerDownThePostErrorIsPrintedAndTheBoardStaysEmpty()
	{
		// The port was free when probed and no server is started on it, so the post fails. Its
		// error is printed, the first board name stays empty and the loading label stays up.
		PointWwwAtAFreePort();
		Play();
		Run("hit LCollider", "wait 2", "type YourName Ann", "tap GameOver OnSubmitButton", "wait 4");
		Assert.Contains("There was an error posting the high score: ", output.ToString());
		Assert.False(Get<GlobalHighScoreDataScript>("GameManager").scoreIsPosted);
		Assert.Equal("", Text("Name1"));
		Assert.True(Shown("GameOver/Loading"));
	}

	[Fact]
	public void OfflineBothScoreScreensShowOnlyTheConnectionFailure()
	{
		// Offline, neither score screen shows its name prompt, board or loading label, only its
		// connection failure.
		Run("offline");
		Play();
		Run("hit LCollider", "wait 2");
		Assert.True(Shown("ConnectionFailure"));
		Assert.False(Shown("GameOver/EnterYourName") || Shown("GameOver/LeaderBoard") || Shown("GameOver/Loading"));
		Run("tap HudManager HomeScreen", "wait 0.1", "tap MainMenu HighScoreBtnClick");
		Assert.True(Shown("HsConnectionFailure"));
		Assert.False(Shown("HighScore/HsEnterYourName") || Shown("HighScore/HsLeaderBoard") || Shown("HighScore/HsLoading"));
	}
}

public class ScreenTests : GameTest
{
	[Fact]
	public void MissionScreenShowsTheCurrentMissionAndTheTickWhenAllAreDone()
	{
		// Mission 4 is shown one-based as - 5. The second tap comes after escape has returned to
		// the menu, with Mission at 10, past the last, so it shows the tick instead.
		PlayerPrefs.SetInt("Mission", 4);
		Menu();
		Run("tap HudManager MissionBtnClick");
		Assert.Equal("- 5", Text("MissionNo"));
		Assert.Equal("Get 1500 coins in one run", Text("MissionText"));
		Run("key escape");
		Assert.True(Shown("MainMenu") && !Shown("Missions"));
		PlayerPrefs.SetInt("Mission", 10);
		Run("tap HudManager MissionBtnClick");
		Assert.Equal("box-with-arrow", SpriteOf("MissionChecked"));
	}

	[Fact]
	public void MissionsAdvanceOnlyOnceTheirGoalIsMet()
	{
		Play();
		// Mission 0 needs 100 coins: 99 touches leave it, and the hundredth completes it. Mission
		// 9 needs 2000 coins: 1999 leaves it at 9, and 2000 takes it to 10.
		for (int i = 0; i < 99; i++) Run("touch Coins");
		Run("wait 0.1");
		Assert.Equal(0, Score.GetMissionNumber());
		Run("touch Coins", "wait 0.1");
		Assert.Equal(1, Score.GetMissionNumber());
		PlayerPrefs.SetInt("Mission", 9);
		Score.SetCoins(1999);
		Run("wait 0.1");
		Assert.Equal(9, Score.GetMissionNumber());
		Score.SetCoins(2000);
		Run("wait 0.2");
		Assert.Equal(10, Score.GetMissionNumber());
	}

	[Fact]
	public void StoreUpgradesCostCoinsUpToLevelFiveAndCountTowardTheSpendingMission()
	{
		PlayerPrefs.SetInt("Mission", 8);
		Menu();
		VirtualStoreScript store = Get<VirtualStoreScript>("GameManager");
		// 6000 coins buy five magnet levels at 1000 each. The sixth buy is refused at level 5,
		// leaving 1000, too few for a 1500 shield. The 5000 spent is kept in NinthMissionCoin and
		// completes mission 8.
		Score.SetCoins(6000);
		for (int i = 0; i < 6; i++) store.DeductCoinsMagnet(1000);
		Assert.Equal(5, store.GetMagnetTimeLevel());
		Assert.Equal(1000, Score.GetCoins());
		store.DeductCoinsShield(1500);
		Assert.Equal(0, store.GetShieldTimeLevel());
		Assert.Equal(5000, PlayerPrefs.GetInt("NinthMissionCoin"));
		Run("wait 0.1");
		Assert.Equal(9, Score.GetMissionNumber());
	}

	[Fact]
	public void CharacterScreenGrowsTheCentredItemSelectsOnlyItAndTheRunUsesIt()
	{
		Menu();
		// Item2 starts centred at full size, with Item1 at half size, and tapping Hong then leaves
		// character 0. After the right swipe centres Item1, tapping Hong sets character 1.
		Run("tap HudManager MeButtonClick", "wait 0.5", "tap Character SelectHongCharacter");
		Assert.Equal(1, GameObject.Find("Item2").transform.localScale.x, 3);
		Assert.Equal(0.5f, GameObject.Find("Item1").transform.localScale.x, 3);
		Assert.Equal(0, Score.GetCharacterNumber());
		Run("swipe right", "wait 0.5", "tap Character SelectOliviaCharacter", "tap Character SelectHongCharacter");
		Assert.Equal(1, GameObject.Find("Item1").transform.localScale.x, 3);
		Assert.Equal(1, Score.GetCharacterNumber());
		Assert.Equal("box-with-arrow", SpriteOf("HongSelected"));
		Assert.Equal("blank", SpriteOf("JosephSelected"));
		// The run then dresses the boy model in the hong texture, hides the girl model and logs
		// the pick.
		Run("tap Character HomeBtnClick", "wait 0.1", "tap HudManager PlayClickBtn", "wait 0.1");
		Assert.Equal("hong", Get<Renderer>("Main Player/animation/low_poly3").material.mainTexture.name);
		Assert.False(Shown("Main Player/girlv2"));
		Assert.Contains("User Played With HONG", output.ToString());
	}

	[Fact]
	public void InAppShopAndGetCoinsPanelsLogOrNavigate()
	{
		Menu();
		Run("tap HudManager ShopClickBtn");
		// The shop shows the 500 daily coins, and each buy button is checked only by its log line.
		Assert.Equal("500", Text("ShopCoins"));
		foreach (string buy in new[] { "bagOfCoins_BuyButtonOnClick", "stackOfCoins_BuyButtonClick", "pileOfCoins_BuyButtonClick", "BucketOfCoins_BuyButtonClick", "RemoveAd_BuyButtonClick" })
		{
			Run("tap InAppPurchase " + buy);
		}
		foreach (string product in new[] { "BAG", "STACK", "PILE", "BUCKET" }) Assert.Contains("In app Product " + product + " of coins Clicked", output.ToString());
		Assert.Contains("In app Product REMOVE AD Clicked", output.ToString());
		Run("tap InAppPurchase BoostBtnClick");
		Assert.True(Shown("Boost") && !Shown("InAppPurchase"));
		Run("tap HudManager ShopClickBtn", "tap InAppPurchase LeaderboardBtnClick");
		Assert.True(Shown("HighScore") && !Shown("InAppPurchase"));

		Menu();
		Run("tap HudManager MeButtonClick");
		// The character screen's coins button leads to GetCoins and on to the shop, and escape
		// from the shop returns to the main menu.
		Run("tap Character/CoinsButton OnClick", "tap GetCoins GetCoinsClick");
		Assert.True(Shown("InAppPurchase") && !Shown("Character") && !Shown("GetCoins"));
		Run("key escape", "wait 0.1");
		Assert.True(Shown("MainMenu") && !Shown("InAppPurchase"));
	}
}
