using UnityEngine;

/// <summary>
/// The popup's message: the text set on it is shown on its label.
/// </summary>
public class popUpScript : MonoBehaviour {

	public string text;
	public UILabel label;

	void Update () {
		label.text = text;
	}
}
