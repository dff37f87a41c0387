using UnityEngine;

public enum SwipeDirection { NO_SWIPE, UP, DOWN, LEFT, RIGHT }

/// <summary>
/// Turns a drag into a swipe along its longer axis; PlayerMovement sets it back to NO_SWIPE once
/// used.
/// </summary>
public class HandleSwipe : MonoBehaviour 
{
	public SwipeDirection swipeDirection;
	private Vector3 startPosition;
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			startPosition = Input.mousePosition;
		}
		if(Input.GetMouseButtonUp(0))
		{
			// "Touch" 1 is low sensitivity, which needs twice the drag of high (0, the default).
			float minSwipe = PlayerPrefs.GetInt("Touch") == 1 ? 100 : 50;
			Vector3 drag = Input.mousePosition - startPosition;
			if(Mathf.Abs(drag.x) >= Mathf.Abs(drag.y))
			{
				if(Mathf.Abs(drag.x) >= minSwipe)
				{
					swipeDirection = drag.x > 0 ? SwipeDirection.RIGHT : SwipeDirection.LEFT;
				}
			}
			else if(Mathf.Abs(drag.y) >= minSwipe)
			{
				swipeDirection = drag.y > 0 ? SwipeDirection.UP : SwipeDirection.DOWN;
			}
		}
	}
}
