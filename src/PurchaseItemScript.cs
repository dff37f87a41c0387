/*
 * Shop panel. It hides the display ad on start, refreshes the coin label each time the panel is
 * enabled, reloads the scene when back is pressed, and swaps to other panels from its buttons.
 * Each in-app product button only logs an analytics event through HudManagerScript's shared
 * analytics object, which is created in HudManagerScript.Start.
 */
using UnityEngine;

public class PurchaseItemScript : MonoBehaviour {
    public ScoreHandler scoreManagerScript;
    public GameObject BoostHud; 

    public GameObject MainLeaderBoardHud;
    public GameObject InAppPurchaseHud;
    public GameObject Main_menuHUD;
    public UILabel TotalCoinLabel;
    public  HudManagerScript clickManagerScript;
 
 
   // Use this for initialization
    void Start()
    {
        TapjoyPlugin.HideDisplayAd();        
    }

    void OnEnable()
    {
        // OnEnable runs each time the panel activates, so the total includes coins earned since
        // the last visit.
        TotalCoinLabel.text = scoreManagerScript.GetCoins().ToString();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {          
            // Back leaves the shop by reloading the scene rather than swapping panels the way
            // HomeBtnClick does.
            Application.LoadLevel("TempleRun");
        }
    }

    private void HomeBtnClick()
    {
        InAppPurchaseHud.SetActiveRecursively(false);       
        Main_menuHUD.SetActiveRecursively(true);
    }

 
    private void BoostBtnClick()
    {
        gameObject.SetActiveRecursively(false);
        BoostHud.SetActiveRecursively(true);
    }
      
    private void LeaderboardBtnClick()
    {
        gameObject.SetActiveRecursively(false);
        MainLeaderBoardHud.SetActiveRecursively(true);
    }

    void bagOfCoins_BuyButtonOnClick()
    {
        // Only records the click; the buy buttons below follow the same pattern with a different
        // event text.
        clickManagerScript.mNerdFlurry.LogEvent(" In app Product BAG of coins Clicked",false);
    }
    void stackOfCoins_BuyButtonClick()
    {
        clickManagerScript.mNerdFlurry.LogEvent(" In app Product STACK of coins Clicked", false);
    }
    void pileOfCoins_BuyButtonClick()
    {
        clickManagerScript.mNerdFlurry.LogEvent(" In app Product PILE of coins Clicked", false);
    }
    void BucketOfCoins_BuyButtonClick()
    {
        clickManagerScript.mNerdFlurry.LogEvent(" In app Product BUCKET of coins Clicked", false);
    }
    void RemoveAd_BuyButtonClick()
    {
        clickManagerScript.mNerdFlurry.LogEvent(" In app Product REMOVE AD Clicked", false);
    }
}
