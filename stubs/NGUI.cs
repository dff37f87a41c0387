// Stand-in for the NGUI library's widgets (not NGUI's code): labels, sprites, sliders, textures,
// the centring grid, the button that activates a target and TweenPosition, which moves an object in
// unscaled time.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UISlicedSprite : UISprite { }

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UICenterOnChild : MonoBehaviour
{
	public GameObject centeredObject;
	Vector3 pressed;

	/// <summary>A horizontal swipe centres the neighbouring child, as dragging the grid would: a left
	/// swipe the one on the right of the centred child, a right swipe the one on its left.</summary>
	void Update()
	{
		if (Input.GetMouseButtonDown(0)) pressed = Input.mousePosition;
		if (!Input.GetMouseButtonUp(0) || centeredObject == null) return;
		Vector3 drag = Input.mousePosition - pressed;
		if (Mathf.Abs(drag.x) <= Mathf.Abs(drag.y)) return;
		GameObject next = null;
		float nearest = float.MaxValue;
		foreach (Transform child in transform.children)
		{
			float ahead = (centeredObject.transform.localPosition.x - child.localPosition.x) * (drag.x > 0 ? 1 : -1);
			if (ahead > 0 && ahead < nearest)
			{
				nearest = ahead;
				next = child.gameObject;
			}
		}
		if (next != null) centeredObject = next;
	}
}

/// <summary>A button that makes its target active when tapped.</summary>
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;

	void OnClick()
	{
		target.SetActiveRecursively(true);
	}
}

/// <summary>Moves localPosition from where it was to the target over the duration, in real time, so it runs while the game is paused.</summary>
public class TweenPosition : MonoBehaviour
{
	Vector3 from, to;
	float duration, elapsed;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.from = go.transform.localPosition;
		tween.to = pos;
		tween.duration = duration;
		tween.elapsed = 0;
		return tween;
	}

	void Update()
	{
		elapsed += Host.realDelta;
		transform.localPosition = Vector3.Lerp(from, to, duration > 0 ? elapsed / duration : 1);
	}
}
