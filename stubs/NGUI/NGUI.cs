// Stand-in for NGUI's widgets, tweens and localization: plain components holding what the game sets.
using UnityEngine;

public class UIAtlas : MonoBehaviour {}

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public UIAtlas atlas;
	public Color color = Color.white;
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIButton : MonoBehaviour
{
	public string normalSprite;
	public string pressedSprite;
}

public class UIPanel : MonoBehaviour
{
	public bool widgetsAreStatic;
}

public class TweenScale : MonoBehaviour
{
	public float duration;
	public Vector3 from;
	public Vector3 to;

	// No frames of animation here: the tween lands on its end value.
	public void Play()
	{
		transform.localScale = to;
	}
}

public static class Localization
{
	public static string language;
}
