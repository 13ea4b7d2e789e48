// A small replacement for the NGUI plug-in: the widgets and members that the game calls. Nothing is
// drawn; the start's screen text shows the labels and the active widgets.
using System.Collections.Generic;
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public float alpha = 1f;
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

public class UIProgressBar : MonoBehaviour
{
	public float value;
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
