/*
 * Drives the character-selection screen. Start reads the coin count and the purchase flags from
 * PlayerPrefs, hides the price and shows the select button for each character marked purchased,
 * and puts the arrow box on the character number reported by ScoreHandler. Update stores whichever
 * object the UICenterOnChild carousel has centered, and each Select method acts only when its own
 * carousel entry is that object. Character numbers are 0 for Josph, 1 for Hong and 2 for Olivia,
 * and SetCharacter calls and the arrow checks must agree on that mapping. The other button
 * handlers either reload the TempleRun level or swap this screen for another HUD.
 */
using System;
using UnityEngine;

public class CharacterSelection : MonoBehaviour
{
    public GameObject NotEnoughCoinsHud;

    public GameObject CenterChild;
    /// <summary>
    /// Refreshed every frame by Update and compared by the Select methods, so those methods rely on
    /// Update having run at least once since the screen appeared.
    /// </summary>
    private GameObject CenterChildObj;
    public ScoreHandler scoreManagerScript;
    public GameObject InAppHud;
    public GameObject LeaderBoardHud;
    public UISprite JosphSelectedImage;
    public UISprite OliviaSelectedImage;
    public UISprite HongSelectedImage;
    public UILabel TotalCoinLabel;
    public UILabel HongCoinLabel;
    public UILabel OliviaCoinLabel;
    public GameObject Main_menuHUD;
    public GameObject CharacterHUD;
    public GameObject HongBuyButton;
    public GameObject HongCoinImg;
    public GameObject OliviaCoinImg;
    public GameObject OliviaBuyButton;
	//array of gameobjects
    public GameObject[] CenterObjectArray;
    public RevMobScript revMobInit;

    private void Start()
    {
        //hiding revmob banner
    	this.revMobInit.revMobBanner.Hide();
        //marking both characters as purchased
        PlayerPrefs.SetString("purchaseOlivia", "purchased");
        PlayerPrefs.SetString("purchaseHong", "purchased");
        this.TotalCoinLabel.text = this.scoreManagerScript.GetCoins().ToString();
        //if a character is purchased its coin price is hidden and its button shows select
        if (PlayerPrefs.GetString("purchaseHong").Equals("purchased"))
        {
            this.HongCoinImg.SetActiveRecursively(false);
            this.HongCoinLabel.text = string.Empty;
            this.HongBuyButton.GetComponentInChildren<UISlicedSprite>().spriteName = "Select_button";
        }
        if (PlayerPrefs.GetString("purchaseOlivia").Equals("purchased"))
        {
            this.OliviaCoinImg.SetActiveRecursively(false);
            this.OliviaCoinLabel.text = string.Empty;
            this.OliviaBuyButton.GetComponentInChildren<UISlicedSprite>().spriteName = "Select_button";
        }
        // Only one arrow is set here, and the other two sprites keep their scene names; a number
        // outside 0 to 2 leaves all three unchanged.
        if (this.scoreManagerScript.GetCharacterNumber() == 0)
        {
            this.JosphSelectedImage.spriteName = "box-with-arrow";
        }
        else if (this.scoreManagerScript.GetCharacterNumber() == 2)
        {
            this.OliviaSelectedImage.spriteName = "box-with-arrow";
        }
        else if (this.scoreManagerScript.GetCharacterNumber() == 1)
        {
            this.HongSelectedImage.spriteName = "box-with-arrow";
        }
    }

    private void OnEnable()
    {
    }

    private void Update()
    {
    	//gets the currently centered object
        this.CenterChildObj = this.CenterChild.GetComponent<UICenterOnChild>().centeredObject;
        // Escape is ignored while the not-enough-coins popup is active, so the level reloads only
        // when that popup is hidden.
        if (Input.GetKeyDown(KeyCode.Escape) && !this.NotEnoughCoinsHud.active)
        {
            Application.LoadLevel("TempleRun");
			//after pressing escape redirecting to Templerun screne
        }
    }

    private void HomeBtnClick()
    {
        Application.LoadLevel("TempleRun");
        //on click of Home button redirects to main screne ,assosciated with ui

    }

    private void LeaderBoardBtnClick()
    {
    	//making this object to false and leaderboard to true
        gameObject.SetActiveRecursively(false);
        this.LeaderBoardHud.SetActiveRecursively(true);
    }

    private void InAppBtnClick()
    {
        //similarly for in aap object
        gameObject.SetActiveRecursively(false);
        this.InAppHud.SetActiveRecursively(true);
    }
    //assosciated with Select_Button is used to select the character 
    public void SelectJosphCharacter()
    {
    	//as default joseph is selected it has no requirement of purchasing
    	//so just selects as earlier
        if (this.CenterChildObj.Equals(this.CenterObjectArray[1]))
        {
            this.scoreManagerScript.SetCharacter(0);
            this.JosphSelectedImage.spriteName = "box-with-arrow";
            this.OliviaSelectedImage.spriteName = "blank";
            this.HongSelectedImage.spriteName = "blank";
        }
    }

    public void SelectHongCharacter()
    {
    	//if not purchased deduct coin and mark the character as purchased
        if (this.CenterChildObj.Equals(this.CenterObjectArray[0]))
        {
            int _coins;
            // Buy path: needs at least 7000 coins and an empty purchaseHong flag. For example,
            // 9500 coins leaves 2500, which is saved, shown on the total label, and Hong becomes
            // character 1. The flag is written last, so later calls take the select path.
            if (this.scoreManagerScript.GetCoins() >= 7000 && PlayerPrefs.GetString("purchaseHong").Equals(string.Empty))
            {
                _coins = this.scoreManagerScript.GetCoins() - 7000;
                this.scoreManagerScript.SetCoins(_coins);
                this.scoreManagerScript.SetCharacter(1);
                this.TotalCoinLabel.text = _coins.ToString();
                this.HongSelectedImage.spriteName = "box-with-arrow";
                this.JosphSelectedImage.spriteName = "blank";
                this.OliviaSelectedImage.spriteName = "blank";
                this.HongCoinImg.SetActiveRecursively(false);
                this.HongCoinLabel.text = " ";
                this.HongBuyButton.GetComponentInChildren<UISlicedSprite>().spriteName = "Select_button";
                PlayerPrefs.SetString("purchaseHong", "purchased");
            }
            else
            {
            	//if purchased selects the character and putting indication arrow
                if (this.scoreManagerScript.GetCoins() >= 7000 || !PlayerPrefs.GetString("purchaseHong").Equals(string.Empty))
                {
                    if (PlayerPrefs.GetString("purchaseHong").Equals("purchased"))
                    {
                        this.scoreManagerScript.SetCharacter(1);
                        this.HongSelectedImage.spriteName = "box-with-arrow";
                        this.JosphSelectedImage.spriteName = "blank";
                        this.OliviaSelectedImage.spriteName = "blank";
                    }
                }
            }
        }
    }

    public void SelectOliviaCharacter()
    {
    	//similarly for Olivia
        if (this.CenterChildObj.Equals(this.CenterObjectArray[2]))
        {
            int _coins;
            // Same buy rule as Hong, but it stores character 2 and writes the purchaseOlivia flag;
            // Olivia is carousel entry 2.
            if (this.scoreManagerScript.GetCoins() >= 7000 && PlayerPrefs.GetString("purchaseOlivia").Equals(string.Empty))
            {
                _coins = this.scoreManagerScript.GetCoins() - 7000;
                this.scoreManagerScript.SetCoins(_coins);
                this.scoreManagerScript.SetCharacter(2);
                this.TotalCoinLabel.text = _coins.ToString();
                this.OliviaSelectedImage.spriteName = "box-with-arrow";
                this.JosphSelectedImage.spriteName = "blank";
                this.HongSelectedImage.spriteName = "blank";
                this.OliviaCoinImg.SetActiveRecursively(false);
                this.OliviaCoinLabel.text = " ";
                this.OliviaBuyButton.GetComponentInChildren<UISlicedSprite>().spriteName = "Select_button";
                PlayerPrefs.SetString("purchaseOlivia", "purchased");
            }
            else
            {
                // As for Hong: only a purchaseOlivia flag equal to purchased selects her, without
                // spending coins.
                if (this.scoreManagerScript.GetCoins() >= 7000 || !PlayerPrefs.GetString("purchaseOlivia").Equals(string.Empty))
                {
                    if (PlayerPrefs.GetString("purchaseOlivia").Equals("purchased"))
                    {
                        this.scoreManagerScript.SetCharacter(2);
                        this.OliviaSelectedImage.spriteName = "box-with-arrow";
                        this.JosphSelectedImage.spriteName = "blank";
                        this.HongSelectedImage.spriteName = "blank";
                    }
                }
            }
        }
    }
}
