/*
 * Sets the renderer's material texture to one entry of tex.
 */
using UnityEngine;

public class ShieldAnim : MonoBehaviour 
{
	public Texture2D[] tex;
	
	public void ChangeTexture(int index)
	{
		renderer.material.mainTexture = tex[index];
	}
}
