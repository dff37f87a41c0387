using UnityEngine;

/// <summary>
/// Creates the banner in Awake, since the screen scripts show and hide it from their Start.
/// </summary>
public class RevMobScript : MonoBehaviour 
{
	public RevMobBanner revMobBanner;
	
	void Awake () 
	{
		revMobBanner = new RevMobBanner();
	}
}
