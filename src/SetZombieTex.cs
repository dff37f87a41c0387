/*
 * Gives each zombie a random texture from zombieTex, which must be non-empty, when it starts, and
 * deactivates the zombie once no camera sees it.
 */
using UnityEngine;

public class SetZombieTex : MonoBehaviour 
{
	int direction ;
	GameObject player;
	public Texture2D[] zombieTex;
	public GameObject zombieModel;
	// Use this for initialization
	void Start () 
	{
		player = GameObject.Find("Main Player");
		direction = -1;
		zombieModel.renderer.material.mainTexture = zombieTex[Random.Range(0,zombieTex.Length)];
	}
	
	void OnBecameInvisible()
	{
		gameObject.SetActiveRecursively(false);
	}
}
