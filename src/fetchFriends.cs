/*
 * Loads the stored user's friend list at start and builds one UI row per friend under the friends
 * grid, with name, status text and an online icon. Setting currentSlab to a row index and calling
 * sendRequest posts a game invitation for the saved room; once the server returns a request ID,
 * the script waits sixty seconds, asks for that request's status once, and spawns a popup if it
 * was not accepted.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Boomlagoon.JSON;

public class fetchFriends : MonoBehaviour {

	// Use this for initialization
	void Start () {
		FetchFriends ();
	}

	public static int totalAdded = 0;
	public GameObject[] waitingText;
	public GameObject[] friendsPic;
	public UILabel[] invitedFriendsName;
	public friendsManagerScript friendScript;
	public Texture2D[] onlineStatusTexture;
	public List<string> friendname;
	public List<string> fbID;
	public List<GameObject> playerDisplay;
	public int _myCount;
	public GameObject playerField;
	public GameObject showData;
	public string currentSlab;
	public UITexture pic1;
	public UITexture pic2;
	public UITexture pic3;
	public UITexture pic4;
	public GameObject PopUp;
	// Update is called once per frame
	void Update () {
	
	}

	void FetchFriends(){
		string url = "http://dominos-api.example/dominosAPI/get_fr_request.php?";
		WWWForm form = new WWWForm();
		form.AddField ("id", PlayerPrefs.GetString("userID"));
		WWW www = new WWW (url, form);
		StartCoroutine (FetchFriendsResponse(www));
	}

	IEnumerator FetchFriendsResponse(WWW downlaod){
		yield return downlaod;
		if(!string.IsNullOrEmpty(downlaod.error)){
			print (downlaod.error);
		}
		else{
			print ("Server Check Request: " +downlaod.text);
			JSONObject request = JSONObject.Parse(downlaod.text);
			string countText = request.GetValue("count").ToString().Replace("\"",string.Empty);
			print("Total Request: " + countText);
			// The loop reads this many array entries, so the count must not exceed the array's
			// length.
			_myCount = int.Parse(countText);
			if(_myCount>0){
				for(int j = 0;j<_myCount;j++){
					Debug.Log(request.GetArray("allfriends_request_data")[j].ToString());
					JSONObject data = JSONObject.Parse(request.GetArray("allfriends_request_data")[j].ToString());
					// When the lists start empty, Insert at j appends, keeping friendname, fbID
					// and playerDisplay aligned by index with each row's name.
					friendname.Insert(j,data.GetString("name"));
					fbID.Insert(j,data.GetString("fbid"));
					showData = Instantiate(playerField) as GameObject;
					showData.gameObject.SetActive(true);
					showData.transform.parent = friendScript.grid.transform;
					// Rows stack downward 70 units apart below the last friendScript.pos entry;
					// with friendScript.i = 3 and pos[2].y = -100, row 0 sits at y = -170 and row
					// 1 at -240.
					showData.transform.localPosition = new Vector3(0,friendScript.pos[friendScript.i-1].y-70*(j+1),0);
					showData.transform.localScale = new Vector3(1f,1f,1f);
					showData.name = j.ToString();
					// Child 0 shows only the first space-separated word of the name, child 3 the
					// status and child 4 the online icon, so the prefab's child order must match.
					showData.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = data.GetString("name").Split(new char[]{' '})[0];
					showData.transform.GetChild(3).gameObject.GetComponent<UILabel>().text = data.GetString("user_status");
					// is_online equal to "1" selects onlineStatusTexture[0]; any other value
					// selects index 1.
					showData.transform.GetChild(4).gameObject.GetComponent<UITexture>().mainTexture = (data.GetString("is_online")=="1")?onlineStatusTexture[0]:onlineStatusTexture[1];
					playerDisplay.Insert(j,showData);
				}
			}
		}
	}
	public void sendRequest(){
		string url = "http://dominos-api.example/dominosAPI/create_request.php?";
		WWWForm form = new WWWForm();
		string roomName = PlayerPrefs.GetString("roomName");
		// currentSlab must hold a row index as text, matching the row names set above; int.Parse
		// throws otherwise.
		form.AddField ("to_user_fbid", fbID[int.Parse(currentSlab)]);
		form.AddField ("from_user_fbid", PlayerPrefs.GetString("FB_id"));
		form.AddField ("room_name", roomName);
		form.AddField ("lobby_name", "playwithFriends");
		WWW www = new WWW (url, form);
		StartCoroutine (GetRequestResponse(www));
	}

	public IEnumerator GetRequestResponse(WWW downlaod){
		yield return downlaod;
		if(!string.IsNullOrEmpty(downlaod.error)){
			print (downlaod.error);
		}
		else{
			print("server"+downlaod.text);
			JSONObject data = JSONObject.Parse(downlaod.text);
			print(data.GetString("request_id"));
			StartCoroutine(GetRequestAcceptDeclineResponse(data.GetString("request_id").ToString()));
		}
	}
	IEnumerator GetRequestAcceptDeclineResponse(string requestID){
		// The status is checked only once, sixty seconds after the invitation was created.
		yield return new WaitForSeconds(60f);
		string url = "http://dominos-api.example/dominosAPI/get_request_status.php?request_id=" + requestID;
		print ("RequestSEnt:" + url);
		WWW www = new WWW (url);
		// GetServerResponse starts a separate coroutine that waits for this download.
		GetServerResponse (www);		
	}
	void GetServerResponse(WWW www){
		StartCoroutine (ServerResponseForSentRequest (www));
	}
	IEnumerator ServerResponseForSentRequest(WWW www){
		yield return www;
		if(!string.IsNullOrEmpty(www.error)){
			print (www.error);
			yield break;
		}
		print (www.text);
		JSONObject response = JSONObject.Parse(www.text);
		print	(response.GetValue("data").ToString());
		JSONObject data = JSONObject.Parse(response.GetValue("data").ToString());
		print(data.GetString("is_accepted"));
		// Any value other than "1", including an empty one, counts as a decline and creates a
		// PopUp whose first child's popUpScript receives the message.
		if (data.GetString("is_accepted").ToString().Replace("\"",string.Empty)!="1") {
			print(data.GetString("username").ToString() + " declined your request");
			GameObject go = Instantiate(PopUp) as GameObject;
			go.transform.GetChild(0).gameObject.GetComponent<popUpScript>().text = data.GetString("username").ToString() + " has declined your request";
		} 
	}
}
