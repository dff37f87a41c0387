/*
 * Plays a short flipbook on this object's material by swapping in one texture every 0.03 seconds,
 * then restores the first frame and deactivates the object.
 */
using UnityEngine;
using System.Collections;

public class GrabAnimation : MonoBehaviour 
{
	public Texture2D[] coinAnimTextures;
	public Texture2D[] PowerupAnimTextures;
	public Texture2D[] HitAnimTextures;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	IEnumerator StartAnim(Texture2D[] texArr)
	{
		for(int i=0;i<texArr.Length;i++)
		{
			renderer.material.mainTexture = texArr[i];
			yield return new WaitForSeconds(0.03f);
		}
		// Index 0 is read after the loop, so each array needs at least one texture; ten frames
		// play in about 0.3 seconds.
		renderer.material.mainTexture = texArr[0];
		gameObject.SetActiveRecursively(false);
		
	}
	
	public void StartCoinAnim()
	{
		StartCoroutine(StartAnim(coinAnimTextures));
	}
	
	public void StartPowerupAnim()
	{
		StartCoroutine(StartAnim(PowerupAnimTextures));
	}
	
	public void StartHitAnim()
	{
		StartCoroutine(StartAnim(HitAnimTextures));	
	}
}
