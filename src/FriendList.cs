/*
 * Downloads Facebook Graph profile pictures for the player and for each friend id, and keeps them
 * on one object that survives scene loads. ShowFriends makes one request per friend, and each
 * coroutine later stores its texture by index. A shared counter counts the requests made; when it
 * equals the count given to setFriendsCount, the ids are joined and the settings scene loads
 * without waiting for the downloads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System;

public class FriendList : MonoBehaviour
{
    public string[] listOfFriends;
    public Texture myPic;
    public string[] id;
    public Texture[] friendsPic;
    public Texture[] selectedFriendsPic;
    public string[] selectedFriendsName;
    public List<String> myfriendsNameList;
    public List<String> myfriendsPicUrlList;
    private string url;

    private WWW www;
    private WWW wwwFriends;
    public int i;
    private int x;
    private int countOfFriends;
    public bool loggedInWithFacebook; //whether user is logged in with FB
    public bool loggedInAsGuest; //whether the user is logged in as guest
    public static FriendList frndList;
    /// <summary>
    /// Counts GetFriendsPic calls for the object's lifetime and is never reset, so the settings
    /// hand-off fires only on the call that makes it equal countOfFriends.
    /// </summary>
    private int counterFriends;

    public void setFriendsCount(int count) { //set friends count
        countOfFriends = count;
    }

    // Use this for initialization
    void Awake()
    {
        // Keeps the object, its textures and its running coroutines alive when the settings scene
        // replaces the current one.
        DontDestroyOnLoad(this.gameObject);
        frndList = this;
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// This is to view your picture
    /// </summary>
    public void showMyPicture(string url)
    {
        www = new WWW(url);
        StartCoroutine("LoadImage", www);      
    }

    public void ShowFriends()
    {
        // Uses the public field i as the counter; id and friendsPic must each hold at least
        // listOfFriends.Length entries.
        for (i = 0; i < listOfFriends.Length; i++)
        {
             GetFriendsPic(i);
        }
    }
    void Start()
    {
        selectedFriendsPic = new Texture[3];
        selectedFriendsName = new string[3];
    }

 

    private IEnumerator LoadImage(WWW www) //Load image
    {
        yield return www;

       
        // A texture 8 pixels wide or narrower leaves myPic unchanged.
        if (www.texture.width > 8) //LOAD texture of myPic
        {
            myPic = www.texture;         
        }
    }

    private IEnumerator LoadFriendsImage(WWW www, int index)
    {
        yield return www;
        friendsPic[index] = www.texture;
    
    }

    public void GetFriendsPic(int index)
    {
        string picurl = "https://graph.facebook.com/" + id[index] + "/picture?type=large&return_ssl_resources=1";

        print("URl " + picurl);
        wwwFriends = new WWW(picurl);
        StartCoroutine(LoadFriendsImage(wwwFriends, index));
        print("Stopped " + (counterFriends += 1) + "My Friends" + countOfFriends);
        
        string idList = string.Empty;

        if (counterFriends == countOfFriends)
        {
            
            for (int i = 0; i < countOfFriends; i++)
            {
                // Example: countOfFriends 3 with ids a, b, c gives "a,b,c", with no trailing
                // comma.
                idList = idList + frndList.id[i].ToString() + string.Empty + (i < countOfFriends - 1 ? "," : string.Empty);
            }

            print("FriendList" + idList);
            LoginScreenHandler._login.gotoSettingScreen(); //goto setting screen on friendslist recieved
        }
    
    }

    private IEnumerator SendFBFriendListResponse(WWW download)
    {
        yield return download;
        print("ResponseFB: " + download.text);
    }
}
