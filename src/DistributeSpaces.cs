/*
 * Runs a two-player domino match over Photon, either networked or offline against a computer
 * player. The master client instantiates a pose set, deals seven poses to each hand from the
 * undealt pool in arrayList, and sends the chosen child indexes by RPC so the other client builds
 * the same hands from its own copy. Buffered RPCs keep the turn value, the two open end values
 * (_lastUp, _lastDown) and the per-arm counters in step. A turn runs PassingTurn or PlayerTurns,
 * then GetMyNextPose, PoseGotClicked, PlaceHereClicked and finally FilledPosition. ClearTheGame
 * raises a flag that Update turns into clearScene and then NewRound. When offline, Update drives
 * SinglePlayer every frame instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Boomlagoon.JSON;
using UnityEngine;

public class DistributeSpaces : Photon.MonoBehaviour
{
    /// <summary>
    /// Turn countdown bars. MyTurnOn and OpponentTurn add 1/30 once per second, so a turn times out
    /// at 0.9, after about 27 ticks. In offline mode SinglePlayer advances them by 1/1000 per frame
    /// instead.
    /// </summary>
    public UIProgressBar _myTimer, _opponentTimer;
    /// <summary>
    /// Parent of the local player's hand. PassingTurn and the offline turns rebuild playerA from
    /// its children, and an empty PlayerMe ends the round.
    /// </summary>
    public GameObject PlayerMe;
    /// <summary>
    /// Its child count serves as the opponent's hand size in the end-of-round checks, and the
    /// offline turns rebuild playerB from its children.
    /// </summary>
    public GameObject Player2;
    /// <summary>
    /// Parent of every pose already on the board. An empty UsedPosed means the next pose opens the
    /// chain.
    /// </summary>
    public GameObject UsedPosed;
    /// <summary>
    /// Container of the board places. Each place is named by its number: 0 is the opening place,
    /// even numbers grow the left arm and odd numbers grow the right arm.
    /// </summary>
    public GameObject _places;
    public GameObject passBtn;
    public GameObject RoundCompletePanel;
    /// <summary>
    /// Parent of the opponent's hand. Those poses show a back sprite until they are played.
    /// </summary>
    public GameObject opponentPoses;
    public Sprite blackPose, whitePose;

    /// <summary>
    /// Face sprites of the opponent's poses, stored in the same order the poses were made children
    /// of opponentPoses. FilledPosition and FillOpponentPoses use a pose's child index to find its
    /// sprite. Removing the entry as the pose leaves keeps the indexes in line with the remaining
    /// children.
    /// </summary>
    public List<Sprite> oppoPosesSprite = new List<Sprite>();
    /// <summary>
    /// Number of consecutive turns on which nothing was playable. It is shared through
    /// SetMyPassing, and reaching 2 ends the round.
    /// </summary>
    private int passingNumber = 0;
    /// <summary>
    /// Whose turn it is: 0 is the master client's turn and 1 is the other client's turn. It stays
    /// -1 until the first UpdateTurns arrives.
    /// </summary>
    public int _turnValue = -1;
    /// <summary>
    /// Holds -1 and is only ever written at its declaration.
    /// </summary>
    private int myturn = -1;
    /// <summary>
    /// Open value at the left end of the chain. Even-numbered places must match it.
    /// </summary>
    private int _lastUp;
    /// <summary>
    /// Open value at the right end of the chain. Odd-numbered places must match it.
    /// </summary>
    private int _lastDown;
    public UISprite MeOnline, OppoOnline;
    private GameObject _currentPose;
    /// <summary>
    /// Tells the placement code which rank of the chosen pose touches the chain. That choice sets
    /// both the rotation and which rank becomes the new open end.
    /// </summary>
    private MATCH _matchWith;
    public UILabel myWinText;
    public UILabel OppoWinText;
    /// <summary>
    /// Poses placed on the left arm. The rotation code switches orientation at counts 4, 5–6, 7 and
    /// 15, where the arm bends.
    /// </summary>
    private int _leftSide;
    private int _rightSide;
    /// <summary>
    /// Rounds won by this client. The match ends when either counter reaches 6.
    /// </summary>
    private int player1Counter;
    private int player2Counter;
    public string otherPlayers;
    public UILabel player2name;
    public int totalPlayer;
    public int midCount;
    /// <summary>
    /// Turn timeouts since this player last placed a pose. missedTurns disconnects the player after
    /// two timeouts while inactive is set.
    /// </summary>
    public int myMissedTurn = 0;
    public int oppoMissedTurn = 0;
    public bool inactive;

    public UISprite opponentTimer;
    public bool getmytime;
    /// <summary>
    /// In offline mode, these flags choose which side's timer SinglePlayer advances each frame.
    /// </summary>
    public bool getoppotime;
    public bool callOnce;
    public bool selected;
    public int selectPose;
    public bool moveoppoPose;
    private GameObject fillspace;
    public GameObject activeLeft;
    public GameObject activeRight;
    /// <summary>
    /// The computer's chosen pose ranks in offline mode. PlaceHereClicked and PoseGotClicked
    /// declare locals with the same names, which hide these fields.
    /// </summary>
    public int currentUp, currentDown;
    public GameObject opponentCurrentPos;
    public string side;
    /// <summary>
    /// Offline turn owner: 1 during the human turn and 2 during the computer turn. PlaceHereClicked
    /// only commits an offline move when this is 1.
    /// </summary>
    public int singleTurn;
    public Transform oppoTile;
    /// <summary>
    /// Offline pass counters. winConditions ends the round once both exceed 2.
    /// </summary>
    public int mypassing, opponentpassing;
    public bool over;
    public GameObject gamedrawPanel;
    public UILabel roundwinnerName, player1, player2;
    public GameObject gamesetwonPanel, gamesetlostPanel;
    public UILabel wonPlayer1, wonPlayer2;
    public UILabel lostPlayer1, lostPlayer2, lostPlayer1score, lostPlayer2score;
    public UILabel myScore, oppoScore;
    /// <summary>
    /// Win marks for the current round only. NewRound resets them to 0, and EndGameUI compares them
    /// to choose the round-result panel.
    /// </summary>
    public int roundCounter1 = 0, roundCounter2 = 0;

    /// <summary>
    /// Hand sizes compared at the end of a round; the smaller hand wins. Both start at 7 and
    /// clearScene resets them to 7.
    /// </summary>
    private int myWin = 7;
    private int opponentWin = 7;
    int random;
    PhotonView Photonview;
    public bool opponentused = true;
    /// <summary>
    /// Undealt poses. The children are named 0..n-1 when the set is built, so on the non-master
    /// client, which never draws, arrayList[i] is the pose whose name is i. The received index
    /// strings depend on this.
    /// </summary>
    List<GameObject> arrayList = new List<GameObject>();
    public List<GameObject> playerA = new List<GameObject>();
    public List<GameObject> playerB = new List<GameObject>();
    /// <summary>
    /// Poses currently highlighted as playable. The offline computer player also uses this list as
    /// its candidate list.
    /// </summary>
    public List<GameObject> Indicate = new List<GameObject>();
    public List<GameObject> usedPoses = new List<GameObject>();
    
    GameObject allPoses;
    int myID;
    public GameObject placePrefab1;
    public GameObject placePrefab2;
    public GameObject gameplayUI;
    public static int dominoSide;
    public bool dominovalueChanged;
    public bool playerClicked;
    public int myUP;
    public int myDown;
    public int oppoUp;
    public int oppoDown;
    public bool distributeNext;
    public bool newRound;
    public bool meWon;
    public bool oppoWon;
    public UITexture oppoPic;
    public string oppoFBid;
    public string oppourl;
    public string myFBid;
    public RandomGamePlay gameplayScript;
    public UILabel myName;
    public UILabel oppoName;
    public bool showendUI;
    public bool master;
    public bool client;
    public GameObject otherPlayerDisconnected;
    public GameObject missedturnpopup;
    public GameObject dropedpopup;
    /// <summary>
    /// Set by EndGameUI on a tied round. It makes the next NewRound open by the highest double
    /// again.
    /// </summary>
    public bool draw;
    public bool singlePlayer;
    /// <summary>
    /// Set by the ClearTheGame RPC. Update consumes it by calling clearScene on the next frame.
    /// </summary>
    public bool clear;
    public GameObject placeHolder;
    /// <summary>
    /// Slot index for laying out hand poses. MasterPoses and MyPosesRecieved increment it, and
    /// clearScene resets it.
    /// </summary>
    private int counter;
    private int oppoCount;

    private enum MATCH
    {
        Down = 0,
        Up = 1,
        Middle = 2
    }

    /// <summary>
    /// Caches the PhotonView and the local ids, and fills in the player names for the scene. Once
    /// both players are present it closes the room and starts loading the opponent's picture. It
    /// then builds the pose set through StartGame on every client.
    /// </summary>
    void Start()
    {

        Photonview = GetComponent<PhotonView>();
        myID = PhotonNetwork.player.ID;
        print("This is my ID" + myID + "******" + PhotonNetwork.player.ID);

        if (FB.IsLoggedIn)
        {
            myFBid = FB.UserId;
        }



        if (PhotonNetwork.inRoom)
        {
            if (Application.loadedLevelName == "Facebook1v1")
            {
                oppoFBid = PlayerPrefs.GetString("senderFbID");
                myName.text = PlayerPrefs.GetString("name");
                if (!PhotonNetwork.isMasterClient)
                {
                    oppoName.text = PlayerPrefs.GetString("senderName");
                    // Clears the stored sender name after reading it. The master reads a different
                    // key below.
                    PlayerPrefs.SetString("senderName", null);
                }
                else
                {
                    oppoName.text = PlayerPrefs.GetString("SentName");
                    PlayerPrefs.SetString("SentName", null);
                }
            }
            else
            {
                otherPlayers = PhotonNetwork.otherPlayers[0].name;
                player2name.text = otherPlayers;                               
                totalPlayer = PhotonNetwork.otherPlayers.Count();
            }
        }



        // With exactly two players in the room, closing it stops anyone else from joining. In
        // other scenes each client sends its own id, buffered, so the other client can load the
        // matching picture in sendID.
        if (PhotonNetwork.playerList.Count() == 2)
        {
            PhotonNetwork.room.open = false;
            if (Application.loadedLevelName == "Facebook1v1")
            {

                StartCoroutine(LoadOpponentPicture(oppoPic));
            }
            else
            {
                Photonview.RPC("sendID", PhotonTargets.OthersBuffered, myFBid);
            }
        }

        if (PhotonNetwork.isMasterClient)
        {
            master = true;
        }
        else
        {
            client = true;
        }

        // Runs on both clients because the non-master needs its own arrayList to resolve the pose
        // indexes the master sends.
        StartGame();


    }



    /// <summary>
    /// Builds a profile-picture request from oppoFBid, waits for the download to finish, then
    /// assigns the texture and disposes of the loader. In the Facebook1v1 scene the id is first
    /// re-read from PlayerPrefs.
    /// </summary>
    IEnumerator LoadOpponentPicture(UITexture pic)
    {
        string picurl;
        if (Application.loadedLevelName == "Facebook1v1")
        {
            oppoFBid = PlayerPrefs.GetString("senderFbID");
            picurl = "https://graph.facebook.com/" + oppoFBid + "/picture?type=large&return_ssl_resources=1";

        }
        else
        {
            picurl = "https://graph.facebook.com/" + oppoFBid + "/picture?type=large&return_ssl_resources=1";
        }
        WWW loader = new WWW(picurl);


        yield return loader;
        pic.mainTexture = loader.texture;
        loader.Dispose();
    }

   [RPC]
    void sendID(string id)
    {
        if (FB.IsLoggedIn)
        {
            oppoFBid = id;
            StartCoroutine(LoadOpponentPicture(oppoPic));
        }
    }
    /// <summary>
    /// Posts an fbid to the profile service. The non-master sends its own stored id and the master
    /// sends the stored id of the other player. GetNameResponse handles the reply.
    /// </summary>
    void GetName()
    {
        string url = "http://profiles.example/dominosAPI/get_user_profile.php?";
        WWWForm form = new WWWForm();

        if (!PhotonNetwork.isMasterClient)
        {
            form.AddField("fbid", PlayerPrefs.GetString("FB_id"));
        }
        else
        {
            form.AddField("fbid", PlayerPrefs.GetString("SentID"));
        }


        WWW download = new WWW(url, form);

        StartCoroutine(GetNameResponse(download));
    }

    /// <summary>
    /// Waits for the request, then logs the error if there is one. Otherwise it parses the body as
    /// JSON, re-serialises the userData array and parses that text again as an object to read its
    /// name field.
    /// </summary>
    IEnumerator GetNameResponse(WWW downlaod)
    {
        yield return downlaod;
        if (!string.IsNullOrEmpty(downlaod.error))
        {
            print(downlaod.error);
        }
        else
        {
            print("Server Check Request: " + downlaod.text);



            JSONObject resultObject = JSONObject.Parse(downlaod.text);
            Debug.Log(resultObject.GetArray("userData").ToString());
            JSONObject data = JSONObject.Parse(resultObject.GetArray("userData").ToString());
            Debug.Log(data);
            Debug.Log(data.GetString("name"));

            // Reads name from the top-level object, not from the parsed userData.
            string senderName = resultObject.GetString("name");
        }
    }

    /// <summary>
    /// Starts the next round after clearScene. It sets newRound for the client's opening check in
    /// Update, hides the result panels and rebuilds the pose set. Only the master deals.
    /// </summary>
    void NewRound()
    {
        newRound = true;
        RoundCompletePanel.SetActive(false);
        gamedrawPanel.SetActive(false);
        roundCounter1 = 0;
        roundCounter2 = 0;
        showendUI = false;


        // In the Facebook1v1 scene, the DominosColor and SpotStyle prefs choose one of four pose
        // sets. Every other scene and every other combination uses the default set.
        if (Application.loadedLevelName == "Facebook1v1" && PlayerPrefs.GetInt("DominosColor") == 1 && PlayerPrefs.GetInt("SpotStyle") == 0)
        {
            allPoses = Instantiate(Resources.Load("Poses White New")) as GameObject;
        }
        else if (Application.loadedLevelName == "Facebook1v1" && PlayerPrefs.GetInt("DominosColor") == 0 && PlayerPrefs.GetInt("SpotStyle") == 0)
        {
            allPoses = Instantiate(Resources.Load("Poses New")) as GameObject;
        }
        else if (Application.loadedLevelName == "Facebook1v1" && PlayerPrefs.GetInt("DominosColor") == 1 && PlayerPrefs.GetInt("SpotStyle") == 1)
        {
            allPoses = Instantiate(Resources.Load("Poses White Colored New")) as GameObject;
        }
        else if (Application.loadedLevelName == "Facebook1v1" && PlayerPrefs.GetInt("DominosColor") == 0 && PlayerPrefs.GetInt("SpotStyle") == 1)
        {
            allPoses = Instantiate(Resources.Load("Poses Colored New")) as GameObject;
        }
        else
        {
            allPoses = Instantiate(Resources.Load("Poses New")) as GameObject;
        }
       
        allPoses.transform.parent = this.transform;
        allPoses.transform.localScale = new Vector3(1, 1, 1);

        // Renames each child to its index so the names sent by RPC map directly onto arrayList
        // positions.
        for (int i = 0; i < allPoses.transform.childCount; i++)
        {
            arrayList.Add(allPoses.transform.GetChild(i).gameObject);
            allPoses.transform.GetChild(i).name = i.ToString();
        }
        // After a tied round the opener is again decided by the highest double. Otherwise
        // DistributeNextRound keeps the turn as it stands and may let the last winner play any
        // pose.
        if (PhotonNetwork.isMasterClient)
        {
            if (draw)
            {
                DistributeTwo();
                draw = false;
            }
            else
            {
                DistributeNextRound();

            }
        }
        hideChat();
    }

    private void hideChat()
    {
        gameplayScript.menuBG.SetActive(false);
        gameplayScript.chatBoxPanel.SetActive(false);
        gameplayScript.optionPanel.SetActive(false);
    }

    /// <summary>
    /// Builds the first round's pose set with the same prefab choice as NewRound. The master then
    /// deals with DistributeTwo, where the highest double opens.
    /// </summary>
    void StartGame()
    {

        if (Application.loadedLevelName == "Facebook1v1" && PlayerPrefs.GetInt("DominosColor") == 1 && PlayerPrefs.GetInt("SpotStyle") == 0)
        {
            allPoses = Instantiate(Resources.Load("Poses White New")) as GameObject;
        }
        else if (Application.loadedLevelName == "Facebook1v1" && PlayerPrefs.GetInt("DominosColor") == 0 && PlayerPrefs.GetInt("SpotStyle") == 0)
        {
            allPoses = Instantiate(Resources.Load("Poses New")) as GameObject;
        }
        else if (Application.loadedLevelName == "Facebook1v1" && PlayerPrefs.GetInt("DominosColor") == 1 && PlayerPrefs.GetInt("SpotStyle") == 1)
        {
            allPoses = Instantiate(Resources.Load("Poses White Colored New")) as GameObject;
        }
        else if (Application.loadedLevelName == "Facebook1v1" && PlayerPrefs.GetInt("DominosColor") == 0 && PlayerPrefs.GetInt("SpotStyle") == 1)
        {
            allPoses = Instantiate(Resources.Load("Poses Colored New")) as GameObject;
        }
        else
        {
            allPoses = Instantiate(Resources.Load("Poses New")) as GameObject;
        }


        allPoses.transform.parent = this.transform;
        allPoses.transform.localScale = new Vector3(1, 1, 1);
        for (int i = 0; i < allPoses.transform.childCount; i++)
        {
            arrayList.Add(allPoses.transform.GetChild(i).gameObject);
            allPoses.transform.GetChild(i).name = i.ToString();
        }

        if (PhotonNetwork.isMasterClient)
        {
            DistributeTwo();

        }

    }

    /// <summary>
    /// Clears the yellow tint that the highlight tween leaves on a pose.
    /// </summary>
    void MakeItNormalPose(GameObject pose)
    {
        pose.GetComponent<SpriteRenderer>().color = Color.white;
    }

    [RPC]
    public void MasterWon()
    {
        meWon = true;
        oppoWon = false;
    }
    [RPC]
    public void OpponentWon()
    {
        meWon = false;
        oppoWon = true;
    }

    /// <summary>
    /// Display-only countdown for the other side's turn. It reschedules itself every second and
    /// never passes the turn.
    /// </summary>
    void OpponentTurn()
    {
        _opponentTimer.value += (float)1 / 30;
        if (_opponentTimer.value >= 0.9f)
        {
            Indicate.Clear();
            // The player whose turn it is passes it when their own timer runs out (MyTurnOn), once.
            if (passBtn.activeSelf)
            {
                passBtn.GetComponent<UISpriteAnimation>().enabled = false;
                passBtn.GetComponent<BoxCollider>().enabled = false;
                passBtn.SetActive(false);
            }
        }
        else
        {
            Invoke("OpponentTurn", 1f);
        }
    }
    /// <summary>
    /// Local turn countdown. On timeout it records a missed turn, marks the player inactive and
    /// passes the turn, which is what lets the other player continue.
    /// </summary>
    void MyTurnOn()
    {

        _myTimer.value += (float)1 / 30;
        if (_myTimer.value >= 0.9f)
        {
            Indicate.Clear();
            myMissedTurn++;
            inactive = true;
            PassTheTurn();
            if (passBtn.activeSelf)
            {
                passBtn.GetComponent<UISpriteAnimation>().enabled = false;
                passBtn.GetComponent<BoxCollider>().enabled = false;
                passBtn.SetActive(false);
            }
        }
        else
        {
            Invoke("MyTurnOn", 1f);
        }

    }

    /// <summary>
    /// Commits the selected pose (_currentPose) to the clicked board place. The place's number
    /// picks the arm: even places must match _lastUp and odd places _lastDown, and a non-matching
    /// pose returns without placing anything. The arm counter and _matchWith decide the rotation,
    /// and the pose rank left exposed becomes the new open end. The result is then broadcast, or
    /// played locally when offline.
    /// </summary>
    public void PlaceHereClicked(GameObject go)
    {
        int rotateMultiple = 1;
        Quaternion _rotation = Quaternion.Euler(0, 0, 0);
        int currentUp = (int)_currentPose.GetComponent<PoseRankScript>().LeftRank;
        int currentDown = (int)_currentPose.GetComponent<PoseRankScript>().RightRank;

        myUP = currentUp;
        myDown = currentDown;
        
        MakeItNormalPose(_currentPose);


        // The place name must parse as an integer; a non-numeric name throws here.
        int tileNumber = int.Parse(go.name);

        if (tileNumber != 0 && (tileNumber % 2) == 0)
        {
            if (_lastUp != currentUp && _lastUp != currentDown)
            {
                return;
            }
            // Online, the arm counter is raised through a buffered RPC so both clients count the
            // same placements. Offline it is raised locally.
            if (!PhotonNetwork.offlineMode)
            {
                Photonview.RPC("UpdateLeftSide", PhotonTargets.AllBuffered);

            }
            else
            {
                _leftSide += 1;
            }
            print("Its on Left Side" + _leftSide + "matching with" + _matchWith);
            print("Left side " + _leftSide);
            // The multiplier only feeds the final else branches, which run with a count below 5.
            // There it stays 1, so for example a count of 3 with MATCH.Up gives -90.
            if (_leftSide >= 5 && _leftSide < 7)
                rotateMultiple = -2;
            else
                rotateMultiple = 1;

            // MATCH.Down means the pose's right rank touches the left end, so its left rank
            // (currentUp) becomes the open value. A double stays upright (0) except at counts 4, 7
            // and 15, where it turns like any other pose. A non-double is at 90 below 5, 0 at 5–6
            // and -90 from 7 on.
            if (_matchWith == MATCH.Down)
            {
                if (currentUp == currentDown && _leftSide != 4 && _leftSide != 7 && _leftSide != 15)
                {
                    _rotation = Quaternion.Euler(0, 0, 0);
                }
                else
                {
                    if (_leftSide >= 5 && _leftSide < 7)
                    {
                        _rotation = Quaternion.Euler(0, 0, 0);
                    }
                    else if (_leftSide >= 7)
                    {
                        _rotation = Quaternion.Euler(0, 0, -90);
                    }
                    else
                    {
                        _rotation = Quaternion.Euler(0, 0, 90);
                    }
                    print("The down middle" + _rotation);
                }
                _lastUp = currentUp;


            }
            else if (_matchWith == MATCH.Middle)
            {
                // midCount records which Middle case PoseGotClicked found. 1: both ends could take
                // the pose crosswise, so on the left it behaves like MATCH.Down. 2: it behaves
                // like MATCH.Up. 10: a double. Any other midCount (100) takes no branch, so the
                // rotation stays at identity and _lastUp is unchanged.
                if (midCount == 1)
                {
                    if (currentUp == currentDown && _leftSide != 4 && _leftSide != 7 && _leftSide != 15)
                    {
                        _rotation = Quaternion.Euler(0, 0, 0);
                    }
                    else
                    {
                        if (_leftSide >= 5 && _leftSide < 7)
                        {
                            _rotation = Quaternion.Euler(0, 0, 0);
                        }
                        else if (_leftSide >= 7)
                        {
                            _rotation = Quaternion.Euler(0, 0, -90);
                        }
                        else
                        {
                            _rotation = Quaternion.Euler(0, 0, 90);
                        }
                        print("The down middle" + _rotation);
                    }
                    _lastUp = currentUp;


                }
                else if (midCount == 2)
                {
                    if (currentUp == currentDown && _leftSide != 4 && _leftSide != 7 && _leftSide != 15)
                    {
                        _rotation = Quaternion.Euler(0, 0, 180);

                    }
                    else
                    {
                        if (_leftSide >= 5 && _leftSide < 7)
                        {
                            _rotation = Quaternion.Euler(0, 0, 180);
                        }
                        else if (_leftSide >= 7)
                        {
                            _rotation = Quaternion.Euler(0, 0, 90);
                        }
                        else
                        {
                            _rotation = Quaternion.Euler(0, 0, -90 * rotateMultiple);
                        }
                        print("The match Up middle");
                    }

                    _lastUp = currentDown;
                }
                else if (midCount == 10)
                {

                    if (currentUp == currentDown && _leftSide != 4 && _leftSide != 7 && _leftSide != 15)
                    {
                        _rotation = Quaternion.Euler(0, 0, 0);

                    }
                    else
                    {
                        if (_leftSide >= 5 && _leftSide < 7)
                        {
                            _rotation = Quaternion.Euler(0, 0, 0);
                        }
                        else if (_leftSide >= 7)
                        {
                            _rotation = Quaternion.Euler(0, 0, -90);
                        }
                        else
                        {
                            _rotation = Quaternion.Euler(0, 0, 90);
                        }
                        print("The down middle" + _rotation);
                    }
                    _lastUp = currentUp;
                }
            }
            else if (_matchWith == MATCH.Up)
            {
                // MATCH.Up means the left rank touches, so the right rank (currentDown) is left
                // open. The angles are the MATCH.Down angles turned by 180.
                if (currentUp == currentDown && _leftSide != 4 && _leftSide != 7 && _leftSide != 15)
                {
                    _rotation = Quaternion.Euler(0, 0, 180);


                }
                else
                {
                    if (_leftSide >= 5 && _leftSide < 7)
                    {
                        _rotation = Quaternion.Euler(0, 0, 180);
                    }
                    else if (_leftSide >= 7)
                    {
                        _rotation = Quaternion.Euler(0, 0, 90);
                    }
                    else
                    {
                        _rotation = Quaternion.Euler(0, 0, -90 * rotateMultiple);
                    }
                    print("The match Up middle");
                }
                _lastUp = currentDown;
            }


        }
        else if (tileNumber == 0)
        {
            // The opening pose sets both open ends. A double is placed upright, and any other pose
            // keeps the rotation already on the opening place.
            if (currentUp == currentDown)
            {
                _rotation = Quaternion.Euler(0, 0, 0);
            }
            else
            {
                _rotation = go.transform.localRotation;
            }
            print("The Position");
            _lastUp = currentUp;
            _lastDown = currentDown;

        }
        else if (tileNumber != 0 && tileNumber % 2 != 0)
        {
            // Right arm: the pose must match _lastDown. Here MATCH.Down leaves currentUp open and
            // MATCH.Up leaves currentDown open, mirroring the left arm.
            if (_lastDown != currentUp && _lastDown != currentDown)
            {
                return;
            }
            if (!PhotonNetwork.offlineMode)
            {
                Photonview.RPC("UpdateRightSide", PhotonTargets.AllBuffered);
                print("its on right side" + _rightSide);
            }
            else
            {
                _rightSide += 1;
            }

            // As on the left, the multiplier only matters in the final else branches, where the
            // count is below 5 and it stays 1, giving -90 or 90.
            if (_rightSide >= 5 && _rightSide < 7)
                rotateMultiple = 2;
            else
                rotateMultiple = 1;
            if (_matchWith == MATCH.Down)
            {
                if (currentUp == currentDown && _rightSide != 4 && _rightSide != 7 && _rightSide != 15)
                {
                    _rotation = Quaternion.Euler(0, 0, 180);

                }
                else
                {
                    if (_rightSide >= 5 && _rightSide < 7)
                    {
                        _rotation = Quaternion.Euler(0, 0, 180);
                    }
                    else if (_rightSide >= 7)
                    {
                        _rotation = Quaternion.Euler(0, 0, 90);
                    }
                    else
                    {
                        _rotation = Quaternion.Euler(0, 0, -90 * rotateMultiple);
                    }
                    print("The down middle");
                }
                _lastDown = currentUp;


            }
            else if (_matchWith == MATCH.Middle)
            {
                if (midCount == 1)
                {
                    if (currentUp == currentDown && _rightSide != 4 && _rightSide != 7 && _rightSide != 15)
                    {
                        _rotation = Quaternion.Euler(0, 0, 0);

                    }
                    else
                    {
                        if (_rightSide >= 5 && _rightSide < 7)
                        {
                            _rotation = Quaternion.Euler(0, 0, 0);
                        }
                        else if (_rightSide >= 7)
                        {
                            _rotation = Quaternion.Euler(0, 0, -90);
                        }
                        else
                        {
                            _rotation = Quaternion.Euler(0, 0, 90 * rotateMultiple);
                        }
                        print("The match Up middle");
                    }
                    _lastDown = currentDown;

                }
                else if (midCount == 2)
                {
                    if (currentUp == currentDown && _rightSide != 4 && _rightSide != 7 && _rightSide != 15)
                    {
                        _rotation = Quaternion.Euler(0, 0, 180);

                    }
                    else
                    {
                        if (_rightSide >= 5 && _rightSide < 7)
                        {
                            _rotation = Quaternion.Euler(0, 0, 180);
                        }
                        else if (_rightSide >= 7)
                        {
                            _rotation = Quaternion.Euler(0, 0, 90);
                        }
                        else
                        {
                            _rotation = Quaternion.Euler(0, 0, -90 * rotateMultiple);
                        }
                        print("The down middle");
                    }

                    _lastDown = currentUp;
                }
                else if (midCount == 10)
                {
                    if (currentUp == currentDown && _rightSide != 4 && _rightSide != 7 && _rightSide != 15)
                    {
                        _rotation = Quaternion.Euler(0, 0, 180);

                    }
                    else
                    {
                        if (_rightSide >= 5 && _rightSide < 7)
                        {
                            _rotation = Quaternion.Euler(0, 0, 180);
                        }
                        else if (_rightSide >= 7)
                        {
                            _rotation = Quaternion.Euler(0, 0, 90);
                        }
                        else
                        {
                            _rotation = Quaternion.Euler(0, 0, -90 * rotateMultiple);
                        }
                        print("The down middle");
                    }
                    _lastDown = currentUp;


                }


            }
            else if (_matchWith == MATCH.Up)
            {
                if (currentUp == currentDown && _rightSide != 4 && _rightSide != 7 && _rightSide != 15)
                {
                    _rotation = Quaternion.Euler(0, 0, 0);

                }
                else
                {
                    if (_rightSide >= 5 && _rightSide < 7)
                    {
                        _rotation = Quaternion.Euler(0, 0, 0);
                    }
                    else if (_rightSide >= 7)
                    {
                        _rotation = Quaternion.Euler(0, 0, -90);
                    }
                    else
                    {
                        _rotation = Quaternion.Euler(0, 0, 90 * rotateMultiple);
                    }
                    print("The match Up middle");
                }
                _lastDown = currentDown;
            }
        }

        // Sends the new ends before FilledPosition, so every client holds the updated ends before
        // the pose moves and before the turn is passed.
        if (!PhotonNetwork.offlineMode)
        {
            Photonview.RPC("UpdateUpAndDown", PhotonTargets.AllBuffered, _lastUp, _lastDown);
        }
        if (!PhotonNetwork.offlineMode)
        {
            Photonview.RPC("FilledPosition", PhotonTargets.AllBuffered, go.name, _currentPose.name, _rotation);
        }
        else
        {
            // Offline, the move only counts during the human turn. SingleMovePoses then hands the
            // turn to the computer.
            if(singleTurn == 1)
            {
                Photonview.RPC("UpdateUpAndDown", PhotonTargets.AllBuffered, _lastUp, _lastDown);
                SingleMovePoses(go.name, _currentPose.name, _rotation);
                print("Single Turn is Called");
            }
        }


        // Offline, winConditions has already scored the round inside SingleMovePoses.
        if (!PhotonNetwork.offlineMode && ((PlayerMe.transform.childCount == 0) || (Player2.transform.childCount == 0)))
        {

            print("Game Over");
            Photonview.RPC("displayScore", PhotonTargets.AllBuffered);
            Photonview.RPC("ClearTheGame", PhotonTargets.AllBuffered);

            return;
        }
        else
        {
            // The move is done, so board places and own poses stop taking clicks before the turn
            // passes.
            domimoPlaces.place.ColliderOff();
            for (int i = 0; i < playerA.Count; i++)
            {
                playerA[i].GetComponent<BoxCollider>().enabled = false;
                MakeItNormalPose(playerA[i]);
            }

            Indicate.Clear();
            PassTheTurn();
            // After PassTheTurn flips the value, 1 on the master (0 on the client) means this
            // player has just moved. That clears the inactivity state that MyTurnOn built up.
            if (PhotonNetwork.isMasterClient)
            {
                if (_turnValue == 1)
                {
                    inactive = false;
                    myMissedTurn = 0;
                    print("I clicked");
                }
            }
            else
            {
                if (_turnValue == 0)
                {
                    inactive = false;
                    myMissedTurn = 0;
                    print("I clicked");
                }
            }
        }

    }

    /// <summary>
    /// Starts the opponent countdown and makes the playerB poses that match either open end
    /// clickable and highlighted, while own poses are locked.
    /// </summary>
    void GetOpponentNextPose()
    {


        OpponentTurn();

        Indicate.Clear();
        for (int i = 0; i < playerA.Count; i++)
        {
            playerA[i].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerA[i]);
        }
        for (int j = 0; j < playerB.Count; j++)
        {
            if (((int)playerB[j].GetComponent<PoseRankScript>().LeftRank == _lastUp) || ((int)playerB[j].GetComponent<PoseRankScript>().LeftRank == _lastDown) || ((int)playerB[j].GetComponent<PoseRankScript>().RightRank == _lastUp) || ((int)playerB[j].GetComponent<PoseRankScript>().RightRank == _lastDown))
            {
                playerB[j].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(playerB[j]).onClick = PoseGotClicked;

                Indicate.Add(playerB[j]);
            }
        }
        IndicateThePoses();
    }
    /// <summary>
    /// Begins the local turn. It stops the opponent countdown and starts this player's own. It then
    /// broadcasts the current hand size through opponentNumber, so the other client can score a
    /// blocked round. Finally it enables only the poses that match an open end.
    /// </summary>
    void GetMyNextPose()
    {
        CancelInvoke("OpponentTurn");
        MyTurnOn();

        Indicate.Clear();
        myWin = playerA.Count;
        Photonview.RPC("opponentNumber", PhotonTargets.AllBuffered, myWin, myID);

        for (int i = 0; i < playerA.Count; i++)
        {
            playerA[i].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerA[i]);
        }
        for (int j = 0; j < playerA.Count; j++)
        {
            // A pose is playable when either rank equals either open end. With ends 3 and 5, a 5|1
            // pose qualifies and a 2|6 pose does not.
            if (((int)playerA[j].GetComponent<PoseRankScript>().LeftRank == _lastUp) || ((int)playerA[j].GetComponent<PoseRankScript>().LeftRank == _lastDown) || ((int)playerA[j].GetComponent<PoseRankScript>().RightRank == _lastUp) || ((int)playerA[j].GetComponent<PoseRankScript>().RightRank == _lastDown))
            {
                playerA[j].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(playerA[j]).onClick = PoseGotClicked;

                Indicate.Add(playerA[j]);
            }
        }
        IndicateThePoses();
    }

    /// <summary>
    /// With nothing playable, it shows the pass button and raises the shared pass count; two
    /// blocked turns in a row give 2 and end the round in SetMyPassing. Any playable pose resets
    /// the count to 0 on all clients. Otherwise it starts the highlight tween.
    /// </summary>
    void IndicateThePoses()
    {
        if (Indicate.Count == 0)
        {

            passBtn.SetActive(true);
            passBtn.GetComponent<BoxCollider>().enabled = true;
            passBtn.GetComponent<UISpriteAnimation>().enabled = true;
            passingNumber++;
             Photonview.RPC("SetMyPassing", PhotonTargets.AllBuffered, (passingNumber));

            return;
        }
        else
        {
            Photonview.RPC("SetMyPassing", PhotonTargets.AllBuffered, (0));
        }
        // A ping-pong tween from white to yellow every 0.3 s. It reports each value to
        // OnColorUpdated, which tints every pose in Indicate at once.
        Hashtable colorTween = new Hashtable();
        colorTween.Add("from", Color.white);
        colorTween.Add("to", Color.yellow);
        colorTween.Add("time", 0.3f);
        colorTween.Add("looptype", "pingpong");
        colorTween.Add("onupdate", "OnColorUpdated");

        // Starts one tween per indicated pose, each on this component's gameObject.
        for (int i = 0; i < Indicate.Count; i++)
        {
            iTween.ValueTo(gameObject, colorTween);
        }

    }

    void OnColorUpdated(Color color)
    {
        for (int i = 0; i < Indicate.Count; i++)
        {
            Indicate[i].GetComponent<SpriteRenderer>().color = color;
        }
    }
    /// <summary>
    /// Stores the clicked pose, spawns the placement marker (one prefab for doubles, one for other
    /// poses) and classifies how the pose meets the open ends. PlaceHereClicked later reads that
    /// result from _matchWith and midCount.
    /// </summary>
    public void PoseGotClicked(GameObject go)
    {
        _currentPose = go;
        GameObject placePrefab;
        int currentUp = (int)_currentPose.GetComponent<PoseRankScript>().LeftRank;
        int currentDown = (int)_currentPose.GetComponent<PoseRankScript>().RightRank;

        if (currentUp == currentDown)
        {
            placePrefab = Instantiate(placePrefab1, Vector3.zero, Quaternion.identity) as GameObject;
            placePrefab.transform.parent = placeHolder.transform;
            placePrefab.transform.localScale = new Vector3(50, 50, 55);
            if (UsedPosed.transform.childCount == 0)
            {
                placePrefab.transform.position = new Vector3(0, 0, 0);
            }
        }
        else
        {
            placePrefab = Instantiate(placePrefab2, Vector3.zero, Quaternion.identity) as GameObject;
            placePrefab.transform.parent = placeHolder.transform;
            placePrefab.transform.localScale = new Vector3(50, 50, 55);
            if (UsedPosed.transform.childCount == 0)
            {
                placePrefab.transform.position = new Vector3(0, 0, 0);
            }
        }

        print("_last up" + _lastUp + "down" + _lastDown + " Current up" + currentUp + "now down" + currentDown);

        // The cases are checked in order and the first match wins. With ends 3 (up) and 5 (down),
        // a 6|3 pose matches only _lastUp through its right rank, so it gets MATCH.Down. A 3|5
        // pose fits both ends crosswise and reaches the Middle case with midCount 2.
        if ((currentDown == _lastDown) && (currentDown == _lastUp))
        {
            print("place anywhere");
            _matchWith = MATCH.Down;
        }
        else if ((currentUp == _lastDown) && (currentUp == _lastUp))
        {
            print("place anywhere");
            _matchWith = MATCH.Up;
        }
        else if (currentUp == currentDown)
        {

            _matchWith = MATCH.Middle;
            midCount = 10;

        }

        else if ((currentUp == _lastDown) && (currentDown != _lastDown) && (currentUp != _lastUp) && (currentDown != _lastUp))
        {
            print("Place At Right");

            _matchWith = MATCH.Up;
        }
        else if ((currentUp != _lastDown) && (currentDown == _lastDown) && (currentUp != _lastUp) && (currentDown != _lastUp))
        {
            print("Place At Right");

            _matchWith = MATCH.Down;
        }
        else if ((currentUp != _lastDown) && (currentDown != _lastDown) && (currentUp != _lastUp) && (currentDown == _lastUp))
        {
            print("Place anywhere");

            _matchWith = MATCH.Down;
        }
        else if ((currentUp != _lastDown) && (currentDown != _lastDown) && (currentUp == _lastUp) && (currentDown != _lastUp))
        {

            print("Inverse it");
            _matchWith = MATCH.Up;
            print("Place anywhere");
        }
        else if (((currentUp == _lastDown) && (currentUp != _lastUp)) && ((currentDown == _lastUp) && (currentDown != _lastDown)))
        {
            print("Check Error");
            _matchWith = MATCH.Middle;
            midCount = 1;
        }
        else if (((currentUp == _lastUp) && (currentUp != _lastDown)) && ((currentDown == _lastDown) && (currentDown != _lastUp)))
        {
            print("Check Error 2");
            _matchWith = MATCH.Middle;
            midCount = 2;
        }
        else
        {
            print("invalid move");
            _matchWith = MATCH.Middle;
            midCount = 100;
        }




    }

    /// <summary>
    /// Deals seven fresh poses to each hand after a decided round. The master lays them out and
    /// sends each index to the other client, where playerA and playerB swap roles. It then starts
    /// the turn for everyone with the current _turnValue.
    /// </summary>
    void DistributeNextRound()
    {

        for (int i = 0; i < 7; i++)
        {
            playerA.Add(GetCard());

            playerB.Add(GetCard());
        }

        PhotonView view = GetComponent<PhotonView>();

        for (int i = 0; i < 7; i++)
        {
            playerB[i].transform.parent = opponentPoses.transform;

            playerA[i].transform.parent = PlayerMe.transform;

            ShowOpponentPoses(playerB[i]);
            if (PhotonNetwork.isMasterClient)
            {
                MasterPoses(playerA[i]);
                view.RPC("OpponentPosesRecieved", PhotonTargets.OthersBuffered, playerA[i].name);
                view.RPC("MyPosesRecieved", PhotonTargets.OthersBuffered, playerB[i].name);
            }
        }
        view.RPC("PassingTurn", PhotonTargets.AllBuffered);
        // If the master won the last round it may open with any pose. GameBreak then clears the
        // flags so this happens only once. The client's version of this check runs in Update.
        if (meWon && !oppoWon)
        {
            selectAll();
            view.RPC("GameBreak", PhotonTargets.AllBuffered);
        }

    }

    /// <summary>
    /// Marks on every client that a deal has arrived. Update's client-side opening check waits for
    /// this mark.
    /// </summary>
    [RPC]
    void distributeBool()
    {

        distributeNext = true;
    }

  /// <summary>
  /// Makes every pose in the local hand clickable. This is used when the previous round's winner
  /// opens without having to match a double.
  /// </summary>
  public void selectAll()
    {
        for (int i = 0; i < PlayerMe.transform.childCount; i++)
        {
            Indicate.Add(PlayerMe.transform.GetChild(i).gameObject);
        }

        for (int j = 0; j < Indicate.Count; j++)
        {
            Indicate[j].GetComponent<BoxCollider>().enabled = true;
            UIEventListener.Get(Indicate[j]).onClick = PoseGotClicked;
        }
    }
    /// <summary>
    /// Deals the opening round, where the player holding the highest double opens with it. Example:
    /// the master holds 4|4 at index 2 and the other hand holds 6|6 at index 5, giving
    /// highestDouble 6, _turn 1 and placement 5. That double's ranks become both open ends.
    /// </summary>
    public void DistributeTwo()
    {
        int highestDouble = -1;
        int _turn = -1;
        int placement = -1;
        for (int i = 0; i < 7; i++)
        {
            playerA.Add(GetCard());

            playerB.Add(GetCard());
        }
        for (int i = 0; i < 7; i++)
        {
            // The comparison is strict, so an equal double found later does not replace the
            // earlier one.
            if (((int)playerA[i].GetComponent<PoseRankScript>().LeftRank == (int)playerA[i].GetComponent<PoseRankScript>().RightRank) && (highestDouble < (int)playerA[i].GetComponent<PoseRankScript>().LeftRank))
            {
                highestDouble = (int)playerA[i].GetComponent<PoseRankScript>().LeftRank;
                _turn = 0;
                placement = i;
                _lastUp = (int)playerA[i].GetComponent<PoseRankScript>().LeftRank;
                _lastDown = (int)playerA[i].GetComponent<PoseRankScript>().RightRank;
            }
            if (((int)playerB[i].GetComponent<PoseRankScript>().LeftRank == (int)playerB[i].GetComponent<PoseRankScript>().RightRank) && (highestDouble < (int)playerB[i].GetComponent<PoseRankScript>().LeftRank))
            {
                highestDouble = (int)playerB[i].GetComponent<PoseRankScript>().LeftRank;
                _turn = 1;
                placement = i;
                _lastUp = (int)playerB[i].GetComponent<PoseRankScript>().LeftRank;
                _lastDown = (int)playerB[i].GetComponent<PoseRankScript>().RightRank;
            }
        }

        print("Placement" + placement);
        // With no double among the 14 poses, both hands are cleared and dealt again from
        // arrayList.
        if (highestDouble == -1)
        {
            playerA.Clear();
            playerB.Clear();
            DistributeTwo();
        }
        else
        {

            PhotonView view = GetComponent<PhotonView>();
            // Indexes go out in hand order, so the client's playerA[i] is the master's playerB[i].
            // This is why the single placement index identifies the double on both clients.
            for (int i = 0; i < 7; i++)
            {
                playerB[i].transform.parent = opponentPoses.transform;

                playerA[i].transform.parent = PlayerMe.transform;

                ShowOpponentPoses(playerB[i]);
                if (PhotonNetwork.isMasterClient)
                {
                    MasterPoses(playerA[i]);
                    view.RPC("OpponentPosesRecieved", PhotonTargets.OthersBuffered, playerA[i].name);
                    view.RPC("MyPosesRecieved", PhotonTargets.OthersBuffered, playerB[i].name);


                }
            }

            view.RPC("UpdateTurns", PhotonTargets.AllBuffered, _turn);
            view.RPC("PlayerTurns", PhotonTargets.AllBuffered, placement);
        }




    }

    /// <summary>
    /// Draws and removes a random pose from the undealt pool. The random value scaled by 45461 is
    /// reduced modulo the pool size, so the pool must not be empty, since a count of 0 makes the
    /// modulo throw.
    /// </summary>
    GameObject GetCard()
    {
        random = (int)(UnityEngine.Random.value * 45461) % arrayList.Count;

        GameObject go = arrayList[random];
        arrayList.RemoveAt(random);
        return go;
    }

    /// <summary>
    /// Lays out an opponent pose in the top row and saves its face sprite before showing the back.
    /// counter is read before MasterPoses increments it in the same loop pass, so the x positions
    /// run -160, -110, -60 and so on.
    /// </summary>
    void ShowOpponentPoses(GameObject pose)
    {
        pose.transform.parent = opponentPoses.transform;
        pose.transform.localScale = new Vector3(70, 70, 70);
        pose.transform.localPosition = new Vector2(-160 + counter * 50, 220);
        Debug.Log("√◊oppoCount" + oppoCount);
        oppoPosesSprite.Add(pose.GetComponent<SpriteRenderer>().sprite);
        if (Application.loadedLevelName == "Facebook1v1" && PlayerPrefs.GetInt("DominosColor") == 1)
        {
            pose.GetComponent<SpriteRenderer>().sprite = whitePose;
        }
        else
        {
            pose.GetComponent<SpriteRenderer>().sprite = blackPose;
        }
        oppoCount++;
    }

    /// <summary>
    /// Lays out a local pose in the bottom row at x = -180 + counter × 65 and then advances
    /// counter. The seventh pose (counter 6) lands at x 210.
    /// </summary>
    void MasterPoses(GameObject pose)
    {
        print("I am The master");
        pose.transform.parent = PlayerMe.transform;
        pose.transform.localScale = new Vector3(90, 90, 90);
        pose.transform.localPosition = new Vector2(-180 + counter * 65, -190);

        counter++;

    }

    /// <summary>
    /// Locks the board places and the local hand and clears any highlight tint. The next method
    /// does the same for the opponent's hand.
    /// </summary>
    public void shutMyPoses()
    {
        domimoPlaces.place.ColliderOff();
        for (int i = 0; i < playerA.Count; i++)
        {
            playerA[i].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerA[i]);
        }

    }

    public void shutOpponentPoses()
    {

        domimoPlaces.place.ColliderOff();
        for (int i = 0; i < playerB.Count; i++)
        {
            playerB[i].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerB[i]);
        }
    }

    /// <summary>
    /// Only the master leaving is handled here, by loading another scene. A client leaving is
    /// handled each frame in missedTurns.
    /// </summary>
    public void OnPhotonPlayerDisconnected(PhotonPlayer player)
    {
        if (!player.isMasterClient)
        {
            print("Client DC");

        }
        else if (player.isMasterClient)
        {
            print("MasterClient DC");
            Application.LoadLevel("\u0010settingScreen");


        }




    }
    /// <summary>
    /// Runs every frame from Update. It shows the drop popup when play has continued offline,
    /// disconnects this player after two inactive timeouts, and reacts when the other player has
    /// gone. It also refreshes the score labels.
    /// </summary>
    public void missedTurns()
    {
        if(singlePlayer && !PhotonNetwork.offlineMode)
        {
            dropedpopup.SetActive(true);
        }
        if(showendUI)
        {
            passBtn.SetActive(false);
        }
        if(myMissedTurn == 2 && inactive && !PhotonNetwork.offlineMode)
        {
            PhotonNetwork.Disconnect();
            missedturnpopup.SetActive(true);
        }


        if (Application.loadedLevelName == "Facebook1v1")
        {
            if(PhotonNetwork.otherPlayers.Count() == 0)
            {
                PhotonNetwork.Disconnect();
                otherPlayerDisconnected.SetActive(true);
            }
        }
        else
        {
            // Outside Facebook1v1, a master left alone switches to offline play against the
            // computer, starting on its own turn. callOnce keeps the switch from repeating on
            // later frames. A client left alone disconnects instead.
            if (PhotonNetwork.otherPlayers.Count() == 0)
            {
                if (master)
                {
                    if (!callOnce)
                    {
                        PhotonNetwork.Disconnect();
                        PhotonNetwork.offlineMode = true;
                        SingleMyTurn();
                        callOnce = true;
                        player2name.text = "Computer";
                        otherPlayerDisconnected.SetActive(true);
                    }
                }
                else
                {
                  
                    PhotonNetwork.Disconnect();
                    dropedpopup.SetActive(true);
                }
            }
        }

        changeRoman(player1Counter, myScore);
        changeRoman(player2Counter, oppoScore);

    }
    /// <summary>
    /// Writes a score of 0–6 as its digit. Any other value leaves the label unchanged.
    /// </summary>
    public void changeRoman(int score, UILabel showScore)
    {
        if (score == 0)
        {
            showScore.text = "0";
        }
        else if (score == 1)
        {
            showScore.text = "1";
        }
        else if (score == 2)
        {
            showScore.text = "2";
        }
        else if (score == 3)
        {
            showScore.text = "3";
        }
        else if (score == 4)
        {
            showScore.text = "4";
        }
        else if (score == 5)
        {
            showScore.text = "5";
        }
        else if (score == 6)
        {
            showScore.text = "6";
        }
    }

    /// <summary>
    /// Flips the turn between 0 and 1; any other value, including the initial -1, becomes 0. It
    /// hides the pass button, then broadcasts the new value before PassingTurn so each client sets
    /// up the turn with the updated owner.
    /// </summary>
    public void PassTheTurn()
    {
        if (_turnValue == 0)
        {
            _turnValue = 1;
            print("Turn Changed");
            
        }
        else
        {
            _turnValue = 0;
            print("Turn Changed");
        }


        if (passBtn.activeSelf)
        {
            passBtn.GetComponent<UISpriteAnimation>().enabled = false;
            passBtn.GetComponent<BoxCollider>().enabled = false;
            passBtn.SetActive(false);
        }
        Indicate.Clear();
        Photonview.RPC("UpdateTurns", PhotonTargets.AllBuffered, _turnValue);
        Photonview.RPC("PassingTurn", PhotonTargets.AllBuffered);
    }
    /// <summary>
    /// Stores the other player's hand size. Calls carrying this client's own id are ignored.
    /// </summary>
    [RPC]
    void opponentNumber(int no, int id)
    {
        Debug.Log("I got a call" + id);
        if (myID != id)
        {
            opponentWin = no;
        }

    }
    /// <summary>
    /// Receives the shared pass count. When it reaches 2 and this client has nothing playable, each
    /// client scores the blocked round. The smaller hand wins: with myWin 2 and opponentWin 4 this
    /// client counts a win. Equal sizes count as a draw and clear the winner flags.
    /// </summary>
    [RPC]
    void SetMyPassing(int pass)
    {
        print("Hello" + passingNumber);
        passingNumber = pass;
        if (passingNumber == 2 && Indicate.Count == 0)
        {
            Debug.Log("Round Complete");
            if (myWin < opponentWin)
            {
                Debug.Log("I win");
                player1Counter++;
                roundCounter1++;
                Debug.Log("I win" + player1Counter);
                myWinText.text = player1Counter.ToString();
                OppoWinText.text = player2Counter.ToString();
                // meWon and oppoWon always refer to the master and the other client, so a winning
                // non-master sets oppoWon.
                if (PhotonNetwork.isMasterClient)
                {
                    meWon = true;
                    oppoWon = false;
                }
                else
                {
                    oppoWon = true;
                    meWon = false;
                }

            }
            else if (myWin == opponentWin)
            {
                Debug.Log("Draw");
                myWinText.text = player1Counter.ToString();
                OppoWinText.text = player2Counter.ToString();
                Photonview.RPC("GameBreak", PhotonTargets.AllBuffered);
            }
            else
            {
                player2Counter++;
                roundCounter2++;
                Debug.Log("Oppponent WIn" + player2Counter);
                myWinText.text = player1Counter.ToString();
                OppoWinText.text = player2Counter.ToString();
                if (PhotonNetwork.isMasterClient)
                {
                    meWon = false;
                    oppoWon = true;
                }
                else
                {
                    oppoWon = false;
                    meWon = true;
                }
            }
            Photonview.RPC("ClearTheGame", PhotonTargets.AllBuffered);

        }
    }

    /// <summary>
    /// Only raises a flag. The actual teardown runs in Update through clearScene.
    /// </summary>
    [RPC]
    void ClearTheGame()
    {
        clear = true;

    }

    /// <summary>
    /// Ends the round. It shows the result UI, destroys the pose set and every hand and board pose,
    /// and resets the counters and places. It then schedules NewRound in 3 seconds unless a player
    /// has reached 6 round wins.
    /// </summary>
    public void clearScene()
    {
        EndGameUI();
        myWin = 7;
        opponentWin = 7;
        Destroy(allPoses);
        playerA.Clear();
        playerB.Clear();
        Indicate.Clear();
        arrayList.Clear();
        oppoPosesSprite.Clear();
        counter = 0;
        _leftSide = 0;
        _rightSide = 0;
        distributeNext = false;
        usedPoses.Clear();

        //Destroy Child

        foreach (Transform child in PlayerMe.transform)
        {
            GameObject.Destroy(child.gameObject);
        }

        foreach (Transform child in opponentPoses.transform)
        {
            GameObject.Destroy(child.gameObject);
        }

        foreach (Transform child in UsedPosed.transform)
        {
            GameObject.Destroy(child.gameObject);
        }

        // Board places are reset to "empty", clickable and hidden.
        foreach (Transform child in _places.transform)
        {
            child.tag = "empty";
            child.GetComponent<BoxCollider>().enabled = true;
            child.gameObject.SetActive(false);
        }

        passBtn.GetComponent<UISpriteAnimation>().enabled = false;
        passBtn.GetComponent<BoxCollider>().enabled = false;



        // Stops the pending timer callbacks, so no countdown from the finished round fires during
        // the next one.
        CancelInvoke();
        if ((player1Counter < 6) && (player2Counter < 6))
                Invoke("NewRound", 3f);

    }
    //******************************Local RPCs******************************************
    [RPC]
    void UpdateLeftSide()
    {
        _leftSide += 1;
    }

    [RPC]
    void UpdateRightSide()
    {
        _rightSide += 1;
    }

    [RPC]
    void UpdateTurns(int turn)
    {
        _turnValue = turn;
    }


    [RPC]
    void UpdateUpAndDown(int upVal, int downVal)
    {
        _lastUp = upVal;
        _lastDown = downVal;
    }

    [RPC]
    public void opponentValues(int up, int down)
    {
        oppoUp = up;
        oppoDown = down;
    }


    /// <summary>
    /// Child index of the played pose within opponentPoses. It is reset on each placement and used
    /// to pick the pose's sprite from oppoPosesSprite.
    /// </summary>
    int _poseCounterForOpponent = 0;
    [RPC]
    void FilledPosition(string tileNumber, string poseNumber, Quaternion _rotation)
    {
        var count = 0;
        _poseCounterForOpponent = 0;
        Transform Tile = _places.transform.FindChild(tileNumber);
        Tile.gameObject.tag = "filled";
        Tile.GetComponent<BoxCollider>().enabled = false;
        // Sends this client's last chosen ranks to the other client.
        Photonview.RPC("opponentValues", PhotonTargets.Others, myUP, myDown);

        if (PhotonNetwork.isMasterClient)
        {

            if (_turnValue == 0)
            {
                var newPos = PlayerMe.transform.FindChild(poseNumber);
                newPos.GetComponent<BoxCollider>().enabled = false;
                newPos.parent = UsedPosed.transform;
                newPos.localRotation = _rotation;
                iTween.MoveTo(newPos.gameObject,
                                              iTween.Hash("x", Tile.localPosition.x, "y", Tile.localPosition.y, "time", 0.5f, "islocal", true));
                iTween.ScaleTo(newPos.gameObject,
                                              iTween.Hash("x", Tile.localScale.x, "y", Tile.localScale.y, "time", 0.5f, "islocal", true));



            }
            else
            {
                var newPos = opponentPoses.transform.FindChild(poseNumber);

                // Walks opponentPoses in order to find the played pose's index. Example: the third
                // child uses oppoPosesSprite[2], and removing that entry keeps the later indexes
                // aligned once the pose is reparented.
                foreach (Transform child in opponentPoses.transform)
                {
                    if (child.name == newPos.name)
                    {
                        count = _poseCounterForOpponent;
                        Debug.Log("This is the value" + count);
                        newPos.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite[count];
                        oppoPosesSprite.RemoveAt(count);
                    }
                    _poseCounterForOpponent++;
                }


                newPos.GetComponent<BoxCollider>().enabled = false;
                newPos.parent = UsedPosed.transform;
                newPos.localRotation = _rotation;
                iTween.MoveTo(newPos.gameObject,
                                              iTween.Hash("x", Tile.localPosition.x, "y", Tile.localPosition.y, "time", 0.5f, "islocal", true));
                iTween.ScaleTo(newPos.gameObject,
                                              iTween.Hash("x", Tile.localScale.x, "y", Tile.localScale.y, "time", 0.5f, "islocal", true));
            }
        }
        else
        {

            if (_turnValue == 0)
            {

                try
                {
                    Transform newPos = opponentPoses.transform.FindChild(poseNumber);

                    foreach (Transform child in opponentPoses.transform)
                    {
                        if (child.name == newPos.name)
                        {
                            count = _poseCounterForOpponent;
                            Debug.Log("This is the value" + count);
                            newPos.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite[count];
                            oppoPosesSprite.RemoveAt(count);
                        }
                        _poseCounterForOpponent++;
                    }


                    newPos.GetComponent<BoxCollider>().enabled = false;
                    newPos.parent = UsedPosed.transform;
                    newPos.localRotation = _rotation;
                    iTween.MoveTo(newPos.gameObject,
                                                  iTween.Hash("x", Tile.localPosition.x, "y", Tile.localPosition.y, "time", 0.5f, "islocal", true));
                    iTween.ScaleTo(newPos.gameObject,
                                                  iTween.Hash("x", Tile.localScale.x, "y", Tile.localScale.y, "time", 0.5f, "islocal", true));
                }
                catch (Exception)
                {
                    Transform newPos = allPoses.transform.FindChild(poseNumber);
                    newPos.GetComponent<BoxCollider>().enabled = false;
                    newPos.parent = UsedPosed.transform;
                    newPos.localRotation = _rotation;
                    iTween.MoveTo(newPos.gameObject,
                                                  iTween.Hash("x", Tile.localPosition.x, "y", Tile.localPosition.y, "time", 0.5f, "islocal", true));
                    iTween.ScaleTo(newPos.gameObject,
                                                  iTween.Hash("x", Tile.localScale.x, "y", Tile.localScale.y, "time", 0.5f, "islocal", true));
                }
            }
            else
            {
                var newPos = PlayerMe.transform.FindChild(poseNumber);
                newPos.GetComponent<BoxCollider>().enabled = false;
                newPos.parent = UsedPosed.transform;
                newPos.localRotation = _rotation;
                iTween.MoveTo(newPos.gameObject,
                                              iTween.Hash("x", Tile.localPosition.x, "y", Tile.localPosition.y, "time", 0.5f, "islocal", true));
                iTween.ScaleTo(newPos.gameObject,
                                              iTween.Hash("x", Tile.localScale.x, "y", Tile.localScale.y, "time", 0.5f, "islocal", true));
            }



        }

    }

    /// <summary>
    /// Starts a turn on every client. It resets both timers and lights, then either runs the
    /// opponent countdown with the local hand locked, or rebuilds playerA from the poses still in
    /// hand and opens the local turn.
    /// </summary>
    [RPC]
    void PassingTurn()
    {
        _myTimer.value = 0;
        _opponentTimer.value = 0;
        MeOnline.spriteName = "Green light_off";
        OppoOnline.spriteName = "Green light_off";
        Indicate.Clear();
        if (PhotonNetwork.isMasterClient)
        {
            if (_turnValue == 1)  //Opponent's Turn
            {
                OppoOnline.spriteName = "Green light_on";
                CancelInvoke("MyTurnOn");
                OpponentTurn();
                shutMyPoses();
            }
            else
            {
                MeOnline.spriteName = "Green light_on";
                playerA.Clear();
                for (int i = 0; i < PlayerMe.transform.childCount; i++)
                {
                    playerA.Add(PlayerMe.transform.GetChild(i).gameObject);
                }
                GetMyNextPose();
                shutOpponentPoses();
            }
        }
        else
        {
            if (_turnValue == 0)
            {
                OppoOnline.spriteName = "Green light_on";
                CancelInvoke("MyTurnOn");
                OpponentTurn();
                shutMyPoses();
            }
            else
            {
                MeOnline.spriteName = "Green light_on";
                Debug.Log("WIll u play My slave?");
                playerA.Clear();
                for (int i = 0; i < PlayerMe.transform.childCount; i++)
                {
                    playerA.Add(PlayerMe.transform.GetChild(i).gameObject);
                }
                GetMyNextPose();
                shutOpponentPoses();
            }
        }
    }

    /// <summary>
    /// Starts the opening turn. The player holding the opening double may play only that pose, at
    /// index placement in their playerA. The other player just sees the opponent countdown.
    /// </summary>
    [RPC]
    void PlayerTurns(int placement)
    {
        if (!PhotonNetwork.isMasterClient)
        {
            if (_turnValue == 1)
            {
                Indicate.Clear();
                MeOnline.spriteName = "Green light_on";

                print("My Trun");
                MyTurnOn();
                playerA[placement].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(playerA[placement]).onClick = PoseGotClicked;
                if (Indicate.Count == 0)
                {
                    Indicate.Add(playerA[placement]);
                }

                IndicateThePoses();



                shutOpponentPoses();
            }
            else
            {
                OpponentTurn();
                OppoOnline.spriteName = "Green light_on";
                Debug.Log("Opponent Turn");
                shutMyPoses();
            }
        }
        else
        {
            if (_turnValue == 0)
            {
                Indicate.Clear();
                MeOnline.spriteName = "Green light_on";
                print("My Trun");
                MyTurnOn();

                playerA[placement].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(playerA[placement]).onClick = PoseGotClicked;
                if (Indicate.Count == 0)
                {
                    Indicate.Add(playerA[placement]);
                }
                IndicateThePoses();

                shutOpponentPoses();
            }
            else
            {
                OpponentTurn();
                OppoOnline.spriteName = "Green light_on";
                Debug.Log("Opponent Turn");
                shutMyPoses();
            }
        }


    }

    /// <summary>
    /// Runs on the client for each of the master's own poses, which are the client's opponent
    /// poses. It resolves the pose by index in arrayList, lays it face down, saves its face sprite
    /// and announces that a deal has arrived.
    /// </summary>
    [RPC]
    void OpponentPosesRecieved(string name)
    {

        int index = int.Parse(name);
        arrayList[index].transform.parent = opponentPoses.transform;
        var pose = arrayList[index].gameObject;
        playerB.Add(arrayList[index]);
        pose.transform.localScale = new Vector3(70, 70, 70);
        // counter is only advanced by MyPosesRecieved, which the master sends right after this
        // RPC, so the two rows advance together.
        pose.transform.localPosition = new Vector2(-150 + counter * 50, 220);

        oppoPosesSprite.Add(pose.GetComponent<SpriteRenderer>().sprite);
        if (Application.loadedLevelName == "Facebook1v1" && PlayerPrefs.GetInt("DominosColor") == 1)
        {
            pose.GetComponent<SpriteRenderer>().sprite = whitePose;
        }
        else
        {
            pose.GetComponent<SpriteRenderer>().sprite = blackPose;
        }
        oppoCount++;
        Photonview.RPC("distributeBool", PhotonTargets.AllBuffered);

    }

    /// <summary>
    /// Runs on the client for each pose the master dealt to it. It moves that pose into the local
    /// hand and lays it out like MasterPoses does.
    /// </summary>
    [RPC]
    void MyPosesRecieved(string name)
    {
        int index = int.Parse(name);
        arrayList[index].transform.parent = PlayerMe.transform;
        playerA.Add(arrayList[index]);
        arrayList[index].transform.localScale = new Vector3(90, 90, 90);
        arrayList[index].transform.localPosition = new Vector2(-180 + counter * 65, -190);
        counter++;
    }
    /// <summary>
    /// Scores a round that ended with an empty hand. Fewer poses wins, equal counts are a draw that
    /// clears the winner flags, and the flags use the master-relative meaning.
    /// </summary>
    [RPC]
    void displayScore()
    {
        Debug.Log("gameComplete");
        // The round is over, so both hands are counted as they are now.
        myWin = PlayerMe.transform.childCount;
        opponentWin = Player2.transform.childCount;
        if (myWin < opponentWin)
        {
            player1Counter++;
            roundCounter1++;
            myWinText.text = player1Counter.ToString();
            OppoWinText.text = player2Counter.ToString();
            Debug.Log("I win" + player1Counter);
            if (PhotonNetwork.isMasterClient)
            {
                meWon = true;
                oppoWon = false;
            }
            else
            {
                oppoWon = true;
                meWon = false;
            }

        }
        else if (myWin == opponentWin)
        {
            Debug.Log("Draw");
            myWinText.text = player1Counter.ToString();
            OppoWinText.text = player2Counter.ToString();
            Photonview.RPC("GameBreak", PhotonTargets.AllBuffered);
        }
        else
        {
            player2Counter++;
            roundCounter2++;
            myWinText.text = player1Counter.ToString();
            OppoWinText.text = player2Counter.ToString();
            Debug.Log("Oppponent WIn" + player2Counter);
            if (PhotonNetwork.isMasterClient)
            {
                meWon = false;
                oppoWon = true;
            }
            else
            {
                oppoWon = false;
                meWon = true;
            }
        }

    }
    /// <summary>
    /// Clears both winner flags. This ends any "open with any pose" state.
    /// </summary>
    [RPC]
    void GameBreak()
    {
        meWon = false;
        oppoWon = false;
    }
    // Update is called once per frame
    void Update()
    {
        // On the client, when the client won the last round, the board is empty, the new deal has
        // arrived and it is the client's turn, the client may open with any pose. Clearing the
        // flags makes this happen once.
        if (!PhotonNetwork.isMasterClient)
        {
            if (oppoWon && !meWon && UsedPosed.transform.childCount == 0 && distributeNext && newRound && _turnValue == 1)
            {
                distributeNext = false;
                newRound = false;
                selectAll();
                Photonview.RPC("GameBreak", PhotonTargets.AllBuffered);
            }
                      
        }
       
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        missedTurns();
        if (clear)
        {
            clear = false;
            clearScene();
        }

        // While offline, SinglePlayer runs every frame and drives both sides' turns.
        if (PhotonNetwork.offlineMode)
        {
            SinglePlayer();
            singlePlayer = true;
        }
    }

    //*****************************************************************************
    //  Single Player Code//
    //*****************************************************************************
    public void SinglePlayer()
    {

        if (getoppotime)
        {
            CancelInvoke("OpponentTurn");
            CancelInvoke("MyTurnOn");
            getmytime = false;
            _opponentTimer.value += (float)1 / 1000;
           
            hideSinglePass();
            SingleOppoPoses();
            
            if (_opponentTimer.value == 1)
            {
                
                Indicate.Clear();
                opponentpassing += 1;
                SingleMyTurn();
                getUsedPoses();
                resetUsedPoses();
                print("My Turn");
                getoppotime = false;
            }
        }
        else if (getmytime)
        {
            CancelInvoke("OpponentTurn");
            CancelInvoke("MyTurnOn");
            getoppotime = false;
            _myTimer.value += (float)1 / 1000;
            
            if (_myTimer.value == 1)
            {
             
                Indicate.Clear();
                mypassing += 1;
                SingleOpponentTurn();
                getUsedPoses();
                resetUsedPoses();
                print("Oppo Turn");
                getmytime = false;
            }
            if (Indicate.Count == 0)
            {
                showSinglePass();
            }
            else
            {
                hideSinglePass();
            }
        }

    }

    /// <summary>
    /// Hands the offline game to the computer. It refreshes both hands from their parents, starts
    /// the computer timer, locks the human's poses, checks for a finished round and clears the
    /// board tints.
    /// </summary>
    public void SingleOpponentTurn()
    {
        playerA.Clear();
        for (int i = 0; i < PlayerMe.transform.childCount; i++)
        {
            playerA.Add(PlayerMe.transform.GetChild(i).gameObject);
        }
        playerB.Clear();
        for (int i = 0; i < Player2.transform.childCount; i++)
        {
            playerB.Add(Player2.transform.GetChild(i).gameObject);
        }
        singleTurn = 2;
        _myTimer.value = 0;
        getoppotime = true;
        shutMyPoses();
        winConditions();
        usedPoses.Clear();
        if(usedPoses.Count == 0)
        {
            getUsedPoses();
            resetUsedPoses();
        }
        

        MeOnline.spriteName = "Green light_off";
        OppoOnline.spriteName = "Green light_on";
    }

    /// <summary>
    /// Hands the offline game to the human. It refreshes both hands, starts the human timer,
    /// enables the playable poses and checks for a finished round. Clearing selected lets the
    /// computer choose again on its next turn.
    /// </summary>
    public void SingleMyTurn()
    {
        playerA.Clear();
        for (int i = 0; i < PlayerMe.transform.childCount; i++)
        {
            playerA.Add(PlayerMe.transform.GetChild(i).gameObject);
        }
        playerB.Clear();
        for (int i = 0; i < Player2.transform.childCount; i++)
        {
            playerB.Add(Player2.transform.GetChild(i).gameObject);
        }
        singleTurn = 1;
        domimoPlaces.place.closeSpace();
        _opponentTimer.value = 0;
        getmytime = true;
        SingleMyPoses();
        winConditions();
        selected = false;
        usedPoses.Clear();
        if (usedPoses.Count == 0)
        {
            getUsedPoses();
            resetUsedPoses();
        }
        MeOnline.spriteName = "Green light_on";
        OppoOnline.spriteName = "Green light_off";
    }

    /// <summary>
    /// Offline version of GetMyNextPose. It enables every pose in hand, but only poses matching an
    /// open end get the click handler and the highlight.
    /// </summary>
    public void SingleMyPoses()
    {
        selected = false;
        myWin = playerA.Count;
        opponentNumber(myWin, myID);
        for (int i = 0; i < playerA.Count; i++)
        {
            playerA[i].GetComponent<BoxCollider>().enabled = true;
        }
        for (int j = 0; j < playerA.Count; j++)
        {
            if (((int)playerA[j].GetComponent<PoseRankScript>().LeftRank == _lastUp) || ((int)playerA[j].GetComponent<PoseRankScript>().LeftRank == _lastDown) || ((int)playerA[j].GetComponent<PoseRankScript>().RightRank == _lastUp) || ((int)playerA[j].GetComponent<PoseRankScript>().RightRank == _lastDown))
            {
                playerA[j].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(playerA[j]).onClick = PoseGotClicked;
                Indicate.Add(playerA[j]);
            }
        }
        IndicateThePoses();
    }

    /// <summary>
    /// The computer's move, checked every frame during its turn. Once opponentTimer's fill passes
    /// 0.3 it calls FillSpaceSingle. Past 0.6 it picks a pose that matches an open end, positions
    /// and rotates it, and commits it through FillOpponentPoses.
    /// </summary>
    public void SingleOppoPoses()
    {
        if (opponentTimer.fillAmount >= 0.3f)
        {
            domimoPlaces.place.FillSpaceSingle(fillspace);
        }

        if (opponentTimer.fillAmount >= 0.6f)
        {
            for (int i = 0; i < playerA.Count; i++)
            {
                playerA[i].GetComponent<BoxCollider>().enabled = false;
                MakeItNormalPose(playerA[i]);
            }
            for (int j = 0; j < playerB.Count; j++)
            {
                if (((int)playerB[j].GetComponent<PoseRankScript>().LeftRank == _lastUp) || ((int)playerB[j].GetComponent<PoseRankScript>().LeftRank == _lastDown) || ((int)playerB[j].GetComponent<PoseRankScript>().RightRank == _lastUp) || ((int)playerB[j].GetComponent<PoseRankScript>().RightRank == _lastDown))
                {
                    // The selected flag means only the first matching pose found is added as a
                    // candidate. If no pose matches, nothing is played and the turn ends on the
                    // timer.
                    if (selected == false)
                    {
                        Indicate.Add(playerB[j]);
                        selected = true;
                    }
                }
            }
            if ((selected == true) && (Indicate.Count != 0))
            {
                selectPose = UnityEngine.Random.Range(0, Indicate.Count);
                print("SelectPose: " + selectPose);
                opponentCurrentPos = Indicate[selectPose];
                MakeItNormalPose(opponentCurrentPos);
                currentUp = (int)Indicate[selectPose].GetComponent<PoseRankScript>().LeftRank;
                currentDown = (int)Indicate[selectPose].GetComponent<PoseRankScript>().RightRank;
                MoveOpponentPoses();
                FillOpponentPoses(oppoTile.name, opponentCurrentPos.name, Indicate[selectPose].transform.rotation);
            }
        }
    }

    /// <summary>
    /// Offline commit of the human's move, used on the master only. It marks the place filled,
    /// moves the pose onto it, resets the human pass count and hands the turn to the computer.
    /// </summary>
    public void SingleMovePoses(string tileNumber, string poseNumber, Quaternion _rotation)
    {
        var count = 0;
        _poseCounterForOpponent = 0;
        Transform Tile = _places.transform.FindChild(tileNumber);
        Tile.gameObject.tag = "filled";
        Tile.GetComponent<BoxCollider>().enabled = false;
        int currentUp = (int)_currentPose.GetComponent<PoseRankScript>().LeftRank;
        int currentDown = (int)_currentPose.GetComponent<PoseRankScript>().RightRank;

        if (PhotonNetwork.isMasterClient)
        {
            Transform newPos = PlayerMe.transform.FindChild(poseNumber);
            newPos.GetComponent<BoxCollider>().enabled = false;
            newPos.parent = UsedPosed.transform;
            newPos.localRotation = _rotation;
            iTween.MoveTo(newPos.gameObject, iTween.Hash("x", Tile.localPosition.x, "y", Tile.localPosition.y, "time", 0.5f, "islocal", true));
            iTween.ScaleTo(newPos.gameObject, iTween.Hash("x", Tile.localScale.x, "y", Tile.localScale.y, "time", 0.5f, "islocal", true));
            MakeItNormalPose(newPos.gameObject);
            mypassing = 0;
            SingleOpponentTurn();
        }
    }

    /// <summary>
    /// Finds the open place on each arm: the last active even-numbered place for the left and the
    /// last odd-numbered one for the right. It then chooses a side in this order: left rank to
    /// _lastUp, right rank to _lastUp, left rank to _lastDown, right rank to _lastDown. The pose is
    /// put on that place at scale 50.
    /// </summary>
    public void MoveOpponentPoses()
    {
        foreach (GameObject place in domimoPlaces.place.arrayList)
        {
            if (place.activeSelf)
            {                
                if (int.Parse(place.name) % 2 == 0)
                {
                    activeLeft = place;
                }
                else if (int.Parse(place.name) % 2 == 1)
                {
                    activeRight = place;
                }
            }
        }



        if (currentUp == _lastUp)
        {
            _matchWith = MATCH.Up;
            Indicate[selectPose].transform.position = activeLeft.transform.position;
            Indicate[selectPose].transform.localScale = new Vector3(50, 50, 50);
            side = "left";
            oppoTile = activeLeft.transform;
            RotatePoses();

        }
        else if (currentDown == _lastUp)
        {
            _matchWith = MATCH.Down;
            Indicate[selectPose].transform.position = activeLeft.transform.position;
            Indicate[selectPose].transform.localScale = new Vector3(50, 50, 50);
            side = "left";
            oppoTile = activeLeft.transform;
            RotatePoses();
        }
        else if (currentUp == _lastDown)
        {
            _matchWith = MATCH.Up;
            Indicate[selectPose].transform.position = activeRight.transform.position;
            Indicate[selectPose].transform.localScale = new Vector3(50, 50, 50);
            side = "right";
            oppoTile = activeRight.transform;
            RotatePoses();
        }
        else if (currentDown == _lastDown)
        {
            _matchWith = MATCH.Down;
            Indicate[selectPose].transform.position = activeRight.transform.position;
            Indicate[selectPose].transform.localScale = new Vector3(50, 50, 50);
            side = "right";
            oppoTile = activeRight.transform;
            RotatePoses();
        }
        else
        {
            opponentpassing += 1;
        }
    }

    /// <summary>
    /// Offline counterpart of the rotation rules in PlaceHereClicked, applied straight to the
    /// chosen pose. The arm counter only grows once the board has a pose. The multiplier is taken
    /// before that increment: a left count of 4 gives 1, then becomes 5, so the 5–6 branch applies.
    /// </summary>
    public void RotatePoses()
    {
        int rotateMultiple = 1;
        if (side == "left")
        {
            if (_leftSide >= 5 && _leftSide < 7)
                rotateMultiple = -2;
            else
                rotateMultiple = 1;

            if (UsedPosed.transform.childCount != 0)
            {
                _leftSide++;
            }

            if (_matchWith == MATCH.Down)
            {
                if (currentUp == currentDown && _leftSide != 4 && _leftSide != 7 && _leftSide != 15)
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                else
                {
                    if (_leftSide >= 5 && _leftSide < 7)
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 0);
                    }
                    else if (_leftSide >= 7)
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, -90);
                    }
                    else
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 90);
                    }
                }
                _lastUp = currentUp;
            }
            else if (_matchWith == MATCH.Up)
            {
                if (currentUp == currentDown && _leftSide != 4 && _leftSide != 7 && _leftSide != 15)
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 180);
                }
                else
                {
                    if (_leftSide >= 5 && _leftSide < 7)
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 180);
                    }
                    else if (_leftSide >= 7)
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 90);
                    }
                    else
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, -90 * rotateMultiple);
                    }
                }
                _lastUp = currentDown;
            }
        }
        else if (side == "right")
        {
            if (_rightSide >= 5 && _rightSide < 7)
                rotateMultiple = 2;
            else
                rotateMultiple = 1;

            if (UsedPosed.transform.childCount != 0)
            {
                _rightSide++;
            }

            if (_matchWith == MATCH.Down)
            {
                if (currentUp == currentDown && _rightSide != 4 && _rightSide != 7 && _rightSide != 15)
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 180);
                }
                else
                {
                    if (_rightSide >= 5 && _rightSide < 7)
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 180);
                    }
                    else if (_rightSide >= 7)
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 90);
                    }
                    else
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, -90 * rotateMultiple);
                    }
                }
                _lastDown = currentUp;
            }
            else if (_matchWith == MATCH.Up)
            {
                if (currentUp == currentDown && _rightSide != 4 && _rightSide != 7 && _rightSide != 15)
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                else
                {
                    if (_rightSide >= 5 && _rightSide < 7)
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 0);
                    }
                    else if (_rightSide >= 7)
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, -90);
                    }
                    else
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 90 * rotateMultiple);
                    }
                }
                _lastDown = currentDown;
            }
        }
    }

    /// <summary>
    /// Commits the computer's pose. It resets the computer pass count, marks the chosen place
    /// filled, restores the pose's face sprite by its child index and moves it onto the board. It
    /// then clears the candidates and hands the turn to the human.
    /// </summary>
    public void FillOpponentPoses(string tileNumber, string poseNumber, Quaternion _rotation)
    {
        opponentpassing = 0;
        opponentused = true;
        int count = 0;
        _poseCounterForOpponent = 0;
        if (side == "left")
        {
            oppoTile = activeLeft.transform;
        }
        else if (side == "right")
        {
            oppoTile = activeRight.transform;
        }
        oppoTile.gameObject.tag = "filled";
        oppoTile.GetComponent<BoxCollider>().enabled = false;
        Transform newPos = Indicate[selectPose].transform;

        foreach (Transform child in opponentPoses.transform)
        {
            if (child.name == newPos.name)
            {
                count = _poseCounterForOpponent;
                Debug.Log("This is the value" + count);
                newPos.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite[count];
                oppoPosesSprite.RemoveAt(count);
            }
            _poseCounterForOpponent++;
        }
        newPos.parent = UsedPosed.transform;
        Indicate.Clear();
        getoppotime = false;
        MakeItNormalPose(newPos.gameObject);

        SingleMyTurn();
    }

    /// <summary>
    /// Offline round-end check, run at each turn change. The round ends on an empty hand or once
    /// both sides have passed at least three times. Scoring and teardown are called directly rather
    /// than by RPC.
    /// </summary>
    public void winConditions()
    {
        if ((PlayerMe.transform.childCount == 0) || (Player2.transform.childCount == 0))
        {
            print("Game Over");
            displayScore();
            ClearTheGame();
        }
        else if (opponentpassing > 2 && mypassing > 2)
        {
            print("Game Over");
            displayScore();
            ClearTheGame();
        }
    }



    /// <summary>
    /// The pass button only appears while over is false.
    /// </summary>
    public void showSinglePass()
    {
        if (over == false)
        {
            passBtn.SetActive(true);
            passBtn.GetComponent<BoxCollider>().enabled = true;
            passBtn.GetComponent<UISpriteAnimation>().enabled = true;
        }
    }

    public void hideSinglePass()
    {
        passBtn.SetActive(false);
        passBtn.GetComponent<BoxCollider>().enabled = false;
        passBtn.GetComponent<UISpriteAnimation>().enabled = false;
    }

    /// <summary>
    /// Pass button handler. Only offline play handles it here: it counts a human pass and hands the
    /// turn to the computer.
    /// </summary>
    public void OnPassDown()
    {
        if (PhotonNetwork.offlineMode)
        {
            mypassing += 1;
            hideSinglePass();
            getmytime = false;
            SingleOpponentTurn();
        }
    }

    public void resetOver()
    {
        over = false;
    }

    /// <summary>
    /// Collects the board poses so resetUsedPoses can clear any highlight tint left on them.
    /// </summary>
    public void getUsedPoses()
    {		
        for (int i = 0; i < UsedPosed.transform.childCount; i++)
        {
            usedPoses.Add(UsedPosed.transform.GetChild(i).gameObject);
        }
    }

    public void resetUsedPoses()
    {
        if (usedPoses.Count != 0)
        {
            foreach (GameObject pose in usedPoses)
            {
                pose.GetComponent<SpriteRenderer>().color = Color.white;
            }
        }
    }

    

    /// <summary>
    /// Chooses the end-of-round panel. While neither player has 6 wins, it shows the round winner
    /// or a draw, and a draw makes the next round open by the highest double. At 6 wins only the
    /// master acts: it shows its own result and, online, sends the opposite panel to the other
    /// client.
    /// </summary>
    public void EndGameUI()
    {
        showendUI = true;
        if(roundCounter1 > roundCounter2 && player1Counter != 6 && player2Counter != 6)
        {
            RoundCompletePanel.SetActive(true);
            gamedrawPanel.SetActive(false);
            roundwinnerName.text = PhotonNetwork.player.name;
        }
        else if(roundCounter1 < roundCounter2 && player1Counter != 6 && player2Counter != 6)
        {
            RoundCompletePanel.SetActive(true);
            gamedrawPanel.SetActive(false);
            if (!PhotonNetwork.offlineMode)
            {
                roundwinnerName.text = PhotonNetwork.otherPlayers[0].name;
            }
            else
            {
                roundwinnerName.text = "Computer";
            }
        }
        else if(roundCounter1 == roundCounter2 && player1Counter != 6 && player2Counter != 6)
        {
            gamedrawPanel.SetActive(true);
            RoundCompletePanel.SetActive(false);
            player1.text = PhotonNetwork.player.name;
            draw = true;
            if (!PhotonNetwork.offlineMode)
            {
                player2.text = PhotonNetwork.otherPlayers[0].name;
            }
            else
            {
                player2.text = "Computer";
            }
        }
        else if(player1Counter == 6 && player2Counter < 6)
        {
            if(PhotonNetwork.player.isMasterClient && !PhotonNetwork.offlineMode)
            {              
                SetWon();
                Photonview.RPC("SetLost", PhotonTargets.OthersBuffered);
            }
            else if(PhotonNetwork.player.isMasterClient && PhotonNetwork.offlineMode)
            {
                SetWon();
            }
        }
        else if(player2Counter == 6 && player1Counter < 6)
        {
            if (PhotonNetwork.player.isMasterClient && !PhotonNetwork.offlineMode)
            {
                SetLost();
                Photonview.RPC("SetWon", PhotonTargets.OthersBuffered);
            }
            else if (PhotonNetwork.player.isMasterClient && PhotonNetwork.offlineMode)
            {
                SetLost();
            }
        }
    }

    /// <summary>
    /// Shows the match-won panel. The opponent's name is "Computer" when offline.
    /// </summary>
    [RPC]
    void SetWon()
    {
        gamesetwonPanel.SetActive(true);
        gamesetlostPanel.SetActive(false);
        wonPlayer1.text = PhotonNetwork.player.name;
        wonPlayer2.text = PhotonNetwork.offlineMode ? "Computer" : PhotonNetwork.otherPlayers[0].name;
    }

    [RPC]
    void SetLost()
    {
        gamesetlostPanel.SetActive(true);
        gamesetwonPanel.SetActive(false);
        lostPlayer1.text = PhotonNetwork.player.name;
        lostPlayer2.text = PhotonNetwork.offlineMode ? "Computer" : PhotonNetwork.otherPlayers[0].name;
        lostPlayer1score.text = player1Counter.ToString();
        lostPlayer2score.text = player2Counter.ToString();
    }

}
