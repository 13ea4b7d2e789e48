/*
 * Drives the in-game table UI. Start loads the table texture and one of four domino sprite sets
 * from the settings in PlayerPrefs, then puts the player's picture and name in seat 0 and
 * FriendList's three selected friends in seats 1 to 3. The remaining public methods switch the
 * option, player, leave and chat panel groups on and off, handle sound settings, and handle
 * leaving the table or logging out of Facebook.
 */
using UnityEngine;

public class gameUIManager : MonoBehaviour {

	public GameObject[] optionPanel;
	public GameObject[] leavePanel;
	public GameObject[] playerPanel;
	public GameObject[] chatPanel;
	public GameObject infoPanel;
	public UITexture table;
	public Texture red;
	public Texture green;
	public Texture brown;
	public Sprite[] selectedDominos;
	public Sprite[] whiteMonoDominos;
	public Sprite[] whiteColoredDominos;
	public Sprite[] blackMonoDominos;
	public Sprite[] blackColoredDominos;
	public GameObject[] playersPic;
	public UILabel[] playerNames;
	public UI2DSprite[] slectedDominoes;
	int i;
	// Use this for initialization
	void Start () {

		ChangeTableColor ();
		SelectDominos ();
	
		playersPic [0].GetComponent<UITexture> ().mainTexture = FriendList.frndList.myPic;
		playerNames [0].text = PlayerPrefs.GetString ("name");
				
				for (i=1; i<4; i++)
				{
					// Seat i shows selected friend i-1, so FriendList must hold at least three
					// selected pictures and names.
					playersPic [i].GetComponent<UITexture> ().mainTexture = FriendList.frndList.selectedFriendsPic [i-1];
					playerNames [i].text = FriendList.frndList.selectedFriendsName[i-1];
				}
	}

	public void showPanel(string name)
	{
		string nameofPanel = name; 
		hideLEavePanel ();
		HideChatPanel ();
		// "Player" opens the option panels. Any other name opens the player panels.
		if(nameofPanel == "Player")
		{
		HidePlayerPanel ();
		for(i = 0; i<optionPanel.Length; i++)
		{
			optionPanel[i].SetActive(true);
		}
		}
		else if (nameofPanel != "Player") 
		{
			hidePanel ();
			for(i = 0; i<playerPanel.Length; i++)
			{
				playerPanel[i].SetActive(true);
			}
		}
	}

	public void HidePlayerPanel()
	{
		for(i = 0; i<playerPanel.Length; i++)
		{
			playerPanel[i].SetActive(false);
		}
	}

	public void leaveTable()
	{
		Application.LoadLevel ("\u0010settingScreen");
	}

	public void hidePanel()
	{
		// The leave panels are hidden without hideLEavePanel's click, as each caller plays its own.
		for(i = 0; i<leavePanel.Length; i++)
		{
			leavePanel[i].SetActive(false);
		}
		HidePlayerPanel ();
		HideChatPanel ();
		for(i = 0; i<optionPanel.Length; i++)
		{
			optionPanel[i].SetActive(false);
		}
	}

	public void ShowLeavePanel()
	{
		SoundManagerScript.Instance.ClickSound ();
		HidePlayerPanel ();
		HideChatPanel ();
		hidePanel ();
		for(i = 0; i<leavePanel.Length; i++)
		{
			leavePanel[i].SetActive(true);
		}
	}

	public void HideChatPanel()
	{
		for(i = 0; i<chatPanel.Length; i++)
		{
			chatPanel[i].SetActive(false);
		}
	}

	public void ShowChatPanel()
	{
		SoundManagerScript.Instance.ClickSound ();
		hidePanel ();
		for(i = 0; i<chatPanel.Length; i++)
		{
			chatPanel[i].SetActive(true);
		}
	}
	
	public void hideLEavePanel()
	{
		SoundManagerScript.Instance.ClickSound ();
		for(i = 0; i<leavePanel.Length; i++)
		{
			leavePanel[i].SetActive(false);
		}
	}
	void ChangeTableColor()
	{
		// Values 0, 1 and 2 pick red, green and brown. Any other value leaves the texture as it
		// was.
		if(PlayerPrefs.GetInt("TableColor") == 0)
		{
			table.mainTexture = red;
			}
		if(PlayerPrefs.GetInt("TableColor") == 1)
		{
				table.mainTexture = green;
				}
		if(PlayerPrefs.GetInt("TableColor") == 2)
		{
					table.mainTexture = brown;
					}
	}

	void SelectDominos()
	{
		// A DominosColor of 0 picks the black sets and 1 the white sets. A SpotStyle of 0 picks
		// the mono spots and 1 the coloured spots. Any other combination leaves selectedDominos
		// unchanged. Every array involved needs at least 29 sprites.
		if(PlayerPrefs.GetInt("DominosColor") == 0 && PlayerPrefs.GetInt("SpotStyle") == 0)
		{
			for(i = 0; i<29; i++)
			{
				selectedDominos[i] = blackMonoDominos[i];
			}
		}
		
		if(PlayerPrefs.GetInt("DominosColor") == 0 && PlayerPrefs.GetInt("SpotStyle") == 1)
		{
			for(i = 0; i<29; i++)
			{
				selectedDominos[i] = blackColoredDominos[i];
			}
		}
		
		if(PlayerPrefs.GetInt("DominosColor") == 1 && PlayerPrefs.GetInt("SpotStyle") == 0)
		{
			for(i = 0; i<29; i++)
			{
				selectedDominos[i] = whiteMonoDominos[i];
			}
		}
		
		if(PlayerPrefs.GetInt("DominosColor") == 1 && PlayerPrefs.GetInt("SpotStyle") == 1)
		{
			for(i = 0; i<29; i++)
			{
				selectedDominos[i] = whiteColoredDominos[i];
			}
		}
		showMyDominos ();
	}

	void showMyDominos()
	{
		for(int i = 0; i<7; i++)
		{
			// Random.Range with ints never returns the upper bound, so indices 1 to 28 are drawn
			// and sprite 0 never is. Each of the seven picks is independent, so the same sprite
			// can repeat.
			slectedDominoes[i].sprite2D = selectedDominos[Random.Range(1,29)];
		}
	}

	public void SoundOn()
	{
		SoundManagerScript.Instance.SoundOn ();
		SoundManagerScript.Instance.ClickSound ();

		// Sound is stored as 0 for on and 1 for off.
		PlayerPrefs.SetInt ("Sound", 0);
		
	}

	public void FBLogOut()
	{
		if(FB.IsLoggedIn)
		{
		SoundManagerScript.Instance.ClickSound ();
		FB.Logout ();
		Application.LoadLevel("loginScreen");
		}
	}

	public void SoundOff()
	{
		SoundManagerScript.Instance.SoundOFF ();
		PlayerPrefs.SetInt ("Sound", 1);
	}

	void Show7RandomDominoes()
	{
		for (i=0; i <7; i++) 
		{
			int randomNumber = Random.Range(0,29);
		}
			
	}
}
