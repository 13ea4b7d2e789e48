/*
 * Runs the play-with-friends lobby. Start builds one grid row per friend from the FriendList
 * object, SelectFriends places a friend in one of three slots, and DeleteFriends frees that slot
 * again. Each selection posts an invite request to a web service. The returned request ID starts a
 * timer that deletes every pending request if nobody joins within 60 seconds. Update lets the
 * master client load the match scene once the room holds the player count that
 * settingScreenScript.playerType asks for.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Facebook;
using Boomlagoon.JSON;

public class friendsManagerScript : Photon.MonoBehaviour {

	public UILabel playerName;
	public UILabel myPlayerNAme;
	public UILabel[] friendName;
	public string[] Friend_id;
	public UITexture[] selectedFriendspic;
	public Texture noFriendAddedPic;
	public GameObject[] selectedFriends;

	public FriendList friendManager;
	public UITexture playerPic;
	public UITexture myPlayerPic;

	public GameObject playerInGrid;
	public GameObject grid;
	GameObject player;
	/// <summary>
	/// Shared loop counter for several methods. Once those loops finish it equals the number of
	/// friends, and SelectFriends reads it that way.
	/// </summary>
	public int i;
	int x;
	public int[] posofPic;
	/// <summary>
	/// Number of slots taken, from 0 to 3. SelectFriends raises it and DeleteFriends lowers it.
	/// </summary>
	public int click;

	public UILabel search;
	char[] friendsNameChar;
	char[] searchString;
	/// <summary>
	/// Each row's home position from Start. ShowSearchedFriends moves a row back here when it stops
	/// matching.
	/// </summary>
	public Vector3[] pos;
	Vector3 gridPos;
	
	bool changePosOfGridItem;

	public UIButton[] inviteButtons;
	public UIButton[] deleteButtons;

	public static friendsManagerScript instance;

	public float sendTime;
	public bool requestSent;

	public bool loadGame;

	public GameObject next;

	public int dominoColor;
	public int dominoSpot;
	public int tableColor;
	PhotonView photon;
	int id;

	// -1 marks a free slot.
	int[] friendInSlot = {-1, -1, -1};
	// Every request sent from this lobby, so that each one is deleted.
	List<int> sentRequestIDs = new List<int>();
	// Use this for initialization

	void Awake()
	{
		instance = this;
	}

	void Start () {
		// The counter is reset both here and on leaving, so each visit starts from zero.
		fetchFriends.totalAdded = 0;
		dominoColor = PlayerPrefs.GetInt ("DominosColor");
		dominoSpot = PlayerPrefs.GetInt ("SpotStyle");
		tableColor = PlayerPrefs.GetInt ("TableColor");
		photon = GetComponent<PhotonView> ();

		posofPic = new int[3];
		pos = new Vector3[friendName.Length];

		playerName.text = myPlayerNAme.text =  PlayerPrefs.GetString("name");

		friendManager = GameObject.Find("ForwardGame").GetComponent<FriendList>();
		playerPic.mainTexture = myPlayerPic.mainTexture = friendManager.myPic;

		// The lists are sized by the number of friend pictures, so listOfFriends and id must hold
		// at least that many entries.
		friendName = new UILabel[friendManager.friendsPic.Length];

		inviteButtons = new UIButton[friendName.Length];
		deleteButtons = new UIButton[friendName.Length];

		Friend_id = new string[friendName.Length];
		gridPos = grid.transform.localPosition;
		for(i = 0; i<friendName.Length; i++)
		{
			// One row a friend under the grid: child 0 the name, 1 the invite button, 2 the delete button.
			player = Instantiate(playerInGrid) as GameObject;
			player.transform.parent = grid.transform;
			player.name = i.ToString();
			// Rows are stacked 60 units apart going down. For example, row 3 sits at y = -180.
			player.transform.localPosition = pos[i] = new Vector3(0, 60 * -i, 0);
			player.transform.localScale = new Vector3(1f, 1f, 1f);
			friendName[i] = player.transform.GetChild(0).GetComponent<UILabel>();
			friendName[i].text = friendManager.listOfFriends[i];
			inviteButtons[i] = player.transform.GetChild(1).GetComponent<UIButton>();
			deleteButtons[i] = player.transform.GetChild(2).GetComponent<UIButton>();
			deleteButtons[i].gameObject.SetActive(false);
			Friend_id[i] = friendManager.id[i];
		}
	}

	public void gotoSettingScreen()
	{
		PhotonNetwork.Disconnect ();
		Application.LoadLevel ("\u0010settingScreen");

		PlayerPrefs.SetString("SentID", null);
		PlayerPrefs.SetString("SentID1", null);
		PlayerPrefs.SetString("SentID2", null);
		PlayerPrefs.SetString("SentID3", null);
		PlayerPrefs.SetString("SentName", null);
		PlayerPrefs.SetString("SentName1", null);
		PlayerPrefs.SetString("SentName2", null);
		PlayerPrefs.SetString("SentName3", null);
		fetchFriends.totalAdded = 0;
	}

	public void gotoGame()
	{
		SoundManagerScript.Instance.ClickSound ();
		PhotonNetwork.LoadLevel ("Facebook1v1");
	}

	public void EditFriendList()
	{
		SoundManagerScript.Instance.ClickSound ();

		// Only runs once at least one friend is selected; friendInSlot holds the list index of each
		// selected friend, and those rows swap their invite button for a delete button.
		if(click>0)
		{
			for(i = 0; i<inviteButtons.Length; i++)
			{
				print("i " + i + "length" + inviteButtons.Length);
				for(int j =0; j<3; j++)
				{
					if(i == friendInSlot[j])
					{
						inviteButtons[i].gameObject.SetActive(false);
						deleteButtons[i].gameObject.SetActive(true);
					}
				}
			}
		}
	}

	public void AddClickedFriend()
	{
		// Invites everyone in FriendList's selectedFriendsName through the Facebook SDK, with at
		// most 3 recipients to match the three slots.
		FB.AppRequest ("Hi, Join my Room on Dominoes...",
		              FriendList.frndList.selectedFriendsName,
		             null, null, 3, "Play Dominoes With me", "Request To Join Dominoes Room", FacebookHandlerScript.myFB.appRequestCallback);
	}
			// Update is called once per frame
	void Update () {

		// loadGame stops the frame-by-frame check once a scene load has begun, so the level is
		// loaded only once.
		if (loadGame == false) {
			if (PhotonNetwork.isMasterClient == true) {
				// Each branch pairs a room size with a playerType code and its scene. For example,
				// 2 players with type 12 loads the 1v1 draw scene, and 4 players with type 46
				// loads the six variant. playerType is set to 0 so the branch cannot match again.
				if (PhotonNetwork.room.playerCount == 2 && settingScreenScript.playerType == 1) {
				
					settingScreenScript.playerType = 0;

					photon.RPC ("SendColors", PhotonTargets.OthersBuffered);

					next.SetActive (true);
					PhotonNetwork.LoadLevel ("Facebook1v1");
					loadGame = true;
				}
			
				else if (PhotonNetwork.room.playerCount == 2 && settingScreenScript.playerType == 12) {
				
					settingScreenScript.playerType = 0;
					photon.RPC ("SendColors", PhotonTargets.OthersBuffered);
				
					next.SetActive (true);
					PhotonNetwork.LoadLevel ("Facebook1v1Draw");
					loadGame = true;
				}
			
				else if (PhotonNetwork.room.playerCount == 3 && settingScreenScript.playerType == 3) {
				
					settingScreenScript.playerType = 0;
					photon.RPC ("SendColors", PhotonTargets.OthersBuffered);
				
					next.SetActive (true);
					PhotonNetwork.LoadLevel ("Facebook3Random");
					loadGame = true;
				}
			
				else if (PhotonNetwork.room.playerCount == 3 && settingScreenScript.playerType == 39) {
				
					settingScreenScript.playerType = 0;
					photon.RPC ("SendColors", PhotonTargets.OthersBuffered);
				
					next.SetActive (true);
					PhotonNetwork.LoadLevel ("Facebook39");
					loadGame = true;
				}

				else if (PhotonNetwork.room.playerCount == 3 && settingScreenScript.playerType == 37) {

					next.SetActive (true);
					PhotonNetwork.LoadLevel ("Facebook3Draw");
					loadGame = true;
					settingScreenScript.playerType = 0;
					photon.RPC ("SendColors", PhotonTargets.OthersBuffered);
				}
			
				else if (PhotonNetwork.room.playerCount == 4 && settingScreenScript.playerType == 4) {
				
					settingScreenScript.playerType = 0;
					photon.RPC ("SendColors", PhotonTargets.OthersBuffered);
				
					next.SetActive (true);
					PhotonNetwork.LoadLevel ("Facebook4Cut");
					loadGame = true;
				}
			
				else if (PhotonNetwork.room.playerCount == 4 && settingScreenScript.playerType == 46) {

					settingScreenScript.playerType = 0;
					photon.RPC ("SendColors", PhotonTargets.OthersBuffered);

					next.SetActive (true);
					PhotonNetwork.LoadLevel ("Facebook4six");
					loadGame = true;
				}
			}
		}
	}

	/// <summary>
	/// Buffered RPC, so clients that join later also receive it. Each receiver writes its own
	/// instance's three values into PlayerPrefs.
	/// </summary>
	[RPC] public void SendColors()
	{
				PlayerPrefs.SetInt ("DominosColor", dominoColor);
				PlayerPrefs.SetInt ("SpotStyle", dominoSpot);
				PlayerPrefs.SetInt ("TableColor", tableColor);
				print ("Color RPC Sent");
		}

	void sendRequest(string id)
	{
		String url = "http://evnelio.in/dominosAPI/create_request.php?";
		WWWForm theWWWForm = new WWWForm();
		// The request carries the target's and the player's Facebook IDs plus the room name stored
		// in PlayerPrefs.
		string roomName = PlayerPrefs.GetString ("roomName");
		theWWWForm.AddField ("to_user_fbid", id);
		theWWWForm.AddField ("from_user_fbid", PlayerPrefs.GetString("FB_id"));
		theWWWForm.AddField ("room_name",roomName);
		theWWWForm.AddField ("lobby_name","playwithFriends");
		WWW downlaod = new WWW(url, theWWWForm);
		StartCoroutine(GetRequestResponse(downlaod));
	}

	IEnumerator GetRequestResponse(WWW downlaod)
	{
		yield return downlaod;
		// On a network error only the message is printed, so no timer starts and no ID is kept for
		// deletion.
		if (!string.IsNullOrEmpty(downlaod.error))
		{
			print(downlaod.error);
		}
		else
		{
			print("server"+downlaod.text);     

			JSONObject request = JSONObject.Parse(downlaod.text);
			string requestID = request.GetString("request_id");
			// If request_id is not numeric, int.Parse throws, and nothing after it runs for this
			// response.
			int requestNumber = int.Parse(requestID);
			PlayerPrefs.SetInt("sentrequestID",requestNumber);
			sentRequestIDs.Add(requestNumber);
			// Every new request restarts the 60-second window that checkRequestStatus measures.
			sendTime = Time.time;
			requestSent = true;
			// The first check runs after 0.1 s; after that each check schedules the next one, so
			// a later request joins the checks already running.
			if (!IsInvoking("checkRequestStatus"))
				Invoke("checkRequestStatus",0.1f);
		}
	}
	
	//----------Delete Request-------//
	
	void DeleteRequest()
	{
		String url="http://evnelio.in/dominosAPI/delete_request.php?";
		// Sends one delete call per stored ID without waiting for the replies. The list is then
		// emptied, so IDs added later start a new batch.
		foreach (int requestID in sentRequestIDs)
		{
			WWWForm theWWWForm = new WWWForm();
			theWWWForm.AddField("request_id",requestID.ToString());
			WWW downlaod = new WWW(url,theWWWForm);
			StartCoroutine(DeleteRequestResponse(downlaod));
		}
		sentRequestIDs.Clear();
		// Stops the self-rescheduling status check, which would otherwise run once a second for
		// good.
		CancelInvoke("checkRequestStatus");
		
	}
	
	IEnumerator DeleteRequestResponse(WWW downlaod)
	{
		yield return downlaod;
		if (!string.IsNullOrEmpty(downlaod.error)){
			print(downlaod.error);
		}else{
			print("Server Request Deleted: "+downlaod.text);
		
			// requestSent is only cleared when a delete reply succeeds.
			requestSent = false;
		}
	}

	public void checkRequestStatus()
	{
		// Reschedules itself before anything else, so it keeps polling every second until
		// DeleteRequest cancels it.
		Invoke("checkRequestStatus", 1f);
		print ("Checking Request Status");

		if (PhotonNetwork.room.playerCount == 2 && Time.time - sendTime < 60f) {
			print ("Game Start");
		}
		else if (Time.time - sendTime >= 60f && PhotonNetwork.room.playerCount == 1) {
			DeleteRequest();
			print ("Request being deleted");
		}
	}

	public void SelectFriends(string name)
	{
		// The string is parsed as the friend's list index, the same index Start gave the row as
		// its name.
		int value = int.Parse (name);
		if (PhotonNetwork.room.playerCount == 1) {
			// click is the number of slots taken, 0 to 2; slot is the first free one.
			if (click < 3) {
				// Takes the lowest free slot. After slot 0 is freed while slots 1 and 2 are taken,
				// the next friend goes into slot 0.
				int slot = Array.IndexOf (friendInSlot, -1);

				selectedFriendspic [slot].mainTexture = friendManager.friendsPic [value];
				friendManager.selectedFriendsName [slot] = friendName [value].text;
				sendRequest (Friend_id [value]);
				PlayerPrefs.SetString ("SentID", Friend_id [value]);
				
				// With i equal to the friend count, these branches store the IDs of the first one,
				// two or three friends in the list, whichever friend was picked.
				if (i >= 3) {
					PlayerPrefs.SetString ("SentID1", Friend_id [0]);
					PlayerPrefs.SetString ("SentID2", Friend_id [1]);
					PlayerPrefs.SetString ("SentID3", Friend_id [2]);
				} 
				
				else if (i == 2) {
					PlayerPrefs.SetString ("SentID1", Friend_id [0]);
					PlayerPrefs.SetString ("SentID2", Friend_id [1]);
				} 
				
				else if (i == 1) {
					PlayerPrefs.SetString ("SentID1", Friend_id [0]);
				}
				
				PlayerPrefs.SetString ("SentName", friendManager.listOfFriends [value]);
				
				if (i >= 3) {
					PlayerPrefs.SetString ("SentName1", friendManager.listOfFriends [0]);
					PlayerPrefs.SetString ("SentName2", friendManager.listOfFriends [1]);
					PlayerPrefs.SetString ("SentName3", friendManager.listOfFriends [2]);
				} 
				
				else if (i == 2) {
					PlayerPrefs.SetString ("SentName1", friendManager.listOfFriends [0]);
					PlayerPrefs.SetString ("SentName2", friendManager.listOfFriends [1]);
				} 
				
				else if (i == 1) {
					PlayerPrefs.SetString ("SentName1", friendManager.listOfFriends [0]);
				}
				
				print ("Click Pos: " + value);
				print ("Selected Player Name: " + PlayerPrefs.GetString ("SentName"));
			

				friendInSlot [slot] = value;
				print ("My Position" + friendInSlot [slot]);
				posofPic [slot] = slot;
				
				// The row's delete button is renamed to the slot number, so DeleteFriends can
				// parse its name as the slot.
				friendName [value].transform.parent.gameObject.transform.GetChild (2).name = slot.ToString ();
				selectedFriends [slot] = friendName [value].transform.parent.gameObject;
				
				inviteButtons [value].gameObject.SetActive (false);
				
				click = click + 1;
			} else if (click >= 3) {
				click = 3;
			}
		} else 
		{
			print("Not connected to server");
		}
	}

	public void DeleteFriends(string name)
	{
		// Only call this for a taken slot. A free slot holds -1, which would fail as an index into
		// the button arrays.
		int slot = int.Parse (name);
			
				print("My Delete Position" + friendInSlot[slot]);
			selectedFriendspic[slot].mainTexture = noFriendAddedPic;
			inviteButtons[friendInSlot[slot]].gameObject.SetActive(true);
			deleteButtons[friendInSlot[slot]].gameObject.SetActive(false);
			
			friendName[friendInSlot[slot]].parent.GetComponent<PlayerCount>().selectFriendclick = 0;
			friendInSlot[slot] = -1;
			click--;
	}

	void ShowSearchedFriends()
	{
		// Matching is a case-insensitive prefix test. For "jo", the name "John" stays visible,
		// while "Jane" is hidden at its second letter. Every row is hidden first, so an empty
		// search or a name shorter than the search leaves that row hidden.
		for(i = 0; i<friendName.Length; i++)
		{
			searchString = new char[search.text.Length];
			searchString = search.text.ToCharArray();
			friendsNameChar = new char[friendName[i].text.Length];
			friendsNameChar = friendName[i].text.ToCharArray();
			friendName[i].transform.parent.gameObject.SetActive(false);
			if(search.text.Length > 0 && search.text.Length <= friendsNameChar.Length && friendsNameChar[0].ToString().ToLower() == searchString[0].ToString().ToLower())
			{
				for(x = 0; x<search.text.Length ; x++)
				{
					if(friendsNameChar[x].ToString().ToLower() == searchString[x].ToString().ToLower())
					{
						changePosOfGridItem = true;
						friendName[i].transform.parent.gameObject.SetActive(true);
						friendName[i].transform.parent.localScale = new Vector3(1f,1f,1f);
						friendName[i].transform.parent.localPosition = new Vector3(0,0 + (60 * -i),0);
						// The grid is recentred on a row while its letters keep matching.
						grid.GetComponent<UICenterOnChild>().CenterOn(friendName[i].parent.gameObject.transform);
					}
					if(friendsNameChar[x].ToString().ToLower() != searchString[x].ToString().ToLower())
					{
						changePosOfGridItem = false;
						friendName[i].transform.parent.gameObject.SetActive(false);
						friendName[i].transform.parent.localScale = new Vector3(1f,1f,1f);
						friendName[i].transform.parent.localPosition = pos[i];
						break;
					}
				}
			}
		}
	}

}
