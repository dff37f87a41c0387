/*
 * Sets up a run. Start hides the banner, hides both power progress images through the HUD manager,
 * and logs which character is in play, read from the ME preference. Update pauses through the same
 * manager while escape is held.
 */
using UnityEngine;

public class GamePlayScript : MonoBehaviour
{
    public HudManagerScript clickManager;
    public float pauseTimeValue;
    public RevMobScript revMobInit;

    private void OnEnable()
    {
    }

    private void Start()
    {
    	//hide banneror ad
        this.revMobInit.revMobBanner.Hide();
        this.clickManager.invisibleProgressPowerImage();
        this.clickManager.invisibleSecondProgressPowerImage();
        if (PlayerPrefs.GetInt("showAad") == 0)
        {
        }
        //sending log event for flurry
        this.SendLogEvents(PlayerPrefs.GetInt("ME"));
    }

    private void Update()
    {
        // The deltaTime check skips the pause call on frames where deltaTime is zero, for example
        // when the time scale is zero.
        if (Input.GetKey("escape") && Time.deltaTime != 0f)
        {
        	//if escape pressed pauses the app
            this.pauseTimeValue = Time.realtimeSinceStartup;
            this.clickManager.PauseClickBtn();
        }
    }

    private void SendLogEvents(int index)
    {
    	//sending flurry logs acording to character
        if (index == 0)
        {
            this.clickManager.mNerdFlurry.LogEvent("User Played With JOSEPH", false);
        }
        else if (index == 1)
        {
            this.clickManager.mNerdFlurry.LogEvent("User Played With HONG", false);
        }
        else if (index == 2)
        {
            this.clickManager.mNerdFlurry.LogEvent("User Played With OLIVIA", false);
        }
    }
}
