/*
 * Handles taps on one friend row: it selects or removes the friend through friendsManagerScript,
 * or sends a game invite through the fetchFriends component on the "Get Friends" object. An invite
 * fills the next of three waiting slots in order, using the static fetchFriends.totalAdded counter
 * that every row shares. It then loads that friend's Facebook picture into the matching texture.
 */
using UnityEngine;
using System.Collections;

public class PlayerCount : MonoBehaviour {
	public int PlayerNumberinPlayerList;
	public int selectFriendclick;
	public int deleteFriendClick;
	public UIButton button;
	public GameObject  getFriend;      
	public fetchFriends fetchFriendscript;
	public int current;

	// Use this for initialization
	void Start () {  
		// Requires an object named "Get Friends" in the scene, since Find returns null otherwise
		// and the next line would throw.
		getFriend = GameObject.Find ("Get Friends");  //For Invite friends
		fetchFriendscript = getFriend.GetComponent<fetchFriends> ();     
	}
	// Update is called once per frame
	void Update () {
	}
	 public void ClickFriend(string name)
	 {
	 	// Selection runs only while the counter is zero or below; each success raises it, so later
	 	// clicks on this row only log.
	 	if(selectFriendclick <= 0)
	 	{
	 		friendsManagerScript.instance.SelectFriends(name);
	 		Debug.Log("Add Player"+name+"Click"+ selectFriendclick);
	 		selectFriendclick ++;
	 	}
	 	else if(selectFriendclick > 0)
	 	{
	 		Debug.Log("Can't Add same Player Twice");
	 	}
	 	
	 }
	 public void DeleteFriend(string name)
	 {
	 	// Removal runs whenever the counter is zero or more, and the counter rises after each
	 	// removal.
	 	if(deleteFriendClick < 0)
	 	{
	 		Debug.Log("Can't delete same Player Twice");
	 	}
	 	else if(deleteFriendClick >= 0)
	 	{
	 		friendsManagerScript.instance.DeleteFriends(name);
	 		Debug.Log("Remove Player"+name+"Click"+deleteFriendClick);
	 		deleteFriendClick ++;
	 	}

	 }

	 public void AddGameFriend()
	 {
	 	// GetComponentInParent checks this object first, so the nearest PlayerCount's GameObject
	 	// name is used, and it must parse as an integer index into fbID.
	 	fetchFriendscript.currentSlab = transform.GetComponentInParent<PlayerCount>().name;
	 	current = int.Parse(fetchFriendscript.currentSlab);
	 	fetchFriendscript.sendRequest();
		transform.FindChild("invite").gameObject.SetActive(false);
		// The first invite fills slot 0 with pic1, the second slot 1 with pic2 and the third slot
		// 2 with pic3; later invites still send the request and hide the button but fill no slot.
		fetchFriends.totalAdded++;
		if(fetchFriends.totalAdded == 1)
		{
			fetchFriendscript.waitingText[0].SetActive(false);
			fetchFriendscript.friendsPic[0].SetActive(true);
			fetchFriendscript.invitedFriendsName[0].text = transform.GetChild(0).gameObject.GetComponent<UILabel>().text;
			StartCoroutine(LoadPicture(fetchFriendscript.pic1));


		}
		else if(fetchFriends.totalAdded == 2)
		{
			fetchFriendscript.waitingText[1].SetActive(false);
			fetchFriendscript.friendsPic[1].SetActive(true);
			fetchFriendscript.invitedFriendsName[1].text = transform.GetChild(0).gameObject.GetComponent<UILabel>().text;
			StartCoroutine(LoadPicture(fetchFriendscript.pic2));

		}
		else if(fetchFriends.totalAdded == 3)
		{
			fetchFriendscript.waitingText[2].SetActive(false);
			fetchFriendscript.friendsPic[2].SetActive(true);
			fetchFriendscript.invitedFriendsName[2].text = transform.GetChild(0).gameObject.GetComponent<UILabel>().text;
			StartCoroutine(LoadPicture(fetchFriendscript.pic3));
	
		}

	 }
	  public IEnumerator LoadPicture(UITexture pic)
	  {
		// Built before the first yield, so it uses the current index set just before
		// StartCoroutine.
		string picurl = "https://graph.facebook.com/" + fetchFriendscript.fbID[current] + "/picture?type=large&return_ssl_resources=1";
		print("FB ID: " + fetchFriendscript.fbID[current]);
		WWW loader = new WWW(picurl);
		yield return loader;
		pic.mainTexture = loader.texture;
	}

}
