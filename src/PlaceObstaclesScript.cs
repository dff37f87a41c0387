using UnityEngine;

/// <summary>
/// Sits on a track piece's StartPoint; id 1 (the piece after a "New..." piece) stays clear.
/// </summary>
public class PlaceObstaclesScript : MonoBehaviour 
{
	public int id;
	
	// Use this for initialization
	void Start () 
	{
		if(id == 0)
		{
			GameObject.Find("GameManager").GetComponent<PoolingScript>().PlacePattern(transform);
		}
	}
}
