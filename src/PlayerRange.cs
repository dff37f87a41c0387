/*
 * Reacts to the player's range collider leaving tagged triggers: passing a DestroyPoint adds a
 * platform ahead and destroys the old one 1.5 seconds later, obstacles and pickups left behind are
 * deactivated, and zombies are destroyed after 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class PlayerRange : MonoBehaviour 
{
	InstantiationScript createScript;
	// Use this for initialization
	void Start () 
	{
		createScript = GameObject.Find("GameManager").GetComponent<InstantiationScript>();
	}
	
	void OnTriggerExit(Collider col)
	{
		if(col.tag == "DestroyPoint")
		{
			// One platform is added for each one scheduled for removal.
			createScript.CreatePlatformJoin();
			StartCoroutine(DestroyEnvironment(col.transform.parent.gameObject));
			
		}
		if(col.tag == "SlideOb"|| col.tag == "Obstacles" || col.tag == "ObsPattern")
		{
			// For obstacles the trigger's parent is hidden; for coins and pickups the trigger
			// object itself.
			col.transform.parent.gameObject.SetActiveRecursively(false);
		}
		if(col.tag == "Coins")
		{
			col.gameObject.SetActiveRecursively(false);
		}
		if(col.tag == "Sprinter" || col.tag == "Magnet" || col.tag == "Shield" || col.tag == "Multiplier" || col.tag == "CoinDouble")
		{
			col.gameObject.SetActiveRecursively(false);
		}
		
		
		if(col.tag == "Zombie")
		{
			StartCoroutine(DisableZombie(col.gameObject));
		}
		
		
	}
	
	IEnumerator DisableZombie(GameObject zombie)
	{
		yield return new WaitForSeconds(1.5f);
		Destroy(zombie);
	}
	
	IEnumerator DestroyEnvironment(GameObject env)
	{
		
		yield return new WaitForSeconds(1.5f);
		Destroy(env);
	}
}
