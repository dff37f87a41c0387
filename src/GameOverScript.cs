/*
 * Runs the game-over screen. Start shows the banner and, when the device reports network
 * reachability, counts game overs to show an interstitial on every third one. It then either asks
 * for a player name or posts a new best distance and loads the global leaderboard. Without a
 * connection, every panel is hidden except the connection-failure one. OnSubmitButton saves the
 * entered name and then takes the same post-and-load steps as the named-player branch of Start,
 * handing off to GlobalHighScoreDataScript.
 */
using System;
using System.Collections;
using UnityEngine;

public class GameOverScript : MonoBehaviour
{
    public GlobalHighScoreDataScript globalHighScoreDataScript;
    public ScoreHandler scoreHandler;
    public GameObject newRecordLabel;
    public UILabel yourname;
    public bool isNameSubmitted;
    public GameObject EnterYourNameHUD;
    public GameObject GlobalLeaderBoardHUD;
    public GameObject loadingSprite;
    public GameObject connectionFailure;
    public RevMobScript revMobInit;

    private void Awake()
    {
        
    }

    private void Start()
    {
        this.revMobInit.revMobBanner.Show();
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            // The counter persists in PlayerPrefs and counts only connected game overs, so the ad
            // shows when it reaches 3, 6, 9 and so on.
            PlayerPrefs.SetInt("gameoverAd", PlayerPrefs.GetInt("gameoverAd") + 1);
            if (PlayerPrefs.GetInt("gameoverAd") % 3 == 0)
            {
            	//calling startAptapi wrapper to call startapp 
                StartApp.StartAppWrapper.showAd();
                StartApp.StartAppWrapper.loadAd();
            }
            // The name flag reads 0 until OnSubmitButton sets it to 1, so an unnamed player sees
            // the name panel and no score is posted until a name is submitted.
            if (PlayerPrefs.GetInt("name") == 0)
            {
                this.GlobalLeaderBoardHUD.SetActiveRecursively(false);
                this.EnterYourNameHUD.SetActiveRecursively(true);
                this.newRecordLabel.SetActiveRecursively(false);
                this.loadingSprite.SetActiveRecursively(false);
            }
            else
            {
                this.loadingSprite.SetActiveRecursively(true);
                this.GlobalLeaderBoardHUD.SetActiveRecursively(true);
                this.EnterYourNameHUD.SetActiveRecursively(false);
                this.newRecordLabel.SetActiveRecursively(false);
                int distance = this.scoreHandler.distance;
                // Only a distance above the stored best is posted; an equal or lower one just
                // refreshes the board. For example, a stored 1200 and a distance of 1500 post 1500
                // and show the new-record label.
                if (PlayerPrefs.GetInt("HighScoreNew") < distance)
                {
                    this.newRecordLabel.SetActiveRecursively(true);
                    PlayerPrefs.SetInt("HighScoreNew", distance);
                    this.globalHighScoreDataScript.PostGlobalScore(distance);
                }
                StartCoroutine("GetAllData");
            }
        }
        else
        {
        //checks connectivity else shows connectivity problem 
            this.newRecordLabel.SetActiveRecursively(false);
            this.loadingSprite.SetActiveRecursively(false);
            this.GlobalLeaderBoardHUD.SetActiveRecursively(false);
            this.EnterYourNameHUD.SetActiveRecursively(false);
            this.connectionFailure.SetActiveRecursively(true);
        }
    }
    //if connectivity then gets the global score data
    private IEnumerator GetAllData()
    {
        // The two-second wait gives the score post started just before a head start before the
        // leaderboard fetch; the post itself is not awaited.
        yield return new WaitForSeconds(2.0f);
        this.globalHighScoreDataScript.GetGlobalUserDataVal();
    }

    private void OnEnable()
    {
    }

    private void OnSubmitButton()
    {
        // Rejects the untouched placeholder text and an empty name, which leaves the name panel
        // open.
        if (this.yourname.text == "Type Here" || this.yourname.text.Length < 1)
        {
            return;
        }
        //submit button calls this when pressed
        PlayerPrefs.SetInt("name", 1);
        PlayerPrefs.SetString("username", this.yourname.text);
        this.loadingSprite.SetActiveRecursively(true);
        this.EnterYourNameHUD.SetActiveRecursively(false);
        this.GlobalLeaderBoardHUD.SetActiveRecursively(true);
        this.newRecordLabel.SetActiveRecursively(false);
        int distance = this.scoreHandler.distance;
        if (PlayerPrefs.GetInt("HighScoreNew") < distance)
        {
            this.newRecordLabel.SetActiveRecursively(true);
            PlayerPrefs.SetInt("HighScoreNew", distance);
            this.globalHighScoreDataScript.PostGlobalScore(distance);
        }
        StartCoroutine("GetAllData");
    }

    private void Update()
    {	//when escape is pressed in gameover hud screen redirectes to main menu
        if (Input.GetKeyDown("escape"))
        {
            Application.LoadLevel("templeRun");
        }
    }
}
