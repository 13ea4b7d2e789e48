/*
 * Connects to Photon on start, joins or creates a random room of up to four players, and shows the
 * three opponents' names once the room has three other players. When the fourth player arrives,
 * only the master client sends the GoToGame RPC. That RPC is buffered to all clients, so every
 * client hides the waiting panel and shows the gameplay panel.
 */
using UnityEngine;
using System;

public class CutthroatRandomNew : Photon.MonoBehaviour {

	private string[] friendListOfSomeCommunity;
	public UILabel[] opponentName;
	public GameObject playerWaiting;
	public GameObject GameplayScene;
	public UILabel MyName;
	public UILabel myGameName;
	public UILabel myOppoName1;
	public UILabel myOppoName2;
	public UILabel myOppoName3;
	public GameObject _poses;
	private CutthroatGameplayNew gameplayScript;
	public float startTime=0f;
	public GameObject serverproblem;
	public bool showPopup=false;



	// Use this for initialization
	void Start () {
		gameplayScript = (CutthroatGameplayNew)_poses.GetComponent (typeof(CutthroatGameplayNew));
		PhotonNetwork.ConnectUsingSettings("1.0");
		PhotonNetwork.playerName=PlayerPrefs.GetString("name");
		MyName.text=PlayerPrefs.GetString ("name");
		myGameName.text=PlayerPrefs.GetString ("name");
		startTime = Time.time;

	}
	
	
	#region Joining

	// Joins a free random room of 4 players, and opens one when none is free.
	void OnJoinedLobby()
	{
		PhotonNetwork.JoinRandomRoom(null, 4);
	}

	/// <summary>
	/// Called when no free room exists; it creates a room with no name given and a limit of 4,
	/// which later random joiners can fill.
	/// </summary>
	void OnPhotonRandomJoinFailed()
	{
		PhotonNetwork.CreateRoom(null, new RoomOptions() { maxPlayers = 4 }, null);
	}

	void OnJoinedRoom()
	{
		Debug.Log(PhotonNetwork.playerList.ToString());
		foreach(RoomInfo game in PhotonNetwork.GetRoomList())
		{
			Debug.Log(game.name + " " + game.playerCount + "/" + game.maxPlayers);
		}
		
		// Labels are filled here only if this client joined last, with three others already in;
		// earlier joiners fill them in OnPhotonPlayerConnected.
		if (PhotonNetwork.otherPlayers.Length == 3) {
			myOppoName1.text = PhotonNetwork.otherPlayers [0].name;	
			myOppoName2.text = PhotonNetwork.otherPlayers [1].name;	
			myOppoName3.text = PhotonNetwork.otherPlayers [2].name;	
			
		}
	}
	
	
	#endregion
	
	
	#region MonoBehaviour CallBacks
	
	public void OnPhotonPlayerConnected(PhotonPlayer player)
	{
		Debug.Log("OnPhotonPlayerConnected: " + player.name + "My Id " + player.ID);

		if (PhotonNetwork.otherPlayers.Length  == 3) {
			myOppoName1.text = PhotonNetwork.otherPlayers [0].name;	
			myOppoName2.text = PhotonNetwork.otherPlayers [1].name;	
			myOppoName3.text = PhotonNetwork.otherPlayers [2].name;	
			// Only the master client sends the RPC, so the switch is triggered once and not by
			// each client.
			if(PhotonNetwork.isMasterClient == true)
			{
				gotoGame();
			}
				
		}
	}
	public void OnPhotonPlayerDisconnected(PhotonPlayer player)
	{
	}
	
	public void OnMasterClientSwitched()
	{
		Debug.Log("OnMasterClientSwitched");
	}
	
	
	
	#endregion
	
	/// <summary>
	/// Builds three names from "usr" plus a counter, skipping the local player's name. For example,
	/// if the local name is "usr1", the result is usr0, usr2, usr3.
	/// </summary>
	public static string[] FetchFriendsFromCommunity()
	{
		
		string[] ArrayNew = new string[3];
		int userNumber=0;
		for (int i=0; i<ArrayNew.Length; i++)
		{
			string friendName = "usr" + userNumber++;
			if(friendName.Equals(PhotonNetwork.playerName))
			{
				friendName="usr"+userNumber++;
			}
			ArrayNew[i] = friendName;
		}
		return ArrayNew;
		
	}
	#region UI Code
	
	
	
	#endregion
	void Update()
	{
		
	}

	public void gotoSettingScreen()
	{
		PhotonNetwork.Disconnect();
		Application.LoadLevel ("\u0010settingScreen");
		serverproblem.SetActive (false);
	}
	public void gotoGame()
	{

			PhotonView photonView = GetComponent<PhotonView>();
			// AllBuffered keeps the call in the room's buffer, so clients that join afterwards
			// also run GoToGame.
			photonView.RPC("GoToGame", PhotonTargets.AllBuffered, new object[0]);
	}
	[RPC]
	public void GoToGame() {
		SoundManagerScript.Instance.ClickSound ();
		GameplayScene.SetActive (true);
		playerWaiting.SetActive (false);
	}
	
}
