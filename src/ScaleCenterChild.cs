/*
 * Scales a list item toward full size while it is the centered child and toward half size
 * otherwise, at 2 units per second, so growing from 0.5 to 1 takes a quarter second.
 */
using UnityEngine;

public class ScaleCenterChild : MonoBehaviour 
{
	public UICenterOnChild centerOnChildGameobject;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable()
	{
		// On enable the item named Item2 claims the center and every other item starts at half
		// size.
		if(gameObject.name == "Item2")
		{
			centerOnChildGameobject.centeredObject = gameObject;
		}
		else
		{
			transform.localScale = new Vector3(0.5f,0.5f,1);	
		}
	}
	// Update is called once per frame
	void Update () 
	{
		if(gameObject == centerOnChildGameobject.centeredObject)
		{
			transform.localScale = Vector3.MoveTowards(transform.localScale,new Vector3(1,1,1),2.0f * Time.deltaTime);	
		}
		else
		{
			transform.localScale = Vector3.MoveTowards(transform.localScale,new Vector3(0.5f,0.5f,1),2.0f * Time.deltaTime);	
		}
	}
}
