/*
 * Drives the game's UI panels. Start grants a once-a-day coin bonus, goes straight into play after
 * a restart and applies the saved mute state. It also caches the sprites, sliders, audio sources
 * and Android share class that the other methods use. Button handlers either swap which panel
 * hierarchy is active, slide panels with position tweens, or reload the "templeRun" scene after
 * writing the "GameState" and "LoadScreen" keys that the next Start reads. Pause, resume and game
 * over set the shared GameHandler state and Time.timeScale, and their delayed steps run through
 * Invoke by method name, so those method names must not change.
 */
using UnityEngine;

public class HudManagerScript : MonoBehaviour
{
    public GameObject ShareGrid;
    public GameObject shareBgGrid;
      
    public GameObject Main_menuHUD;
    public GameObject Game_playHUD;
    public GameObject Game_pauseHUD;
    public GameObject MovingPanel_GamePauseHUD;
    public GameObject Game_overHUD;
    public GameObject ShopHUD;
    public GameObject SoundBtn;
	public GameObject PauseSoundButton;
    public GameObject grid;
    public GameObject bgGrid;

    public ScoreHandler scoreScript;
    /// <summary>
    /// Filled once in Start with the AudioSource objects that exist at that moment; StartSound and
    /// StopSound change only these, not any source created later.
    /// </summary>
    private AudioSource[] audioSources;


    private UISlicedSprite bg;
	private UISlicedSprite PauseSoundBtnBg;
    private UISlicedSprite LikedFbButtonBg;


    /*************Dynamic power image**********/
	public GameObject _progressbar;
	public GameObject _multiplyerIcon;
	public GameObject _secondProgressbar;
	public GameObject _secondMultiplyerIcon;
	
	
	
    /*******************Facebook**************/
    public GameObject FbButton;


    /***********Me Hud************/
    public GameObject MeCharacterHUD;


    /***********Mission Hud*************/
    public GameObject MissionHUD;

    /**********SPlash*************/
    public GameObject Splash;

    /*************Coins Token Panel************/
    public GameObject DailyCoinsToken;

    /**************Game state value ***********/
    public GameHandler _gameStateValue;

    private string FLURRY_API_KEY = "YOUR_FLURRY_API_KEY";
    public NerdFlurry mNerdFlurry;

	private UISprite progressBar_Sprite;
	private UISprite secondProgressBar_Sprite;
	private UISlider slider;
	private UISlider secondSlider;
	public RevMobScript revMobInit;

    private bool shareButtonBool;
    private bool settingsButtonBool;
    public  static AndroidJavaClass mShareContext;
    public static AndroidJavaObject mCurrentActivity = null;
    string shareCommon = "Hey Friend Download This Awesome Zombie Run 3D Game for Free  Click Here :-     https://play.google.com/store/apps/details?id=com.velnono.zombierun";
   
    private UILabel DailyTokenLabel;

    // Use this for initialization
    void Start()
    {
        Chartboost.CBBinding.cacheMoreApps();
        // The bonus panel's first child must carry the UILabel, because DailyToken writes its
        // message there.
        DailyTokenLabel = DailyCoinsToken.transform.GetChild(0).gameObject.GetComponent<UILabel>();
        mNerdFlurry = new NerdFlurry ();
		mNerdFlurry.StartSession(FLURRY_API_KEY);
        mNerdFlurry.LogEvent("ZombieRun3D Event", true);
        string date = System.DateTime.Now.ToString("MM/dd/yyyy");
        // The date is compared as a local month/day/year string, so the grant happens once per
        // calendar day: a value saved yesterday differs from today's, adds 500 coins and is then
        // overwritten, and a relaunch the same day matches and skips the grant.
        if (!PlayerPrefs.GetString("Todaydate").Equals(date))
        {

            scoreScript.SaveCoins(500);
            DailyToken("500  Coins  Added");
            PlayerPrefs.SetString("Todaydate",date);
        }
        audioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        // Each sound and like button needs a child named "Background" with a UISlicedSprite, since
        // the toggles read and swap those sprite names.
        bg = SoundBtn.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
		PauseSoundBtnBg = PauseSoundButton.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
        LikedFbButtonBg = FbButton.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
		progressBar_Sprite = _multiplyerIcon.GetComponent<UISprite>();
		secondProgressBar_Sprite = _secondMultiplyerIcon.GetComponent<UISprite>();
		slider = _progressbar.GetComponent<UISlider>();
		secondSlider = _secondProgressbar.GetComponent<UISlider>();
        // Reads the running Android activity from the Unity player class's static currentActivity
        // field.
        AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mCurrentActivity = jclass.GetStatic<AndroidJavaObject>("currentActivity");

         // The share methods call static Java methods on this class, so they rely on Start having
         // run first.
         mShareContext = new AndroidJavaClass("com.melrilin.sharingsdk.MainActivity");
        // RestartClickBtn and RestartScreen store "restart" before reloading, so after a restart
        // the main menu is skipped and play resumes directly.
        if (PlayerPrefs.GetString("GameState").Equals("restart"))
        {
            Main_menuHUD.SetActiveRecursively(false);
            Game_playHUD.SetActiveRecursively(true);
            _gameStateValue.gameState = GameState.GameRunning;
        }

        // Only the exact value "off" mutes; any other stored value starts with sound on.
        if (PlayerPrefs.GetString("sound").Equals("off"))
        {
            bg.spriteName = "mute_button";
            StopSound();
        }
        else
        {
            bg.spriteName = "sound_button";
            StartSound();
        }
    }
	
    void OnApplicationPause(bool pause)
    {
        // Only a running game is paused when the app goes to the background; menus and the
        // game-over screen are left as they are.
        if (pause && _gameStateValue.gameState == GameState.GameRunning)
        {
			PauseClickBtn();
        }
    }

    private void PlayClickBtn()
    {
        _gameStateValue.gameState = GameState.GameRunning;
        Main_menuHUD.SetActiveRecursively(false);
        Game_playHUD.SetActiveRecursively(true);
    }

    public void MeButtonClick()
    {
        Main_menuHUD.SetActiveRecursively(false);
        MeCharacterHUD.SetActiveRecursively(true);
    }

    public void BackButtonOnMeHUDClick()
    {
        //call returns to main menu
        PlayerPrefs.SetString("LoadScreen", "LoadAdd");
        Application.LoadLevel("templeRun");
    }

    public void MissionBtnClick()
    {
        Main_menuHUD.SetActiveRecursively(false);
        MissionHUD.SetActiveRecursively(true);
    }

    public void FbButtonClick()
    {
        // The flag makes the 1000-coin reward one-time: once it is 1, later clicks do nothing.
        if (PlayerPrefs.GetInt("FacebookButton") == 0)
        {
             scoreScript.SaveCoins(1000);
            Application.OpenURL("https://www.facebook.com/drasaria");
            LikedFbButtonBg.spriteName = "fb-desaturat";
            PlayerPrefs.SetInt("FacebookButton",1);
            mNerdFlurry.LogEvent ("Fb button clicked to earn 1000 coins",false);
        }
    }

    public void EarnCoinsButton()
    {
        TapjoyPlugin.ShowOffers();
    }

    private void ShopClickBtn()
    {
        mNerdFlurry.LogEvent("Shop Button Clicked",false);
        Main_menuHUD.SetActiveRecursively(false);
        ShopHUD.SetActiveRecursively(true);
    }
	
	public void MainMenuRateThisAppClick()
    {
		mNerdFlurry.LogEvent("Rate this app Button Clicked",false);
        Application.OpenURL("market://details?id=com.velnono.zombierun");
    }

    /// <summary>
    /// settinsclick and ShareClick each keep their own panel's open/closed flag.
    /// </summary>
    public void settinsclick()
    {

        // The first click slides the grid and its background to y 30 over 0.5 s; the next click
        // slides them back to y -137.095, and the flag flips each time so the clicks alternate.
        if (!settingsButtonBool)
        {
            TweenPosition.Begin(bgGrid.gameObject, 0.5f, new Vector3(0f, 30f, 0f));
            TweenPosition.Begin(grid.gameObject, 0.5f, new Vector3(0f, 30f, 0f));
            settingsButtonBool = true;
        }
        else {
            TweenPosition.Begin(bgGrid.gameObject, 0.5f, new Vector3(0f, -137.095f, 0f));
            TweenPosition.Begin(grid.gameObject, 0.5f, new Vector3(0f, -137.095f, 0f));
            settingsButtonBool = false;
        }

    }

    public void ShareClick()
      {

        if (!shareButtonBool)
        {
            TweenPosition.Begin(shareBgGrid.gameObject, 0.5f, new Vector3(0f, 30f, 0f));
            TweenPosition.Begin(ShareGrid.gameObject, 0.5f, new Vector3(0f, 30f, 0f));
            shareButtonBool = true;
        }
        else
        {
            TweenPosition.Begin(shareBgGrid.gameObject, 0.5f, new Vector3(0f, -137.095f, 0f));
            TweenPosition.Begin(ShareGrid.gameObject, 0.5f, new Vector3(0f, -137.095f, 0f));
              shareButtonBool = false;
        }
    }

	//Main Menu Button
    private void SoundClickBtn()
    {
        // Here the main-menu sprite holds the sound state: "sound_button" means sound is on, so it
        // is turned off. Both button sprites, the preference and every cached source are updated
        // together so the two sound buttons never disagree.
        if (bg.spriteName == "sound_button")
        {
            PlayerPrefs.SetString("sound", "off");
            bg.spriteName = "mute_button";
			PauseSoundBtnBg.spriteName = "soundoff_pause" ;
            StopSound();
        }
        else
        {
            PlayerPrefs.SetString("sound", "on");
            bg.spriteName = "sound_button";
			PauseSoundBtnBg.spriteName = "sound_pause" ;
            StartSound();
        }
        
    }
	
	//Use from game Pause Button
	private void SoundClickBtnGamePause()
    {
        // The pause sprite's name is the sound state, as GamePauseScript and SoundClickBtn set it.
        if (PauseSoundBtnBg.spriteName == "sound_pause")
        {
            PlayerPrefs.SetString("sound", "off");
            bg.spriteName = "mute_button";
			PauseSoundBtnBg.spriteName = "soundoff_pause" ;
            StopSound();
        }
        else
        {
            PlayerPrefs.SetString("sound", "on");
            bg.spriteName = "sound_button";
			PauseSoundBtnBg.spriteName = "sound_pause" ;
            StartSound();
        } 
    }

    public void PauseClickBtn()
    {
        // A finished game can't be paused. Time.timeScale 0 halts everything driven by scaled time
        // until a resume or a scene load sets it back to 1.
        if (_gameStateValue.gameState != GameState.GameOver)
        {
            _gameStateValue.gameState = GameState.GamePaused;
            Time.timeScale = 0;
            Game_pauseHUD.SetActiveRecursively(true);
            TweenPosition.Begin(MovingPanel_GamePauseHUD.gameObject, 0.5f, new Vector3(56.9537f, 0, 15.66136f));
        }
    }

	/// <summary>
	/// The power string is used directly as a sprite name in the icon's atlas.
	/// </summary>
	public void showProgressPowerImage(string power)
	{
		progressBar_Sprite.spriteName = power;
		_multiplyerIcon.SetActiveRecursively(true);
		_progressbar.SetActiveRecursively(true);
	}
	
		public void showSecondProgressPowerImage(string secondpower)
	{
		secondProgressBar_Sprite.spriteName = secondpower;
		_secondMultiplyerIcon.SetActiveRecursively(true);
		_secondProgressbar.SetActiveRecursively(true);
	}
	
	public void invisibleProgressPowerImage()
	{
        _multiplyerIcon.SetActiveRecursively(false);
        _progressbar.SetActiveRecursively(false);
    }
	
		public void invisibleSecondProgressPowerImage()
	{
        _secondMultiplyerIcon.SetActiveRecursively(false);
        _secondProgressbar.SetActiveRecursively(false);
    }
	
	public void progressSliderUpdate(float x)
	{
		slider.sliderValue = x;
		// x is the bar's fill fraction. A value such as 0.005 hides the icon and bar, while 0.01
		// and above leave them showing. Once hidden, they reappear only through
		// showProgressPowerImage.
		if(x < 0.01f)
		{
			invisibleProgressPowerImage();
		}
	}
	
	public void secondProgressSliderUpdate(float x)
	{
		secondSlider.sliderValue = x;
		if (x < 0.01f)
		{
			invisibleSecondProgressPowerImage();
		}
	}
	
    /// <summary>
    /// Sends the shared message text to the Java sharing class.
    /// </summary>
    public void shareButtonWhatsApp()
    {
        mShareContext.CallStatic("whatAppSharing", shareCommon);
    }
    public void shareButtonCommon()
    {
         mShareContext.CallStatic("commomnSharing", shareCommon); 
    }

    private void HomeClickBtn()
    {
        // timeScale is global and survives scene loads, so it is reset to 1 here or a game paused
        // at 0 would stay frozen after reloading.
        Time.timeScale = 1;
        PlayerPrefs.SetString("LoadScreen", "LoadAdd");
        PlayerPrefs.SetString("GameState", "Home");
        Application.LoadLevel("templeRun");
    }

    private void RestartClickBtn()
    {
        Time.timeScale = 1;
        PlayerPrefs.SetString("GameState", "restart");
        Application.LoadLevel("templeRun");
    }

    private void ResumeClickBtn()
    {
		// timeScale is restored before Invoke because Invoke delays count scaled time and would
		// never elapse at 0. The 0.6 s delay deactivates the pause HUD just after the 0.5 s
		// slide-out tween ends.
		revMobInit.revMobBanner.Hide();   
        Time.timeScale = 1;
        _gameStateValue.gameState = GameState.GameRunning;
        TweenPosition.Begin(MovingPanel_GamePauseHUD.gameObject, 0.5f, new Vector3(-65.36075f, 0, 0));
        Invoke("DisableGamePauseHUD", .6f);
           
    }

    void DisableGamePauseHUD()
    {
        Game_pauseHUD.SetActiveRecursively(false);
    }

    public void CallingGameOver()
    {
        // Waits one second of scaled time before swapping the gameplay HUD for the game-over HUD.
        Invoke("CallingAfterGameOver",1);
    }

    void CallingAfterGameOver()
    {
        Game_playHUD.SetActiveRecursively(false);
        Game_overHUD.SetActiveRecursively(true);
    }

    private void HomeScreen()
    {
        //call returns to main home
        PlayerPrefs.SetString("LoadScreen", "LoadAdd");
        PlayerPrefs.SetString("GameState", null);
        Application.LoadLevel("templeRun"); 
    }

    private void RestartScreen()
    {
        // Stores "restart" so Start in the reloaded scene skips the menu and resumes play.
        PlayerPrefs.SetString("GameState", "restart");
        Application.LoadLevel("templeRun");
    }

    private void StartSound()
    {
        foreach (AudioSource audioSource in audioSources)
        {
            // mute silences a source without stopping its playback, so unmuting resumes it where
            // it is.
            audioSource.mute = false;
        }
    }

    private void StopSound()
    {
        foreach (AudioSource audioSource in audioSources)
        {
            audioSource.mute = true;
        }
    }

    void OnApplicationQuit()
    {
        PlayerPrefs.SetString("GameState", null);
    }

    //CoinsToken page
    void DailyToken(string TokenValue)
    {
        // Sequence: the panel slides to y 417.92 over 1 s; after 3 s ResetDailyToken slides it up
        // to y 511.8535, and 1 s later DeactiveToken hides it, about 4 s after the start.
        DailyCoinsToken.SetActiveRecursively(true);
        DailyTokenLabel.text = TokenValue;
        TweenPosition.Begin(DailyCoinsToken, 1, new Vector3(0, 417.92f, 0));
        Invoke("ResetDailyToken", 3);
    }
    void ResetDailyToken()
    {
        TweenPosition.Begin(DailyCoinsToken, 1, new Vector3(0, 511.8535f, 0));
        Invoke("DeactiveToken", 1);
    }
    void DeactiveToken()
    {
        DailyCoinsToken.SetActiveRecursively(false);
    }


    //Centralized Chartboost Method
    void CBMoreappButton()
    {
		// Hides the banner so it doesn't overlap the more-apps screen, then caches that screen
		// again so the next show has content ready.
		revMobInit.revMobBanner.Hide();
        Chartboost.CBBinding.showMoreApps();
        Chartboost.CBBinding.cacheMoreApps();
    }
}
