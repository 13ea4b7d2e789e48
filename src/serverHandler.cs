/*
 * Sends login and registration requests to a PHP backend and keeps the returned user id in
 * PlayerPrefs under "userID". Facebook login posts the user's details, and once that reply arrives
 * it posts the user's Facebook friend ids. Guest registration posts hexToken as a device id, loads
 * the settings scene and stores the returned username. Awake publishes the instance through the
 * static server field, and Start keeps the object alive across scene loads. Each request runs only
 * after a connectivity check, and failures are shown in popUp through textMessage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

using Facebook.Unity;
using Boomlagoon.JSON;

/// <summary>
/// Server management
/// </summary>
public class serverHandler : MonoBehaviour
{
	#region Variable Declaration 

	/// <summary>
	/// Shared by both login paths; each new request overwrites the previous one.
	/// </summary>
	WWW www;
	WWWForm form;
	public string flag;
	string name;
	string date;
	byte[] token;
	public string hexToken;
	
	public FriendList friendManager;
	bool tokenSent = false;
	
	public GameObject loginFbBTN,logonGuestBTN;
	
	public GameObject popUp;
	public UILabel textMessage;
	
	public AudioClip click;

	/// <summary>
	/// Set in Awake, so if several instances exist, the last one to wake is the one other scripts
	/// reach.
	/// </summary>
	public static serverHandler server;
	private string baseURL = "https://api.example/dominosAPI/";

	public string userID;

	#endregion
	
	#region Unity Mono Function
	void Awake()
	{
		server = this;
	}
	#endregion

	/// <summary>
	/// userInfo must hold the keys email, name, country and accounttype, or the Dictionary indexer
	/// throws KeyNotFoundException; the fbid comes from PlayerPrefs "FB_id", which has to be saved
	/// first.
	/// </summary>
	public void LoginWithFacebook (Dictionary<string, string> userInfo)
	{
		if (checkInternet ()) 
		{

			form = new WWWForm ();
			
			string loginUrl = this.baseURL + "registeruser.php";
			form.AddField ("email", userInfo ["email"]);
			form.AddField ("name", userInfo ["name"]);
			PlayerPrefs.SetString ("name",userInfo["name"]) ;
			form.AddField ("country", userInfo ["country"]);
			form.AddField ("fbid", PlayerPrefs.GetString ("FB_id"));
			form.AddField ("accounttype", userInfo ["accounttype"]);
			www = new WWW (loginUrl, form);
			
			StartCoroutine (Postwait(www));
			
			print (loginUrl + "?&accounttype=" + userInfo ["accounttype"] + "&country=" + userInfo ["country"] + "&fbid=" + PlayerPrefs.GetString ("FB_id") + "&email=" + userInfo ["email"] + "&name=" + userInfo ["name"]);
		} 

	
	}
	
	/// <summary>
	/// Runs only after LoginWithFacebook starts it; the friend-list post is built only after the
	/// login reply has produced and saved a userID.
	/// </summary>
	private IEnumerator Postwait(WWW download)
	{
		yield return download;
	
		if(!string.IsNullOrEmpty(download.error)) {
			print( download.error);
			popUp.SetActive(true);
			textMessage.text=download.error;
		}
		else {
			print(download.text);
			JSONObject data = JSONObject.Parse (download.text);
			flag = data.GetValue ("flag").ToString ();
			// The quote characters are removed from the value's text form before it is saved and
			// sent as user_id.
			userID = data.GetValue("userid").ToString().Replace("\"",string.Empty);
			print("User ID: "+userID);
			string friendsarray = string.Empty;

			PlayerPrefs.SetString("userID",userID);

			for(int i = 0 ;i < FriendList.frndList.id.Length ; i++)
			{
				// Joins ids with commas only between items, so {a,b,c} gives "a,b,c" with no
				// trailing comma, and an empty list gives an empty string.
				friendsarray = friendsarray + string.Empty + FriendList.frndList.id[i] + ((i < FriendList.frndList.id.Length - 1)? "," : string.Empty );
			}

			string wurl="https://api.example/dominosAPI/send_fb_friendlist.php"; 
			WWWForm  form=new WWWForm();

			form.AddField("user_id" , PlayerPrefs.GetString("userID"));
			form.AddField("fb_friends_id" , friendsarray);

			print ("Jordan" + wurl + "form" + form);

			WWW www = new WWW (wurl, form);

			StartCoroutine (SendFBFriendListResponse (www));

			if(flag=="1"||flag=="3") 
			{
				Debug.Log ("Open Settings");
			}
			else if(flag=="0") 
			{

				Debug.Log ("not authorised");
			}
			else if(flag=="2") 
			{
				
				Debug.Log ("not authorised");
			}
		}
	}

	private IEnumerator SendFBFriendListResponse(WWW download)
	{
		yield return download;

		print ("ResponseFB: " + download.text);
	}



	void Start ()
	{
		// Keeps the object alive through Application.LoadLevel, so coroutines started here keep
		// running after the scene changes.
		DontDestroyOnLoad (this.gameObject);
		
	}

	#region API
	public void Update ()
	{

	
		
	}
	
	//Check Internet connection
	public bool checkInternet()
	{
		ConnectivityTest test = new ConnectivityTest();
		test._IP="203.0.113.2";
		test._port=80;

		// On failure, StopAllCoroutines also cancels every request this component is still waiting
		// on.
		if(!test.CheckConnectionViaTCPSocket())
		{
			popUp.SetActive(true);
			textMessage.text="Check Internet Connection";
			StopAllCoroutines();
		}
		
		// The result comes from a second connection attempt, separate from the one that decided
		// whether to show the popup.
		return test.CheckConnectionViaTCPSocket();
	}
	
	//Hide overlay
	public void hideLoad()
	{
		// Clears both the error popup and the loading overlay that Register shows.
		popUp.SetActive(false);
		LoginScreenHandler._login.hideLoading();
	}
	 
	//Register the user
	public void Register()
	{

		SoundManagerScript.Instance.ClickSound ();
		RegisterWithGuest ();
		LoginScreenHandler._login.showloading ();
		// These run after RegisterWithGuest has set the flags, so a guest always ends with
		// loggedInAsGuest true and loggedInWithFacebook false.
		friendManager.loggedInWithFacebook = false;
		friendManager.loggedInAsGuest = true;
	}

	//Register with Guest Id
	private void RegisterWithGuest ()
	{
		if (checkInternet ()) 
		{
			friendManager.loggedInWithFacebook = true;
			friendManager.loggedInAsGuest = false;
			form = new WWWForm ();
			print ("Register");
			string logonGuestURL = baseURL + "guest_user.php";
			// hexToken is public and is not set in this class, so it must be assigned before
			// Register is called.
			form.AddField ("device_id", hexToken);
			Debug.Log("DeviceID :" + hexToken);
			
			
			www = new WWW (logonGuestURL, form);
			
			StartCoroutine (PostwaitGuestUser (www));
		}
	}

	private IEnumerator PostwaitGuestUser(WWW w)
	{
		yield return w;
		if(string.IsNullOrEmpty(w.error))
		{
			print(w.text.ToString());
				JSONObject data = JSONObject.Parse (w.text);
				flag = data.GetValue ("flag").ToString ();
				// The guest reply uses the key "userId", while the Facebook reply uses "userid".
				userID = data.GetValue("userId").ToString().Replace("\"",string.Empty);

				PlayerPrefs.SetString("userID",userID);
			
				Debug.Log ("flag = " + flag);
				
				print ("data" +data.GetValue("flag"));
				Application.LoadLevel ("\u0010settingScreen");
				if(flag=="1") 
				{
					PlayerPrefs.SetString("name",data.GetValue("username").ToString().Replace("\"",string.Empty));
				} 
				else if(flag=="2"||flag=="3") 
				{
					Debug.Log ("User already registered. \nTry with new mail id or username.");
					PlayerPrefs.SetString("name",data.GetValue("username").ToString().Replace("\"",string.Empty));
				} 
				else if(flag=="0") 
				{
					Debug.Log ("fill all entries");
				}
		}
		else
		{
			// The popup tells the user; closing it (hideLoad) also hides the loading overlay.
			print(w.error);
			popUp.SetActive(true);
			textMessage.text=w.error;
		}
	}

	#endregion

}
