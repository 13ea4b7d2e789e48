using UnityEngine;

/// <summary>
/// The settings screen's game buttons. A random game loads that mode's random lobby scene. A game
/// with friends sets playerType (the mode that friendsManagerScript starts: 1 1v1, 12 1v1 draw,
/// 3 three players, 39 three players with nine tiles, 37 three players draw, 4 cutthroat, 46 four
/// players six), connects, creates a room of the mode's size under a new name saved as "roomName"
/// and opens the friends lobby. An invited friend who accepts connects with playerType 0 and joins
/// the room saved as "roomName" instead.
/// </summary>
public class settingScreenScript : MonoBehaviour {

	public static int playerType;

	void Start () {
		playerType = 0;
	}

	public void RandomGame (string scene) {
		SoundManagerScript.Instance.ClickSound ();
		Application.LoadLevel (scene);
	}

	public void PlayWithFriends (string type) {
		SoundManagerScript.Instance.ClickSound ();
		playerType = int.Parse (type);
		PlayerPrefs.SetString ("roomName", PlayerPrefs.GetString ("userID") + "-" + System.DateTime.Now.Ticks);
		PhotonNetwork.ConnectUsingSettings ("1.0");
	}

	void OnJoinedLobby () {
		PhotonNetwork.playerName = PlayerPrefs.GetString ("name");
		if (playerType == 0) {
			PhotonNetwork.JoinRoom (PlayerPrefs.GetString ("roomName"));
		} else {
			int size = playerType == 1 || playerType == 12 ? 2 : playerType == 4 || playerType == 46 ? 4 : 3;
			PhotonNetwork.CreateRoom (PlayerPrefs.GetString ("roomName"), new RoomOptions () { maxPlayers = (byte)size }, null);
		}
	}

	void OnJoinedRoom () {
		Application.LoadLevel ("playwithFriends");
	}
}
