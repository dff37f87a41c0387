// Stand-in for the NGUI library's widgets (not NGUI's code): labels, sprites, sliders, textures,
// the centring grid and TweenPosition, which moves an object in unscaled time.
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
