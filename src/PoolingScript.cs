using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Places obstacle patterns on the track, reusing those that PlayerRange switched off, and the
/// tutorial prefab, which is shown once.
/// </summary>
public class PoolingScript : MonoBehaviour 
{
	public GameObject[] patterns;
	public GameObject tutorialPrefab;
	private List<GameObject> placedPatterns = new List<GameObject>();
	private int patternOccurence;
	
	public bool tutorialEnabled
	{
		get { return PlayerPrefs.GetInt("Tutorial") == 0; }
	}
	
	public int GetPatternOccurence
	{
		get { return patternOccurence; }
	}
	
	public void PlacePattern(Transform at)
	{
		GameObject pattern = placedPatterns.Find(p => !p.active);
		if(pattern == null)
		{
			pattern = (GameObject)Instantiate(patterns[Random.Range(0,patterns.Length)],at.position,at.rotation);
			placedPatterns.Add(pattern);
		}
		else
		{
			pattern.transform.position = at.position;
			pattern.transform.rotation = at.rotation;
			pattern.SetActiveRecursively(true);
		}
		patternOccurence++;
	}
	
	public void CreateTutorialPrefab(Vector3 position)
	{
		Instantiate(tutorialPrefab,position,Quaternion.identity);
		PlayerPrefs.SetInt("Tutorial",1);
	}
}
