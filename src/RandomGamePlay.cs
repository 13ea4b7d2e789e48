using UnityEngine;

/// <summary>
/// The in-game menu's panels (the menu background, the chat box and the options) that the game
/// controllers hide.
/// </summary>
public class RandomGamePlay : MonoBehaviour {

	public GameObject menuBG;
	public GameObject chatBoxPanel;
	public GameObject optionPanel;
}
