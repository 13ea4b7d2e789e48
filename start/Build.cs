using System;
using System.Linq;
using System.Reflection;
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

	/// <summary>
	/// Gives each named public field of a script its own object under the parent, named after the
	/// field: a plain object for a GameObject (inactive for panels, popups and buttons), the
	/// component for a component type, a blank placeholder for a picture. Fields already set stay.
	/// </summary>
	public static void Fields(object script, GameObject parent, params string[] names)
	{
		foreach (string name in names)
		{
			FieldInfo field = script.GetType().GetField(name) ?? throw new ArgumentException(script.GetType().Name + " has no field " + name);
			if (field.GetValue(script) != null)
				continue;
			Type type = field.FieldType;
			object value;
			if (type == typeof(GameObject))
				value = Obj(name, parent, !new[] { "panel", "popup", "disconnected", "btn" }.Any(name.ToLowerInvariant().Contains));
			else if (typeof(Component).IsAssignableFrom(type))
				value = Obj(name, parent).AddComponent(type);
			else if (type == typeof(Sprite))
				value = new Sprite { name = name };
			else
				value = Picture(name);
			field.SetValue(script, value);
		}
	}

	/// <summary>A blank placeholder picture.</summary>
	public static Texture2D Picture(string name)
	{
		return new Texture2D(16, 16) { name = name };
	}

	/// <summary>A popup: an inactive panel with a label.</summary>
	public static UILabel Popup(string name, GameObject parent, out GameObject popup)
	{
		popup = Obj(name, parent, false);
		return Label("Message", popup);
	}
}
