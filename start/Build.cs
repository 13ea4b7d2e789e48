using UnityEngine;

/// <summary>Small helpers for building scene objects in code.</summary>
public static class Build
{
	public static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		if (tag != null)
			go.tag = tag;
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	public static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	public static UISprite Sprite(string name, GameObject parent)
	{
		return Add<UISprite>(name, parent);
	}

	public static UIButton Button(string name, GameObject parent)
	{
		UIButton button = Add<UIButton>(name, parent);
		button.gameObject.AddComponent<BoxCollider>();
		return button;
	}

	/// <summary>A row of choice buttons, each with its sprite on the same object.</summary>
	public static UIButton[] Options(GameObject parent, out UISprite[] sprites, params string[] names)
	{
		UIButton[] buttons = new UIButton[names.Length];
		sprites = new UISprite[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			buttons[i] = Button(names[i], parent);
			sprites[i] = buttons[i].gameObject.AddComponent<UISprite>();
		}
		return buttons;
	}

	/// <summary>A popup: an inactive panel with a label.</summary>
	public static UILabel Popup(string name, GameObject parent, out GameObject popup)
	{
		popup = Obj(name, parent, false);
		return Label("Message", popup);
	}
}
