// A small replacement for the NGUI plug-in: the widgets and members that the game calls. Nothing is
// drawn; the start's screen text shows the labels and the active widgets.
using System.Collections.Generic;
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public float alpha = 1f;
	/// <summary>The nearest rectangle above this one.</summary>
	public UIRect parent { get { return transform.parent == null ? null : transform.parent.GetComponentInParent<UIRect>(); } }
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
	public int depth;
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
	public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UI2DSprite : UIWidget
{
	public Sprite sprite2D;
}

/// <summary>A bar whose value stays in [0, 1]; a sprite foreground fills to the value.</summary>
public class UIProgressBar : MonoBehaviour
{
	public UIWidget foregroundWidget;
	float current;
	public float value
	{
		get { return current; }
		set
		{
			current = Mathf.Clamp01(value);
			if (foregroundWidget is UISprite fill)
				fill.fillAmount = current;
		}
	}
}

public class UISlider : UIProgressBar
{
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
	public string normalSprite = string.Empty;
}

/// <summary>Receives a click on its object; the start's "click" input fires onClick.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}
}

public class UISpriteAnimation : MonoBehaviour
{
	public string namePrefix = string.Empty;
	public int framesPerSecond = 30;
	public bool loop = true;
	bool playing = true;
	public bool isPlaying { get { return playing && enabled; } }
	public void Play() { playing = true; }
	public void Pause() { playing = false; }
	public void ResetToBeginning() { }
}

public class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public void PlayForward() { enabled = true; }
	public void PlayReverse() { enabled = true; }
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;
}

public class UICenterOnChild : MonoBehaviour
{
	public GameObject centeredObject;
	public void CenterOn(Transform target) { centeredObject = target.gameObject; }
}
