using UnityEngine;

/// <summary>
/// The popup's message: the text set on it is shown on its label.
/// </summary>
public class popUpScript : MonoBehaviour {

	public UILabel label;

	public string text {
		get { return label.text; }
		set { label.text = value; }
	}
}
