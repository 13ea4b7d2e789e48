/*
 * Chains sign-in through callbacks. The login callback saves the id and asks for friends. The
 * friends callback fills FriendList's name and id arrays, then asks for the profile. The profile
 * callback sends the details to the server and updates FriendList.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook.Unity;
using Boomlagoon.JSON;

/// <summary>
/// Facebook sign-in on the login screen: signs in, saves "FB_id", reads the profile and the
/// friends into FriendList, registers the user with the server and loads the friends' pictures,
/// after which FriendList moves on to the settings screen.
/// </summary>
public class FacebookHandlerScript : MonoBehaviour {

	public static FacebookHandlerScript myFB;
	public FriendList friendList;

	void Awake () {
		myFB = this;
		FB.Init (null);
	}

	//Facebook button
	public void LoginWithFacebook () {
		SoundManagerScript.Instance.ClickSound ();
		LoginScreenHandler._login.showloading ();
		FB.LogInWithReadPermissions (new List<string> () { "public_profile", "email", "user_friends" }, AuthCallback);
	}

	void AuthCallback (ILoginResult result) {
		// Cancel and failure both end here, since only FB.IsLoggedIn is checked; the loading view
		// is hidden and nothing is saved.
		if (!FB.IsLoggedIn) {
			Debug.Log ("User cancelled login");
			LoginScreenHandler._login.hideLoading ();
			return;
		}
		PlayerPrefs.SetString ("FB_id", FB.UserId);
		FB.API ("/me/friends", HttpMethod.GET, FriendsCallback);
	}

	void FriendsCallback (IGraphResult result) {
		JSONArray friends = JSONObject.Parse (result.RawResult).GetArray ("data");
		// All three arrays are sized to the friend count, so index i names the same friend in
		// each; friendsPic is only sized here.
		friendList.listOfFriends = new string[friends.Length];
		friendList.id = new string[friends.Length];
		friendList.friendsPic = new Texture[friends.Length];
		for (int i = 0; i < friends.Length; i++) {
			JSONObject friend = JSONObject.Parse (friends [i].ToString ());
			friendList.listOfFriends [i] = friend.GetString ("name");
			friendList.id [i] = friend.GetString ("id");
		}
		// The profile is requested only after the friends are read, so ProfileCallback can use
		// listOfFriends.
		FB.API ("/me?fields=id,name,email,country", HttpMethod.GET, ProfileCallback);
	}

	void ProfileCallback (IGraphResult result) {
		JSONObject me = JSONObject.Parse (result.RawResult);
		Dictionary<string, string> userInfo = new Dictionary<string, string> ();
		userInfo ["email"] = me.GetString ("email");
		userInfo ["name"] = me.GetString ("name");
		userInfo ["country"] = me.GetString ("country");
		userInfo ["accounttype"] = "facebook";
		serverHandler.server.LoginWithFacebook (userInfo);
		friendList.loggedInWithFacebook = true;
		friendList.loggedInAsGuest = false;
		friendList.setFriendsCount (friendList.listOfFriends.Length);
		friendList.showMyPicture ("https://graph.facebook.com/" + FB.UserId + "/picture?type=large");
		friendList.ShowFriends ();
	}

	//Callback of FB.AppRequest
	public void appRequestCallback (IAppRequestResult result) {
		Debug.Log ("AppRequest: " + (string.IsNullOrEmpty (result.Error) ? result.RawResult : result.Error));
	}
}
