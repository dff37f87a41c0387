/*
 * Handles the main menu's back key and buttons. On start it shows the banner ad, initialises the
 * more-apps SDK and requests offer points once per install, guarded by the "showAd" flag. OnEnable
 * arms the back key after one second and OnDisable disarms it, so presses in the menu's first
 * second are ignored. Each accepted back press adds one to "rateapp"; depending on that count and
 * on whether the player has rated, a press shows the rate dialog, an exit ad, or quits.
 */
using UnityEngine;
using System.Collections;

public class MainMenuScript : MonoBehaviour {
    public GameObject SensetivitySelectHud;
    public GameObject highScoreHud;
    bool backValue = false;
    public GameObject RateDialogBox;
    public  HudManagerScript clickManager;
	public GameObject startAdBack;
	
	public RevMobScript revMobInit;

    // Use this for initialization
    void Start () {
		revMobInit.revMobBanner.Show();
		Chartboost.CBBinding.init() ;
		startAdBack.SetActiveRecursively(false);
		if(PlayerPrefs.GetInt("showAd") == 0)
		{
			PlayerPrefs.SetInt("showAd",1);
			TapjoyPlugin.GetTapPoints();
		}
	}
	
    void OnEnable()
    {
        StartCoroutine("WaitAndPrint");
    }
    void OnDisable()
    {
        backValue = false;   
    }

    IEnumerator WaitAndPrint()
    {
        yield return new WaitForSeconds(1f);
        backValue = true;        
    }
    void Update()
    {
        if (Input.GetKeyDown("escape") && !SensetivitySelectHud.active)
        {
            // Example: with "rateapp" at 2 and no rating, the dialog shows and the count becomes
            // 3, so the next accepted press takes the exit path instead.
            if (PlayerPrefs.GetInt("rateapp") % 2 == 0 && PlayerPrefs.GetInt("rateapp") != 0 && !PlayerPrefs.GetString("ratequit").Equals("yes") && backValue)
            {
                backValue = false;
                PlayerPrefs.SetInt("rateapp", PlayerPrefs.GetInt("rateapp") + 1);
                RateDialogBox.SetActiveRecursively(true);               
            }
            else if (backValue)
            {
                PlayerPrefs.SetInt("rateapp", PlayerPrefs.GetInt("rateapp") + 1);
                backValue = false;
                clickManager.mNerdFlurry.EndSession();
               // When online, the exit ad panel is shown instead of quitting; offline, the app
               // quits at once.
               if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
               {
                   startAdBack.SetActiveRecursively(true);
               }
               else
               {
                   Application.Quit();   
               }
            }
            else if (PlayerPrefs.GetString("ratequit").Equals("yes") && PlayerPrefs.GetInt("onetimecall") != 1)
            {
                PlayerPrefs.SetInt("onetimecall", 1);
                 clickManager.mNerdFlurry.EndSession();
                startAdBack.SetActiveRecursively(true);
            }
        }
    }
    void RateLaterButton()
    {
        clickManager.mNerdFlurry.EndSession();
        Application.Quit();
    }
    private void OnApplicationQuit()
    {      
    }

    void ShowRateLink()
    {
        Application.OpenURL("market://details?id=com.velnono.zombierun");
        // Marking "ratequit" stops the rate dialog from appearing on later back presses.
        PlayerPrefs.SetString("ratequit", "yes");
        RateDialogBox.SetActiveRecursively(false);
    }

    private void TochSelectBtnClick()
    {
        SensetivitySelectHud.SetActiveRecursively(true);
    }

    void HighScoreBtnClick()
    {
        gameObject.SetActiveRecursively(false);
        highScoreHud.SetActiveRecursively(true);
    }  

}
