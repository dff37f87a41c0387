using UnityEngine;
using System.Collections;

/// <summary>
/// Shows two splash textures for one second each, then loads the templeRun scene; Start also resets
/// the showAd preference to 0 and asks StartApp to load an ad.
/// </summary>
public class SplashScript : MonoBehaviour 
{
	public GameObject splashGo;
	public Texture2D[] tex;
	// Use this for initialization
	void Start () 
	{
		PlayerPrefs.SetInt("showAd",0);
		StartApp.StartAppWrapper.loadAd();
		StartCoroutine(@await());
	}
	
	public IEnumerator @await()
	{
		splashGo.GetComponent<UITexture>().mainTexture = tex[0];
		yield return new WaitForSeconds(1);
		splashGo.GetComponent<UITexture>().mainTexture = tex[1];
		yield return new WaitForSeconds(1);
		Application.LoadLevel("templeRun");
	}
}
