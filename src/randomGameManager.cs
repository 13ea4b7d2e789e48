/*
 * Matches two players at random through Photon and shows a waiting screen until an opponent
 * arrives. After connecting it tries any free two-player room and creates one if none is found.
 * When a second player connects, the master client sends a buffered RPC to all players, which
 * replaces the waiting screen with the gameplay objects.
 */
using UnityEngine;

public class randomGameManager : Photon.MonoBehaviour {

		string[] friendListOfSomeCommunity;
		
		public UILabel[] opponentName;
		public GameObject playerWaiting;
		public GameObject GameplayScene;
		public UILabel MyName;
		public UILabel myGameName;
		public UILabel myOppoName;

		public GameObject _poses;
		DistributePoses _distribute;

		public float startTime;

		public GameObject serverproblem;
		public bool showPopup;
		
	
	// Use this for initialization
	void Start () {

		_distribute = (DistributePoses)_poses.GetComponent(typeof(DistributePoses));
		
		// Photon keeps clients whose game version string differs apart, so only clients that also
		// use "1.0" can meet here.
		PhotonNetwork.ConnectUsingSettings ("1.0");
		
		PhotonNetwork.playerName = PlayerPrefs.GetString ("name");

		MyName.text =  PlayerPrefs.GetString ("name");
		myGameName.text =  PlayerPrefs.GetString ("name");
		startTime = Time.time;
	}

	// Joins a free random room of 2 players, and opens one when none is free.
	void OnJoinedLobby()
	{
		PhotonNetwork.JoinRandomRoom(null, 2);
	}

	void OnPhotonRandomJoinFailed()
	{
		// The new room is also capped at 2 players, so it fills as soon as one opponent joins.
		PhotonNetwork.CreateRoom(null, new RoomOptions() { maxPlayers = 2 }, null);
	}

	void OnJoinedRoom()
	{		
		Debug.Log(PhotonNetwork.playerList.ToString());
		
		foreach (RoomInfo game in PhotonNetwork.GetRoomList())
		{
			Debug.Log(game.name + " " + game.playerCount+"/" + game.maxPlayers);
		}

		
		// A two-player room has at most one other player, so the labels show that player's name.
		foreach (PhotonPlayer player in PhotonNetwork.otherPlayers)
		{
			Debug.Log(player.name.ToString());
			opponentName[0].text =player.name;
			myOppoName.text =  player.name;
		}
	}
	
	public void OnPhotonPlayerConnected(PhotonPlayer player)
	{
		Debug.Log("OnPhotonPlayerConnected: " + player.name + "My Id " + player.ID );
		opponentName[0].text = player.name;
		myOppoName.text =  player.name;
		// Only the master starts the game, so the RPC is sent once per room.
		if(PhotonNetwork.isMasterClient == true)
		{
			print ("I am master");
			gotoGame();
		}
	}
	
	public void OnPhotonPlayerDisconnected(PhotonPlayer player)
	{
		Debug.Log("OnPhotonPlayerDisconnected: " + player);
		opponentName[0].text = "opponent";
		if(PhotonNetwork.isMasterClient == true)
		{
			Debug.Log("Player iD" + player.ID);
		}
	}
	
	public void OnMasterClientSwitched()
	{
		Debug.Log("OnMasterClientSwitched");
	}
	public static string[] FetchFriendsFromCommunity() {
				// Builds the names usr0, usr1 and so on, skipping the player's own name. For
				// example, a player named usr1 gets usr0, usr2 and usr3.
				string[] allFriendNames = new string[3];
		
				int initInt = 0;
				for (int i = 0; i < allFriendNames.Length; i++) {
						string key = "usr" + initInt++;
						if (key.Equals (PhotonNetwork.playerName)) {
								key = "usr" + initInt++;
						}
						allFriendNames [i] = key;
				}
				return allFriendNames;
		}
	
	// Update is called once per frame
	void Update () 
	{

	}

	public void gotoSettingScreen()
	{
		PhotonNetwork.Disconnect ();
		SoundManagerScript.Instance.ClickSound ();
		Application.LoadLevel ("\u0010settingScreen");
		serverproblem.SetActive (false);
	}

	public void gotoGame()
	{

		PhotonView photon = GetComponent<PhotonView> ();
		// AllBuffered runs GoToGame on the sender as well as on any player who joins later.
		photon.RPC ("GoToGame", PhotonTargets.AllBuffered);
	}

	[RPC]
	public void GoToGame()
	{
		SoundManagerScript.Instance.ClickSound ();
		GameplayScene.SetActive (true);
		playerWaiting.SetActive (false);
	}
}
