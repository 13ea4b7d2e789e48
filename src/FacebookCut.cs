/*
 * Once the Photon room reaches four players, each non-master client sends a buffered RPC that
 * makes every client hide the waiting panel and show the gameplay panel; gotoSettingScreen leaves
 * the room and loads another scene.
 */
using UnityEngine;

public class FacebookCut : Photon.MonoBehaviour {
	public GameObject GameplayScene;
	public GameObject playerWaiting;
	public bool gamecalled;
	public float startTime;
	public GameObject serverproblem;
	public bool showPopup;
	// Use this for initialization
	void Start () {
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame; gamecalled limits this client to a single RPC even if the count
		// stays at four.
		if (!PhotonNetwork.isMasterClient && PhotonNetwork.room.playerCount == 4 &&  !gamecalled) {
			gotoGame();
			gamecalled = true;
		} 
	}

	public void gotoSettingScreen(){
		SoundManagerScript.Instance.ClickSound ();
		Application.LoadLevel("\u0010settingScreen");
		PhotonNetwork.Disconnect();
		this.serverproblem.SetActive(false);
	}

	public void gotoGame(){
		PhotonView photonView = base.GetComponent<PhotonView>();
		// The buffered target also reaches players who join after the call.
		photonView.RPC ("GoToGame", PhotonTargets.AllBuffered);
	}
	[RPC]
	public void GoToGame(){
		SoundManagerScript.Instance.ClickSound ();
		this.GameplayScene.SetActive(true);
		this.playerWaiting.SetActive (false);
	}
}
