using System;
using UnityEngine;

/// <summary>
/// Pause screen; sets the sound button sprite from the stored setting and shows the banner each
/// time it opens.
/// </summary>
public class GamePauseScript : MonoBehaviour
{
    public GamePlayScript gamePlay;
    public GameObject SoundBtn;
    private UISlicedSprite bg;
    public RevMobScript revMobInit;

    private void Awake()
    {
        
    }

    private void Start()
    {
    //in gamepause ui the sound option sprite is updated based on sound on or off value 
        this.bg = SoundBtn.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
        // Only the exact value "off" counts as muted; an unset setting shows sound on.
        if (PlayerPrefs.GetString("sound").Equals("off"))
        {
            this.bg.spriteName = "soundoff_pause";
        }
        else
        {
            this.bg.spriteName = "sound_pause";
        }
    }

    private void OnEnable()
    {
    	//showing revmobbanner
        this.revMobInit.revMobBanner.Show();
    }

    private void OnDisable()
    {
    }

    private void Update()
    {
        //not using escape button
    }
}
