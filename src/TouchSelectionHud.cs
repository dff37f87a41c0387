/*
 * Settings panel for touch sensitivity stored in the Touch preference, where 1 marks low and 0
 * marks high; each click saves the value and moves the checked sprite. Escape hides the panel, and
 * the home button also reopens the main menu.
 */
using UnityEngine;

public class TouchSelectionHud : MonoBehaviour 
{
	public UISprite LowSensecheckedSprite;
	public UISprite HighSensecheckedSprite;
	public GameObject mainMenuHud;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	void OnEnable()
	{
		// A missing key reads 0, so high is shown by default; any other value leaves the sprites
		// as they are.
		if(PlayerPrefs.GetInt("Touch") == 1)
		{
			LowSensecheckedSprite.spriteName = "box-with-arrow";
			HighSensecheckedSprite.spriteName = "blank";
		}
		else if(PlayerPrefs.GetInt("Touch") == 0)
		{
			LowSensecheckedSprite.spriteName = "blank";
			HighSensecheckedSprite.spriteName = "box-with-arrow";
		}
	}
	// Update is called once per frame
	void Update () 
	{
	
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			gameObject.SetActiveRecursively(false);
		}
	}
	
	void HighSensetivityClick()
	{
			
		PlayerPrefs.SetInt("Touch",0);
		
		LowSensecheckedSprite.spriteName = "blank";
		HighSensecheckedSprite.spriteName = "box-with-arrow";
		
	}
	
	void LowSensetivityClick()
	{
		PlayerPrefs.SetInt("Touch",1);
		
		LowSensecheckedSprite.spriteName = "box-with-arrow";
		HighSensecheckedSprite.spriteName = "blank";
	}
	
	void HomeBtnClick()
	{
		gameObject.SetActiveRecursively(false);
		mainMenuHud.SetActiveRecursively(true);
	}

}
