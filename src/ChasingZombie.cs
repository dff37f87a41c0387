/*
 * Moves a chasing zombie behind the player while the game runs and, after game over, toward a spot
 * near the fallen player. The gap behind the player is held in backDistance, which grows while the
 * zombie is on screen and shrinks after MoveZombie, until a 3.5 second coroutine clears the hit
 * flag.
 */
using UnityEngine;
using System.Collections;

public class ChasingZombie : MonoBehaviour 
{
	private GameHandler mainScript;
	GameObject player;
	Vector3 offset;
	public float backDistance;
	public bool isZombieVisible;
	public bool hit;
	PlayerMovement playerControllerScript;
	public Transform finalPos;
	private Vector3 velocity;

	void Awake()
	{
		transform.GetChild(0).animation["Chase"].speed = 2.0f;
	}

	// Use this for initialization
	void Start () 
	{
		backDistance = 5.0f;
		isZombieVisible = true;
		player = GameObject.Find("Main Player");
		playerControllerScript = player.GetComponent<PlayerMovement>();
		mainScript = GameObject.Find("GameManager").GetComponent<GameHandler>();
		offset = player.transform.position - transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(mainScript.gameState == GameState.GameRunning)
		{
			Vector3 targetPosition = player.transform.position + player.transform.forward*(-backDistance) + new Vector3(0, 6.0F, 0);
			transform.position = Vector3.Lerp(transform.position,targetPosition,15.0f*Time.deltaTime);
			transform.rotation = Quaternion.Lerp(transform.rotation,player.transform.rotation,10.0f*Time.deltaTime);
			
			// At 6 units per second the starting gap of 5 reaches 35 after 5 seconds; while hit it
			// closes toward 3 instead, and while off screen and not hit it holds.
			if(isZombieVisible && !hit)
				backDistance = Mathf.MoveTowards(backDistance, 35.0f,Time.deltaTime*6.0f);
			if(hit)
				backDistance = Mathf.MoveTowards(backDistance, 3.0f,Time.deltaTime*6.0f);
		}
		
		if(mainScript.gameState == GameState.GameOver)
		{
			Vector3 targetPos;
			targetPos = player.transform.position + new Vector3(0, 6.0F, 0);
			// With the DeadTwo animation the zombie heads to 15 units in front of the player,
			// otherwise to 8 units behind, moving at most 10 units per second.
			if(playerControllerScript.playerAnimation == PlayerAnimations.DeadTwo)
			{
				targetPos += player.transform.forward * 15.0f;
			}
			else
			{
				targetPos += -player.transform.forward * 8.0f;
			}
			transform.position = Vector3.MoveTowards(transform.position, targetPos, 10.0f * Time.deltaTime);
		}
	}
	
	IEnumerator ChangeVelocity()
	{
		yield return new WaitForSeconds(3.5f);
		hit = false;
	}
	
	/// <summary>
	/// Unity calls these when a renderer on this object enters or leaves every camera's view.
	/// </summary>
	void OnBecameVisible()
	{
		isZombieVisible = true;
	}
	
	void OnBecameInvisible()
	{
		isZombieVisible = false;
	}
	
	public void MoveZombie()
	{
		hit = true;
		StartCoroutine(ChangeVelocity());
	}
}
