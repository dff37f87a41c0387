/*
 * Runs the leaderboard screen: on enable it shows a name entry panel, the global leaderboard with
 * a loading sprite, or a connection failure panel, depending on network reachability and a stored
 * name flag. Once a name is submitted it is saved, the run's distance is posted if it beats the
 * stored best, and the leaderboard is fetched two seconds later. Escape and the home button reload
 * the templeRun scene.
 */
using UnityEngine;
using System.Collections;

public class GetSetHighscoreScript : MonoBehaviour 
{
	public GameObject _leaderBoardHUD;
	public GameObject MainNenuHUD;
	public GameObject BoostHud;
	public GameObject OurGangHud;
 	public GlobalHighScoreDataScript globalHighScoreDataScript;
 	public GameObject EnterYourNameHUD;
 	public GameObject GlobalLeaderBoardHUD;
 	public UILabel playerName;
 	public ScoreHandler scoreHandler;
 	public GameObject loadingSpriteNew;
 	public GameObject connectionFailure;
 	public RevMobScript revMobInit;
	// Use this for initialization
	
	void Start () 
	{
		revMobInit.revMobBanner.Hide();
		
	}
	
	void OnEnable()
	{
		
		if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			// A missing name key reads as 0, so a first visit goes to name entry.
			if(PlayerPrefs.GetInt("name") == 0)
			{
				loadingSpriteNew.SetActiveRecursively(false);
				EnterYourNameHUD.SetActiveRecursively(true);
				GlobalLeaderBoardHUD.SetActiveRecursively(false);	
			}
			else
			{
				loadingSpriteNew.SetActiveRecursively(true);
				EnterYourNameHUD.SetActiveRecursively(false);
				GlobalLeaderBoardHUD.SetActiveRecursively(true);
				globalHighScoreDataScript.GetGlobalUserDataVal1();	
			}
		}
		else
		{
			loadingSpriteNew.SetActiveRecursively(false);
			EnterYourNameHUD.SetActiveRecursively(false);
			GlobalLeaderBoardHUD.SetActiveRecursively(false);
			connectionFailure.SetActiveRecursively(true);
		}
			
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown("escape"))
		{
			Application.LoadLevel("templeRun");
		}
	}
	
	void HomeBtnClick()
	{
		Application.LoadLevel("templeRun");
	}
	
	void OurGangBtnClick()
	{
		gameObject.SetActiveRecursively(false);
		OurGangHud.SetActiveRecursively(true);
	}
	
	void BoostBtnClick()
	{
		
		gameObject.SetActiveRecursively(false);
		BoostHud.SetActiveRecursively(true);
		
	}
	
	public void TestBtnClick()
	{
	}
	
	IEnumerator GetAllData()
	{

		yield return new WaitForSeconds(2);
		
		globalHighScoreDataScript.GetGlobalUserDataVal1();

	}
	
	void SubButtonClicked()
	{
		// The placeholder text or an empty label is ignored, leaving the name panel open.
		if(playerName.text == "Type Here" || playerName.text.Length <1)
		{}
		else
		{
			PlayerPrefs.SetInt("name",1);
			PlayerPrefs.SetString("username",playerName.text);
			loadingSpriteNew.SetActiveRecursively(true);
			EnterYourNameHUD.SetActiveRecursively(false);
			GlobalLeaderBoardHUD.SetActiveRecursively(true);
			int score = scoreHandler.distance;
			// Example: a stored best of 400 and a distance of 520 saves and posts 520; a distance
			// of 300 posts nothing.
			if(PlayerPrefs.GetInt("HighScoreNew")<score)
			{
				PlayerPrefs.SetInt("HighScoreNew",score);
				globalHighScoreDataScript.PostGlobalScore(score);
			}
			// The coroutine is started by its string name, so renaming GetAllData would stop this
			// call from finding it.
			StartCoroutine("GetAllData");
		}
	}
}
