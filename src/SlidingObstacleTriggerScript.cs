/*
 * Switches this object's collider from trigger back to solid whenever the object is disabled.
 */
using UnityEngine;

public class SlidingObstacleTriggerScript : MonoBehaviour 
{
	void OnDisable()
	{
		gameObject.collider.isTrigger = false;
	}
}
