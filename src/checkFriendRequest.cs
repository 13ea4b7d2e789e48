/*
 * Polls the server every ten seconds for incoming friend requests for the stored user ID, saves
 * each request's fields to PlayerPrefs and shows the request popup. The accept and decline buttons
 * post the saved request ID back with a 1 or 0 flag, show a result popup and hide it after 2.5
 * seconds; accepting also connects to Photon.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Boomlagoon.JSON;

public class checkFriendRequest : MonoBehaviour {
	public Text ReqText;
	public GameObject ReqPopup;
	public Text ResponseText;
	public GameObject ResponsePopup;
	// Use this for initialization
	void Start () {
		CheckFriendRequest ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void CheckFriendRequest(){
		string url = "http://dominos-api.example/dominosAPI/get_new_fr_request.php?";
		WWWForm form = new WWWForm();
		form.AddField ("id", PlayerPrefs.GetString("userID"));
		WWW www = new WWW (url, form);
		StartCoroutine (CheckFriendRequestResponse(www));
		// Rescheduled before the response arrives, so polling continues every ten seconds whether
		// or not earlier downloads succeed.
		Invoke ("CheckFriendRequest", 10f);
	}

	IEnumerator CheckFriendRequestResponse(WWW downlaod){
		yield return downlaod;
		if(!string.IsNullOrEmpty(downlaod.error)){
			print (downlaod.error);
		}
		else{
			print ("Server Check Request: " +downlaod.text);
			JSONObject request = JSONObject.Parse(downlaod.text);
			// The count is stringified and stripped of quotes so it parses whether sent as a
			// number or a quoted string; int.Parse throws on any other text.
			string countText = request.GetValue("count").ToString().Replace("\"",string.Empty);
			print("Total Request: " + countText);
			int requestCount = int.Parse(countText);
			if(requestCount>0){
				for(int j = 0;j<requestCount;j++){
					Debug.Log(request.GetArray("friends_request_data")[j].ToString());
					JSONObject data = JSONObject.Parse(request.GetArray("friends_request_data")[j].ToString());
					string friendreqID =  data.GetString("frrequest_id");
					print("Request ID: " + friendreqID);
					// Each iteration overwrites the same PlayerPrefs keys, so after the loop only
					// the last request's ID, sender and room remain for OnAccept and OnDecline.
					PlayerPrefs.SetString("friendreqID",friendreqID);
					string senderID =  data.GetString("senderid");
					print("Sender ID: " + senderID);
					PlayerPrefs.SetString("senderFbID",senderID);
					string reqstatus =  data.GetString("status");
					print("Request Status: " + reqstatus);
					PlayerPrefs.SetString("reqstatus",reqstatus);
					string senderName =  data.GetString("name");
					print("Sender Name: " + senderName);
					PlayerPrefs.SetString("senderName",senderName);
					PlayerPrefs.SetString("roomName",data.GetString("room_name"));
					ReqPopup.SetActive(true);
					ReqText.text = senderName + " wants to add you as friend in Dominos";
				}
			}
		}
	}

	void AcceptRequest(){
		string url = "http://dominos-api.example/dominosAPI/accdecline_frrequest.php?";
		WWWForm form = new WWWForm();
		form.AddField ("request_id", PlayerPrefs.GetString("friendreqID"));
		// 1 marks acceptance; DeclineRequest sends 0 to the same endpoint.
		form.AddField ("accept_decline", 1);
		WWW www = new WWW (url, form);
		StartCoroutine (AcceptRequestResponse(www));
	}

	IEnumerator AcceptRequestResponse(WWW downlaod){
		yield return downlaod;
		if(!string.IsNullOrEmpty(downlaod.error)){
			print (downlaod.error);
		}
		else{
			print ("Server Check Request: " +downlaod.text);	
		}
	}
	void DeclineRequest(){
		string url = "http://dominos-api.example/dominosAPI/accdecline_frrequest.php?";
		WWWForm form = new WWWForm();
		form.AddField ("request_id", PlayerPrefs.GetString("friendreqID"));
		form.AddField ("accept_decline", 0);
		WWW www = new WWW (url, form);
		StartCoroutine (DeclineRequestResponse(www));
	}
	
	IEnumerator DeclineRequestResponse(WWW downlaod){
		yield return downlaod;
		if(!string.IsNullOrEmpty(downlaod.error)){
			print (downlaod.error);
		}
		else{
			print ("Server Check Request: " +downlaod.text);	
		}
	}

	/// <summary>
	/// Uses the friendreqID, senderName and roomName values written by the most recent poll.
	/// </summary>
	public void OnAccept(){
		AcceptRequest ();
		// settingScreenScript joins the room saved as "roomName" once connected.
		PhotonNetwork.ConnectUsingSettings ("1.0");
		ReqPopup.SetActive (false);
		ResponseText.text = PlayerPrefs.GetString("senderName") + " is added as friend";
		ResponsePopup.SetActive (true);
		// hide runs 2.5 seconds later through Invoke; OnDecline schedules it the same way.
		Invoke ("hide", 2.5f);
	}
	public void OnDecline(){
		DeclineRequest ();
		ReqPopup.SetActive (false);
		ResponseText.text = PlayerPrefs.GetString("senderName") + "'s request has been declined";
		ResponsePopup.SetActive (true);
		Invoke ("hide", 2.5f);
	}
	public void hide(){
		ResponsePopup.SetActive (false);
	}
}
