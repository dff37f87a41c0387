// The two scenes as the editor would have laid them out: every object that the scripts find by name
// or are wired to, blank placeholder textures, named audio and animation clips, and the inspector
// values the scripts need. Prefabs are kept inactive, so only their copies run.
using UnityEngine;

/// <summary>
/// Each Build method is handed to Host.RegisterLevel under a level name. Program calls Register
/// before Application.LoadLevel("Splash"), so the names must exist by then and must match the
/// strings passed to LoadLevel exactly.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Host.RegisterLevel("Splash", BuildSplash);
		Host.RegisterLevel("templeRun", BuildTempleRun);
	}

	/// <summary>
	/// The parent is assigned before localPosition and localRotation, so x, y, z and yaw are read
	/// in the parent's frame; with a null parent they are world values. Only a turn about the
	/// vertical axis is ever set. For example, Make("Point", player, 0, 0, 3) sits 3 units along
	/// the player's own forward axis.
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, float z = 0, float yaw = 0)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localRotation = Quaternion.Euler(new Vector3(0, yaw, 0));
		return go;
	}

	static Texture2D Tex(string name)
	{
		// One pixel is enough because only the name is read back here: Where prints texture.name
		// for a renderer's main texture or for a UITexture's.
		return new Texture2D(1, 1) { name = name };
	}

	static Texture2D[] Textures(params string[] names)
	{
		// The result keeps the order of the names, element i being named names[i], so a script
		// that picks textures by index gets them in the order written.
		return System.Array.ConvertAll(names, Tex);
	}

	static T Widget<T>(string name, GameObject parent) where T : Component
	{
		// Each widget gets an object of its own, named as given, so Show and Where can report it
		// by that name.
		return Make(name, parent).AddComponent<T>();
	}

	static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel label = Widget<UILabel>(name, parent);
		// Show prints the text of every active UILabel, so this starting text, empty by default,
		// is what appears until a script or the type command changes it.
		label.text = text;
		return label;
	}

	static UISprite Sprite(string name, GameObject parent, string sprite = "blank")
	{
		UISprite s = Widget<UISprite>(name, parent);
		s.spriteName = sprite;
		return s;
	}

	/// <summary>A button with its sprite on a Background child.</summary>
	static GameObject Button(string name, GameObject parent, string sprite)
	{
		GameObject button = Make(name, parent);
		Widget<UISlicedSprite>("Background", button).spriteName = sprite;
		return button;
	}

	/// <summary>An object with a collider, tagged; a trigger unless solid.</summary>
	static GameObject Tagged(string name, GameObject parent, string tag, float x = 0, float z = 0, float yaw = 0, bool solid = false)
	{
		// Every tagged object sits at height 0, placed only by x and z within its parent.
		// FirstTagged, used by the touch and leave commands, returns the collider of the first
		// active object with the tag, so the tag strings here are the ones those commands take.
		GameObject go = Make(name, parent, x, 0, z, yaw);
		go.tag = tag;
		go.AddComponent<Collider>().isTrigger = !solid;
		return go;
	}

	static void BuildSplash()
	{
		// The splash object is its own splashGo and carries the UITexture that Where reads a
		// texture name from when an object has no renderer.
		GameObject splash = Make("Splash", null);
		splash.AddComponent<UITexture>();
		SplashScript script = splash.AddComponent<SplashScript>();
		script.splashGo = splash;
		script.tex = Textures("splash_logo", "splash_title");
	}

	/// <summary>A straight piece 45 long, or a corner that turns left, whose markers lead each lane round it.</summary>
	static GameObject Platform(string name, bool corner)
	{
		GameObject piece = Make(name, null);
		// A straight piece hands the next one on 45 units straight ahead; a corner hands it on at
		// x -15, z 45, turned to yaw 270, so the track continues toward -x.
		Make("JoinPoint", piece, corner ? -15 : 0, 0, 45, corner ? 270 : 0);
		// This PlaceObstaclesScript keeps its default id 0, so its Start asks the GameManager's
		// PoolingScript for a pattern, which is placed at this point's position and rotation.
		// Pattern coordinates therefore count from z 10 of the piece: a pattern item at z 30 lands
		// at z 40, level with the DestroyPoint.
		Make("StartPoint", piece, 0, 0, 10).AddComponent<PlaceObstaclesScript>();
		Tagged("DestroyPoint", piece, "DestroyPoint", 0, 40);
		if (corner)
		{
			Tagged("Turn", piece, "Turn", 0, 30);
			for (int lane = 0; lane < 3; lane++)
			{
				// Lane x values are -5.5, 0 and 5.5. Lane 2, for example, gets Turn21 at (5.5,
				// 38), Lane22 at (-8, 50.5) and Turn22 at (-12, 50.5). After the turn the lanes
				// run in rows at z 39.5, 45 and 50.5, and the lane with the largest x takes the
				// largest z.
				Tagged("Turn" + lane + "1", piece, "Turn" + lane + "1", -5.5f + 5.5f * lane, 38, 270);
				Make("Lane" + lane + "2", piece, -8, 0, 39.5f + 5.5f * lane);
				Tagged("Turn" + lane + "2", piece, "Turn" + lane + "2", -12, 39.5f + 5.5f * lane, 270);
			}
			Tagged("Wall", piece, "LCollider", 0, 52, 0, true);
		}
		return piece;
	}

	static GameObject Zombie(GameObject parent, float x, float z)
	{
		// Zombies are solid and face back along -z with yaw 180. Both the body and its model have
		// renderers, so Frame reports them coming into and leaving view.
		GameObject zombie = Tagged("Zombie", parent, "Zombie", x, z, 180, true);
		zombie.AddComponent<Rigidbody>();
		zombie.AddComponent<Renderer>();
		SetZombieTex skin = zombie.AddComponent<SetZombieTex>();
		skin.zombieTex = Textures("zombie_green", "zombie_grey", "zombie_red");
		skin.zombieModel = Make("ZombieModel", zombie);
		skin.zombieModel.AddComponent<Renderer>();
		return zombie;
	}

	static GameObject[] Patterns()
	{
		GameObject a = Make("PatternCoins", null);
		// The three coins land at z 2, 5 and 8 of the pattern.
		for (int i = 0; i < 3; i++) Tagged("Coin", a, "Coins", 0, 2 + 3 * i);
		Tagged("Drum", a, "Obstacles", -5.5f, 12, 0, true);
		// Each obstacle has a trigger one unit nearer the start in the same lane: this JumpTrigger
		// at z 11 before the drum at 12, and below, the RollTrigger at 7 before the sliding
		// obstacle at 8.
		Tagged("JumpTrigger", a, "JumpObs", -5.5f, 11);
		Zombie(a, 5.5f, 20);
		Tagged("Multiplier", a, "Multiplier", 0, 24);
		Tagged("CoinDouble", a, "CoinDouble", 5.5f, 28);

		GameObject b = Make("PatternSlide", null);
		Tagged("SlidingObstacle", b, "SlideOb", 0, 8, 0, true).AddComponent<SlidingObstacleTriggerScript>();
		Tagged("RollTrigger", b, "RollObs", 0, 7);
		Tagged("CoinPat", b, "CoinPat", -5.5f, 14);
		Zombie(b, 0, 20);
		Tagged("Magnet", b, "Magnet", -5.5f, 22);
		Tagged("Shield", b, "Shield", 0, 26);
		Tagged("Sprinter", b, "Sprinter", 5.5f, 30);
		return new[] { a, b };
	}

	/// <summary>A character rig with its animation clips, mesh and the magnet's hand bone.</summary>
	static Transform Rig(string name, string mesh, GameObject player, AnimationClip[] clips)
	{
		GameObject rig = Make(name, player);
		Animation animation = rig.AddComponent<Animation>();
		// Each clip is registered under its own name, the names listed in BuildTempleRun.
		foreach (AnimationClip clip in clips) animation.AddClip(clip, clip.name);
		Make(mesh, rig).AddComponent<Renderer>().material.mainTexture = Tex(mesh);
		GameObject bone = rig;
		// Each part becomes the child of the one before, building a chain six deep that ends in a
		// Mag object under the rig.
		foreach (string part in "group19/nurbsCircle15/nurbsCircle7/R_wrist_sj/joint23/Mag".Split('/')) bone = Make(part, bone);
		return rig.transform;
	}

	static void BuildTempleRun()
	{
		// Prefabs
		GameObject[] platforms =
		{
			Platform("Platform01", false), Platform("NewTurnPlatform", true), Platform("Platform02", false),
			Platform("Platform03", false), Platform("NewBridgePlatform", false),
		};
		GameObject[] patterns = Patterns();
		GameObject tutorial = Make("TutorialArrow", null);
		tutorial.AddComponent<Renderer>();

		// Game manager
		GameObject manager = Make("GameManager", null);
		GameHandler game = manager.AddComponent<GameHandler>();
		// While the game runs, ScoreHandler adds playerSpeed times the frame time to the distance.
		// At 30 units a second and Commands' frame of 1/30 s that is one unit a frame, so "wait 1"
		// adds 30, or 60 under the DoubleScorer.
		game.playerSpeed = 30;
		// ScoreHandler finds its GameHandler with GetComponent on its own object, so both must
		// stay on this one.
		ScoreHandler score = manager.AddComponent<ScoreHandler>();
		manager.AddComponent<VirtualStoreScript>();
		manager.AddComponent<HandleSwipe>();
		manager.AddComponent<InstantiationScript>().environment = platforms;
		// PlaceObstaclesScript reaches this PoolingScript through GameObject.Find("GameManager"),
		// so the object's name and this component must stay as they are.
		PoolingScript pooling = manager.AddComponent<PoolingScript>();
		pooling.patterns = patterns;
		pooling.tutorialPrefab = tutorial;
		RevMobScript revMob = manager.AddComponent<RevMobScript>();
		GlobalHighScoreDataScript global = manager.AddComponent<GlobalHighScoreDataScript>();

		// Player
		GameObject player = Make("Main Player", null);
		player.tag = "Player";
		player.AddComponent<CharacterController>();
		PlayerMovement movement = player.AddComponent<PlayerMovement>();
		// The names and lengths are parallel arrays of eleven entries, and entry i of each builds
		// clip i: "death1" is clip 6 and lasts 1.5. Anything that reads _animationClip by index
		// depends on this order.
		string[] clipNames = { "run", "jump1", "jump2", "jump3", "roll", "hit", "death1", "death2", "stepRight", "stepLeft", "kick" };
		float[] lengths = { 0.8f, 1, 1, 1, 1, 1, 1.5f, 1.5f, 0.5f, 0.5f, 1 };
		movement._animationClip = new AnimationClip[clipNames.Length];
		for (int i = 0; i < clipNames.Length; i++) movement._animationClip[i] = Host.Clip(clipNames[i], lengths[i]);
		// Both rigs are given the same clip objects and start switched off.
		Rig("animation", "low_poly3", player, movement._animationClip).gameObject.SetActiveRecursively(false);
		Rig("girlv2", "girl", player, movement._animationClip).gameObject.SetActiveRecursively(false);
		movement.charTextureArr = Textures("joseph", "hong");
		movement.transparentTex = Tex("transparent");
		movement.transparentMat = new Material(Shader.Find("Transparent/Diffuse")) { mainTexture = movement.transparentTex };
		Make("Point", player, 0, 0, 3);
		GameObject shield = Make("shield_power", player);
		shield.AddComponent<Renderer>();
		shield.AddComponent<ShieldAnim>().tex = Textures("shield_1", "shield_2");
		shield.SetActiveRecursively(false);
		Make("Blob Shadow", player).AddComponent<Renderer>();
		movement.tornedo = Make("Tornado", player);
		movement.tornedo.AddComponent<Renderer>();
		movement.tornedo.AddComponent<TornadoBehaviour>().tex = Textures("tornado");
		movement.tornedo.SetActiveRecursively(false);
		// The grab effect sits 3 units up and 2 ahead of the player; each of its three texture
		// sets has four frames in the order written.
		movement.grabAnimationGo = Make("GrabAnimation", player, 0, 3, 2);
		movement.grabAnimationGo.AddComponent<Renderer>();
		GrabAnimation grab = movement.grabAnimationGo.AddComponent<GrabAnimation>();
		grab.coinAnimTextures = Textures("coin_1", "coin_2", "coin_3", "coin_4");
		grab.PowerupAnimTextures = Textures("power_1", "power_2", "power_3", "power_4");
		grab.HitAnimTextures = Textures("hit_1", "hit_2", "hit_3", "hit_4");
		movement.grabAnimationGo.SetActiveRecursively(false);
		movement.shieldObj = Make("ShieldEffect", player);
		movement.boostObj = Make("BoostEffect", player);
		movement.zombieHitEffect = Make("ZombieHitEffect", player);
		// The leave command sends OnTriggerExit both to "Main Player" and to this child by its
		// path "Main Player/PlayerRange", so both names matter.
		GameObject range = Make("PlayerRange", player);
		range.AddComponent<Collider>().isTrigger = true;
		range.AddComponent<PlayerRange>();

		// The camera starts at (0, 12, -20) with yaw 0, so it faces +z. That puts the chaser at z
		// -5 15 units ahead and the player at z 0 20 ahead, both inside Frame's window of more
		// than 0 and up to 100.
		GameObject chase = Make("ZombieChase", null, 0, 6, -5);
		chase.AddComponent<Renderer>();
		chase.AddComponent<ChasingZombie>();
		Make("Zombie", chase).AddComponent<Animation>().AddClip(Host.Clip("Chase", 1), "Chase");

		GameObject camera = Make("Main Camera", null, 0, 12, -20);
		CameraMovement follow = camera.AddComponent<CameraMovement>();
		follow.target = player.transform;
		follow.distance = 20;
		follow.height = 8;
		follow.damping = 5;
		// The audio manager rides on the camera; Show prints "sound on" or "sound muted" for each
		// active object with audio, and the clips keep the names and order of sounds.
		GameObject audioManager = Make("AudioManager", camera);
		audioManager.AddComponent<AudioSource>();
		string[] sounds = { "CollectCoin", "PowerUp", "Jump", "LeftMove", "NewRecord", "PlayerKill", "RightMove", "Running", "TokenShow", "ZombieKill" };
		audioManager.AddComponent<AudioHandler>()._audio = System.Array.ConvertAll(sounds, n => new AudioClip { name = n });

		// Screens
		GameObject ui = Make("UI Root", null);
		// One HudManagerScript instance is shared by GameHandler, PlayerMovement and every screen
		// script below, which reach the panels through the fields set on it.
		HudManagerScript hud = Make("HudManager", ui).AddComponent<HudManagerScript>();
		game.clickManager = hud;
		movement.clickManagerScript = hud;
		hud.scoreScript = score;
		hud._gameStateValue = game;
		hud.revMobInit = revMob;

		GameObject menu = Make("MainMenu", ui);
		MainMenuScript mainMenu = menu.AddComponent<MainMenuScript>();
		mainMenu.clickManager = hud;
		mainMenu.revMobInit = revMob;
		hud.Main_menuHUD = menu;
		hud.SoundBtn = Button("SoundButton", menu, "sound_button");
		hud.FbButton = Button("FbButton", menu, "fb-button");
		hud.grid = Make("SettingsGrid", menu, 0, -137.095f);
		hud.bgGrid = Make("SettingsBg", menu, 0, -137.095f);
		hud.ShareGrid = Make("ShareGrid", menu, 0, -137.095f);
		hud.shareBgGrid = Make("ShareBg", menu, 0, -137.095f);
		mainMenu.RateDialogBox = Make("RateDialog", menu);
		mainMenu.startAdBack = Make("StartAdBack", menu);
		mainMenu.startAdBack.AddComponent<StartAppBackPlugin>();
		hud.DailyCoinsToken = Make("DailyCoins", ui, 0, 511.8535f);
		Label("DailyCoinsLabel", hud.DailyCoinsToken);

		GameObject play = Make("GamePlay", ui);
		GamePlayScript gamePlay = play.AddComponent<GamePlayScript>();
		gamePlay.clickManager = hud;
		gamePlay.revMobInit = revMob;
		hud.Game_playHUD = play;
		// GameHandler's power-up timer feeds this bar for the first slot and the second bar for
		// the other, with timeLeft / duration clamped to 0..1. With timeIncrement 0 a power-up
		// lasts 7 s of running, so after 3.5 s Show prints the slider at 0.50.
		hud._progressbar = Widget<UISlider>("ProgressBar", play).gameObject;
		hud._multiplyerIcon = Sprite("PowerIcon", play).gameObject;
		hud._secondProgressbar = Widget<UISlider>("SecondProgressBar", play).gameObject;
		hud._secondMultiplyerIcon = Sprite("SecondPowerIcon", play).gameObject;

		GameObject pause = Make("GamePause", ui);
		GamePauseScript gamePause = pause.AddComponent<GamePauseScript>();
		gamePause.gamePlay = gamePlay;
		gamePause.revMobInit = revMob;
		hud.Game_pauseHUD = pause;
		hud.MovingPanel_GamePauseHUD = Make("PausePanel", pause, -65.36075f);
		hud.PauseSoundButton = gamePause.SoundBtn = Button("PauseSoundButton", hud.MovingPanel_GamePauseHUD, "sound_pause");

		GameObject over = Make("GameOver", ui);
		GameOverScript gameOver = over.AddComponent<GameOverScript>();
		gameOver.globalHighScoreDataScript = global;
		gameOver.scoreHandler = score;
		gameOver.revMobInit = revMob;
		hud.Game_overHUD = over;
		gameOver.newRecordLabel = Label("NewRecord", over, "New Record").gameObject;
		gameOver.EnterYourNameHUD = Make("EnterYourName", over);
		gameOver.yourname = Label("YourName", gameOver.EnterYourNameHUD, "Type Here");
		gameOver.GlobalLeaderBoardHUD = Make("LeaderBoard", over);
		gameOver.loadingSprite = global.loadingSprite = Sprite("Loading", over, "loading").gameObject;
		gameOver.connectionFailure = Label("ConnectionFailure", ui, "Connection failure").gameObject;
		// The leaderboard arrays are sized here and filled by the loop after the high-score screen
		// is built; row i of each array holds the labels numbered i + 1.
		global.nameLabels = new UILabel[5];
		global.rankLabels = new UILabel[5];
		global.scoreLabels = new UILabel[5];

		GameObject store = Make("InAppPurchase", ui);
		PurchaseItemScript purchase = store.AddComponent<PurchaseItemScript>();
		purchase.scoreManagerScript = score;
		purchase.InAppPurchaseHud = hud.ShopHUD = store;
		purchase.Main_menuHUD = menu;
		purchase.clickManagerScript = hud;
		purchase.TotalCoinLabel = Label("ShopCoins", store);
		// The boost panel hangs from the UI root, not from the store, so switching the store off
		// leaves it alone.
		GameObject boost = purchase.BoostHud = Make("Boost", ui);

		GameObject getCoins = Make("GetCoins", ui);
		GetCoinsScript coinsPopup = getCoins.AddComponent<GetCoinsScript>();
		coinsPopup.InAppPurchaseHud = store;
		coinsPopup.BoostHud = boost;
		// A second object named CoinsButton sits under the character screen, and both open the
		// same GetCoins panel; where lists each active object of that name.
		Make("CoinsButton", boost).AddComponent<UIButtonActivate>().target = getCoins;

		GameObject characters = Make("Character", ui);
		CharacterSelection selection = characters.AddComponent<CharacterSelection>();
		selection.scoreManagerScript = score;
		selection.revMobInit = revMob;
		selection.InAppHud = store;
		selection.Main_menuHUD = menu;
		selection.CharacterHUD = hud.MeCharacterHUD = coinsPopup.characterHud = characters;
		selection.NotEnoughCoinsHud = Make("NotEnoughCoins", ui);
		Make("CoinsButton", characters).AddComponent<UIButtonActivate>().target = getCoins;
		selection.CenterChild = Make("Grid", characters);
		UICenterOnChild center = selection.CenterChild.AddComponent<UICenterOnChild>();
		selection.CenterObjectArray = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// The three items sit at x -300, 0 and 300, each pointing its ScaleCenterChild at the
			// one shared UICenterOnChild.
			selection.CenterObjectArray[i] = Make("Item" + (i + 1), selection.CenterChild, 300 * i - 300);
			selection.CenterObjectArray[i].AddComponent<ScaleCenterChild>().centerOnChildGameobject = center;
		}
		selection.TotalCoinLabel = Label("TotalCoins", characters);
		selection.HongCoinLabel = Label("HongCoins", characters, "7000");
		selection.OliviaCoinLabel = Label("OliviaCoins", characters, "7000");
		selection.JosphSelectedImage = Sprite("JosephSelected", characters);
		selection.HongSelectedImage = Sprite("HongSelected", characters);
		selection.OliviaSelectedImage = Sprite("OliviaSelected", characters);
		selection.HongBuyButton = Button("HongBuyButton", characters, "Buy_button");
		selection.OliviaBuyButton = Button("OliviaBuyButton", characters, "Buy_button");
		selection.HongCoinImg = Make("HongCoinImg", characters);
		selection.OliviaCoinImg = Make("OliviaCoinImg", characters);

		GameObject missions = Make("Missions", ui);
		CheckMissionScript mission = missions.AddComponent<CheckMissionScript>();
		mission.scoreManagerScript = score;
		mission.revMobInit = revMob;
		mission.InaAppHud = store;
		mission.Main_menuHUD = menu;
		mission.MissionHUD = hud.MissionHUD = missions;
		mission.MissionNo = Label("MissionNo", missions);
		mission.MissionTxt = Label("MissionText", missions);
		mission.Checked = Sprite("MissionChecked", missions);

		GameObject highScore = Make("HighScore", ui);
		GetSetHighscoreScript board = highScore.AddComponent<GetSetHighscoreScript>();
		// The one high-score panel is assigned to four fields at once through chained assignment.
		board._leaderBoardHUD = mainMenu.highScoreHud = purchase.MainLeaderBoardHud = selection.LeaderBoardHud = highScore;
		board.MainNenuHUD = menu;
		board.BoostHud = boost;
		board.OurGangHud = Make("OurGang", ui);
		board.globalHighScoreDataScript = global;
		board.scoreHandler = score;
		board.revMobInit = revMob;
		board.EnterYourNameHUD = Make("HsEnterYourName", highScore);
		board.playerName = Label("PlayerName", board.EnterYourNameHUD, "Type Here");
		board.GlobalLeaderBoardHUD = Make("HsLeaderBoard", highScore);
		board.loadingSpriteNew = global.loadingSpriteNew = Sprite("HsLoading", highScore, "loading").gameObject;
		board.connectionFailure = Label("HsConnectionFailure", ui, "Connection failure").gameObject;
		global.nameLabels1 = new UILabel[5];
		global.rankLabels1 = new UILabel[5];
		global.scoreLabels1 = new UILabel[5];
		for (int i = 0; i < 5; i++)
		{
			global.rankLabels[i] = Label("Rank" + (i + 1), gameOver.GlobalLeaderBoardHUD);
			global.nameLabels[i] = Label("Name" + (i + 1), gameOver.GlobalLeaderBoardHUD);
			global.scoreLabels[i] = Label("Score" + (i + 1), gameOver.GlobalLeaderBoardHUD);
			global.rankLabels1[i] = Label("HsRank" + (i + 1), board.GlobalLeaderBoardHUD);
			global.nameLabels1[i] = Label("HsName" + (i + 1), board.GlobalLeaderBoardHUD);
			global.scoreLabels1[i] = Label("HsScore" + (i + 1), board.GlobalLeaderBoardHUD);
		}

		// HandleSwipe reads the "Touch" pref: 1 needs a drag of 100 pixels, otherwise 50. The
		// swipe command's default of 200 passes either setting, while "swipe left 80" registers
		// only when the pref is not 1.
		GameObject touch = Make("TouchSelection", ui);
		TouchSelectionHud sensitivity = touch.AddComponent<TouchSelectionHud>();
		sensitivity.mainMenuHud = menu;
		sensitivity.LowSensecheckedSprite = Sprite("LowSensitivity", touch);
		sensitivity.HighSensecheckedSprite = Sprite("HighSensitivity", touch);
		mainMenu.SensetivitySelectHud = touch;

		// Saved inactive: the prefabs, the panels that are not open at start, and the player's
		// effects (both rigs were switched off above: the run switches its character on).
		foreach (GameObject prefab in platforms) prefab.SetActiveRecursively(false);
		foreach (GameObject prefab in patterns) prefab.SetActiveRecursively(false);
		tutorial.SetActiveRecursively(false);
		GameObject[] closed =
		{
			play, pause, over, store, boost, getCoins, characters, missions, highScore, touch, board.OurGangHud,
			mainMenu.RateDialogBox, mainMenu.startAdBack, hud.DailyCoinsToken, selection.NotEnoughCoinsHud,
			gameOver.connectionFailure, board.connectionFailure,
		};
		// The main menu, HUD manager, game manager, player, chaser and camera stay active, so the
		// menu is what shows at start. Show and Where skip the panels switched off here until a
		// script opens them.
		foreach (GameObject panel in closed) panel.SetActiveRecursively(false);
	}
}
