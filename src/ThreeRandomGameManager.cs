using System;
using UnityEngine;
using Random = System.Random;

/*
 * Manager for a single game
 * 
 * Controls player connection
 * The MonoBehaviour for this object should have PhotonView set to RPC and have it as the first component on the object if the GameManager (or class that extends GameManager)
 * implements methods to override via PhotonView RPCs!
 */
public class ThreeRandomGameManager : Photon.MonoBehaviour
{
	private string[] friendListOfSomeCommunity;
	public UILabel[] opponentName;
	public GameObject playerWaiting;
	public GameObject GameplayScene;
	public UILabel MyName;
	public UILabel myGameName;
	public UILabel myOppoName1;
	public UILabel myOppoName2;
	public GameObject _poses;
	private ThreeSevenRandomGameplay gameplayScript;		
	public float startTime;
	public GameObject serverproblem;
	public bool showPopup=false;

	void Start() {
		gameplayScript = (ThreeSevenRandomGameplay)_poses.GetComponent(typeof(ThreeSevenRandomGameplay));
		// The name is set just after connecting is started.
		PhotonNetwork.ConnectUsingSettings("1.0");
		PhotonNetwork.playerName = PlayerPrefs.GetString("name");
		MyName.text = PlayerPrefs.GetString("name");
		myGameName.text = PlayerPrefs.GetString("name");
		startTime = Time.time;
	}
	

	// Joins a free random room of 3 players, and opens one when none is free.
	void OnJoinedLobby()
	{
		PhotonNetwork.JoinRandomRoom(null, 3);
	}

	void OnPhotonRandomJoinFailed()
	{
		PhotonNetwork.CreateRoom(null, new RoomOptions() { maxPlayers = 3 }, null);
	}

	void OnJoinedRoom() {
		Debug.Log(PhotonNetwork.playerList.ToString());
		foreach (var item in PhotonNetwork.GetRoomList()) {
			Debug.Log(item.name+" "+item.playerCount+"/"+item.maxPlayers);
		}
		if(PhotonNetwork.otherPlayers.Length==2){
			myOppoName1.text=PhotonNetwork.otherPlayers[0].name;
			myOppoName2.text=PhotonNetwork.otherPlayers[1].name;
		}
	}	
	public void OnPhotonPlayerConnected(PhotonPlayer player) {
		Debug.Log("OnPhotonPlayerConnected: " +player.name+"My Id "+player.ID);	
		// Opponent names are filled only when exactly two others are present; with fewer, the
		// labels keep their old text.
		if(PhotonNetwork.otherPlayers.Length==2){
			myOppoName1.text=PhotonNetwork.otherPlayers[0].name;
			myOppoName2.text=PhotonNetwork.otherPlayers[1].name;
			 // Only the master client sends the start call, so the game starts once rather than
			 // once per client that sees the room fill.
			 if(PhotonNetwork.isMasterClient){
				 gotoGame();
			 }
			
		}
	}	
	public void OnPhotonPlayerDisconnected(PhotonPlayer player) {
	}
	public void OnMasterClientSwitched() {
		Debug.Log("OnMasterClientSwitched");
	}
	public static string[] FetchFriendsFromCommunity(){
		
		String[] list = new String[3];
		int count = 0;
		
		for (int i = 0; i < list.Length; i++) {
			String name = "usr"+count++; 
			// Skips the name equal to this player's, so the list holds three names other than our
			// own.
			if (name.Equals (PhotonNetwork.playerName)) {
				name = "usr"+count++; 
			}
			list [i] = name;
		}
		return list;
	}

	void Update() {
	}

	public void gotoSettingScreen() {
		// Leaves the room and service before loading the settings scene, so the connection does
		// not carry over.
		PhotonNetwork.Disconnect ();
		Application.LoadLevel ("\u0010settingScreen");
		serverproblem.SetActive (false);
	}

	public void gotoGame() {
		PhotonView photonView = GetComponent<PhotonView>();
		// AllBuffered keeps the call in the room, so a client that joins later still runs
		// GoToGame; every client including this one switches scenes.
		photonView.RPC("GoToGame",PhotonTargets.AllBuffered,new object[0]);
	}

	[RPC]
		public void GoToGame(){
		SoundManagerScript.Instance.ClickSound();
		GameplayScene.SetActive(true);
		playerWaiting.SetActive(false);
	}

}
