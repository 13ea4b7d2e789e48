/*
 * Runs a two-player dominoes match over Photon, with a computer opponent as a fallback when the
 * other player leaves. Start and NewRound build the tile set from a prefab, and the master client
 * deals both hands. Buffered RPCs carrying tile names copy the deal to the other client. Turns
 * alternate through _turnValue and the PassingTurn RPC, which enables only the local tiles
 * matching one of the two open ends, _lastUp and _lastDown. A placement goes from PoseGotClicked,
 * which classifies how the tile matches, to PlaceHereClicked, which picks a rotation and updates
 * the ends, and then to RPCs that move the tile on every client. A round ends when a hand empties
 * or when both players pass in a row; the clear flag then makes Update call clearScene, which
 * schedules the next round until one player has six round wins.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;
using Boomlagoon.JSON;
using System.Linq;
using Facebook;
using UnityEngine.UI;

/// <summary>
/// One instance runs on each client, and each copy keeps its own state. Shared values such as the
/// open ends, the side counters and the turn are kept in step by RPCs sent through this object's
/// PhotonView.
/// </summary>
public class DistributePoses : Photon.MonoBehaviour
{


    /// <summary>
    /// Says which rank of the selected tile matched the board. Down means RightRank matched, so
    /// LeftRank becomes the new open end. Up means LeftRank matched, so RightRank becomes the new
    /// end. Middle covers doubles and tiles that span both ends, and midCount chooses between them.
    /// </summary>
    private enum MATCH { Down, Up, Middle }

	/// <summary>
	/// Whose move it is: 0 is the master client and 1 is the other client, as PassingTurn,
	/// PlayerTurns and FilledPosition read it. It stays at -1 until the first UpdateTurns arrives.
	/// PassTheTurn turns 0 into 1 and any other value into 0.
	/// </summary>
	public int _turnValue = -1;
	private int myturn = -1;
	/// <summary>
	/// Turn countdown bars. Online, MyTurnOn and OpponentTurn add about one thirtieth each second.
	/// Offline, SinglePlayer adds 0.001 each frame.
	/// </summary>
	public UIProgressBar _myTimer;
	public UIProgressBar _opponentTimer;
	/// <summary>
	/// Parent of the local hand. Its child count is the live hand size that the round-end checks
	/// read. Player2's child count is read as the opponent's hand size by displayScore,
	/// winConditions and the offline turn code.
	/// </summary>
	public GameObject PlayerMe;
	public GameObject Player2;
	/// <summary>
	/// Parent of every tile on the board. FilledPosition and FillOpponentPoses reparent tiles here.
	/// Update looks up the opponent's last tile here by name, and clearScene destroys its children.
	/// </summary>
	public GameObject UsedPosed;
	/// <summary>
	/// Board slots, each named by a number. 0 is the first tile, even numbers extend the left chain
	/// and odd numbers the right chain. A slot's tag is "empty" or "filled".
	/// </summary>
	public GameObject _places;
    public GameObject passBtn;
    public static int dominoSide = 0;
    public GameObject RoundCompletePanel;


    public bool dominovalueChanged;

    public bool playerClicked = false;

    /// <summary>
    /// Ranks of the tile this client placed last. FilledPosition sends them to the other client,
    /// which stores them in oppoUp and oppoDown through opponentValues.
    /// </summary>
    public int myUP=0;
    public int myDown=0;
    public int oppoUp = 0;
    public int oppoDown = 0;

    public Sprite blackPose;
    public Sprite whitePose;

    public GameObject opponentPoses;
    /// <summary>
    /// Count of passes in a row, shared through SetMyPassing. A turn with no playable tile
    /// increments and broadcasts it, and a turn with a playable tile broadcasts 0. When it reaches
    /// 2 and nothing is playable, the round ends.
    /// </summary>
    private int passingNumber = 0;
    /// <summary>
    /// The two open ends of the line. _lastUp is checked for left-side placements and _lastDown for
    /// right-side ones. DistributeTwo sets both to the pip value of the opening double.
    /// </summary>
    private int _lastUp = 0;
    private int _lastDown = 0;

    public UISprite MeOnline;
    public UISprite OppoOnline;


    private GameObject _currentPose;

    public bool distributeNext = false;
    public bool newRound = false;
    public bool meWon = false;
    public bool oppoWon = false;

    /// <summary>
    /// The real face sprites of the opponent's tiles, stored in the same order as the tiles sit
    /// under opponentPoses, while the tiles themselves show a back sprite. A tile's position among
    /// those children is its index here when it is revealed.
    /// </summary>
    public List<Sprite> oppoPosesSprite = new List<Sprite>();

    public UITexture oppoPic;
    public string oppoFBid;
    public string oppourl;
    public string myFBid;
    public RandomGamePlay gameplayScript;
    public UILabel myName;
    public UILabel oppoName;
    public UILabel myWinText;
    public UILabel OppoWinText;
    public bool showendUI = false;

    /// <summary>
    /// Set once in Start from the Photon role. missedTurns uses master to decide which side takes
    /// over against the computer.
    /// </summary>
    public bool master = false;
    public bool client = false;

    /// <summary>
    /// Number of tiles placed on each side of the first tile. PlaceHereClicked and RotatePoses turn
    /// these counts into rotations, so the chain changes direction at set lengths.
    /// </summary>
    private int _leftSide = 0;
    private int _rightSide = 0;

    public GameObject otherPlayerDisconnected;
    public UnityEngine.UI.Text disconnectText;
    public GameObject missedturnpopup;
    public GameObject dropedpopup;
    public string otherPlayers;
    public UILabel player2name;
    public int totalPlayer;
    public int midCount;
    public bool draw = false;
    /// <summary>
    /// Single Player
    /// </summary>

    public bool singlePlayer = false;

    public bool clear;

    /// <summary>
    /// The other player's user ID, received through the userID RPC.
    /// </summary>
    public static string opponentID;
    public string myuserID;

    /// <summary>
    /// Rounds won in the current set, counted from this client's own view. Six wins ends the set in
    /// EndGameUI, and clearScene stops scheduling rounds once either counter reaches 6.
    /// </summary>
    private int player1Counter;
    private int player2Counter;
    public GameObject lastPoseLeft;
    public GameObject lastPoseRight;

    public string leftRotation;
    public string rightRotation;
    public string poseRotation;
    public string opponentCurrentName ;
    public GameObject opponentCurrent;
    public string opponentSide ;
    public string mySide;
    public bool posesSent = false;

    /// <summary>
    /// Ranks of the tile most recently selected by either player, written on every client by the
    /// clickValue RPC.
    /// </summary>
    public int clickedUp =0;
    public int clickedDown = 0;

    public Vector3 posePosition;
    public Vector3 oppoPose;

    /// <summary>
    /// Turns this player lost to the timer without placing a tile. Placing a tile resets it to 0.
    /// missedTurns disconnects online when it reaches 2 while inactive is set.
    /// </summary>
    public int myMissedTurn =0;
    public int oppoMissedTurn =0;

    public bool inactive = false;

    public UISprite opponentTimer;
    public bool getmytime = false;

    public bool getoppotime = false;

    public bool callOnce = false;

    public bool selected = false;

    public int selectPose;

    public bool moveoppoPose = false;

    private GameObject fillspace;
    public GameObject activeLeft;
    public GameObject activeRight;

    /// <summary>
    /// Ranks of the tile the computer opponent is playing, read by MoveOpponentPoses and
    /// RotatePoses. PlaceHereClicked and PoseGotClicked declare locals with the same names that
    /// hide these fields.
    /// </summary>
    public int currentUp;
    public int currentDown;

    public GameObject opponentCurrentPos;

    public string side;

    /// <summary>
    /// Offline turn owner: 1 while the human plays and 2 while the computer plays. PlaceHereClicked
    /// takes the offline move path only when this is 1.
    /// </summary>
    public int singleTurn = 0;

    public Transform oppoTile;

    /// <summary>
    /// Offline pass counters. MoveOpponentPoses and SinglePlayer raise them on passes, and placing
    /// a tile resets them. winConditions ends the round once both are above 2.
    /// </summary>
    public int mypassing = 0;
    public int opponentpassing = 0;

    public bool over = false;


    public GameObject gamedrawPanel;
    public UILabel roundwinnerName;
    public UILabel player1;
    public UILabel player2;
    public UITexture lostsetPic;
    public UITexture wonroundPic;
    public UITexture ingamePic;
    public UITexture drawPic1;
    public UITexture drawPic2;
    public GameObject gamesetwonPanel;
    public UILabel wonPlayer1;
    public UILabel wonPlayer2;
    public GameObject gamesetlostPanel;
    public UILabel lostPlayer1;
    public UILabel lostPlayer2;
    public UILabel lostPlayer1score;
    public UILabel lostPlayer2score;
    public UILabel myScore;
    public UILabel oppoScore;
    /// <summary>
    /// Rounds won in the current round only. NewRound resets them, so in EndGameUI at most one of
    /// them is 1, and they tie after a drawn round.
    /// </summary>
    public int roundCounter1;
    public int roundCounter2;

    private MATCH _matchWith;
    private int random;
    private PhotonView Photonview;
    private GameObject allPoses;
    private int myID;
    public GameObject placePrefab1;
    public GameObject placePrefab2;
    public GameObject gameplayUI;
    private int counter;
    private int oppoCount;
    /// <summary>
    /// Hand sizes, not win counts: fewer tiles wins the round. Both start at 7 and clearScene
    /// resets them to 7. myWin is this client's count, and opponentWin arrives through
    /// opponentNumber or is counted locally.
    /// </summary>
    private int myWin = 7;
    private int opponentWin = 7;
    public bool opponentused = true;
    /// <summary>
    /// Tiles not yet dealt. Each tile's name equals its index at build time. The client never draws
    /// from this list, so index and name still line up when tile names arrive by RPC.
    /// </summary>
    private List<GameObject> arrayList = new List<GameObject>();
    /// <summary>
    /// playerA is the local hand and playerB the opponent's. PassingTurn and the offline turns
    /// rebuild playerA from PlayerMe's children, which drops tiles already placed.
    /// </summary>
    public List<GameObject> playerA = new List<GameObject>();
    public List<GameObject> playerB = new List<GameObject>();
    /// <summary>
    /// Tiles that are playable this turn and highlighted. Offline it also holds the computer's
    /// chosen tile.
    /// </summary>
    public List<GameObject> Indicate = new List<GameObject>();
    public List<GameObject> usedPoses = new List<GameObject>();

    // Use this for initialization
    void Start()
    {

        // Reads the Photon player ID and stored identities, fills in the opponent's name, and,
        // once both players are present, swaps IDs. It then builds the tile set, and only the
        // master deals.
        Photonview = GetComponent<PhotonView>();
        myID = PhotonNetwork.player.ID;
        print("This is my ID" + myID + "******"+PhotonNetwork.player.ID);
        myuserID = PlayerPrefs.GetString("userID");

        if (FB.IsLoggedIn)
        {
            myFBid = FB.UserId;
        }
        if (PhotonNetwork.inRoom)
        {
            // In the Facebook1v1 scene the opponent's name comes from a PlayerPrefs key written
            // elsewhere. The key differs for master and client, and it is overwritten after it is
            // read.
            if(Application.loadedLevelName == "Facebook1v1")
            {
                oppoFBid = PlayerPrefs.GetString("senderFbID");
                myName.text = PlayerPrefs.GetString("name");
                if(!PhotonNetwork.isMasterClient)
                {
                    oppoName.text = PlayerPrefs.GetString("senderName");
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
                // In other scenes the opponent's name is the Photon name of the first other player
                // in the room.
                otherPlayers = PhotonNetwork.otherPlayers[0].name;
                player2name.text = otherPlayers;
                totalPlayer = PhotonNetwork.otherPlayers.Count();
            }
        }
        // With two players present the room is closed so that no third player can join. The
        // Facebook picture then loads either from the stored ID or after the other side answers
        // through sendID.
        if (PhotonNetwork.playerList.Count() == 2)
        {
            PhotonNetwork.room.open = false;
            Photonview.RPC("userID", PhotonTargets.Others, myuserID);
            if (Application.loadedLevelName == "Facebook1v1")
            {
                StartCoroutine(LoadOpponentPicture(oppoPic));
            }
            else
            {
                Photonview.RPC("sendID", PhotonTargets.Others, myFBid);
            }
        }

        if(PhotonNetwork.isMasterClient)
        {
            master = true;
        }
        else
        {
            client = true;
        }
        StartGame();
        
    }

    /// <summary>
    /// Loads the opponent's Facebook profile picture from a Graph API URL built from oppoFBid. In
    /// Facebook1v1 it reloads the ID from PlayerPrefs first. If the download fails, the texture is
    /// left unchanged.
    /// </summary>
    IEnumerator LoadOpponentPicture(UITexture pic)
    {
        string picurl;
        if(Application.loadedLevelName == "Facebook1v1")
        {
            oppoFBid = PlayerPrefs.GetString("senderFbID");
            picurl = "https://graph.facebook.com/" + oppoFBid + "/picture?type=large&return_ssl_resources=1";
        }
        else
        {
            picurl = "https://graph.facebook.com/" + oppoFBid + "/picture?type=large&return_ssl_resources=1";
        }
        // Yielding the WWW object suspends the coroutine until the download finishes, so error and
        // texture are only read once they are ready.
        WWW loader = new WWW(picurl);

        yield return loader;

        if (string.IsNullOrEmpty(loader.error))
        {
            pic.mainTexture = loader.texture;
        }
        else
        {
            print("error happen at profile image of oppo ");
        }
        loader.Dispose();


    }

    /// <summary>
    /// Called by the other client with its Facebook ID, so this side can load the opponent's
    /// picture.
    /// </summary>
    [RPC]
    void sendID(string id)
    {
        oppoFBid = id;
        StartCoroutine(LoadOpponentPicture(oppoPic));
    }

    /// <summary>
    /// Stores the other player's user ID in the static field opponentID.
    /// </summary>
    [RPC]
    void userID(string id)
    {
        opponentID = id;
        print("User ID sent");
    }


    /// <summary>
    /// Posts a Facebook ID to the profile endpoint: the stored own ID on the client and the stored
    /// sent ID on the master. The response is handled by GetNameResponse.
    /// </summary>
    void GetName()
    {
        
        string url = "http://dominoes-server.example/dominosAPI/get_user_profile.php?";

        WWWForm query = new WWWForm();
        if(!PhotonNetwork.isMasterClient)
        {
            query.AddField("fbid", PlayerPrefs.GetString("FB_id"));
        }
        else
        {
            query.AddField("fbid", PlayerPrefs.GetString("SentID"));
        }

        WWW request = new WWW(url, query);

        StartCoroutine(GetNameResponse(request));
    }

  

    /// <summary>
    /// Waits for the profile request, then parses the JSON with Boomlagoon and logs the userData
    /// array and its name field. An error is only printed.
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

            JSONObject request = JSONObject.Parse(downlaod.text);
            Debug.Log(request.GetArray("userData").ToString());

            JSONObject data = JSONObject.Parse(request.GetArray("userData").ToString());
            Debug.Log(data);
            Debug.Log(data.GetString("name"));

            string senderName = request.GetString("name");


        }

    }

	/// <summary>
	/// Invoked three seconds after clearScene. It hides the round panels, resets the per-round
	/// counters and rebuilds the tile set. The master then deals: by highest double after a drawn
	/// round, otherwise through DistributeNextRound.
	/// </summary>
	void NewRound(){
        newRound = true;

            RoundCompletePanel.SetActive(false);
        gamedrawPanel.SetActive(false);
            roundCounter1 = 0;
            roundCounter2 = 0;
       
                showendUI = false;

               // Within Facebook1v1, the two PlayerPrefs ints choose one of four prefabs. For
               // example, DominosColor 1 with SpotStyle 1 loads "Poses White Colored New". Any
               // other scene or value combination loads "Poses New".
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

               allPoses.transform.parent = transform;
               allPoses.transform.localScale = new Vector3(1f, 1f, 1f);
               // Each tile is renamed to its index. RPCs carry only this name, and receivers look
               // tiles up by it in arrayList or by child name.
               for (int i = 0; i < allPoses.transform.childCount; i++)
               {
                   arrayList.Add(allPoses.transform.GetChild(i).gameObject);
                   allPoses.transform.GetChild(i).name = i.ToString();

               }

               

               // Only the master deals. The client's hands are filled by the buffered
               // OpponentPosesRecieved and MyPosesRecieved calls.
               if (PhotonNetwork.isMasterClient)
               {
                   if(draw == true)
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
    void hideChat()
    {
        gameplayScript.menuBG.SetActive(false);
        gameplayScript.chatBoxPanel.SetActive(false);
        gameplayScript.optionPanel.SetActive(false);
    }

    /// <summary>
    /// First-round setup. It chooses the prefab the same way as NewRound, indexes the tiles, and
    /// has the master deal with DistributeTwo so that the holder of the highest double starts.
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
        else if (Application.loadedLevelName == "Facebook1v1" && PlayerPrefs.GetInt("DominosColor") == 1  && PlayerPrefs.GetInt("SpotStyle") == 1)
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
        
        allPoses.transform.parent = transform;
        allPoses.transform.localScale = new Vector3(1f, 1f, 1f);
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
    /// Resets the tint to white, undoing the yellow ping-pong highlight that IndicateThePoses
    /// starts.
    /// </summary>
    void MakeItNormalPose(GameObject pose)
    {
        pose.GetComponent<SpriteRenderer>().color = Color.white;
    }

    /// <summary>
    /// Sets the master-relative round flags: meWon means the master won the last round and oppoWon
    /// means the client won. DistributeNextRound and Update read them to decide who leads.
    /// </summary>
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
    /// Advances the opponent's bar once a second by rescheduling itself with Invoke. At 0.9 it
    /// stops, clears the highlights and hides the pass button. CancelInvoke in GetMyNextPose or
    /// clearScene stops it early.
    /// </summary>
    void OpponentTurn()
    {
       
        // One thirtieth per tick means reaching 0.9 takes about 27 to 28 ticks, roughly half a
        // minute.
        _opponentTimer.value += 0.03333333333f;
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
    /// Advances this player's own bar once a second. When it reaches 0.9, the turn is forfeited: it
    /// counts a missed turn, marks the player inactive and passes the turn so the game continues.
    /// </summary>
    void MyTurnOn()
    {
        _myTimer.value += 0.03333333333f;
        if (_myTimer.value >= 0.9f)
        {
            Indicate.Clear();

            // missedTurns reads this together with inactive. A second timeout in a row with no
            // placement in between disconnects the player.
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
    /// Receives the other player's placement on the left: tile name, side, and "v" or "h"
    /// orientation. posesSent makes the next Update find the tile under UsedPosed and record it as
    /// lastPoseLeft.
    /// </summary>
    [RPC]
    void sendPosesL(string posesname,string poseside,string rotate)
    {
        opponentCurrentName = posesname;
        opponentSide = poseside;
        leftRotation = rotate;
        posesSent = true;
       
    }
    [RPC]
    void sendPosesR(string posesname, string poseside, string rotate)
    {
        opponentCurrentName = posesname;
        opponentSide = poseside;
        rightRotation = rotate;
        posesSent = true;
       
    }
    /// <summary>
    /// First-tile variant of sendPosesL and sendPosesR. The orientation applies to both ends, and
    /// Update records the tile as both lastPoseLeft and lastPoseRight.
    /// </summary>
    [RPC]
    void sendPosesZero(string posesname, string poseside, string rotate)
    {
        opponentCurrentName = posesname;
        opponentSide = poseside;
        leftRotation = rotate;
        rightRotation = rotate;
        posesSent = true;
        
    }

    /// <summary>
    /// Click handler for a board slot, reached after PoseGotClicked has stored _currentPose and set
    /// _matchWith. It checks the tile against the open end on the slot's side, picks a rotation,
    /// updates that end, broadcasts the move, then ends the round or passes the turn.
    /// </summary>
    public void PlaceHereClicked(GameObject go)
    {
        int rotateMultiple = 1;
        Quaternion startRot = Quaternion.Euler(0f,0f,0f);
        // These locals hide the fields of the same name, which the offline computer logic uses.
        int currentUp = (int)_currentPose.GetComponent<PoseRankScript>().LeftRank;
        int currentDown = (int)_currentPose.GetComponent<PoseRankScript>().RightRank;
        // The slot name decides the side. For example, "4" is left, "7" is right, and "0" is the
        // first tile, which sets both last poses.
        if (int.Parse(go.name) % 2 == 0 && int.Parse(go.name) != 0)
        {
            lastPoseLeft = _currentPose;
            mySide = "left";
        }
        else if (int.Parse(go.name) % 2 == 1 && int.Parse(go.name) != 0)
        {
            lastPoseRight = _currentPose;
            mySide = "right";
        }else if(int.Parse(go.name) == 0)
        {
            lastPoseLeft = _currentPose;
            lastPoseRight = _currentPose;
            mySide = "zero";
        }
       
        myUP = currentUp;
        myDown = currentDown;
        MakeItNormalPose(_currentPose);
        int tilenumber = int.Parse(go.name);

        // Left side. If neither rank equals the left end, the method returns and nothing is
        // placed. For example, with _lastUp 3, tile 3|5 goes on and tile 2|5 is rejected.
        if (tilenumber != 0 && tilenumber % 2 == 0)
        {

            if (_lastUp != currentUp && _lastUp != currentDown)
            {
                return;
            }
            // PUN runs All-target RPCs on the sending client at once as well, so _leftSide is
            // already incremented locally before the rotation code below reads it. Offline it is
            // incremented directly.
            if (!PhotonNetwork.offlineMode)
            {
                Photonview.RPC("UpdateLeftSide", PhotonTargets.AllBuffered);
            }
            else
            {
                _leftSide++;
            }
            print("Its on Left Side" + _leftSide + "matching with" + _matchWith);

            print("Left side " + _leftSide);
            // Side counts decide the rotation. Under 5 tiles lie at plus or minus 90 degrees, at 5
            // or 6 they stand upright at 0 or 180, and from 7 they turn the other way. Doubles
            // stand upright except at counts 4, 7 and 15, where they lie like other tiles.
            if(_leftSide >= 5 && _leftSide < 7)
            {
                rotateMultiple = -2;
            }
            else
            {
                rotateMultiple = 1;
            }

            // RightRank matched, so the tile's LeftRank becomes the new left end. For example,
            // left end 4 and tile 2|4 leave 2 open.
            if (_matchWith == MATCH.Down)
            {
                if (currentUp == currentDown && _leftSide != 4 && _leftSide != 7 && _leftSide!=15)
                {
                    startRot = Quaternion.Euler(0f, 0f, 0f);
                    leftRotation = "v";
                }
                else
                {
                    if (_leftSide >= 5 && _leftSide < 7)
                    {
                        startRot = Quaternion.Euler(0f, 0f, 0f);
                    }
                    else if (_leftSide >= 7)
                    {
                        startRot = Quaternion.Euler(0f, 0f, -90f);
                    }
                    else
                    {
                        startRot = Quaternion.Euler(0f, 0f, 90f);
                    }
                    print("The down middle" + startRot);
                    leftRotation = "h";
                }
                _lastUp = currentUp;
            }
            else if (_matchWith == MATCH.Middle)
            {
                // The Middle variants come from PoseGotClicked. Variant 1 is a tile whose ranks
                // equal the right and left ends, and it leaves LeftRank open. Variant 2 is the
                // reverse and leaves RightRank open. Variant 10 is a double, so either rank is the
                // new end. Any other midCount leaves the rotation at zero and the end unchanged.
                if (midCount == 1)
                {
                    if (currentUp == currentDown && _leftSide != 4 && _leftSide != 7 && _leftSide != 15)
                    {
                        startRot = Quaternion.Euler(0f, 0f, 0f);
                        leftRotation = "v";
                    }
                    else
                    {
                        if (_leftSide >= 5 && _leftSide < 7)
                        {
                            startRot = Quaternion.Euler(0f, 0f, 0f);
                        }
                        else if (_leftSide >= 7)
                        {
                            startRot = Quaternion.Euler(0f, 0f, -90f);
                        }
                        else
                        {
                            startRot = Quaternion.Euler(0f, 0f, 90f);
                        }
                        print("The down middle" + startRot);
                        leftRotation = "h";
                    }
                    _lastUp = currentUp;
                }
                else if (midCount == 2)
                {
                    if (currentUp == currentDown && _leftSide != 4 && _leftSide != 7 && _leftSide != 15)
                    {
                        startRot = Quaternion.Euler(0f, 0f, 180f);
                        leftRotation = "v";
                    }
                    else
                    {
                        if (_leftSide >= 5 && _leftSide < 7)
                        {
                            startRot = Quaternion.Euler(0f, 0f, 180f);
                        }
                        else if (_leftSide >= 7)
                        {
                            startRot = Quaternion.Euler(0f, 0f, 90f);
                        }
                        else
                        {
                            startRot = Quaternion.Euler(0f, 0f, -90f*rotateMultiple);
                        }
                        print("The match Up middle");
                        leftRotation = "h";
                    }
                    _lastUp = currentDown;
                }
                else if(midCount == 10)
                {
                    if (currentUp == currentDown && _leftSide != 4 && _leftSide != 7 && _leftSide != 15)
                    {
                        startRot = Quaternion.Euler(0f, 0f, 0f);
                        leftRotation = "v";
                    }
                    else
                    {
                        if (_leftSide >= 5 && _leftSide < 7)
                        {
                            startRot = Quaternion.Euler(0f, 0f, 0f);
                        }
                        else if (_leftSide >= 7)
                        {
                            startRot = Quaternion.Euler(0f, 0f, -90f);
                        }
                        else
                        {
                            startRot = Quaternion.Euler(0f, 0f, 90f);
                        }
                        print("The down middle" + startRot);
                        leftRotation = "h";
                    }
                    _lastUp = currentUp;
                }
                
            }
            else if (_matchWith == MATCH.Up)
            {
                // LeftRank matched, so RightRank becomes the new left end, with the mirrored
                // rotations.
                if (currentUp == currentDown && _leftSide != 4 && _leftSide != 7 && _leftSide != 15)
                {
                    startRot = Quaternion.Euler(0f, 0f, 180f);
                    leftRotation = "v";
                }
                else
                {
                    if (_leftSide >= 5 && _leftSide < 7)
                    {
                        startRot = Quaternion.Euler(0f, 0f, 180f);
                    }
                    else if (_leftSide >= 7)
                    {
                        startRot = Quaternion.Euler(0f, 0f, 90f);
                    }
                    else
                    {
                        startRot = Quaternion.Euler(0f, 0f, -90f*rotateMultiple);
                    }
                    print("The match Up middle");
                    leftRotation = "h";
                }
                _lastUp = currentDown;
            }
            
        }
        else if (tilenumber == 0)
        {
            // The first tile fixes both ends to its ranks. A double stands upright; any other tile
            // takes the slot's own rotation.
            if (currentUp == currentDown)
            {
                startRot = Quaternion.Euler(0f, 0f, 0f);
                leftRotation = "v";
                rightRotation = "v";
            }
            else
            {
                startRot = go.transform.localRotation;
                leftRotation = "h";
                rightRotation = "h";
            }

            print("The Position");
            _lastUp = currentUp;
            _lastDown = currentDown;
        }
        else
        {
            // Right side. The tile must share a rank with _lastDown, otherwise nothing is placed.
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
                _rightSide++;
            }
            if (_rightSide >= 5 && _rightSide < 7)
            {
                rotateMultiple = 2;
            }
            else
            {
                rotateMultiple = 1;
            }
            // On the right, Down again keeps LeftRank as the new end. For example, right end 5 and
            // tile 6|5 leave 6 open.
            if (_matchWith == MATCH.Down)
            {
                if (currentUp == currentDown && _rightSide != 4 && _rightSide != 7 && _rightSide != 15)
                {
                    startRot = Quaternion.Euler(0f, 0f, 180f);
                    rightRotation = "v";
                }
                else
                {
                    if (_rightSide >= 5 && _rightSide < 7)
                    {
                        startRot = Quaternion.Euler(0f, 0f, 180f);
                    }
                    else if (_rightSide >= 7)
                    {
                        startRot = Quaternion.Euler(0f, 0f, 90f);
                    }
                    else
                    {
                        startRot = Quaternion.Euler(0f, 0f, -90f*rotateMultiple);
                    }
                    print("The down middle");
                    rightRotation = "h";
                }
                _lastDown = currentUp;
            }
            else if (_matchWith == MATCH.Middle)
            {
                if (midCount == 1)
                {
                    if (currentUp == currentDown && _rightSide != 4 && _rightSide != 7 && _rightSide != 15)
                    {
                        startRot = Quaternion.Euler(0f, 0f, 0f);
                        rightRotation = "v";
                    }
                    else
                    {
                        if (_rightSide >= 5 && _rightSide < 7)
                        {
                            startRot = Quaternion.Euler(0f, 0f, 0f);
                        }
                        else if (_rightSide >= 7)
                        {
                            startRot = Quaternion.Euler(0f, 0f, -90f);
                        }
                        else
                        {
                            startRot = Quaternion.Euler(0f, 0f, 90f*rotateMultiple);
                        }
                        print("The match Up middle");
                        rightRotation = "h";
                    }
                    _lastDown = currentDown;
                }
                else if(midCount == 2)
                {
                    if (currentUp == currentDown && _rightSide != 4 && _rightSide != 7 && _rightSide != 15)
                    {
                        startRot = Quaternion.Euler(0f, 0f, 180f);
                        rightRotation = "v";
                    }
                    else
                    {
                        if (_rightSide >= 5 && _rightSide < 7)
                        {
                            startRot = Quaternion.Euler(0f, 0f, 180f);
                        }
                        else if (_rightSide >= 7)
                        {
                            startRot = Quaternion.Euler(0f, 0f, 90f);
                        }
                        else
                        {
                            startRot = Quaternion.Euler(0f, 0f, -90f*rotateMultiple);
                        }
                        print("The down middle");
                        rightRotation = "h";
                    }
                   _lastDown = currentUp;
                }
                else if(midCount == 10)
                {
                    if (currentUp == currentDown && _rightSide != 4 && _rightSide != 7 && _rightSide != 15)
                    {
                        startRot = Quaternion.Euler(0f, 0f, 180f);
                        rightRotation = "v";
                    }
                    else
                    {
                        if (_rightSide >= 5 && _rightSide < 7)
                        {
                            startRot = Quaternion.Euler(0f, 0f, 180f);
                        }
                        else if (_rightSide >= 7)
                        {
                            startRot = Quaternion.Euler(0f, 0f, 90f);
                        }
                        else
                        {
                            startRot = Quaternion.Euler(0f, 0f, -90f * rotateMultiple);
                        }
                        print("The down middle");
                        rightRotation = "h";
                    }
                    _lastDown = currentUp;
                }
               
            }
            else if (_matchWith == MATCH.Up)
            {
                if (currentUp == currentDown && _rightSide != 4 && _rightSide != 7 && _rightSide != 15)
                {
                    startRot = Quaternion.Euler(0f, 0f, 0f);
                    rightRotation = "v";
                }
                else
                {
                    if (_rightSide >= 5 && _rightSide < 7)
                    {
                        startRot = Quaternion.Euler(0f, 0f, 0f);
                    }
                    else if (_rightSide >= 7)
                    {
                        startRot = Quaternion.Euler(0f, 0f, -90f);
                    }
                    else
                    {
                        startRot = Quaternion.Euler(0f, 0f, 90f * rotateMultiple);
                    }
                    print("The match Up middle");
                    rightRotation = "h";
                }
                _lastDown = currentDown;
            }
            
        }
        // The RPCs go out in this order: every client takes the new ends first, then
        // FilledPosition moves the tile, then the side message names it so Update can find it
        // under UsedPosed. Offline, SingleMovePoses moves the tile and hands the turn to the
        // computer.
        if (!PhotonNetwork.offlineMode)
        {
            Photonview.RPC("UpdateUpAndDown", PhotonTargets.AllBuffered, _lastUp, _lastDown);
            Photonview.RPC("FilledPosition", PhotonTargets.AllBuffered, go.name, _currentPose.name,startRot);
            if (mySide == "left")
            {
                Photonview.RPC("sendPosesL", PhotonTargets.Others, _currentPose.name, mySide, leftRotation);
            }
            else if (mySide == "right")
            {
                Photonview.RPC("sendPosesR", PhotonTargets.Others, _currentPose.name, mySide, rightRotation);
            }
            else if (mySide == "zero")
            {
                Photonview.RPC("sendPosesZero", PhotonTargets.Others, _currentPose.name, mySide, leftRotation);
            }
        }
        else if(singleTurn == 1)
        {
            Photonview.RPC("UpdateUpAndDown", PhotonTargets.AllBuffered, _lastUp, _lastDown);
            SingleMovePoses(go.name, _currentPose.name, startRot);
            print("Single Turn is Called");
        }
        // Offline, winConditions has already scored the round inside SingleMovePoses.
        if (!PhotonNetwork.offlineMode && (PlayerMe.transform.childCount == 0 || Player2.transform.childCount == 0))
        {
            // An empty hand ends the round online: both sides score it and clear the board, and
            // the turn is not passed.
            print("Game Over");
                Photonview.RPC("displayScore", PhotonTargets.AllBuffered);


                Photonview.RPC("ClearTheGame", PhotonTargets.AllBuffered);
        }
        else
        {
            // Not finished: board slots and own tiles are disabled and the turn is passed.
            domimoPlaces.place.ColliderOff();
            for (int i = 0; i < playerA.Count; i++)
            {
                playerA[i].GetComponent<BoxCollider>().enabled = false;
                MakeItNormalPose(playerA[i]);
            }
            Indicate.Clear();
            PassTheTurn();
            // PassTheTurn has just flipped the value, so a master that just played sees 1 and a
            // client sees 0. Only then is the missed-turn streak cleared.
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
    /// Starts the opponent's timer, disables the local tiles, and enables and highlights every
    /// opponent tile that matches either open end.
    /// </summary>
    private void GetOpponentNextPose()
    {
        OpponentTurn();
        Indicate.Clear();
        for (int i = 0; i < playerA.Count; i++)
        {
            playerA[i].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerA[i]);
        }
        
        for (int i = 0; i < playerB.Count; i++)
        {
            if ((int)playerB[i].GetComponent<PoseRankScript>().LeftRank == _lastUp ||
                (int)playerB[i].GetComponent<PoseRankScript>().LeftRank == _lastDown ||
                (int)playerB[i].GetComponent<PoseRankScript>().RightRank == _lastUp ||
                (int)playerB[i].GetComponent<PoseRankScript>().RightRank == _lastDown)
            {
                playerB[i].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(playerB[i]).onClick = PoseGotClicked;
                Indicate.Add(playerB[i]);
            }
        }
        IndicateThePoses();
    }

	/// <summary>
	/// Starts this player's turn. It stops the opponent's timer, starts its own, and broadcasts its
	/// hand size so the other side's opponentWin stays current. It then enables only matching
	/// tiles: with ends 3 and 5, tile 5|1 is playable and 2|6 is not.
	/// </summary>
	void GetMyNextPose(){
        CancelInvoke("OpponentTurn");
        MyTurnOn();
        Indicate.Clear();
        myWin = playerA.Count;
        Photonview.RPC("opponentNumber", PhotonTargets.AllBuffered,myWin,myID);
        for (int i = 0; i < playerA.Count; i++)
        {
            playerA[i].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerA[i]);
        }

        for (int i = 0; i < playerA.Count; i++)
        {
            if ((int)playerA[i].GetComponent<PoseRankScript>().LeftRank == _lastUp ||
                (int)playerA[i].GetComponent<PoseRankScript>().LeftRank == _lastDown ||
                (int)playerA[i].GetComponent<PoseRankScript>().RightRank == _lastUp ||
                (int)playerA[i].GetComponent<PoseRankScript>().RightRank == _lastDown)
            {
                playerA[i].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(playerA[i]).onClick = PoseGotClicked;
                Indicate.Add(playerA[i]);
            }
        }
        
        IndicateThePoses();
    }
   
    /// <summary>
    /// With nothing playable, shows the pass button and broadcasts one more pass. Otherwise it
    /// broadcasts 0, which resets the shared pass count, and starts the highlight.
    /// </summary>
    void IndicateThePoses()
    {
        // For example, the first player with no match sends 1. The second player has received that
        // 1, also has no match, and sends 2. Both clients then have an empty Indicate list, so
        // SetMyPassing ends the round on each.
        if(Indicate.Count == 0)
        {
            passBtn.SetActive(true);
            passBtn.GetComponent<BoxCollider>().enabled = true;
            passBtn.GetComponent<UISpriteAnimation>().enabled = true;
            passingNumber++;
            Photonview.RPC("SetMyPassing", PhotonTargets.AllBuffered, passingNumber);
            return;
        }
        
        Photonview.RPC("SetMyPassing", PhotonTargets.AllBuffered, 0);

        // One iTween value tween per indicated tile, all on this object, pinging between white and
        // yellow. OnColorUpdated applies each value to every indicated tile.
        Hashtable colorTween = iTween.Hash("from", Color.white, "to", Color.yellow, "time", 0.3f, "looptype", "pingpong", "onupdate", "OnColorUpdated");
        for (int i = 0; i < Indicate.Count; i++)
        {
            iTween.ValueTo(this.gameObject, colorTween);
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
    /// Records the ranks of the tile just selected by either player, on every client.
    /// </summary>
    [RPC]
    void clickValue(int up, int down)
    {
        clickedUp = up;
        clickedDown = down;
    }
    /// <summary>
    /// Selection handler for a hand tile. It stores the tile, broadcasts its ranks, asks
    /// domimoPlaces to open slots for it, and classifies the match into _matchWith and midCount for
    /// PlaceHereClicked. The order of the tests matters.
    /// </summary>
    public void PoseGotClicked(GameObject go)
    {
        _currentPose = go;
        int currentUp =(int)_currentPose.GetComponent<PoseRankScript>().LeftRank;
        int currentDown = (int)_currentPose.GetComponent<PoseRankScript>().RightRank;
        Photonview.RPC("clickValue", PhotonTargets.All, currentUp, currentDown);
        domimoPlaces.place.FillSpace(go);

        print("_last up" + _lastUp + "down" + _lastDown + " Current up" + currentUp + "now down" + currentDown);
        // The first two tests catch equal open ends. For example, with both ends 4, tile 2|4 gives
        // Down and tile 4|2 gives Up.
        if (currentDown == _lastDown && currentDown == _lastUp)
        {
            print("place anywhere");
            _matchWith = MATCH.Down;
        }
        else if (currentUp == _lastDown && currentUp == _lastUp)
        {
            print("place anywhere");
            _matchWith = MATCH.Up;
        }
        else if (currentUp == currentDown)
        {
            _matchWith = MATCH.Middle;
            midCount = 10;
        }
        else if (currentUp == _lastDown && currentDown != _lastDown && currentUp != _lastUp && currentDown != _lastUp)
        {
            print("Place At Right");
            _matchWith = MATCH.Up;
        }
        else if (currentUp != _lastDown && currentDown == _lastDown && currentUp != _lastUp && currentDown != _lastUp)
        {
            print("Place At Right");
            _matchWith = MATCH.Down;
        }
        else if (currentUp != _lastDown && currentDown != _lastDown && currentUp != _lastUp && currentDown == _lastUp)
        {
            print("Place anywhere");
            _matchWith = MATCH.Down;
        }
        else if (currentUp != _lastDown && currentDown != _lastDown && currentUp == _lastUp && currentDown != _lastUp)
        {
            print("Inverse it");
            _matchWith = MATCH.Up;
            print("Place anywhere");
        }
        else if (currentUp == _lastDown && currentUp != _lastUp && currentDown == _lastUp && currentDown != _lastDown)
        {
            // Both ends are covered crosswise. For example, with left end 3 and right end 5, tile
            // 5|3 reaches this variant 1.
            print("Check Error");
            _matchWith = MATCH.Middle;
            midCount = 1;
        }
        else if (currentUp == _lastUp && currentUp != _lastDown && currentDown == _lastDown && currentDown != _lastUp)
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
    /// Deals the next round after a decided one. The master deals seven tiles to each player and
    /// sends the names to the client with buffered RPCs. The master's hand becomes the client's
    /// opponent hand, and playerB becomes the client's own hand.
    /// </summary>
    private void DistributeNextRound()
    {
        for (int i = 0; i < 7; i++)
        {
            playerA.Add(GetCard());
            playerB.Add(GetCard());
        }

        PhotonView Photonview = GetComponent<PhotonView>();
        for (int i = 0; i < 7; i++)
        {
            playerB[i].transform.parent = opponentPoses.transform;
            playerA[i].transform.parent = PlayerMe.transform;
            // ShowOpponentPoses reads counter before MasterPoses increments it, so both rows use
            // the same index i.
            ShowOpponentPoses(playerB[i]);
            if (PhotonNetwork.isMasterClient)
            {
                MasterPoses(playerA[i]);
                Photonview.RPC("OpponentPosesRecieved", PhotonTargets.OthersBuffered, playerA[i].name);
                Photonview.RPC("MyPosesRecieved", PhotonTargets.OthersBuffered, playerB[i].name);
            }
        }
        // Sent with the current _turnValue, so whoever is on turn starts.
        Photonview.RPC("PassingTurn", PhotonTargets.AllBuffered);
        // The master won the last round, so every one of its tiles is selectable for the lead, and
        // the flags are cleared. A client that won leads through the check in Update.
        if(meWon == true && oppoWon ==false)
        {
            selectAll();
            Photonview.RPC("GameBreak", PhotonTargets.AllBuffered);
        }

    }
    /// <summary>
    /// Marks that dealt tiles have arrived, which Update needs before the client can lead a new
    /// round.
    /// </summary>
    [RPC]
    void distributeBool()
    {
        distributeNext = true;
    }
    /// <summary>
    /// Makes every tile in the local hand clickable and adds it to Indicate, so the round winner
    /// can open with any tile. It does not start a highlight.
    /// </summary>
    public void selectAll()
    {
        for (int i = 0; i < PlayerMe.transform.childCount; i++)
        {
            Indicate.Add(PlayerMe.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < Indicate.Count; i++)
        {
            Indicate[i].GetComponent<BoxCollider>().enabled = true;
            UIEventListener.Get(Indicate[i]).onClick = PoseGotClicked;
        }
    }

	/// <summary>
	/// Deals the first round, or the round after a draw, and finds the highest double in either
	/// hand. That double sets both open ends, and its holder moves first.
	/// </summary>
	public void DistributeTwo()
    {

        int placement = -1;
        int highestDouble = -1;
        int playerID = -1;
        for (int j = 0; j < 7; j++)
        {
            playerA.Add(GetCard());
            playerB.Add(GetCard());
        }
        // A tile replaces the current choice only if its double is strictly higher. playerB is
        // tested after playerA at the same index.
        for (int j = 0; j < 7;j++)
        {
            if((int)playerA[j].GetComponent<PoseRankScript>().LeftRank == (int)playerA[j].GetComponent<PoseRankScript>().RightRank
                && highestDouble < (int)playerA[j].GetComponent<PoseRankScript>().LeftRank)
            {
                highestDouble = (int)playerA[j].GetComponent<PoseRankScript>().LeftRank;
                playerID = 0;
                placement = j;
                _lastUp = (int)playerA[j].GetComponent<PoseRankScript>().LeftRank;
                _lastDown = (int)playerA[j].GetComponent<PoseRankScript>().RightRank;
            }
            if((int)playerB[j].GetComponent<PoseRankScript>().LeftRank == (int)playerB[j].GetComponent<PoseRankScript>().RightRank
                && highestDouble < (int)playerB[j].GetComponent<PoseRankScript>().LeftRank)
            {
                highestDouble = (int)playerB[j].GetComponent<PoseRankScript>().LeftRank;
                playerID = 1;
                placement = j;
                _lastUp = (int)playerB[j].GetComponent<PoseRankScript>().LeftRank;
                _lastDown = (int)playerB[j].GetComponent<PoseRankScript>().RightRank;
            }
        }
        print("Placement" + placement);
        // With no double in either hand, both hand lists are cleared and dealing starts again.
        if (highestDouble == -1)
        {
            playerA.Clear();
            playerB.Clear();
            DistributeTwo();
        }
        else
        {
            PhotonView Photonview = GetComponent<PhotonView>();
            for (int i = 0; i < 7; i++)
            {
                playerB[i].transform.parent = opponentPoses.transform;
                playerA[i].transform.parent = PlayerMe.transform;
                ShowOpponentPoses(playerB[i]);
                if (PhotonNetwork.isMasterClient)
                {
                    MasterPoses(playerA[i]);
                    Photonview.RPC("OpponentPosesRecieved", PhotonTargets.OthersBuffered, playerA[i].name);
                    Photonview.RPC("MyPosesRecieved", PhotonTargets.OthersBuffered, playerB[i].name);
                }

            }
            // playerID is 0 if the master holds the double and 1 if the client does, which gives
            // the turn to the holder. The index is valid on both clients because the client's hand
            // list is built in the master's deal order.
            Photonview.RPC("UpdateTurns", PhotonTargets.AllBuffered, playerID);
            Photonview.RPC("PlayerTurns", PhotonTargets.AllBuffered, placement);
        }
    }

    /// <summary>
    /// Removes and returns a random undealt tile. For example, with 28 tiles left and Random.value
    /// 0.5, the value is 22730, and 22730 % 28 gives index 22.
    /// </summary>
    GameObject GetCard()
    {
        random = (int)(UnityEngine.Random.value * 45461) % arrayList.Count;
        GameObject go = arrayList[random];
            arrayList.RemoveAt(random);

        return go;
    }

    /// <summary>
    /// Places an opponent tile in the top row, saves its real sprite in oppoPosesSprite, and shows
    /// a back sprite instead. The white back is used when DominosColor is 1 in Facebook1v1.
    /// </summary>
    void ShowOpponentPoses(GameObject pose)
    {
        pose.transform.parent = opponentPoses.transform;
        pose.transform.localScale = new Vector3(70f, 70f, 70f);
        // Uses counter without incrementing it. MasterPoses increments it right after, giving x =
        // -160, -110 and so on.
        pose.transform.localPosition = new Vector2(-160 + counter*50, 220);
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
    /// Places a tile in the local hand row at x = -180 + 65·counter, then advances counter.
    /// </summary>
    void MasterPoses(GameObject pose)
    {
        print("I am The master");
        pose.transform.parent = PlayerMe.transform;
        pose.transform.localScale = new Vector3(90f, 90f, 90f);
        pose.transform.localPosition = new Vector2(-180 + counter * 65, -190);
        counter++;
    }
    /// <summary>
    /// Disables the board slots and every tile in one hand and clears its tint. It runs whenever
    /// the turn moves away from that hand.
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
    /// Photon callback. If the master leaves, this client loads another scene; a departing client
    /// is only logged.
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
    /// Runs every frame from Update to watch connection state and timeouts, and then refreshes the
    /// score labels.
    /// </summary>
    public void missedTurns()
    {
        if (singlePlayer == true && !PhotonNetwork.offlineMode)
        {
            dropedpopup.SetActive(true);
        }
        if(showendUI == true)
        {
            passBtn.SetActive(false);
        }
        // Two timeouts in a row online end this player's session.
        if(myMissedTurn == 2 && inactive == true && !PhotonNetwork.offlineMode)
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
            disconnectText.text = player2name.text + " disconnected";
        }
        }
        else
        {
            // Outside Facebook1v1, when the other player leaves, the master switches once to
            // offline play against the computer, guarded by callOnce. A client left alone
            // disconnects.
            if (PhotonNetwork.otherPlayers.Count() == 0)
            {
                if (master)
                {
                    if (!callOnce)
                    {
                        PhotonNetwork.Disconnect();
                        PhotonNetwork.offlineMode = true;
                        otherPlayerDisconnected.SetActive(true);
                        disconnectText.text = player2name.text + " disconnected";
                        SingleMyTurn();
                        callOnce = true;
                        player2name.text = "Computer";
                    }
                }
                else
                {
                    PhotonNetwork.Disconnect();
                    dropedpopup.SetActive(true);
                }
            }
        }
        // Score labels are refreshed every frame from the set counters.
        changeRoman(player1Counter, myScore);
        changeRoman(player2Counter, oppoScore);
    }
    /// <summary>
    /// Writes the scores 0 to 6 as digits. Any other value leaves the label unchanged.
    /// </summary>
    public void changeRoman(int score,UILabel showScore)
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
	/// Ends the local turn. It flips _turnValue, hides the pass button and clears highlights, then
	/// sends UpdateTurns before PassingTurn so that every client's PassingTurn sees the new value.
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
    /// Every client receives the broadcast hand size, including the sender. The ID check means only
    /// the other player's count is stored in opponentWin.
    /// </summary>
    [RPC]
    void opponentNumber(int no,int id)
    {
        Debug.Log("I got a call" + id);
        if (myID != id )
        {

            opponentWin = no;
        }
    }

    /// <summary>
    /// Stores the shared pass count. After two passes in a row, each client scores the round by
    /// comparing its own hand size with the opponent's, so each one increments player1Counter when
    /// it holds fewer tiles.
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

                // The win flags are master-relative on both machines. A winning client sets
                // oppoWon, and a losing client sets meWon.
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

            // Scoring happens before the board is cleared. ClearTheGame only sets a flag, so the
            // cleanup runs later from Update.
            Photonview.RPC("ClearTheGame", PhotonTargets.AllBuffered);
        }
    }

    /// <summary>
    /// Handing the cleanup to Update means tiles are destroyed on the next frame rather than inside
    /// an RPC handler.
    /// </summary>
    [RPC]
    void ClearTheGame()
    {
        clear = true;
    }

    /// <summary>
    /// Ends a round. EndGameUI shows the result first, while the round counters still hold it. It
    /// then destroys all tiles, empties every list, resets the side counts, and resets slots to
    /// empty but inactive.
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
        foreach (Transform t in PlayerMe.transform)
        {
            Destroy(t.gameObject);
        }
        foreach (Transform t in opponentPoses.transform)
        {
            Destroy(t.gameObject);
        }
        foreach (Transform t in UsedPosed.transform)
        {
            Destroy(t.gameObject);
        }


        foreach (Transform t in _places.transform)
        {
            t.tag = "empty";
            t.GetComponent<BoxCollider>().enabled = true;
            t.gameObject.SetActive(false);
        }
        passBtn.GetComponent<UISpriteAnimation>().enabled = false;
        passBtn.GetComponent<BoxCollider>().enabled = false;
        
        // Stops every pending Invoke, including both turn timers, so no countdown from the old
        // round fires.
        CancelInvoke();
        // A new round starts after three seconds unless either player has six round wins.
        if(player1Counter < 6 && player2Counter < 6)
        {
        Invoke("NewRound", 3f);
        }
	}

    /// <summary>
    /// Counter RPCs sent to all, buffered, so both clients keep the same number of tiles on each
    /// side.
    /// </summary>
    [RPC]
    void UpdateLeftSide()
    {
        _leftSide++;
    }
    [RPC]
    void UpdateRightSide()
    {
        _rightSide++;
    }
    /// <summary>
    /// Buffered, so the latest turn owner is applied on every client.
    /// </summary>
    [RPC]
    void UpdateTurns(int turn)
    {
        _turnValue = turn;
    }
    /// <summary>
    /// Copies the new open ends to every client before FilledPosition moves the tile.
    /// </summary>
    [RPC]
    void UpdateUpAndDown(int upVal,int downVal)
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
    [RPC]
    void FillOther(float x,float y,float z)
    {
        oppoPose.x = x;
        oppoPose.y = y;
        oppoPose.z = z;
    }

    int _poseCounterForOpponent = 0;

    /// <summary>
    /// Runs on every client for each placement. It marks the slot filled and reads _turnValue,
    /// which has not flipped yet, to decide which hand the tile left. The tile's own hand moves it
    /// directly; the opponent's hand first restores its real face.
    /// </summary>
    [RPC]
    void FilledPosition(string tileNumber,string poseNumber,Quaternion _rotation)
    {
        int getIndex = 0;
        _poseCounterForOpponent = 0;
        Transform tilePosition = _places.transform.FindChild(tileNumber);
        tilePosition.gameObject.tag = "filled";
        tilePosition.GetComponent<BoxCollider>().enabled = false;
        // Each client sends the ranks of its own last placed tile to the other.
        Photonview.RPC("opponentValues",PhotonTargets.Others, myUP, myDown);
        if (PhotonNetwork.isMasterClient)
        {
            if(_turnValue == 0)
            {
                Transform pose = PlayerMe.transform.FindChild(poseNumber);
                pose.GetComponent<BoxCollider>().enabled = false;
                pose.parent = UsedPosed.transform;
                pose.localRotation = _rotation;
                iTween.MoveTo(pose.gameObject, iTween.Hash("x", tilePosition.localPosition.x, "y", tilePosition.localPosition.y, "time", 0.5f, "islocal", true));
                iTween.ScaleTo(pose.gameObject, iTween.Hash("x", tilePosition.localScale.x, "y", tilePosition.localScale.y, "time", 0.5f,"islocal",true));
                posePosition = pose.localPosition;
            }
            else
            {
                Transform pose = opponentPoses.transform.FindChild(poseNumber);
                // The loop counts the tile's position under opponentPoses. For example, as the
                // third of five opponent tiles it uses sprite index 2. Removing that entry keeps
                // the list aligned with the remaining children.
                foreach(Transform t in opponentPoses.transform)
                {
                    if(t.name == pose.name)
                    {
                        getIndex = _poseCounterForOpponent;
                        Debug.Log("This is the value" + getIndex);

                        pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite[getIndex];
                        oppoPosesSprite.RemoveAt(getIndex);
                    }
                    _poseCounterForOpponent++;
                }
                
                pose.GetComponent<BoxCollider>().enabled = false;
                pose.parent = UsedPosed.transform;
                pose.localRotation = _rotation;
                iTween.MoveTo(pose.gameObject, iTween.Hash("x", tilePosition.localPosition.x, "y", tilePosition.localPosition.y, "time", 0.5f, "islocal", true));
                iTween.ScaleTo(pose.gameObject, iTween.Hash("x", tilePosition.localScale.x, "y", tilePosition.localScale.y, "time", 0.5f, "islocal", true));

            }
        }
        else
        {
            if (_turnValue == 1)
            {
                Transform pose = PlayerMe.transform.FindChild(poseNumber);
                pose.GetComponent<BoxCollider>().enabled = false;
                pose.parent = UsedPosed.transform;
                pose.localRotation = _rotation;
                iTween.MoveTo(pose.gameObject, iTween.Hash("x", tilePosition.localPosition.x, "y", tilePosition.localPosition.y, "time", 0.5f, "islocal", true));
                iTween.ScaleTo(pose.gameObject, iTween.Hash("x", tilePosition.localScale.x, "y", tilePosition.localScale.y, "time", 0.5f, "islocal", true));
                posePosition = pose.localPosition;
            }
            else
            {
                if(_turnValue == 0)
                {
                    // If the tile is not under opponentPoses, FindChild returns null and reading
                    // its name throws. The catch then finds the tile under the tile set root
                    // instead.
                    try
                    {
                        Transform pose = opponentPoses.transform.FindChild(poseNumber);
                        foreach (Transform t in opponentPoses.transform)
                        {
                            if (t.name == pose.name)
                            {
                                getIndex = _poseCounterForOpponent;
                                Debug.Log("This is the value" + getIndex);

                                pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite[getIndex];
                                oppoPosesSprite.RemoveAt(getIndex);
                            }
                            _poseCounterForOpponent++;
                        }

                        pose.GetComponent<BoxCollider>().enabled = false;
                        pose.parent = UsedPosed.transform;
                        pose.localRotation = _rotation;
                        iTween.MoveTo(pose.gameObject, iTween.Hash("x", tilePosition.localPosition.x, "y", tilePosition.localPosition.y, "time", 0.5f, "islocal", true));
                        iTween.ScaleTo(pose.gameObject, iTween.Hash("x", tilePosition.localScale.x, "y", tilePosition.localScale.y, "time", 0.5f, "islocal", true));

                    }
                    catch (Exception)
                    {
                        Transform pose = allPoses.transform.FindChild(poseNumber);
                        pose.GetComponent<BoxCollider>().enabled = false;
                        pose.parent = UsedPosed.transform;
                        pose.localRotation = _rotation;
                        iTween.MoveTo(pose.gameObject, iTween.Hash("x", tilePosition.localPosition.x, "y", tilePosition.localPosition.y, "time", 0.5f, "islocal", true));
                        iTween.ScaleTo(pose.gameObject, iTween.Hash("x", tilePosition.localScale.x, "y", tilePosition.localScale.y, "time", 0.5f, "islocal", true));
                    }

                   
                }
            }
        }
    }
    /// <summary>
    /// Starts a turn on each client. It resets both bars and lights, then either starts the
    /// opponent's timer and locks the local tiles, or rebuilds playerA from the hand's children and
    /// offers this player's playable tiles.
    /// </summary>
    [RPC]
    private void PassingTurn()
    {

        _myTimer.value = 0;
        _opponentTimer.value = 0;
        MeOnline.spriteName = "Green light_off";
        OppoOnline.spriteName = "Green light_off";
        Indicate.Clear();
        if (PhotonNetwork.isMasterClient)
        {
            if (_turnValue == 1)
            {
                OppoOnline.spriteName = "Green light_on";
                CancelInvoke("MyTurnOn");
                OpponentTurn();
                shutMyPoses();
            }
            else
            {
                MeOnline.spriteName = "Green light_on";
                // Rebuilding from PlayerMe's children drops tiles that were placed on the board
                // earlier.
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
    /// Opening move after DistributeTwo. On the leader's side only the double at placement is
    /// enabled and indicated; the range check ignores an index outside the hand. The other side
    /// runs the opponent timer.
    /// </summary>
    [RPC]
    private void PlayerTurns(int placement)
    {

            if (PhotonNetwork.isMasterClient)
            {
                if (_turnValue == 0)
                {
                    Indicate.Clear();

                    MeOnline.spriteName = "Green light_on";

                    print("My Trun");
                    MyTurnOn();
                    if (placement >= 0 && placement < playerA.Count)
                    {
                        playerA[placement].GetComponent<BoxCollider>().enabled = true;
                        UIEventListener.Get(playerA[placement]).onClick = PoseGotClicked;
                        if (Indicate.Count == 0)
                        {
                            Indicate.Add( playerA[placement]);
                        }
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
                if (_turnValue == 1)
                {
                    Indicate.Clear();
                    MeOnline.spriteName = "Green light_on";
                    print("My Trun");
                    MyTurnOn();
                    if (placement >= 0 && placement < playerA.Count)
                    {
                        playerA[placement].GetComponent<BoxCollider>().enabled = true;
                        UIEventListener.Get(playerA[placement]).onClick = PoseGotClicked;
                        if (Indicate.Count == 0)
                        {
                            Indicate.Add(playerA[placement]);
                        }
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
    /// Client-side copy of a tile the master dealt to itself. The name must parse as an index
    /// inside arrayList, otherwise it is ignored. It is shown with a back sprite, as in
    /// ShowOpponentPoses.
    /// </summary>
    [RPC]
    void OpponentPosesRecieved(string name)
    {
        int number;
        if (!int.TryParse(name, out number) || number < 0 || number >= arrayList.Count)
        {
            return;
        }
        arrayList[number].transform.parent = opponentPoses.transform;
        GameObject pose = arrayList[number].gameObject;
        playerB.Add(arrayList[number]);
        pose.transform.localScale = new Vector3(70f, 70f, 70f);
        // The master sends this call just before MyPosesRecieved for the same deal index, so
        // counter still equals that index here.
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
        // Every tile received sets distributeNext on all clients, which lets a client that won the
        // last round lead in Update.
        Photonview.RPC("distributeBool", PhotonTargets.AllBuffered);

    }

    /// <summary>
    /// Client-side copy of a tile dealt to this client. It adds the tile to playerA in deal order,
    /// so PlayerTurns can use the master's indices.
    /// </summary>
    [RPC]
    void MyPosesRecieved(string name)
    {
        int number;
        if (!int.TryParse(name, out number) || number < 0 || number >= arrayList.Count)
        {
            return;
        }
        arrayList[number].transform.parent = PlayerMe.transform;
        playerA.Add(arrayList[number]);
        arrayList[number].transform.localScale = new Vector3(90f, 90f, 90f);
        arrayList[number].transform.localPosition = new Vector2(-180 + counter * 65, -190);
        counter++;
    }

    /// <summary>
    /// Scores a round that ended with an empty hand. It runs as an RPC online and directly from
    /// winConditions offline. Fewer tiles wins, equal counts give a draw, and the flags are set
    /// master-relative as in SetMyPassing.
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
    /// Clears both win flags, after a draw or once the leader of the next round has been enabled.
    /// </summary>
    [RPC]
    void GameBreak()
    {
        meWon = false;
        oppoWon = false;
    }

    /// <summary>
    /// Per-frame driver for connection checks, cleanup, the offline game, and applying the other
    /// player's placement.
    /// </summary>
    void Update()
    {
        // A client that won the last round leads once the board is empty, the new tiles have
        // arrived, a new round has begun and it holds the turn. It then makes every tile
        // selectable and clears the flags.
        if (!PhotonNetwork.isMasterClient && oppoWon == true && meWon == false)
        {
            if (UsedPosed.transform.childCount == 0)
            {
                if (distributeNext == true)
                {
                    if (newRound == true && _turnValue == 1)
                    {
                        distributeNext = false;
                        newRound = false;
                        selectAll();
                        Photonview.RPC("GameBreak", PhotonTargets.AllBuffered);

                    }
                }
            }
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        missedTurns();
        if (clear == true)
        {
            clear = false;
            clearScene();
        }
        // Once offline mode is on, SinglePlayer runs every frame from here on.
        if (PhotonNetwork.offlineMode)
        {
            SinglePlayer();
            singlePlayer = true;
        }
        print("Poses Sent: " + posesSent);

        // The side messages are sent after FilledPosition, so the named tile is already under
        // UsedPosed.
        if (posesSent == true)
        {
            opponentCurrent = UsedPosed.transform.FindChild(opponentCurrentName).gameObject;
            if (opponentSide == "zero")
            {
                lastPoseLeft = opponentCurrent;
                lastPoseRight = opponentCurrent;
                posesSent = false;
            }
            else if (opponentSide == "left")
            {
                lastPoseLeft = opponentCurrent;
                posesSent = false;
            }
            if (opponentSide == "right")
            {
                lastPoseRight = opponentCurrent;
                posesSent = false;
            }
        }


    }

    /// <summary>
    /// Frame-based offline turn loop. The computer's bar grows by 0.001 each frame, about 1000
    /// frames or roughly 17 seconds at 60 frames per second. While it grows, SingleOppoPoses tries
    /// to play. If the bar reaches 1 first, the computer passes.
    /// </summary>
    public void SinglePlayer()
    {
            if (getoppotime == true)
            {
                CancelInvoke("OpponentTurn");
                CancelInvoke("MyTurnOn");
                getmytime = false;
                _opponentTimer.value += 0.001f;
                hideSinglePass();
                SingleOppoPoses();
                if (_opponentTimer.value == 1f)
                {
                    Indicate.Clear();

                    opponentpassing++;
                    SingleMyTurn();
                    getUsedPoses();
                    resetUsedPoses();
                    print("My Turn");
                    getoppotime = false;
                }
            }
            else if (getmytime == true)
            {

                CancelInvoke("OpponentTurn");
                CancelInvoke("MyTurnOn");
                getoppotime = false;
                // The human's bar grows the same way. If it reaches 1, the human passes and the
                // computer takes the turn.
                _myTimer.value += 0.001f;
                if (_myTimer.value == 1f)
                {
                    Indicate.Clear();

                    mypassing++;
                    SingleOpponentTurn();
                    getUsedPoses();
                    resetUsedPoses();
                    print("Oppo Turn");
                    getmytime = false;

                }
                // Offline, the pass button is shown whenever nothing is highlighted for the human.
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
    /// Hands the turn to the computer. It rebuilds both hands from the children of PlayerMe and
    /// Player2, resets the human's bar, locks the human's tiles and checks whether the round is
    /// over.
    /// </summary>
    public void SingleOpponentTurn()
    {
        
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
            myWin = playerA.Count;
            _myTimer.value = 0f;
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
    }
    /// <summary>
    /// Hands the turn to the human. It rebuilds both hands, resets the computer's bar, highlights
    /// the playable tiles and checks whether the round is over. selected is cleared so the computer
    /// can choose again on its next turn.
    /// </summary>
    public void SingleMyTurn()
    {
        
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
            // Offline no opponentNumber call counts the computer's tiles, so they are counted here.
            opponentWin = playerB.Count;

            domimoPlaces.place.closeSpace();
            _opponentTimer.value = 0f;
            getmytime = true;
            SingleMyPoses();
            winConditions();
            selected = false;

            usedPoses.Clear();
            if(usedPoses.Count == 0)
            {
            getUsedPoses();
            resetUsedPoses();

            }

            MeOnline.spriteName = "Green light_on";
            OppoOnline.spriteName = "Green light_off";
        }
    }
    /// <summary>
    /// Offline version of GetMyNextPose. Every hand tile's collider is enabled, but only tiles
    /// matching an open end get the click handler and the highlight. The opponentNumber call comes
    /// back to this same player ID and is ignored.
    /// </summary>
    public void SingleMyPoses()
    {
        selected = false;
        myWin = playerA.Count;
        Photonview.RPC("opponentNumber", PhotonTargets.AllBuffered, myWin, myID);
        for (int i = 0; i < playerA.Count; i++)
        {
            playerA[i].GetComponent<BoxCollider>().enabled = true;
        }

        for (int i = 0; i < playerA.Count; i++)
        {
            if ((int)playerA[i].GetComponent<PoseRankScript>().LeftRank == _lastUp ||
                (int)playerA[i].GetComponent<PoseRankScript>().LeftRank == _lastDown ||
                (int)playerA[i].GetComponent<PoseRankScript>().RightRank == _lastUp ||
                (int)playerA[i].GetComponent<PoseRankScript>().RightRank == _lastDown)
            {
                playerA[i].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(playerA[i]).onClick = PoseGotClicked;
                Indicate.Add(playerA[i]);
            }
        }

        IndicateThePoses();
    }
    /// <summary>
    /// Each frame of the computer's turn, this acts on the opponentTimer sprite's fill. From 0.3 it
    /// calls FillSpaceSingle. From 0.6 it picks a matching tile, moves and rotates it, and places
    /// it.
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

        for (int i = 0; i < playerB.Count; i++)
        {
            if ((int)playerB[i].GetComponent<PoseRankScript>().LeftRank == _lastUp ||
                (int)playerB[i].GetComponent<PoseRankScript>().LeftRank == _lastDown ||
                (int)playerB[i].GetComponent<PoseRankScript>().RightRank == _lastUp ||
                (int)playerB[i].GetComponent<PoseRankScript>().RightRank == _lastDown)
            {
                // The selected flag limits the computer to the first matching tile in hand order,
                // so it is the only entry added here.
                if (!selected)
                {
                    Indicate.Add(playerB[i]);
                    selected = true;
                }
            }
        }

        if (selected == true && Indicate.Count != 0)
        {
            // Random.Range with integers excludes the upper bound, so with one candidate
            // selectPose is 0.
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
    /// Offline placement of the human's tile. It marks the slot filled and moves the tile onto the
    /// board with a tween, resets the human's pass count and hands the turn to the computer.
    /// </summary>
    public void SingleMovePoses(string tileNumber, string poseNumber, Quaternion _rotation)
    {
        int getIndex = 0;
        _poseCounterForOpponent = 0;
        Transform tilePosition = _places.transform.FindChild(tileNumber);
        tilePosition.gameObject.tag = "filled";
        tilePosition.GetComponent<BoxCollider>().enabled = false;
        int currentUp = (int)_currentPose.GetComponent<PoseRankScript>().LeftRank;
        int currentDown = (int)_currentPose.GetComponent<PoseRankScript>().RightRank;
        if (PhotonNetwork.isMasterClient)
        {
            
            Transform pose = PlayerMe.transform.FindChild(poseNumber);
                pose.GetComponent<BoxCollider>().enabled = false;
                pose.parent = UsedPosed.transform;
                pose.localRotation = _rotation;
                iTween.MoveTo(pose.gameObject, iTween.Hash("x", tilePosition.localPosition.x, "y", tilePosition.localPosition.y, "time", 0.5f, "islocal", true));
                iTween.ScaleTo(pose.gameObject, iTween.Hash("x", tilePosition.localScale.x, "y", tilePosition.localScale.y, "time", 0.5f, "islocal", true));
                MakeItNormalPose(pose.gameObject);
                mypassing = 0;
                SingleOpponentTurn();

        }
    }
 
    /// <summary>
    /// Chooses where the computer's tile goes. The last active even slot in the place list is the
    /// left target and the last active odd slot the right. It then tests the left end first and
    /// then the right. For example, with ends 6 on the left and 2 on the right, tile 2|4 goes right
    /// as Up and leaves 4 open.
    /// </summary>
    public void MoveOpponentPoses()
    {
        foreach (GameObject place in domimoPlaces.place.arrayList)
        {
            if (place.activeSelf == true)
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
        // On an empty board both ends take the tile's LeftRank, so the first tile always matches
        // on the left.
        if (UsedPosed.transform.childCount == 0) _lastUp = _lastDown = currentUp;
        if (currentUp == _lastUp)
        {
            _matchWith = MATCH.Up;
            Indicate[selectPose].transform.position = activeLeft.transform.position;
            Indicate[selectPose].transform.localScale = new Vector3(50f, 50f, 50f);
            side = "left";
            oppoTile = activeLeft.transform;
            RotatePoses();
        }
        else if (currentDown == _lastUp)
        {
            _matchWith = MATCH.Down;
            Indicate[selectPose].transform.position = activeLeft.transform.position;
            Indicate[selectPose].transform.localScale = new Vector3(50f, 50f, 50f);
            side = "left";
            oppoTile = activeLeft.transform;
            RotatePoses();
        }
        else if (currentUp == _lastDown)
        {
            _matchWith = MATCH.Up;
            Indicate[selectPose].transform.position = activeRight.transform.position;
            Indicate[selectPose].transform.localScale = new Vector3(50f, 50f, 50f);
            side = "right";
            oppoTile = activeRight.transform;
            RotatePoses();
        }
        else if (currentDown == _lastDown)
        {
            _matchWith = MATCH.Down;

            Indicate[selectPose].transform.position = activeRight.transform.position;
            Indicate[selectPose].transform.localScale = new Vector3(50f, 50f, 50f);
            side = "right";
            oppoTile = activeRight.transform;
            RotatePoses();
        }
        else
        {
            // No rank matches either end, so the computer's pass is counted.
            opponentpassing++;
        }
    }
    /// <summary>
    /// Offline rotation table. It mirrors PlaceHereClicked, sets the new open end, and counts the
    /// tile on its side. The multiplier is chosen before the count goes up.
    /// </summary>
    public void RotatePoses()
    {
        int rotateMultiple = 1;
        if(side == "left")
        {
            if(_leftSide >= 5 && _leftSide < 7)
            {
                rotateMultiple = -2;
            }
            else
            {
                rotateMultiple = 1;
            }

            // The first tile on an empty board is not counted on either side.
            if(UsedPosed.transform.childCount != 0)
            {
            _leftSide++;
            }
            
            if(_matchWith == MATCH.Down)
            {
                if (currentUp == currentDown && _leftSide != 4 && _leftSide != 7 && _leftSide!=15)
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                }
                else if(_leftSide >= 5 && _leftSide < 7)
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                }
                else if (_leftSide >= 7)
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, -90f);
                }
                else
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 90f);
                }
                _lastUp = currentUp;
            }
            else if (_matchWith == MATCH.Up)
            {
                if (currentUp == currentDown && _leftSide != 4 && _leftSide != 7 && _leftSide != 15)
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 180f);
                }
                else if (_leftSide >= 5 && _leftSide < 7)
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 180f);
                }
                else if (_leftSide >= 7)
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 90f);
                }
                else
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, -90f*rotateMultiple);
                }
                _lastUp = currentDown;
            }
            
        }
        else if (side == "right")
        {
            if (_rightSide >= 5 && _rightSide < 7)
            {
                rotateMultiple = 2;
            }
            else
            {
                rotateMultiple = 1;
            }
            if(UsedPosed.transform.childCount != 0)
            {
            _rightSide++;
            }
            if (_matchWith == MATCH.Down)
            {
                if (currentUp == currentDown && _rightSide != 4 && _rightSide != 7 && _rightSide != 15)
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 180f);
                }
                else if (_rightSide >= 5 && _rightSide < 7)
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 180f);
                   
                }
                else if (_rightSide >= 7)
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 90f);
                   
                }
                else
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, -90f*rotateMultiple);
                  
                }
                _lastDown = currentUp;
            }
            else if (_matchWith == MATCH.Up)
            {
                if (currentUp == currentDown && _rightSide != 4 && _rightSide != 7 && _rightSide != 15)
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                }
                else if (_rightSide >= 5 && _rightSide < 7)
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                }
                else if (_rightSide >= 7)
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, -90f);
                }
                else
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 90f * rotateMultiple);
                }
                _lastDown = currentDown;
            }
        }
    }
    /// <summary>
    /// Completes the computer's move. It resets its pass count and marks the target slot filled. It
    /// then restores the tile's real face by its position under opponentPoses, as FilledPosition
    /// does, moves it under UsedPosed and gives the turn back to the human.
    /// </summary>
    public void FillOpponentPoses(string tileNumber, string poseNumber, Quaternion _rotation)
    {

        opponentpassing = 0;
        opponentused = true;
        
        
        int getIndex = 0;
        _poseCounterForOpponent = 0;

        if(side == "left")
        {
            oppoTile = activeLeft.transform;
        }
        else if (side == "right")
        {
            oppoTile = activeRight.transform;
        }
        oppoTile.gameObject.tag = "filled";
        oppoTile.GetComponent<BoxCollider>().enabled = false;
        Transform pose = Indicate[selectPose].transform;
            // The tile's position here indexes oppoPosesSprite, and removing that entry keeps the
            // two aligned.
            foreach (Transform t in opponentPoses.transform)
            {
                if (t.name == pose.name)
                {
                    getIndex = _poseCounterForOpponent;
                    Debug.Log("This is the value" + getIndex);

                    pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite[getIndex];
                    oppoPosesSprite.RemoveAt(getIndex);
                }
                _poseCounterForOpponent++;
            }

            pose.parent = UsedPosed.transform;
            Indicate.Clear();
            getoppotime = false;
            MakeItNormalPose(pose.gameObject);
            SingleMyTurn();

    }

    /// <summary>
    /// Offline round end: a tile has been played and either hand is empty, or both players have
    /// passed at least three times.
    /// </summary>
    public void winConditions()
    {
        if (UsedPosed.transform.childCount != 0 && (PlayerMe.transform.childCount == 0 || Player2.transform.childCount == 0))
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
    /// Shows the pass button unless over is set.
    /// </summary>
    public void showSinglePass()
    {
        if(!over)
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
    /// Pass button handler. It acts only offline: the human's pass is counted and the computer
    /// takes the turn.
    /// </summary>
    public void OnPassDown()
    {
        if(PhotonNetwork.offlineMode)
        {
            mypassing++;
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
    /// Collects the tiles on the board so resetUsedPoses can clear any highlight tint left on them.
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
                pose.transform.GetComponent<SpriteRenderer>().color = Color.white;
            }
        }
    }

    /// <summary>
    /// Shows the result after each round. While neither player has six wins, the round counters
    /// pick the winner panel or, on a tie, the draw panel, and the draw flag makes NewRound deal by
    /// highest double.
    /// </summary>
    public void EndGameUI()
    {
        showendUI = true;
        if (roundCounter1 > roundCounter2 && player1Counter != 6 && player2Counter != 6)
        {
            RoundCompletePanel.SetActive(true);
            gamedrawPanel.SetActive(false);
            roundwinnerName.text = myName.text;
            wonroundPic.mainTexture = ingamePic.mainTexture;
        }
        else if(roundCounter1 < roundCounter2 && player1Counter != 6 && player2Counter != 6)
        {
            RoundCompletePanel.SetActive(true);
            gamedrawPanel.SetActive(false);
            roundwinnerName.text = player2name.text;
            wonroundPic.mainTexture = oppoPic.mainTexture;
        }
        else if (roundCounter1 == roundCounter2 && player1Counter != 6 && player2Counter != 6)
        {
            // draw stays set until NewRound reads it and calls DistributeTwo.
            gamedrawPanel.SetActive(true);
            RoundCompletePanel.SetActive(false);
            draw = true;
            player1.text = myName.text;
            player2.text = player2name.text;
            drawPic1.mainTexture = ingamePic.mainTexture;
            drawPic2.mainTexture = oppoPic.mainTexture;
        }
        else if(player1Counter == 6 && player2Counter < 6)
        {
            // At six wins only the master acts. Online, it updates the stored stats, shows its own
            // panel and sends the opposite panel to the other client; offline, it only shows its
            // panel.
            if(PhotonNetwork.player.isMasterClient && !PhotonNetwork.offlineMode)
            {
            PlayerPrefs.SetInt("gamewon", PlayerPrefs.GetInt("gamewon") + 1);
            PlayerPrefs.SetInt("streak", PlayerPrefs.GetInt("streak") + 1);
            this.sendStats();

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
                PlayerPrefs.SetInt("gamelost", PlayerPrefs.GetInt("gamelost")+1);
                PlayerPrefs.SetInt("streak", 0);
                this.sendStats();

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
    /// Fills the set-won panel from the local name labels. It runs either locally or through the
    /// master's RPC.
    /// </summary>
    [RPC]
    void SetWon()
    {
        gamesetwonPanel.SetActive(true);
        gamesetlostPanel.SetActive(false);
        wonPlayer1.text = myName.text;
        wonPlayer2.text = player2name.text;
    }
    [RPC]
    void SetLost()
    {
        gamesetlostPanel.SetActive(true);
        gamesetwonPanel.SetActive(false);
        lostPlayer1.text = myName.text;
        lostPlayer2.text = player2name.text;
        lostPlayer1score.text = player1Counter.ToString();
        lostPlayer2score.text = player2Counter.ToString();
        lostsetPic.mainTexture = oppoPic.mainTexture;
    }

    /// <summary>
    /// Stores the number of games and the win rate as an integer percentage. For example, 7 wins
    /// and 3 losses give 70; with no games the rate is 0.
    /// </summary>
    public void sendStats()
    {
        int totalgame = PlayerPrefs.GetInt("gamelost") + PlayerPrefs.GetInt("gamewon");
        PlayerPrefs.SetInt("totalGame", totalgame);
        int winrate = totalgame > 0 ? (PlayerPrefs.GetInt("gamewon") * 100) / totalgame : 0;
        PlayerPrefs.SetInt("winRate", winrate);
    }
}
