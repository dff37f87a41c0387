/*
 * Shows the player's current mission on the mission HUD. Each time the object is enabled, it asks
 * ScoreHandler for the mission number and writes the matching number and text into two labels.
 * Escape and the back button both hide the mission HUD and reactivate the main menu HUD, and the
 * in-app button swaps this object for the in-app HUD.
 */
using UnityEngine;

public class CheckMissionScript : MonoBehaviour
{
    public GameObject InaAppHud;
    public UILabel MissionNo;
    public UILabel MissionTxt;
    public ScoreHandler scoreManagerScript;
    public UISprite Checked;
    public GameObject MissionHUD;
    public GameObject Main_menuHUD;
	public RevMobScript revMobInit;

    private void Start()
    {
    	//hiding revmob banner
    	this.revMobInit.revMobBanner.Hide();
    }

    private void Update()
    {
        // Checked every frame while the HUD is active; it takes the same steps as
        // BackButtonOnMissionClick.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        	//if pressing backs to mai menu
            this.MissionHUD.SetActiveRecursively(false);
            this.Main_menuHUD.SetActiveRecursively(true);
        }
    }

    private void BackButtonOnMissionClick()
    {
    	//for button component redirects to main hud
        this.MissionHUD.SetActiveRecursively(false);
        this.Main_menuHUD.SetActiveRecursively(true);
    }

    private void OnEnable()
    {
        // OnEnable runs on every activation, so the labels follow progress made since the last
        // visit; on the first activation it runs before Start.
        this.SelectMission(this.scoreManagerScript.GetMissionNumber());
    }

    private void SelectMission(int mission)
    {
    	//labels show the current mission, the tick mark is shown once all missions are done
        switch (mission)
        {
            case 0:
                this.MissionNo.text = "- 1";
                this.MissionTxt.text = "Get 100 coins in one run";
                break;

            case 1:
                this.MissionNo.text = "- 2";
                this.MissionTxt.text = "Get 500 coins in one run";
                break;

            case 2:
                this.MissionNo.text = "- 3";
                this.MissionTxt.text = "Jump over 10 Obstacles in one run";
                break;

            case 3:
                this.MissionNo.text = "- 4";
                this.MissionTxt.text = "Kill 10 zombies in one run";
                break;

            case 4:
                this.MissionNo.text = "- 5";
                this.MissionTxt.text = "Get 1500 coins in one run";
                break;

            case 5:
                this.MissionNo.text = "- 6";
                this.MissionTxt.text = "Kill 20 Zombies in one run";
                break;

            case 6:
                this.MissionNo.text = "- 7";
                this.MissionTxt.text = "Jump over 25 Obstacles in one run";
                break;

            case 7:
                this.MissionNo.text = "- 8";
                this.MissionTxt.text = "kill 25 zombies in one run";
                break;

            case 8:
                this.MissionNo.text = "- 9";
                this.MissionTxt.text = "Spend 5000 coins";
                break;

            case 9:
                this.MissionNo.text = "- 10";
                this.MissionTxt.text = "Get 2000 coins";
                break;

            case 10:
                this.MissionNo.text = "- 10";
                this.MissionTxt.text = "Get 2000 coins";
                this.Checked.spriteName = "box-with-arrow";
                break;
        }
    }

    private void InAppBtnClick()
    {
        gameObject.SetActiveRecursively(false);
        this.InaAppHud.SetActiveRecursively(true);
    }
}
