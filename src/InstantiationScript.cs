/*
 * Builds the track: Start lays six platforms, and each later CreatePlatformJoin call places a copy
 * of environment[platformID] at the previous platform's JoinPoint, then picks platformID for the
 * next one. That choice moves from 1 or 4 to one of 0, 2 or 3, and is set to 1 every generateTurn
 * platforms or at a tutorial step.
 */
using UnityEngine;

public class InstantiationScript : MonoBehaviour 
{
	public GameObject[] environment;
	public int platformNo;
	public int platformID;
	private Vector3 currentPosition;
	private Vector3 currentRotation;
	public GameObject lastPlatform;
	private int generateTurn;
	private GameHandler mainScript;
	private PoolingScript poolingScript;
	// Use this for initialization
	void Start () 
	{
		mainScript = gameObject.GetComponent<GameHandler>();
		poolingScript = gameObject.GetComponent<PoolingScript>();
		// Keeps the screen on during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		GetTurnFrequency();
		for(int i = 0; i <6;i++)
		{
			CreatePlatformJoin();
		}
	}
	
	void GetTurnFrequency()
	{
		if(PlayerPrefs.GetInt("Turn")<=2)
		{
			// Integer Random.Range excludes its top value, so this gives 35 to 38, and the middle
			// band gives 43 to 45.
			generateTurn = Random.Range(35,39);
		}
		else if(PlayerPrefs.GetInt("Turn")>=3 && PlayerPrefs.GetInt("Turn")<=5)
		{
			generateTurn = Random.Range(43,46);
		}
		else
		{
			generateTurn =55;
		}
	}
	
	public void CreatePlatformJoin()
	{
		if(lastPlatform==null)
		{
			lastPlatform = (GameObject)Instantiate(environment[0],new Vector3(0,0,-22.5f),Quaternion.identity);
			platformNo++;
		}
		else
		{
			int id = 0;
			Vector3 currentPosition = lastPlatform.transform.FindChild("JoinPoint").position;
			// Y is zeroed so every platform is placed at height 0 whatever the join point's
			// height.
			currentPosition = new Vector3(currentPosition.x,0,currentPosition.z);
			Vector3 currentRotation = lastPlatform.transform.FindChild("JoinPoint").eulerAngles;
			if(lastPlatform.name.Substring(0,3) == "New")
			{
				id = 1;
			}
			else
			{
				id = 0;
			}
			lastPlatform = (GameObject)Instantiate(environment[platformID],currentPosition,Quaternion.identity);
			lastPlatform.transform.eulerAngles = currentRotation;
			if(id == 1)
			{
				lastPlatform.transform.FindChild("StartPoint").GetComponent<PlaceObstaclesScript>().id = id;
			}
			platformNo++;
			// From here on platformID names the next platform to create, not the one just placed.
			if(platformID == 1 || platformID == 4)
			{
				platformID = RandomPlatform(new int[3]{0,2,3});
			}
			if(poolingScript.tutorialEnabled)
			{
				if(poolingScript.GetPatternOccurence == 18)
				{
					platformID = 1;
					poolingScript.CreateTutorialPrefab(lastPlatform.transform.position + new Vector3(0,5.5f,20));
				}
			}
			else if(platformNo % generateTurn ==0)
			{
				// Example: with generateTurn 36, placing the 36th platform makes the 37th use
				// environment[1].
				platformID = RandomPlatform(new int[]{1});
			}
		}
	}
	
	int RandomPlatform(int []arr)
	{
		return arr[Random.Range(0,arr.Length)];
	}
}
