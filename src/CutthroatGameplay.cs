/*
 * Runs a four-seat dominoes table over Photon. The master client deals seven tiles to each seat
 * and sends the tile indices of each deal step through buffered RPCs, and every client lays out
 * the same hands with its own seat at the bottom. The turn is held as a seat index, _turnValue.
 * PassTheTurn advances and broadcasts it, and PassingTurn restarts the matching countdown and
 * offers the playable tiles of the seat in play. A placed tile is broadcast as FilledPosition plus
 * the new open end values. A round ends when a hand empties or four passes come in a row; the
 * scoring chains credit the lowest hand and ClearTheGame rebuilds the table. A dropped seat is
 * played by the computer routines on the master, and below four players the master can go on
 * offline against three computer seats that Update steps frame by frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI = UnityEngine.UI;

/// <summary>
/// Each client holds one instance. All hand, turn and score state below is kept per client and
/// agrees with the other clients only through the RPCs this class sends and receives, so any new
/// state change that others must see needs its own RPC.
/// </summary>
public class CutthroatGameplay : Photon.MonoBehaviour {
    /// <summary>
    /// Seats in turn order. The int cast is what gets compared with _turnValue, so North is 0 and
    /// West is 3, and the seat after West wraps back to North in PassTheTurn.
    /// </summary>
    public enum Position {North, East, South, West};
    /// <summary>
    /// This client's seat. The master and the offline game use North; other clients get East, South
    /// or West in OpponentPosesRecieved from how far their Photon ID is above the master's.
    /// </summary>
    public Position _myPlace;	
    /// <summary>
    /// Seat of the opponent who disconnected, set in OnPhotonPlayerDisconnected. PassTheTurn
    /// advances from this seat instead of _myPlace whenever turn is not 0, and the master keeps
    /// that seat's countdown going only while _turnValue equals it.
    /// </summary>
    Position placeDC;
    /// <summary>
    /// Which half of the chosen tile meets the open end, worked out in PoseGotClicked for the human
    /// player or in MoveOpponentPoses for a computer seat, and read when the placement angle and
    /// the new end value are chosen.
    /// </summary>
    MATCH _matchWith;
    /// <summary>
    /// Seat index, 0 to 3, whose turn it is; -1 until StartGameTurn or UpdateTurns sets it. Every
    /// routing decision in FilledPosition, PassingTurn and PlayerTurns compares it with _myPlace,
    /// so all clients must hold the same value.
    /// </summary>
    int _turnValue = -1;
    int myturn = -1;
    /// <summary>
    /// Tiles left in each hand, used by the scoring chains where the lowest count wins. They start
    /// at 7, the deal size, are updated by opponentNumber keyed on Photon player id (or by
    /// winConditions offline), and go back to 7 in ClearTheGame.
    /// </summary>
    int myWin = 7;
    int opponentWin1 = 7;
    int opponentWin2 = 7;
    int opponentWin3 = 7;

    /// <summary>
    /// Run of consecutive turns that had no playable tile, shared through SetMyPassing; a turn with
    /// a playable tile sends 0 and starts the run again.
    /// </summary>
    int passingNumber;
    public UILabel Testinglabel;
    public UILabel testingLabel2;		
    public UILabel testingLabel3;	

    public UIProgressBar myTimer;
    public UIProgressBar  opponentTimer1;
    public UIProgressBar  opponentTimer2;
    public UIProgressBar  opponentTimer3;


    public GameObject PlayerMe;
    public GameObject Player2;
    public GameObject Player3;
    public GameObject Player4;
    public GameObject UsedPosed;
    public GameObject _places;

    public GameObject passBtn;
    public GameObject RoundCompletePanel;

    // my opponent poses
    public GameObject opponentPoses1;
    public GameObject opponentPoses2;
    public GameObject opponentPoses3;

    public Sprite blackPose;
    public Sprite whitePose;

    /// <summary>
    /// Pool of tile objects from the instantiated prefab, in child order, each renamed to its
    /// index. The master removes each tile as GetCard deals it; the other clients keep the pool
    /// whole and look tiles up by the index string the deal RPC carries.
    /// </summary>
    List<GameObject> arrayList = new List <GameObject>();
    /// <summary>
    /// Hand lists by relative seat: playerA is this client's own hand and playerB to playerD the
    /// next three seats in turn order. Online they follow the deal; offline they are rebuilt from
    /// the children of PlayerMe and Player2 to Player4 before each turn.
    /// </summary>
    public List <GameObject> playerA = new List <GameObject>();
    public List <GameObject> playerB = new List <GameObject>();
    public List <GameObject> playerC = new List <GameObject>();
    public List <GameObject> playerD = new List <GameObject>();
    /// <summary>
    /// Tiles currently offered and highlighted for the seat in play. For a computer seat it holds
    /// the tile that seat picked, indexed by selectPose.
    /// </summary>
    public List <GameObject> Indicate = new List <GameObject>();
    /// <summary>
    /// Snapshot of the tiles on the table, kept so resetUsedPoses can set their tint back to white.
    /// </summary>
    public List <GameObject> usedPoses = new List <GameObject>();

    /// <summary>
    /// Real faces of the opponent tiles, saved in the order the tiles were laid out, before their
    /// sprite was swapped for the face-down one. A tile's position among its holder's remaining
    /// children is its index here, which is how its face is found again when it is played.
    /// </summary>
    public List <Sprite> oppoPosesSprite1 = new List <Sprite>();
    public List <Sprite> oppoPosesSprite2 = new List <Sprite>();
    public List <Sprite> oppoPosesSprite3 = new List <Sprite>();

    /// <summary>
    /// Value of the open end of the left chain; _lastDown is the right chain's. A tile is offered
    /// when either of its values equals either end, and UpdateUpAndDown keeps both in step on every
    /// client.
    /// </summary>
    int _lastUp;
    int _lastDown;
    public UISprite MeOnline;
    public UISprite OppoOnline1;
    public UISprite OppoOnline2;
    public UISprite OppoOnline3;

    public bool opponentused1 = true;
    public bool opponentused2 = true;
    public bool opponentused3 = true;

    GameObject _currentPose;
    public UILabel myWinText;
    public UILabel OppoWinText1;
    public UILabel OppoWinText2;
    public UILabel OppoWinText3;

    /// <summary>
    /// Tiles on each chain counted out from the centre. The count picks the rotation band in
    /// PlaceHereClicked, RotatePoses and RotatePosesDC, so all clients must raise it together;
    /// ClearTheGame sets both back to 0.
    /// </summary>
    int _leftSide;
    int _rightSide;
    /// <summary>
    /// Rounds won over the whole set. player1Counter belongs to this client, player2Counter to
    /// player4Counter to the players whose hand counts are opponentWin1 to opponentWin3. A counter
    /// reaching 6 ends the set in ClearTheGame and EndGameUI.
    /// </summary>
    int player1Counter;
    int player2Counter;
    int player3Counter;
    int player4Counter;

    public UILabel player2name;
    public UILabel player3name;
    public UILabel player4name;
    /// <summary>
    /// Sub-case for MATCH.Middle chosen in PoseGotClicked: 10 for a double, 1 or 2 for a tile whose
    /// two values meet the two ends, and 100 when no value matched.
    /// </summary>
    public int midCount;
    /// <summary>
    /// Turns in a row that ran out on this client's own timer. missedTurns disconnects at 2 while
    /// inactive is still set, and a tile placed on this client's own turn clears both.
    /// </summary>
    public int myMissedTurn;
    public int oppoMissedTurn1;
    public int oppoMissedTurn2;

    public bool inactive;

    /// <summary>
    /// Offline countdown bars for the three computer seats, advanced once per frame in SinglePlayer
    /// and read by SingleOppoPoses1 to 3 to time each step of the computer move.
    /// </summary>
    public UISlider computertimer1;
    public UISlider computertimer2;
    public UISlider computertimer3;

    /// <summary>
    /// Offline turn state. SingleMyTurn and SingleOpponentTurn1 to 3 each set one of these, and the
    /// branch of SinglePlayer that runs clears the other three before moving its bar.
    /// </summary>
    public bool getmytime;
    public bool getoppotime1;
    public bool getoppotime2;
    public bool getoppotime3;
    /// <summary>
    /// Makes the master's switch to offline play in missedTurns happen only once, even though
    /// missedTurns runs every frame.
    /// </summary>
    public bool callOnce;

    /// <summary>
    /// Set once a computer seat has put a matching tile into Indicate, so later matches in the same
    /// scan of its hand are skipped.
    /// </summary>
    public bool selected1;
    public bool selected2;
    public bool selected3;
    /// <summary>
    /// Index into Indicate of the tile a computer seat plays. Online the master draws it and sends
    /// it to every client through getopponentposesDC.
    /// </summary>
    public  int selectPose;
    public bool moveoppoPose;

    GameObject fillspace;

    /// <summary>
    /// Open slots on each chain, found by scanning domimoPlaces.place.arrayList: an even slot name
    /// belongs to the left chain and an odd one to the right, and the last active slot of each
    /// parity met in the scan wins.
    /// </summary>
    public GameObject activeLeft;
    public GameObject activeRight;
    /// <summary>
    /// Left and right values of the tile a computer seat is playing. PlaceHereClicked and
    /// PoseGotClicked use locals of the same names for the human player's tile.
    /// </summary>
    public int currentUp;
    public int currentDown;
    /// <summary>
    /// Tile a computer seat is placing, taken from Indicate at selectPose on every client.
    /// </summary>
    public GameObject opponentCurrentPos;

    /// <summary>
    /// Chain picked for a computer move, "left" or "right", or null while the seat is still
    /// choosing. RotatePoses, sideupdateDC and FillOpponentPoses branch on it.
    /// </summary>
    public string side;
    /// <summary>
    /// Offline seat in play: 1 for this player and 2 to 4 for the computers. PlaceHereClicked only
    /// moves the tile offline when it is 1.
    /// </summary>
    public int singleTurn;

    /// <summary>
    /// Slot a computer tile goes into; its name is what FillOpponentPoses is called with.
    /// </summary>
    public Transform oppoTile;
    /// <summary>
    /// Offline passes per seat since that seat last placed a tile. winConditions ends a blocked
    /// round when all four reach 3, and each count goes back to 0 when its seat plays.
    /// </summary>
    public int mypassing;
    public int opponentpassing1;
    public int opponentpassing2;
    public int opponentpassing3;

    public bool over;
    /// <summary>
    /// Set for the opponent slot whose player left. While set, that seat's turns are played by the
    /// computer routines, decided on the master and repeated on the others.
    /// </summary>
    public bool opponentdc1;
    public bool opponentdc2;
    public bool opponentdc3;


    public GameObject gamedrawPanel;
    public UILabel roundwinnerName;
    public UILabel roundwinnerName1;		
    public UILabel roundwinnerName2;

    public UILabel player1;
    public UILabel player2;
    public UILabel player3;
    public UILabel player4;

    public GameObject gamesetwonPanel;
    public UILabel wonPlayer1;
    public UILabel wonPlayer2;
    public UILabel wonPlayer3;
    public UILabel wonPlayer4;

    public GameObject gamesetlostPanel;
    public UILabel lostPlayer1;
    public UILabel lostPlayer2;
    public UILabel lostPlayer3;
    public UILabel lostPlayer4;

    public UILabel lostPlayer1score;
    public UILabel lostPlayer2score;
    public UILabel lostPlayer3score;
    public UILabel lostPlayer4score;

    /// <summary>
    /// Whose countdown last ran: 0 for this client and 1 to 3 for the opponent slots. PassTheTurn
    /// advances from _myPlace when it is 0 and from placeDC otherwise.
    /// </summary>
    public int turn;
    /// <summary>
    /// Guards so the master sends a disconnected seat's move only once per turn; each is cleared
    /// when the following seat's routine starts and all three in myTurnValue.
    /// </summary>
    public bool turn1;
    public bool turn2;		
    public bool turn3;
    public int randpose;

    /// <summary>
    /// Once-per-turn guards for the online MoveOpponentPoses and FillOpponentPoses paths, since
    /// those routines are reached again on each tick of the countdown.
    /// </summary>
    public bool moveoppoposesDC1;
    public bool moveoppoposesDC2;
    public bool moveoppoposesDC3;

    public bool filloppoposesDC1;
    public bool filloppoposesDC2;
    public bool filloppoposesDC3;

    /// <summary>
    /// Photon ID of the player who last left.
    /// </summary>
    public int dcID;

    int random;
    /// <summary>
    /// PhotonView on this object, fetched in Start. Every RPC here goes through it, so it must be
    /// set before StartGame deals.
    /// </summary>
    PhotonView Photonview;
    /// <summary>
    /// Root of the current tile prefab instance. It is destroyed in ClearTheGame and made again in
    /// NewRound.
    /// </summary>
    GameObject allPoses;
    public UILabel myScore;
    public UILabel oppoScore1;
    public UILabel oppoScore2;
    public UILabel oppoScore3;		

    /// <summary>
    /// Wins credited in the current round only, reset in NewRound. EndGameUI compares them to
    /// choose between the round winner panel and the draw panel.
    /// </summary>
    public int roundCounter1;
    public int roundCounter2;
    public int roundCounter3;
    public int roundCounter4;
    /// <summary>
    /// Layout index for the master's deal, raised once per deal step in MasterPoses and reset in
    /// ClearTheGame.
    /// </summary>
    private  int counter;
    /// <summary>
    /// Layout index for a non-master client's deal, raised once per OpponentPosesRecieved call.
    /// </summary>
    private int oppoCount;
    private int oppoCount1 ;
    private int oppoCount2 ;
    private int oppoCount3 ;
    /// <summary>
    /// Running child position used to find a played tile's saved face in oppoPosesSprite1 to 3. It
    /// is reset to 0 before each lookup.
    /// </summary>
    private int _poseCounterForOpponent1;
    private int _poseCounterForOpponent2;
    private int _poseCounterForOpponent3;
    int dummy;

    /// <summary>
    /// Set once the slots have been shown for a computer seat's turn. Because &amp;&amp; binds
    /// tighter than ||, it only guards the online timer test in SingleOppoPoses.
    /// </summary>
    public bool fillopponentDC1;
    public bool fillopponentDC2;
    public bool fillopponentDC3;

    /// <summary>
    /// Photon player IDs. The three opponent IDs come from otherPlayers in its order and are
    /// matched against the id argument of opponentNumber and senID.
    /// </summary>
    public int masterID;
    public int myID;
    public int oppoID1;
    public int oppoID2;
    public int oppoID3;

    /// <summary>
    /// Set through distributeBool once a non-master client has laid out a deal step; Update uses it
    /// with newRound to let the previous round's winner open.
    /// </summary>
    public bool distributeNext;
    public bool newRound;
    /// <summary>
    /// Who won the last round, relative to this client's seat: meWon for this client and oppoWon1
    /// to 3 for the opponent slots. Set by PlayerScore1 to 4, cleared by GameBreak or by Update
    /// once used.
    /// </summary>
    public bool meWon;
    public bool oppoWon1;
    public bool oppoWon2;		
    public bool oppoWon3;


    public UITexture oppoPic1;	
    /// <summary>
    /// Profile id received in senID, used to fetch this opponent's picture.
    /// </summary>
    public string oppoFBid1;
    public string oppourl1;
    public int oppopos1;

    public UITexture oppoPic2;	
    public string oppoFBid2;
    public string oppourl2;
    public int oppopos2;

    public UITexture oppoPic3;	
    public string oppoFBid3;
    public string oppourl3;
    public int oppopos3;

    public string myFBid;
    public UILabel myName;

    public RandomGamePlay gameplayScript;
    public GameObject otherPlayerDisconnected;
    public UI.Text disconnectText;

    public bool showendUI;
    /// <summary>
    /// Whether this client was master when Start ran; missedTurns uses it to decide who switches to
    /// offline play when players leave.
    /// </summary>
    public bool master;
    public GameObject missedturnpopup;
    public GameObject dropedpopup;
    /// <summary>
    /// When set, NewRound deals with DistributeTwo so the highest double opens, instead of
    /// DistributeNextRound; it is cleared after that deal.
    /// </summary>
    public bool draw;

    /// <summary>
    /// Set on every frame once the game is offline; missedTurns reads it.
    /// </summary>
    public bool singlePlayer;
    /// <summary>
    /// User ids of the opponents received in senID. Being static, they outlive this component.
    /// </summary>
    public static string opponentID1;
    public static string opponentID2;
    public static string opponentID3;
    public string myuserID;

    public UITexture lostsetPic;
    public UITexture wonroundPic;		
    public UITexture ingamePic;
    public UITexture drawPic1;
    public UITexture drawPic2;
    public UITexture drawPic3;
    public UITexture drawPic4;


	// Use this for initialization
	void Start () {
        // Photon IDs are read once here. oppoID1 to 3 and masterID are only filled when three
        // other players are already in the room.
        myID = PhotonNetwork.player.ID;
        myuserID = UnityEngine.PlayerPrefs.GetString("userID");
        // The profile id is taken only when a login is active.
        if (FB.IsLoggedIn)
        {
            myFBid = FB.UserId;
        }
        if (System.Linq.Enumerable.Count(PhotonNetwork.otherPlayers) == 3)
        {
            oppoID1 = PhotonNetwork.otherPlayers[0].ID;
            oppoID2 = PhotonNetwork.otherPlayers[1].ID;
            oppoID3 = PhotonNetwork.otherPlayers[2].ID;
            masterID = PhotonNetwork.masterClient.ID;
        }

		print ("This is my ID" + myID + "******" + PhotonNetwork.player.ID);
		// Must be set before any RPC: sendID runs a second later, and StartGame on the master
		// sends the deal RPCs straight away.
		Photonview = GetComponent <PhotonView>();
        if (PhotonNetwork.inRoom && System.Linq.Enumerable.Count(PhotonNetwork.otherPlayers) == 3)
        {
            // In the level named in the check the opponents' names arrive later through senID; in
            // any other level they are taken from the Photon player names now.
            if (UnityEngine.Application.loadedLevelName == "Facebook4six")
            {
                myName.text = UnityEngine.PlayerPrefs.GetString("name");
            }
            else
            {
                player2name.text = PhotonNetwork.otherPlayers[0].name;
                player3name.text = PhotonNetwork.otherPlayers[1].name;
                player4name.text = PhotonNetwork.otherPlayers[2].name;
            }
        }
        // With four players the room is closed to new joiners, and each client broadcasts its
        // profile so the others can fill names and pictures. It goes a second later, once every
        // client has started and knows its opponents' ids.
        if (System.Linq.Enumerable.Count(PhotonNetwork.playerList) == 4) {
            PhotonNetwork.room.open = false;
            Invoke("sendID", 1f);
        }

        // Remembered here because missedTurns later needs to know who was master even after the
        // connection is gone.
        if (PhotonNetwork.isMasterClient) {
            master = true;
        }
        // StartGame builds the tile pool on every client, since non-master clients look tiles up
        // by index in it; only the master deals.
        StartGame ();
	}
		
	/// <summary>
	/// Coroutine that fetches the first opponent's profile picture for oppoFBid1 from the profile
	/// picture service and waits for the download.
	/// </summary>
	IEnumerator LoadOpponentPicture1(UITexture pic)
	{	string picurl = "https://graph.facebook.com/" + oppoFBid1 + "/picture?type=large&return_ssl_resources=1"; 
		WWW loader = new WWW(picurl);
		yield return loader;
        // Only a texture wider than 8 pixels is applied, so a tiny result leaves the picture as it
        // was.
        if (loader.texture.width > 8)
        {
            pic.mainTexture = loader.texture;
        }
	}

	/// <summary>
	/// Same as LoadOpponentPicture1 for the second opponent slot and oppoFBid2.
	/// </summary>
	IEnumerator LoadOpponentPicture2(UITexture pic)
	{	string picurl = "https://graph.facebook.com/" + oppoFBid2 + "/picture?type=large&return_ssl_resources=1"; 
		WWW loader = new WWW(picurl);
		yield return loader;  		
        if (loader.texture.width > 8)
        {
		    pic.mainTexture = loader.texture;
        }
	}

	/// <summary>
	/// Same as LoadOpponentPicture1 for the third opponent slot and oppoFBid3.
	/// </summary>
	IEnumerator LoadOpponentPicture3(UITexture pic)
	{	string picurl = "https://graph.facebook.com/" + oppoFBid3 + "/picture?type=large&return_ssl_resources=1"; 
		WWW loader = new WWW(picurl);
		yield return loader;
        if (loader.texture.width > 8)
        {
		    pic.mainTexture = loader.texture;
        }
	}
		
	/// <summary>
	/// Broadcasts this client's profile id, display name, stored user id and Photon id to every
	/// client, itself included.
	/// </summary>
	void sendID() {
		Photonview.RPC("senID", PhotonTargets.All, myFBid, UnityEngine.PlayerPrefs.GetString("name"), myuserID, myID);
	}

	[RPC]
    void senID(string fbid, string username, string userid, int id)
    {
        if (id == oppoID1)
        {
            oppoFBid1 = fbid;
            opponentID1 = userid;
            player2name.text = username;
			StartCoroutine(LoadOpponentPicture1(oppoPic1));
        }
        else if (id == oppoID2)
        {
            oppoFBid2 = fbid;
            opponentID2 = userid;
            player3name.text = username;
            StartCoroutine(LoadOpponentPicture2(oppoPic2));
        }
        else if (id == oppoID3)
        {
            oppoFBid3 = fbid;
            opponentID3 = userid;
            player4name.text = username;
            StartCoroutine(LoadOpponentPicture3(oppoPic3));
        }

    }

	/// <summary>
	/// Starts a round after ClearTheGame. A fresh tile set is built on every client, then the
	/// master deals it: after a draw the highest double opens as in the first round, otherwise
	/// DistributeNextRound lets the previous winner lead. The master always sits North.
	/// </summary>
	void NewRound(){
		// Update needs this together with distributeNext before a non-master winner may open.
		newRound = true;
		// The round panel names the winner of one round, so each round counts afresh.
		roundCounter1 = roundCounter2 = roundCounter3 = roundCounter4 = 0;
		RoundCompletePanel.SetActive (false);		
		gamedrawPanel.SetActive (false);		
        // Tile prefab by preference in the level named in the check: DominosColor 1 picks the
        // white set and SpotStyle 1 the coloured-spot variant. Any other level or setting uses the
        // default set.
        if(UnityEngine.Application.loadedLevelName == "Facebook4six" && UnityEngine.PlayerPrefs.GetInt("DominosColor") == 1 && UnityEngine.PlayerPrefs.GetInt("SpotStyle") == 0)
        {
            allPoses = Instantiate(UnityEngine.Resources.Load("Poses White New")) as GameObject;
        }else if(UnityEngine.Application.loadedLevelName == "Facebook4six" && UnityEngine.PlayerPrefs.GetInt("DominosColor") == 0 && UnityEngine.PlayerPrefs.GetInt("SpotStyle") == 0)
        {
            allPoses = Instantiate(UnityEngine.Resources.Load("Poses New")) as GameObject;
        }else if(UnityEngine.Application.loadedLevelName == "Facebook4six" && UnityEngine.PlayerPrefs.GetInt("DominosColor") == 1 && UnityEngine.PlayerPrefs.GetInt("SpotStyle") == 1)
        {
            allPoses = Instantiate(UnityEngine.Resources.Load("Poses White Colored New")) as GameObject;
        }else if(UnityEngine.Application.loadedLevelName == "Facebook4six" && UnityEngine.PlayerPrefs.GetInt("DominosColor") == 0 && UnityEngine.PlayerPrefs.GetInt("SpotStyle") == 1)
        {
            allPoses = Instantiate(UnityEngine.Resources.Load("Poses Colored New")) as GameObject;
        }else{
            allPoses = Instantiate(UnityEngine.Resources.Load("Poses New")) as GameObject;
        }
        // Parenting under this object with unit scale keeps the tiles in this component's
        // coordinate space, where the hand and slot positions are given.
        allPoses.transform.parent = this.transform;
        allPoses.transform.localScale = new UnityEngine.Vector3(1,1,1);
       //add actual poses to arraylist
        for (int i = 0; i < allPoses.transform.childCount; i++)
        {
            arrayList.Add (allPoses.transform.GetChild(i).gameObject);
            // Each tile is renamed to its index in the pool, so the name alone identifies a tile
            // across clients; the deal RPCs, FilledPosition and IsPoseIndex all rely on these
            // names.
            allPoses.transform.GetChild(i).name = i.ToString();
        }
		if (PhotonNetwork.isMasterClient)
        {
            if(draw){
                DistributeTwo();
                draw = false;
            }
            else
            {
                DistributeNextRound();
            }
            _myPlace = Position.North;
        }
        // The menu, chat and option panels are closed so they don't cover the new round.
        hideChat();
    }

    /// <summary>
    /// Closes the menu background, chat box and option panel held by gameplayScript.
    /// </summary>
    void hideChat()
    {
        gameplayScript.menuBG.SetActive(false);
        gameplayScript.chatBoxPanel.SetActive(false);
        gameplayScript.optionPanel.SetActive(false);
    }

    /// <summary>
    /// First round: picks the tile prefab by the same rules as NewRound, builds the index-named
    /// pool on every client, and on the master deals with DistributeTwo so the highest double
    /// opens.
    /// </summary>
    void StartGame(){
        if (UnityEngine.Application.loadedLevelName == "Facebook4six" && UnityEngine.PlayerPrefs.GetInt("DominosColor") == 1 && UnityEngine.PlayerPrefs.GetInt("SpotStyle") == 0)
        {
            allPoses = Instantiate(UnityEngine.Resources.Load("Poses White New")) as GameObject;
        }else if(UnityEngine.Application.loadedLevelName == "Facebook4six" && UnityEngine.PlayerPrefs.GetInt("DominosColor") == 0 && UnityEngine.PlayerPrefs.GetInt("SpotStyle") == 0)
        {
            allPoses = Instantiate(UnityEngine.Resources.Load("Poses New")) as GameObject;
        }else if(UnityEngine.Application.loadedLevelName == "Facebook4six" && UnityEngine.PlayerPrefs.GetInt("DominosColor") == 1 && UnityEngine.PlayerPrefs.GetInt("SpotStyle") == 1)
        {
            allPoses = Instantiate(UnityEngine.Resources.Load("Poses White Colored New")) as GameObject;
        }else if(UnityEngine.Application.loadedLevelName == "Facebook4six" && UnityEngine.PlayerPrefs.GetInt("DominosColor") == 0 && UnityEngine.PlayerPrefs.GetInt("SpotStyle") == 1)
        {
            allPoses = Instantiate(UnityEngine.Resources.Load("Poses Colored New")) as GameObject;
        }else{
            allPoses = Instantiate(UnityEngine.Resources.Load("Poses New")) as GameObject;
        }
        allPoses.transform.parent = this.transform;
        allPoses.transform.localScale = new UnityEngine.Vector3(1,1,1);
       //add actual poses to arraylist
        for (int i = 0; i < allPoses.transform.childCount; i++)
        {
            arrayList.Add (allPoses.transform.GetChild(i).gameObject);
            allPoses.transform.GetChild(i).name = i.ToString();
        }
		if (PhotonNetwork.isMasterClient) {
			DistributeTwo();
		}
	}

	/// <summary>
	/// Sets the tint back to white, undoing the yellow pulse that IndicateThePoses starts through
	/// OnColorUpdated.
	/// </summary>
	void MakeItNormalPose(GameObject pose){
		pose.GetComponent<SpriteRenderer>().color= UnityEngine.Color.white;
	}

	/// <summary>
	/// Countdown for the first opponent slot. Each call adds one thirtieth to its bar and, while
	/// the turn lasts, schedules itself again one second later. It does nothing offline, where
	/// SinglePlayer times the turns. For a disconnected seat each tick also steps the computer move
	/// through SingleOppoPoses1.
	/// </summary>
	void OpponentTurn1 () {
		// Setting turn to 1 makes PassTheTurn advance from placeDC rather than from this client's
		// own seat.
		turn = 1;
		if (!PhotonNetwork.offlineMode) {
			opponentTimer1.value = opponentTimer1.value + 0.033333333f;
            if (opponentdc1){
                SingleOppoPoses1();
            }
            // The expiry branch runs only when the bar compares equal to 1. A connected opponent
            // passes on its own client through MyTurnOn; here only a disconnected seat's turn is
            // passed on, by the master.
            if(opponentTimer1.value == 1)
			{
				Indicate.Clear ();

                if ( passBtn.activeSelf)
                {
                    passBtn.GetComponent<UISpriteAnimation>().enabled = false;					
                    passBtn.GetComponent<BoxCollider>().enabled = false;
                    // The pass button is turned off so this client can't pass for a turn that has
                    // ended.
                    passBtn.SetActive(false);

                }
                if (opponentdc1 && !PhotonNetwork.offlineMode)
                {
                    fillopponentDC1 = false;
                    if (PhotonNetwork.isMasterClient)
                    {
                        PassTheTurn();
                    }
                }

			}else if(opponentdc1 && PhotonNetwork.isMasterClient){
                if ((int)placeDC == _turnValue)
                {
                    Invoke("OpponentTurn1", 1f);
                }
                else
                {
                    CancelInvoke("OpponentTurn1");
                }
            }
			else
            {
                // Other clients just keep the bar moving; PassingTurn cancels this repeat when the
                // turn moves on.
                Invoke("OpponentTurn1", 1f);
            }
        }

	}
	/// <summary>
	/// Same countdown as OpponentTurn1 for the second opponent slot, stepping SingleOppoPoses2 when
	/// that seat is disconnected.
	/// </summary>
	void OpponentTurn2 () {
		turn = 2;
		if (!PhotonNetwork.offlineMode) {
			opponentTimer2.value = opponentTimer2.value + 0.033333333f;

            if (opponentdc2){
                SingleOppoPoses2();
            }
			// As in OpponentTurn1, expiry only passes the turn for a disconnected seat, and only
			// on the master.
			if(opponentTimer2.value == 1)
			{
				Indicate.Clear ();

				if ( passBtn.activeSelf)
				{
					passBtn.GetComponent<UISpriteAnimation>().enabled = false;					
					passBtn.GetComponent<BoxCollider>().enabled = false;
					passBtn.SetActive(false);
				}
				if(opponentdc2 && !PhotonNetwork.offlineMode){
					fillopponentDC2 = false;
					if(PhotonNetwork.isMasterClient){
						PassTheTurn();
					}
				}

			}else if(opponentdc2 && PhotonNetwork.isMasterClient){
                if ((int)placeDC == _turnValue)
                {
                    Invoke("OpponentTurn2", 1f);
                }
                else
                {
                    CancelInvoke("OpponentTurn2");
                }

            }
			else
            {
                Invoke("OpponentTurn2", 1f);
            }
        }

	}
	/// <summary>
	/// Same countdown as OpponentTurn1 for the third opponent slot, stepping SingleOppoPoses3 when
	/// that seat is disconnected.
	/// </summary>
	void OpponentTurn3 () {
		turn = 3;
		if (!PhotonNetwork.offlineMode) {
			opponentTimer3.value = opponentTimer3.value + 0.033333333f;

            if (opponentdc3){
				SingleOppoPoses3();
            }
			if(opponentTimer3.value == 1)
			{
				Indicate.Clear ();

				if ( passBtn.activeSelf)
				{
					passBtn.GetComponent<UISpriteAnimation>().enabled = false;					
					passBtn.GetComponent<BoxCollider>().enabled = false;
					passBtn.SetActive(false);
				}
				if(opponentdc3 && !PhotonNetwork.offlineMode){
					fillopponentDC3 = false;
					if(PhotonNetwork.isMasterClient){
						PassTheTurn();
					}
				}

			}else if(opponentdc3 && PhotonNetwork.isMasterClient){
                if ((int)placeDC == _turnValue)
                {	
                    Invoke("OpponentTurn3", 1f);
                }
                else
                {
                    CancelInvoke("OpponentTurn3");
                }
            }
			else
            {
                Invoke("OpponentTurn3", 1f);
            }
        }
    }
	/// <summary>
	/// This client's own countdown, stepped once a second like the opponents'. When it expires the
	/// turn is passed for this player and counted as missed; inactive stays set until a move is
	/// made, so missedTurns can drop a player after two timeouts in a row.
	/// </summary>
	void MyTurnOn () {
		// Setting turn to 0 makes PassTheTurn advance from _myPlace.
		turn = 0;
		if (!PhotonNetwork.offlineMode) {
			myTimer.value = myTimer.value + 0.033333333f;
			if(myTimer.value == 1)
			{
				Indicate.Clear ();
				// This count goes back to 0 only when PlaceHereClicked sees this player place a
				// tile on its own turn.
				myMissedTurn++; 
				inactive = true;
                PassTheTurn();

                if ( passBtn.activeSelf)
                {
                    passBtn.GetComponent<UISpriteAnimation>().enabled = false;					
                    passBtn.GetComponent<BoxCollider>().enabled = false;
                    passBtn.SetActive(false);
                }

			}else if((int)_myPlace == _turnValue){
				Invoke("MyTurnOn", 1f);
			}
		}
	}

	/// <summary>
	/// Called with the slot the player tapped after choosing a tile. The slot name tells where it
	/// lies: 0 is the centre, even numbers are the left chain and odd numbers the right. A tile
	/// sharing no value with that chain's open end is refused; otherwise the chain count goes up,
	/// an angle is chosen from the count band and _matchWith, and the new open end is recorded
	/// before the move is sent.
	/// </summary>
	public void PlaceHereClicked(GameObject go){
		int rotateMultiple = 1;		
		Quaternion _rotation = UnityEngine.Quaternion.Euler(0,0,0);
		// These locals shadow the currentUp and currentDown fields; they hold the human player's
		// tile values.
		int currentUp = (int)_currentPose.GetComponent<PoseRankScript> ().LeftRank;
		int currentDown =(int)_currentPose.GetComponent<PoseRankScript> ().RightRank;
		// The tile is untinted now, since the highlight tween may have left it yellow.
		MakeItNormalPose (_currentPose);
		// The slot name is parsed as a number, so every slot must be named with an integer.
		int placeToMatch = System.Int32.Parse(go.name);
		// Left chain: the tile must share a value with _lastUp, the left open end, or the click is
		// ignored.
		if (placeToMatch != 0 && placeToMatch % 2 == 0) {	
			if((_lastUp != currentUp) && (_lastUp !=currentDown)){
				return;
			}
			if(!PhotonNetwork.offlineMode){
				// Online the left count is raised through a buffered RPC so every client's count
				// stays equal for later angle choices; offline it is raised directly.
				Photonview.RPC("UpdateLeftSide", PhotonTargets.AllBuffered);
			}else{
				_leftSide++;
			}
			print("Its on Left Side" + _leftSide + "matching with" + _matchWith);
			print ("Left side " + _leftSide);
			if((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
			{
				rotateMultiple = -2;
			}else{
				rotateMultiple = 1;
			}
			// Left bands by chain count: 5–6 and 16–17 lie at 0° (180° when matching Up), 7–15 at
			// -90° (90° for Up), every other count at 90° (-90° for Up). A double lies across at
			// 0° or 180°, except at counts 4, 7, 15 and 18, where it follows the band like any
			// tile.
			if (_matchWith == MATCH.Down) {
				if(currentUp == currentDown && (_leftSide != 4 && _leftSide != 7 && _leftSide != 15 && _leftSide != 18)){
					_rotation = UnityEngine.Quaternion.Euler(0,0,0);
				}else{
					if((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
					{
						_rotation = UnityEngine.Quaternion.Euler(0,0,0);
					}else if(_leftSide >= 7 && _leftSide < 16)
					{
						_rotation = UnityEngine.Quaternion.Euler(0,0,-90);				
					}else{
						_rotation = UnityEngine.Quaternion.Euler(0,0,90);
					}
					print ("The down middle" + _rotation);
				}
				// Matching Down means the tile's RightRank meets the end, so its LeftRank becomes
				// the new left end. Example: _lastUp 4, tile 2|4, count 3 gives 90° and a new
				// _lastUp of 2.
				_lastUp = currentUp;
			} else if (_matchWith == MATCH.Middle) {
				if(midCount == 1){
					if(currentUp == currentDown && (_leftSide != 4 && _leftSide != 7 && _leftSide != 15 && _leftSide != 18)){
						_rotation = UnityEngine.Quaternion.Euler(0,0,0);
					}else{
						if((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
						{
							_rotation = UnityEngine.Quaternion.Euler(0,0,0);
						}else if(_leftSide >= 7 && _leftSide < 16)
						{
							_rotation = UnityEngine.Quaternion.Euler(0,0,-90);				
						}else{
							_rotation = UnityEngine.Quaternion.Euler(0,0,90);
						}
						print ("The down middle" + _rotation);
					}
					_lastUp = currentUp;
				}else if(midCount == 2){
					if(currentUp == currentDown && (_leftSide != 4 && _leftSide != 7 && _leftSide != 15 && _leftSide != 18)){
						_rotation = UnityEngine.Quaternion.Euler(0,0,180);
					}else{
						if((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
						{
							_rotation = UnityEngine.Quaternion.Euler(0,0,180);
						}else if(_leftSide >= 7 && _leftSide < 16)
						{
							_rotation = UnityEngine.Quaternion.Euler(0,0,90);				
						}else{
							_rotation = UnityEngine.Quaternion.Euler(0,0,(-90*rotateMultiple));
						}
						print ("The match Up middle");
					}
					// midCount 2 has LeftRank on the left end, so the tile's RightRank is the new
					// left end.
					_lastUp = currentDown;
				} else if(midCount == 10) {
					if(currentUp == currentDown && (_leftSide != 4 && _leftSide != 7 && _leftSide != 15 && _leftSide != 18)){
						_rotation = UnityEngine.Quaternion.Euler(0,0,0);
					}else{
						if((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
						{
							_rotation = UnityEngine.Quaternion.Euler(0,0,0);
						}else if(_leftSide >= 7 && _leftSide < 16)
						{
							_rotation = UnityEngine.Quaternion.Euler(0,0,-90);				
						}else{
							_rotation = UnityEngine.Quaternion.Euler(0,0,90);
						}
						print ("The down middle" + _rotation);
					}
					_lastUp = currentUp;
				}
			}else if (_matchWith == MATCH.Up) {
				if(currentUp == currentDown && (_leftSide != 4 && _leftSide != 7 && _leftSide != 15 && _leftSide != 18)){
					_rotation = UnityEngine.Quaternion.Euler(0,0,180);
				}else{
					if((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
					{
						_rotation = UnityEngine.Quaternion.Euler(0,0,180);
					}else if(_leftSide >= 7 && _leftSide < 16)
					{
						_rotation = UnityEngine.Quaternion.Euler(0,0,90);				
					}else{
						_rotation = UnityEngine.Quaternion.Euler(0,0,(-90*rotateMultiple));
					}
					print ("The match Up middle");
				}
				_lastUp = currentDown;
			}
		}else if(placeToMatch == 0){
			if(currentUp == currentDown){
				_rotation = UnityEngine.Quaternion.Euler(0,0,0);
			}else{
				_rotation = go.transform.localRotation;
			}
			print ("The Position");
			_lastUp = currentUp;
			_lastDown = currentDown;
		}else {
			// Right chain: the tile must share a value with _lastDown, the right open end, or the
			// click is ignored.
			if ((_lastDown != currentUp) && (_lastDown != currentDown)) {
				return;
			}
			// As on the left, the right count is raised on every client online and directly
			// offline.
			if(!PhotonNetwork.offlineMode){
				Photonview.RPC("UpdateRightSide", PhotonTargets.AllBuffered);
				print ("its on right side" + _rightSide);
			}else{
				_rightSide++;
			}
			// The right chain uses the same count bands as the left, with rotateMultiple set to 2 instead
			// of -2 for the turned segments.
			if(_rightSide >= 5 && _rightSide < 7 || _rightSide == 16 || _rightSide == 17)
			{
				rotateMultiple = 2;
			}else{
				rotateMultiple = 1;
			}
			// Right bands mirror the left: Down gives 180° in 5–6 and 16–17, 90° in 7–15 and -90°
			// elsewhere; Up gives 0°, -90° and 90°. Doubles lie at 180° for Down and 0° for Up
			// outside counts 4, 7, 15 and 18.
			if (_matchWith == MATCH.Down) {
				if(currentUp == currentDown && (_rightSide != 4 && _rightSide != 7 && _rightSide != 15 && _rightSide != 18)){
					_rotation = UnityEngine.Quaternion.Euler(0,0,180);
				}else{
					if((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
					{
						_rotation = UnityEngine.Quaternion.Euler(0,0,180);
					}else if(_rightSide >= 7 && _rightSide < 16)
					{
						_rotation = UnityEngine.Quaternion.Euler(0,0,90);				
					}else{
						_rotation = UnityEngine.Quaternion.Euler(0,0,(-90*rotateMultiple));
					}
					print ("The down middle");
				}
				// Down on the right: RightRank meets the end, so LeftRank becomes the new right
				// end. Example: _lastDown 6, tile 3|6 gives _lastDown 3.
				_lastDown = currentUp;
			} else if (_matchWith == MATCH.Middle) {
				if(midCount == 1){
					if(currentUp == currentDown && (_rightSide != 4 && _rightSide!= 7 && _rightSide != 15 && _rightSide != 18)){
						_rotation = UnityEngine.Quaternion.Euler(0,0,0);
					}else{
						if((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
						{
							_rotation = UnityEngine.Quaternion.Euler(0,0,0);
						}else if(_rightSide >= 7 && _rightSide < 16)
						{
							_rotation = UnityEngine.Quaternion.Euler(0,0,-90);				
						}else{
							_rotation = UnityEngine.Quaternion.Euler(0,0,(90*rotateMultiple));
						}
						print ("The match Up middle");
					}
					_lastDown = currentDown;
				}else if(midCount == 2){
					if(currentUp == currentDown && (_rightSide != 4 && _rightSide != 7 && _rightSide != 15 && _rightSide != 18 )){
						_rotation = UnityEngine.Quaternion.Euler(0,0,180);
					}else{
						if((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
						{
							_rotation = UnityEngine.Quaternion.Euler(0,0,180);
						}else if(_rightSide >= 7 && _rightSide < 16)
						{
							_rotation = UnityEngine.Quaternion.Euler(0,0,90);				
						}else{
							_rotation = UnityEngine.Quaternion.Euler(0,0,(-90*rotateMultiple));
						}
						print ("The down middle");
					}
					_lastDown = currentUp;
				} else if(midCount == 10) {
					if(currentUp == currentDown && (_rightSide != 4 && _rightSide != 7 && _rightSide != 15 && _rightSide != 18 )){
						_rotation = UnityEngine.Quaternion.Euler(0,0,180);
					}else{
						if((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
						{
							_rotation = UnityEngine.Quaternion.Euler(0,0,180);
						}else if(_rightSide >= 7 && _rightSide < 16)
						{
							_rotation = UnityEngine.Quaternion.Euler(0,0,90);				
						}else{
							_rotation = UnityEngine.Quaternion.Euler(0,0,(-90*rotateMultiple));
						}
						print ("The down middle");
					}
					_lastDown = currentUp;
				}
			}else if (_matchWith == MATCH.Up) {
				// Up on the right: LeftRank meets the end, so RightRank becomes the new right end.
				if(currentUp == currentDown && (_rightSide != 4 && _rightSide != 7 && _rightSide != 15 && _rightSide != 18 )){
					_rotation = UnityEngine.Quaternion.Euler(0,0,0);
				}else{
					if((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
					{
						_rotation = UnityEngine.Quaternion.Euler(0,0,0);
					}else if(_rightSide >= 7 && _rightSide < 16)
					{
						_rotation = UnityEngine.Quaternion.Euler(0,0,-90);				
					}else{
						_rotation = UnityEngine.Quaternion.Euler(0,0,(90*rotateMultiple));
					}
					print ("The match Up middle");
				}
				_lastDown = currentDown;
			}
		}
		// Online the new ends and then the slot, tile name and angle are broadcast buffered, and
		// every client, this one included, moves the tile in FilledPosition. Offline, with this
		// player's seat in play, the same is applied directly and SingleMovePoses gives the turn
		// to computer 1.
		if(!PhotonNetwork.offlineMode){
			Photonview.RPC ("UpdateUpAndDown", PhotonTargets.AllBuffered, _lastUp, _lastDown);
			Photonview.RPC ("FilledPosition", PhotonTargets.AllBuffered, go.name, _currentPose.name, _rotation);
			// The tiles left after the move, so that a round this move ends is scored on them.
			Photonview.RPC ("opponentNumber", PhotonTargets.AllBuffered, PlayerMe.transform.childCount, myID);
		}else if(singleTurn == 1){
			UpdateUpAndDown(_lastUp, _lastDown);
			SingleMovePoses(go.name, _currentPose.name, _rotation);
			print("Single Turn is Called");
		}
		// A move that empties any hand ends the round at once. Scoring and clearing are broadcast,
		// and the turn is not passed. Offline, winConditions has already scored and cleared the
		// round when SingleMovePoses gave the turn to computer 1.
		if(PlayerMe.transform.childCount == 0 || Player2.transform.childCount == 0 || Player3.transform.childCount == 0 || Player4.transform.childCount == 0){
			// Returning here skips the pass, so the round ends with _turnValue still on the seat
			// that finished.
			print ("Game Over");
			if(!PhotonNetwork.offlineMode){
				Photonview.RPC ("displayScore", PhotonTargets.AllBuffered);
				Photonview.RPC ("ClearTheGame", PhotonTargets.AllBuffered);
			}
			return;
		}
		// Slot colliders are turned off to end this player's input; while a seat is disconnected
		// ColliderDC is used instead.
		if(!PhotonNetwork.offlineMode){
			if(!opponentdc1 && !opponentdc2 && !opponentdc3){
				domimoPlaces.place.ColliderOff ();
			}else{
				domimoPlaces.place.ColliderDC ();
			}
		}else{
			domimoPlaces.place.ColliderOff ();
		}
		// The hand is disabled and untinted before passing, so no highlighted tile can be clicked
		// out of turn.
		for (int i = 0; i < playerA.Count; i++) {
			playerA[i].GetComponent<BoxCollider>().enabled = false;
			MakeItNormalPose ((playerA[i]));
		}
		Indicate.Clear();
		PassTheTurn();
		// Clears the idle state only if the turn just passed was ours (the turn is now the next
		// seat's); a click at any other time leaves the missed-turn count alone.
		if(_myPlace == Position.North){
			if(_turnValue == 1){
				inactive = false;
				myMissedTurn = 0;
				print ("I clicked");
			}
		}else if(_myPlace == Position.East){
			if(_turnValue == 2){
				inactive = false;
				myMissedTurn = 0;
				print ("I clicked");
			}
		}else if(_myPlace == Position.South){
			if(_turnValue == 3){
				inactive = false;
				myMissedTurn = 0;
				print ("I clicked");
			}
		}else if(_myPlace == Position.West){ 
			if(_turnValue == 0){
				inactive = false;
				myMissedTurn = 0;
				print ("I clicked");
			}
		}

	}

	/// <summary>
	/// Starts the first opponent slot's countdown and makes only that hand clickable: every other
	/// hand is disabled and untinted, and each tile in playerB with a value equal to either open
	/// end gets a click handler and a place in Indicate. Removing the handler before adding it
	/// keeps a tile from being subscribed twice when it is offered again.
	/// </summary>
	void GetOpponentNextPose1(){
		OpponentTurn1 ();
		Indicate.Clear ();
		for (int i = 0; i < playerA.Count; i++) {
			playerA[i].GetComponent<BoxCollider>().enabled = false;
			MakeItNormalPose(playerA[i]);
		}
		for (int i = 0; i < playerC.Count; i++) {
			playerC[i].GetComponent<BoxCollider>().enabled = false;
			MakeItNormalPose(playerC[i]);
		}
		for (int i = 0; i < playerD.Count; i++) {
			playerD[i].GetComponent<BoxCollider>().enabled = false;
			MakeItNormalPose(playerD[i]);
		}
		for (int i = 0; i < playerB.Count; i++) {
			if((int)playerB[i].GetComponent<PoseRankScript> ().LeftRank == _lastUp || (int)playerB[i].GetComponent<PoseRankScript> ().LeftRank == _lastDown)
			{
				playerB[i].GetComponent<BoxCollider> ().enabled = true; 		
				UIEventListener.Get(playerB[i]).onClick -= PoseGotClicked;
				UIEventListener.Get(playerB[i]).onClick += PoseGotClicked;
				Indicate.Add(playerB[i]);
			} 
			else if( (int)playerB[i].GetComponent<PoseRankScript> ().RightRank == _lastUp || (int)playerB[i].GetComponent<PoseRankScript> ().RightRank == _lastDown)
			{
				playerB[i].GetComponent<BoxCollider> ().enabled = true; 		
				UIEventListener.Get(playerB[i]).onClick -= PoseGotClicked;
				UIEventListener.Get(playerB[i]).onClick += PoseGotClicked;
				Indicate.Add(playerB[i]);
			}		

		}
		IndicateThePoses ();
	}
	/// <summary>
	/// Same as GetOpponentNextPose1 for the second opponent slot and playerC.
	/// </summary>
	void GetOpponentNextPose2(){
		OpponentTurn2 ();
		Indicate.Clear ();
		for (int i = 0; i < playerA.Count; i++) {
			playerA[i].GetComponent<BoxCollider>().enabled = false;
			MakeItNormalPose(playerA[i]);
		}
		for (int i = 0; i < playerB.Count; i++) {
			playerB[i].GetComponent<BoxCollider>().enabled = false;
			MakeItNormalPose(playerB[i]);
		}
		for (int i = 0; i < playerD.Count; i++) {
			playerD[i].GetComponent<BoxCollider>().enabled = false;
			MakeItNormalPose(playerD[i]);
		}
		for (int i = 0; i < playerC.Count; i++) {
			if((int)playerC[i].GetComponent<PoseRankScript> ().LeftRank == _lastUp || (int)playerC[i].GetComponent<PoseRankScript> ().LeftRank == _lastDown)
			{		
				playerC[i].GetComponent<BoxCollider> ().enabled = true; 		
				UIEventListener.Get(playerC[i]).onClick -= PoseGotClicked;
				UIEventListener.Get(playerC[i]).onClick += PoseGotClicked;
				Indicate.Add(playerC[i]);
			}
			else if( (int)playerC[i].GetComponent<PoseRankScript> ().RightRank == _lastUp || (int)playerC[i].GetComponent<PoseRankScript> ().RightRank == _lastDown)
			{			
				playerC[i].GetComponent<BoxCollider> ().enabled = true; 		
				UIEventListener.Get(playerC[i]).onClick -= PoseGotClicked;
				UIEventListener.Get(playerC[i]).onClick += PoseGotClicked;
				Indicate.Add(playerC[i]);
			}

		}
		IndicateThePoses ();
	}
	/// <summary>
	/// Same as GetOpponentNextPose1 for the third opponent slot and playerD.
	/// </summary>
	void GetOpponentNextPose3(){
		OpponentTurn3 ();
		Indicate.Clear ();
		for (int i = 0; i < playerA.Count; i++) {
			playerA[i].GetComponent<BoxCollider>().enabled = false;
			MakeItNormalPose(playerA[i]);
		}
		for (int i = 0; i < playerB.Count; i++) {
			playerB[i].GetComponent<BoxCollider>().enabled = false;
			MakeItNormalPose(playerB[i]);
		}
		for (int i = 0; i < playerC.Count; i++) {
			playerC[i].GetComponent<BoxCollider>().enabled = false;
			MakeItNormalPose(playerC[i]);
		}
		for (int i = 0; i < playerD.Count; i++) {
			if((int)playerD[i].GetComponent<PoseRankScript> ().LeftRank == _lastUp || (int)playerD[i].GetComponent<PoseRankScript> ().LeftRank == _lastDown)
			{		
				playerD[i].GetComponent<BoxCollider> ().enabled = true; 		
				UIEventListener.Get(playerD[i]).onClick -= PoseGotClicked;
				UIEventListener.Get(playerD[i]).onClick += PoseGotClicked;
				Indicate.Add(playerD[i]);
			}
			else if( (int)playerD[i].GetComponent<PoseRankScript> ().RightRank == _lastUp || (int)playerD[i].GetComponent<PoseRankScript> ().RightRank == _lastDown)
			{			
				playerD[i].GetComponent<BoxCollider> ().enabled = true; 		
				UIEventListener.Get(playerD[i]).onClick -= PoseGotClicked;
				UIEventListener.Get(playerD[i]).onClick += PoseGotClicked;
				Indicate.Add(playerD[i]);
			}

		}
		IndicateThePoses ();
	}
	/// <summary>
	/// Begins this player's turn: stops every opponent countdown, starts MyTurnOn, broadcasts the
	/// hand size, and offers each tile that has a value equal to either open end. Example: ends 4
	/// and 6 with a hand of 2|4, 3|5 and 6|6 offers 2|4 and 6|6 but not 3|5.
	/// </summary>
	void GetMyNextPose(){
		CancelInvoke ("OpponentTurn1");
		CancelInvoke ("OpponentTurn2");
		CancelInvoke ("OpponentTurn3");
		MyTurnOn ();
		Indicate.Clear ();
		// The hand size is sent on every turn so the round-end scoring on each client uses the
		// latest counts.
		myWin = playerA.Count;
		Photonview.RPC("opponentNumber", PhotonTargets.AllBuffered, myWin, myID);
		// All colliders go off first, so tiles offered on an earlier turn are not clickable unless
		// they match again.
		for (int i = 0; i < playerA.Count; i++) {
			playerA[i].GetComponent<BoxCollider>().enabled = false;
			MakeItNormalPose(playerA[i]);
		}
		for (int i = 0; i < playerA.Count; i++) {
			// A tile is offered once even if both of its values match, because the second test is
			// an else branch.
			if((int)playerA[i].GetComponent<PoseRankScript> ().LeftRank == _lastUp || (int)playerA[i].GetComponent<PoseRankScript> ().LeftRank == _lastDown)
			{		
				playerA[i].GetComponent<BoxCollider> ().enabled = true; 		
				UIEventListener.Get(playerA[i]).onClick -= PoseGotClicked;
				UIEventListener.Get(playerA[i]).onClick += PoseGotClicked;
				Indicate.Add(playerA[i]);
			}
			else if((int)playerA[i].GetComponent<PoseRankScript> ().RightRank == _lastUp || (int)playerA[i].GetComponent<PoseRankScript> ().RightRank == _lastDown)
			{
				playerA[i].GetComponent<BoxCollider> ().enabled = true; 		
				UIEventListener.Get(playerA[i]).onClick -= PoseGotClicked;
				UIEventListener.Get(playerA[i]).onClick += PoseGotClicked;
				Indicate.Add(playerA[i]);
			}			
		}
		IndicateThePoses ();
	}

	/// <summary>
	/// Decides between passing and playing. With nothing offered the pass button is shown and the
	/// shared pass run rises by one; otherwise the run is sent as 0 and the offered tiles start
	/// pulsing.
	/// </summary>
	void IndicateThePoses(){
		if (Indicate.Count == 0) {
			passBtn.SetActive (true);
			passBtn.GetComponent<BoxCollider>().enabled =true;
			passBtn.GetComponent<UISpriteAnimation>().enabled = true;
			// Example: three seats in a row found nothing, so every client holds 3; a fourth seat
			// with nothing sends 4 and the round is scored.
			passingNumber++;
			// The count is broadcast buffered so every client holds the same value. SetMyPassing
			// ends the round at 4.
			Photonview.RPC("SetMyPassing", PhotonTargets.AllBuffered, passingNumber);
		}else{
			Photonview.RPC("SetMyPassing", PhotonTargets.AllBuffered, 0);
			// The tween runs a colour from white to yellow and back every 0.3 seconds, calling
			// OnColorUpdated on this object with each value.
			Hashtable ht = new Hashtable ();
			ht.Add ("from", Color.white);
			ht.Add ("to", Color.yellow);
			ht.Add ("time", 0.3f);
			ht.Add ("looptype", "pingpong");
			ht.Add ("onupdate","OnColorUpdated");
			for (int i = 0; i < Indicate.Count; i++) {
				iTween.ValueTo(this.gameObject, ht);
			}
		}
	}

	/// <summary>
	/// Applies the tweened colour to every tile in Indicate, so all offered tiles pulse together;
	/// MakeItNormalPose puts them back to white.
	/// </summary>
	void OnColorUpdated(Color color)
	{
		for (int i = 0; i < Indicate.Count; i++) {
			Indicate[i].GetComponent<SpriteRenderer>().color = color;
		}
	}

	/// <summary>
	/// Records the clicked tile and works out which of its values meets which open end, storing the
	/// answer in _matchWith and midCount for PlaceHereClicked; FillSpace shows the slots it can go
	/// into. Branch order matters: a tile meeting two equal ends is settled first, then doubles,
	/// then single matches on the right end, then on the left, then tiles that meet both ends.
	/// </summary>
	public void PoseGotClicked (GameObject go){
		_currentPose = go;
		int currentUp = (int)_currentPose.GetComponent<PoseRankScript> ().LeftRank;
		int currentDown =(int)_currentPose.GetComponent<PoseRankScript> ().RightRank;
		domimoPlaces.place.FillSpace (go);
		print ("_last up" + _lastUp + "down" + _lastDown + " Current up" + currentUp + "now down" + currentDown);
		// Both ends equal and RightRank matches them, for example ends 5 and 5 with tile 3|5, so
		// the tile matches Down.
		if (currentDown == _lastDown && currentDown == _lastUp) {
			print ("place anywhere");
			_matchWith = MATCH.Down;
		} else if (currentUp == _lastDown && currentUp == _lastUp) {
			print ("place anywhere");
			_matchWith = MATCH.Up;
		}
		else if( currentUp == currentDown )
		{
			_matchWith = MATCH.Middle;	
			midCount = 10;
		}
		else if(currentUp == _lastDown  && (currentDown != _lastDown && currentUp != _lastUp && currentDown != _lastUp))
		{
			print ("Place At Right");
			_matchWith = MATCH.Up;
		}else if(currentDown == _lastDown  && (currentUp != _lastDown && currentDown != _lastUp && currentUp != _lastUp))
		{
			print ("Place At Right");
			_matchWith = MATCH.Down;
		}else if((currentDown == _lastUp )  && (currentUp != _lastDown && currentDown != _lastDown && currentUp != _lastUp))
		{
			print ("Place anywhere");
			_matchWith = MATCH.Down;
		}else if((currentUp == _lastUp )  && (currentUp != _lastDown && currentDown != _lastDown && currentDown != _lastUp ))
		{
			print ("Inverse it");
			_matchWith = MATCH.Up;
			print ("Place anywhere");
		}else if((currentUp == _lastDown && currentUp != _lastUp) && (currentDown == _lastUp && currentDown != _lastDown))
		{
			print ("Check Error");
			_matchWith = MATCH.Middle;	
			midCount = 1;
		}else if((currentUp == _lastUp && currentUp != _lastDown) && (currentDown == _lastDown && currentDown != _lastUp))
		{
			print ("Check Error 2");
			_matchWith = MATCH.Middle;	
			midCount = 2;
		}
		else
		{
			print ("invalid move");
			_matchWith = MATCH.Middle;			
			midCount = 100;
		}
	}
	/// <summary>
	/// Which half of a tile meets the open end: Down for RightRank, Up for LeftRank, Middle for
	/// doubles and tiles whose values meet both ends.
	/// </summary>
	enum MATCH{
		Down,
		Up,
		Middle
	}


	/// <summary>
	/// Master-only deal for a round after the first: seven random tiles per seat, face up for this
	/// client and face down for the others, with each step's four tile names sent buffered so the
	/// other clients lay out the same hands. PassingTurn then starts the turn already held in
	/// _turnValue, and if this client won the last round its whole hand is made playable so it can
	/// open.
	/// </summary>
	void DistributeNextRound(){
		// Drawing one tile per seat in turn fixes the per-seat order that the deal RPCs reproduce
		// on the other clients, which PlayerTurns' placement index depends on.
		for (int i = 0; i < 7; i++) {
			playerA.Add (GetCard());
			playerB.Add (GetCard());
			playerC.Add (GetCard());
			playerD.Add (GetCard());
		}
		PhotonView view = GetComponent <PhotonView>();
		for (int i = 0; i < 7; i++) {
			playerA[i].transform.parent = PlayerMe.transform;
			playerB[i].transform.parent = opponentPoses1.transform;
			playerC[i].transform.parent = opponentPoses2.transform;
			playerD[i].transform.parent = opponentPoses3.transform;
			// The Show methods run before MasterPoses because MasterPoses raises counter, so all
			// four tiles of one step share a layout index.
			if (PhotonNetwork.isMasterClient) {
				ShowOpponentPoses1(playerB[i]);
				ShowOpponentPoses2(playerC[i]);	
				ShowOpponentPoses3(playerD[i]);
				MasterPoses(playerA[i]);
				// Sent to others only, buffered, with the names in seat order North, East, South,
				// West; each receiver picks its own tile by its seat.
				view.RPC("OpponentPosesRecieved", PhotonTargets.OthersBuffered, playerA[i].name, playerB[i].name, playerC[i].name, playerD[i].name);
			}			
		}
		// PassingTurn goes to every client so all start the same countdown for the seat in
		// _turnValue.
		view.RPC ("PassingTurn", PhotonTargets.AllBuffered);
		// Only a single clear win by this client opens the round freely; GameBreak then clears the
		// won flags on every client.
		if (meWon && !oppoWon1 && !oppoWon2 && !oppoWon3) {
			selectAll ();
			oppoWon1 = false;
			oppoWon2 = false;
			meWon = true;
			view.RPC ("GameBreak",PhotonTargets.AllBuffered);
		}
	}
	[RPC]
	void distributeBool(){
		// Lets Update on each client know that a deal step has been laid out.
		distributeNext = true;
	}
	[RPC]
	void GameBreak(){
		meWon = false;
		oppoWon1 = false;
		oppoWon2 = false;
		oppoWon3 = false;
	}

	/// <summary>
	/// Lets the round's opener play any tile: when the turn sits on this client's seat, every tile
	/// in its hand goes into Indicate with a collider and a click handler. On an empty table the
	/// first tile goes to the centre slot, which has no end check.
	/// </summary>
	public void selectAll(){
		
		if(_myPlace == Position.North && _turnValue == 0){
			for(int i = 0; i<PlayerMe.transform.childCount; i++){
				Indicate.Add(PlayerMe.transform.GetChild(i).gameObject);
			}

		}else if(_myPlace == Position.East && _turnValue == 1){
			for(int i = 0; i<PlayerMe.transform.childCount; i++){
				Indicate.Add(PlayerMe.transform.GetChild(i).gameObject);
			}
		}else if(_myPlace == Position.South && _turnValue == 2){
			for(int i = 0; i<PlayerMe.transform.childCount; i++){
				Indicate.Add(PlayerMe.transform.GetChild(i).gameObject);
			}
		}else if(_myPlace == Position.West && _turnValue == 3){
			for(int i = 0; i<PlayerMe.transform.childCount; i++){
				Indicate.Add(PlayerMe.transform.GetChild(i).gameObject);
			}
		}
		for(int i = 0; i<Indicate.Count; i++){
			Indicate[i].GetComponent<BoxCollider> ().enabled = true; 		
			UIEventListener.Get(Indicate[i]).onClick -= PoseGotClicked;
			UIEventListener.Get(Indicate[i]).onClick += PoseGotClicked;
		}
	}

	/// <summary>
	/// Master deal that also picks the opener: the seat holding the highest double leads, and that
	/// double's index in its hand is the tile it must play first. Both open ends are set to the
	/// double's value. Example: 3|3 at index 2 in playerB and 5|5 at index 6 in playerD give opener
	/// West with placement 6.
	/// </summary>
	public void DistributeTwo(){
		RoundCompletePanel.SetActive (false);	
		gamedrawPanel.SetActive (false);
		// The -1 starting values are sentinels; _whosePose is still -1 after the scan when no hand
		// holds a double.
		int _biggerValue = -1;
		int _whosePose = -1;
		int _placement = -1;
		Position _whosPlace = Position.North;
		for (int i = 0; i < 7; i++) {
			playerA.Add (GetCard());
			playerB.Add (GetCard());
			playerC.Add (GetCard());
			playerD.Add (GetCard());
		}
		for (int i = 0; i < 7; i++) {
			// Hands are scanned by index across all four seats, so each better double replaces the
			// last and the highest one wins.
			if ((int)playerA [i].GetComponent<PoseRankScript> ().LeftRank == (int)playerA [i].GetComponent<PoseRankScript> ().RightRank) {
				// The strict comparison keeps the first double found when two have equal value.
				if(_biggerValue < (int)playerA[i].GetComponent<PoseRankScript> ().LeftRank){					
					_biggerValue = (int)playerA[i].GetComponent<PoseRankScript> ().LeftRank;
					_whosePose = 0;
					_placement = i;
					_lastUp = (int)playerA [i].GetComponent<PoseRankScript> ().LeftRank;
					_lastDown = (int)playerA [i].GetComponent<PoseRankScript> ().RightRank;
					_whosPlace = Position.North;
				}
			}
			if((int)playerB [i].GetComponent<PoseRankScript> ().LeftRank == (int)playerB [i].GetComponent<PoseRankScript> ().RightRank){
				if(_biggerValue < (int)playerB[i].GetComponent<PoseRankScript> ().LeftRank){
					_biggerValue = (int)playerB[i].GetComponent<PoseRankScript> ().LeftRank;
					_whosePose = 1;
					_placement = i;
					_lastUp = (int)playerB [i].GetComponent<PoseRankScript> ().LeftRank;
					_lastDown = (int)playerB [i].GetComponent<PoseRankScript> ().RightRank;
					_whosPlace = Position.East;
				}
			}
			if((int)playerC [i].GetComponent<PoseRankScript> ().LeftRank == (int)playerC [i].GetComponent<PoseRankScript> ().RightRank){
				if(_biggerValue < (int)playerC[i].GetComponent<PoseRankScript> ().LeftRank){
					_biggerValue = (int)playerC[i].GetComponent<PoseRankScript> ().LeftRank;
					_whosePose = 2;
					_placement = i;
					_lastUp = (int)playerC [i].GetComponent<PoseRankScript> ().LeftRank;
					_lastDown = (int)playerC [i].GetComponent<PoseRankScript> ().RightRank;
					_whosPlace = Position.South;
				}
			}
			if((int)playerD [i].GetComponent<PoseRankScript> ().LeftRank == (int)playerD [i].GetComponent<PoseRankScript> ().RightRank){
				if(_biggerValue < (int)playerD[i].GetComponent<PoseRankScript> ().LeftRank){
					_biggerValue = (int)playerD[i].GetComponent<PoseRankScript> ().LeftRank;
					_whosePose = 3;
					_placement = i;
					_lastUp = (int)playerD [i].GetComponent<PoseRankScript> ().LeftRank;
					_lastDown = (int)playerD [i].GetComponent<PoseRankScript> ().RightRank;
					_whosPlace = Position.West;
				}
			}
		}
		print ("Placement" + _placement);
		// With no double in any hand, the hands are cleared and the deal is run again.
		if(_whosePose == -1){
			playerA.Clear();
			playerB.Clear();
			playerC.Clear();
			playerD.Clear();
			DistributeTwo();
		}else{
			PhotonView view = GetComponent <PhotonView>();
			for (int i = 0; i < 7; i++) {
				// Tiles are parented to the hand holders first; the Show and MasterPoses calls
				// then set their position, scale and face.
				playerA[i].transform.parent = PlayerMe.transform;
				playerB[i].transform.parent = opponentPoses1.transform;
				playerC[i].transform.parent = opponentPoses2.transform;
				playerD[i].transform.parent = opponentPoses3.transform;
				ShowOpponentPoses1(playerB[i]);
				ShowOpponentPoses2(playerC[i]);	
				ShowOpponentPoses3(playerD[i]);
				MasterPoses(playerA[i]);
				view.RPC("OpponentPosesRecieved", PhotonTargets.OthersBuffered, playerA[i].name, playerB[i].name, playerC[i].name, playerD[i].name);
			}	// Passing id of which poses is going to be distribute first
			// StartGameTurn is sent first so that PlayerTurns, sent after it, compares against the
			// new _turnValue on every client.
			view.RPC("StartGameTurn", PhotonTargets.AllBuffered, _whosePose);
			Testinglabel.text = "Whose Position" + _whosPlace;
			view.RPC("PlayerTurns", PhotonTargets.AllBuffered, _placement);
		}
	}
	/// <summary>
	/// Takes a random tile out of the pool and returns the object itself.
	/// </summary>
	GameObject GetCard(){
		// The product is reduced modulo the pool size, so the index always falls inside the pool.
		random = (int)(Random.value * 45461) % arrayList.Count;
		GameObject card = arrayList [random];
		// Removal shrinks the pool, so later draws only see tiles not yet dealt.
		arrayList.RemoveAt (random);
		return card;
	}
	/// <summary>
	/// Lays a tile face down in the first opponent's column at the right edge, turned 90°, stacked
	/// 30 units apart by counter. Example: counter 2 puts it at (360, -40).
	/// </summary>
	void ShowOpponentPoses1(GameObject pose1){
		pose1.transform.parent = opponentPoses1.transform;		
		pose1.transform.localScale = new UnityEngine.Vector3(40,40,40);
		pose1.transform.rotation = UnityEngine.Quaternion.Euler(0,0,90);
		pose1.transform.localPosition = new UnityEngine.Vector2(360,(-100 + (counter * 30)));
		// The real face is saved before the swap; DrawFromPlayerB and FillOpponentPoses1 read it
		// back by the tile's position in the hand.
		oppoPosesSprite1.Add (pose1.GetComponent<SpriteRenderer>().sprite);
        // Face-down sprite is white in the level named in the check with DominosColor 1, black
        // otherwise, matching the chosen tile set.
        if (UnityEngine.Application.loadedLevelName == "Facebook4six" && UnityEngine.PlayerPrefs.GetInt("DominosColor") == 1)
        {
            pose1.GetComponent<SpriteRenderer>().sprite = whitePose;
        }
        else
        {
            pose1.GetComponent<SpriteRenderer>().sprite = blackPose;
        }
		oppoCount1++;
	}
	
	/// <summary>
	/// Same as ShowOpponentPoses1 for the second opponent's row along the top, unrotated, spaced 30
	/// units along x from -160.
	/// </summary>
	void ShowOpponentPoses2(GameObject pose2){
		pose2.transform.parent = opponentPoses2.transform;		
		pose2.transform.localScale = new UnityEngine.Vector3(40,40,40);
		pose2.transform.localPosition = new UnityEngine.Vector2((-160 + (counter * 30)),220);
		oppoPosesSprite2.Add (pose2.GetComponent<SpriteRenderer>().sprite);
        if (UnityEngine.Application.loadedLevelName == "Facebook4six" && UnityEngine.PlayerPrefs.GetInt("DominosColor") == 1)
        {
            pose2.GetComponent<SpriteRenderer>().sprite = whitePose;
        }
        else
        {
            pose2.GetComponent<SpriteRenderer>().sprite = blackPose;
        }
		oppoCount2++;
	}

	/// <summary>
	/// Same as ShowOpponentPoses1 for the third opponent's column at the left edge, turned -90°.
	/// </summary>
	void ShowOpponentPoses3(GameObject pose3){
		pose3.transform.parent = opponentPoses3.transform;		
		pose3.transform.localScale = new UnityEngine.Vector3(40,40,40);
		pose3.transform.rotation = UnityEngine.Quaternion.Euler(0,0,-90);
		pose3.transform.localPosition = new UnityEngine.Vector2(-360,(-100 + (counter * 30)));
		oppoPosesSprite3.Add (pose3.GetComponent<SpriteRenderer>().sprite);
        if (UnityEngine.Application.loadedLevelName == "Facebook4six" && UnityEngine.PlayerPrefs.GetInt("DominosColor") == 1)
        {
            pose3.GetComponent<SpriteRenderer>().sprite = whitePose;
        }
        else
        {
            pose3.GetComponent<SpriteRenderer>().sprite = blackPose;
        }
		oppoCount3++;
	}

	/// <summary>
	/// Lays this client's tile face up along the bottom, 50 units apart, and raises counter for the
	/// next deal step. Example: counter 3 puts it at x = -30.
	/// </summary>
	void MasterPoses(GameObject pose){
		print ("I am The master");
		pose.transform.parent = PlayerMe.transform;		
		pose.transform.localScale = new UnityEngine.Vector3(60,60,60);
		pose.transform.localPosition = new UnityEngine.Vector2((-180 + (counter * 50)),-190);
		counter++;
	}

	void DecideWinner(){
    }
	/// <summary>
	/// Ends input for this player's hand: slot colliders off (ColliderDC while a seat is
	/// disconnected) and every tile in playerA disabled and untinted.
	/// </summary>
	public void shutMyPoses(){
		if(!PhotonNetwork.offlineMode){
			if(!opponentdc1 && !opponentdc2 && !opponentdc3){
				domimoPlaces.place.ColliderOff ();
			}else{
				domimoPlaces.place.ColliderDC ();
			}
		}else{
			domimoPlaces.place.ColliderOff ();
		}
		for (int i = 0; i < playerA.Count; i++) {
			playerA[i].GetComponent<BoxCollider>().enabled = false;
			MakeItNormalPose (playerA[i]);
		}
	}

	/// <summary>
	/// Same as shutMyPoses for the first opponent's hand, playerB.
	/// </summary>
	public void shutOpponentPoses1(){
		if(!PhotonNetwork.offlineMode){
			if(!opponentdc1 && !opponentdc2 && !opponentdc3){
				domimoPlaces.place.ColliderOff ();
			}else{
				domimoPlaces.place.ColliderDC ();
			}
		}else{
			domimoPlaces.place.ColliderOff ();
		}
		for (int i = 0; i < playerB.Count; i++) {
			playerB[i].GetComponent<BoxCollider>().enabled = false;
			MakeItNormalPose (playerB[i]);
		}
	}

	/// <summary>
	/// Same as shutMyPoses for the second opponent's hand, playerC.
	/// </summary>
	public void shutOpponentPoses2(){
		if(!PhotonNetwork.offlineMode){
			if(!opponentdc1 && !opponentdc2 && !opponentdc3){
				domimoPlaces.place.ColliderOff ();
			}else{
				domimoPlaces.place.ColliderDC ();
			}
		}else{
			domimoPlaces.place.ColliderOff ();
		}
		for (int i = 0; i < playerC.Count; i++) {
			playerC[i].GetComponent<BoxCollider>().enabled = false;
			MakeItNormalPose (playerC[i]);
		}
	}

	/// <summary>
	/// Same as shutMyPoses for the third opponent's hand, playerD.
	/// </summary>
	public void shutOpponentPoses3(){
		if(!PhotonNetwork.offlineMode){
			if(!opponentdc1 && !opponentdc2 && !opponentdc3){
				domimoPlaces.place.ColliderOff ();
			}else{
				domimoPlaces.place.ColliderDC ();
			}
		}else{
			domimoPlaces.place.ColliderOff ();
		}
		for (int i = 0; i < playerD.Count; i++) {
			playerD[i].GetComponent<BoxCollider>().enabled = false;
			MakeItNormalPose (playerD[i]);
		}
	}

	/// <summary>
	/// Online only. Hides the pass button, syncs the open ends, then moves _turnValue one seat on
	/// from this client's seat (turn 0) or from the disconnected seat, and broadcasts it. Example:
	/// turn 0 on a South client sets _turnValue to 3, West.
	/// </summary>
	public void PassTheTurn() {
		if (!PhotonNetwork.offlineMode) {
            if (passBtn.activeSelf)
            {
                passBtn.GetComponent<UISpriteAnimation>().enabled = false;
                passBtn.GetComponent<BoxCollider>().enabled = false;
                passBtn.SetActive(false);
            }
            // The ends are sent again here so a pass with no move still leaves every client
            // agreeing on them.
            Photonview.RPC("UpdateUpAndDown", PhotonTargets.AllBuffered, _lastUp, _lastDown);
            Testinglabel.text = "Postion and turn Value " + _turnValue + _myPlace;
            testingLabel3.text = "Dummy Value: " + dummy;
            Testinglabel.text = turn.ToString();
            // The seat to advance from depends on whose countdown ran last, so a master passing
            // for a disconnected seat moves from that seat and not its own.
            if (turn == 0)
            {
                testingLabel3.text = "master ";
                if (_myPlace == Position.North)
                {
                    _turnValue = 1;
                }
                else if (_myPlace == Position.East)
                {
                    _turnValue = 2;
                }
                else if (_myPlace == Position.South)
                {
                    _turnValue = 3;
                }
                else if (_myPlace == Position.West)
                {
                    _turnValue = 0;
                }
                else
                {
                    Debug.Log("error");
                }
            }
            else
            {
                testingLabel3.text = "DC ";
                if (placeDC == Position.North)
                {
                    _turnValue = 1;
                }
                else if (placeDC == Position.East)
                {
                    _turnValue = 2;
                }
                else if (placeDC == Position.South)
                {
                    _turnValue = 3;
                }
                else if (placeDC == Position.West)
                {
                    _turnValue = 0;
                }
                else
                {
                    Debug.Log("error");
                }
            }
            testingLabel3.text = "t v: " + _turnValue;
            Indicate.Clear();
            // UpdateTurns goes before PassingTurn so every client routes the new turn on the
            // updated value.
            Photonview.RPC("UpdateTurns", PhotonTargets.AllBuffered, _turnValue);
            Photonview.RPC("PassingTurn", PhotonTargets.AllBuffered);
        }
	}

    [RPC]
    void sendTurnDC()
    {
    }
		
	[RPC]
	void opponentNumber(int no, int id) {
        if (myID == id)
        {
            myWin = no;
        }
        else if (oppoID1 == id)
        {
            opponentWin1 = no;
        }
        else if (oppoID2 == id)
        {
            opponentWin2 = no;
        }
        else if (oppoID3 == id)
        {
            opponentWin3 = no;
        }
	}
    /// <summary>
    /// Flags the North seat as last round's winner in this client's own terms: meWon on North, and
    /// on East, South and West the opponent slot where North sits there, which is slot 3, 2 and 1
    /// by OpponentPosesRecieved's layout.
    /// </summary>
    void PlayerScore1()
    {
        if (_myPlace == Position.North)
        {
            meWon = true;
            oppoWon1 = false;
            oppoWon2 = false;
            oppoWon3 = false;
        }else if(_myPlace == Position.East)
        {
            oppoWon1 = false;
            oppoWon2 = false;
            meWon = false;
            oppoWon3 = true;
        }else if(_myPlace == Position.South)
        {
            oppoWon1 = false;
            oppoWon2 = true;
            meWon = false;
            oppoWon3 = false;
        }else if(_myPlace == Position.West)
        {
            oppoWon1 = true;
            oppoWon2 = false;
            meWon = false;
            oppoWon3 = false;
        }
    }
    /// <summary>
    /// Flags the East seat as winner: meWon on East, opponent slot 1 on North, slot 3 on South and
    /// slot 2 on West.
    /// </summary>
    void PlayerScore2()
    {
        if (_myPlace == Position.North)
        {
            meWon = false;
            oppoWon1 = true;
            oppoWon2 = false;
            oppoWon3 = false;
        }else if(_myPlace == Position.East)
        {
            meWon = true;
            oppoWon1 = false;
            oppoWon2 = false;
            oppoWon3 = false;
        }else if(_myPlace == Position.South)
        {
            meWon = false;
            oppoWon1 = false;
            oppoWon2 = false;
            oppoWon3 = true;
        }else if(_myPlace == Position.West)
        {
            meWon = false;
            oppoWon1 = false;
            oppoWon2 = true;
            oppoWon3 = false;
        }
    }
    /// <summary>
    /// Flags the South seat as winner: meWon on South, opponent slot 2 on North, slot 1 on East and
    /// slot 3 on West.
    /// </summary>
    void PlayerScore3()
    {
        if (_myPlace == Position.North)
        {
            meWon = false;
            oppoWon1 = false;
            oppoWon2 = true;
            oppoWon3 = false;
        }else if(_myPlace == Position.East)
        {
            meWon = false;
            oppoWon1 = true;
            oppoWon2 = false;
            oppoWon3 = false;
        }else if(_myPlace == Position.South)
        {
            meWon = true;
            oppoWon1 = false;
            oppoWon2 = false;
            oppoWon3 = false;
        }else if(_myPlace == Position.West)
        {
            meWon = false;
            oppoWon1 = false;
            oppoWon2 = false;
            oppoWon3 = true;
        }
    }
    /// <summary>
    /// Flags the West seat as winner: meWon on West, opponent slot 3 on North, slot 2 on East and
    /// slot 1 on South.
    /// </summary>
    void PlayerScore4()
    {
        if (_myPlace == Position.North)
        {
            meWon = false;
            oppoWon1 = false;
            oppoWon2 =  false;
            oppoWon3 = true;
        }else if(_myPlace == Position.East)
        {
            meWon = false;
            oppoWon1 =false;
            oppoWon2 = true;
            oppoWon3 = false;
        }else if(_myPlace == Position.South)
        {
            meWon = false;
            oppoWon1 = true;
            oppoWon2 = false;
            oppoWon3 = false;
        }else if(_myPlace == Position.West)
        {
            meWon = true;
            oppoWon1 = false;
            oppoWon2 = false;
            oppoWon3 = false;
        }
    }
	[RPC]
	void SetMyPassing(int pass){
		print ("Hello" + passingNumber);
		passingNumber = pass;
        // Four passes in a row mean no one can play. The round is scored by the tiles left in
        // each hand (myWin and opponentWin1–3), and fewer tiles is better. Offline the computers'
        // moves send no 0, so there winConditions ends a blocked round.
        if (!PhotonNetwork.offlineMode && passingNumber == 4)
        {
			Debug.Log ("Round Complete");
			//after end of round every body pass, compare each player's elemenated  pose
			if(myWin < opponentWin1 && myWin < opponentWin2 && myWin < opponentWin3){
				 player1Counter++;
                roundCounter1++;
				myWinText.text = player1Counter.ToString ();
				OppoWinText1.text = player2Counter.ToString ();
				OppoWinText2.text = player3Counter.ToString ();
				OppoWinText3.text = player4Counter.ToString ();
                PlayerScore1();
            } else if (myWin > opponentWin1 && myWin < opponentWin2 && myWin < opponentWin3) {
				 player2Counter++;
                roundCounter2++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
                PlayerScore2();
            }
            else if (myWin < opponentWin1 && myWin > opponentWin2 && myWin < opponentWin3) {
				 player3Counter++;
                roundCounter3++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
                PlayerScore3();
            }
            else if (myWin < opponentWin1 && myWin < opponentWin2 && myWin > opponentWin3) {
				 player4Counter++;
                roundCounter4++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
                PlayerScore4();
            }
            else if (myWin < opponentWin1 && myWin == opponentWin2 && myWin < opponentWin3) {
				player1Counter += 1; player3Counter ++;
                roundCounter1++;
                roundCounter3++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
            } else if (myWin == opponentWin1 && myWin < opponentWin2 && myWin < opponentWin3) {
				player1Counter+= 1; player2Counter ++;
                roundCounter1++;
                roundCounter2++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
            } else if (myWin == opponentWin3 && myWin < opponentWin1 && myWin < opponentWin2) {
				player1Counter+= 1; player4Counter ++;
                roundCounter1++;
                roundCounter4++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
            } else if(opponentWin1 < myWin && opponentWin1 < opponentWin2 && opponentWin1 < opponentWin3){
                player2Counter++;
                roundCounter2++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
                PlayerScore2();
            }else if(opponentWin1 > myWin && opponentWin1 < opponentWin2 && opponentWin1 < opponentWin3){
				 player1Counter++;
                roundCounter1++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
                PlayerScore1();
            }else if(opponentWin1 < myWin && opponentWin1 > opponentWin2 && opponentWin1 < opponentWin3){
				 player3Counter++;
                roundCounter3++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
                PlayerScore3();
            }else if(opponentWin1 < myWin && opponentWin1 < opponentWin2 && opponentWin1 > opponentWin3){
				 player4Counter++;
                roundCounter4++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
                PlayerScore4();
            }else if(opponentWin1  < myWin && opponentWin1 == opponentWin2 && opponentWin1 < opponentWin3){
				player2Counter += 1; player3Counter ++;
                roundCounter2++;
                roundCounter3++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
            }else if(opponentWin1  == myWin && opponentWin1 < opponentWin2 && opponentWin1 < opponentWin3){
				player1Counter += 1; player2Counter ++;
                roundCounter1++;
                roundCounter2++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
            }else if(opponentWin1  == opponentWin3 && opponentWin1 < opponentWin2 && opponentWin1 < myWin){
				player2Counter += 1; player4Counter ++;
                roundCounter2++;
                roundCounter4++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
            }else if(opponentWin2 < myWin && opponentWin2 < opponentWin1 && opponentWin2 < opponentWin3){
                player3Counter++;
                roundCounter3++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
                PlayerScore3();
            }else if(opponentWin2 > myWin && opponentWin2 < opponentWin1 && opponentWin2 < opponentWin3){
				 player1Counter++;
                roundCounter1++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
                PlayerScore1();
            }else if(opponentWin2 < myWin && opponentWin2 > opponentWin1 && opponentWin2 < opponentWin3){
				 player2Counter++;
                roundCounter2++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
                PlayerScore2();
            }else if(opponentWin2 < myWin && opponentWin2 < opponentWin1 && opponentWin2 > opponentWin3){
				 player4Counter++;
                roundCounter4++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
                PlayerScore4();
            }else if(opponentWin2  < myWin && opponentWin2 == opponentWin1 && opponentWin2 < opponentWin3){
				player2Counter += 1; player3Counter ++;
                roundCounter2++;
                roundCounter3++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
            }else if(opponentWin2  == myWin && opponentWin2 < opponentWin1 && opponentWin2 < opponentWin3){
				player1Counter += 1; player3Counter ++;
                roundCounter1++;
                roundCounter3++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
            }else if(opponentWin2 == opponentWin3 && opponentWin2 < opponentWin1 && opponentWin2 < myWin){
				player3Counter+= 1; player4Counter ++;
                roundCounter3++;
                roundCounter4++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
            }else if(opponentWin3 < myWin && opponentWin3 < opponentWin1 && opponentWin3 < opponentWin2){
                player4Counter++;
                roundCounter4++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
                PlayerScore4();
            }else if(opponentWin3 > myWin && opponentWin3 < opponentWin1 && opponentWin3 < opponentWin2){
				 player1Counter++;
                roundCounter1++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
                PlayerScore1();
            }else if(opponentWin3 < myWin && opponentWin3 > opponentWin1 && opponentWin3 < opponentWin2){
				 player2Counter++;
                roundCounter2++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
                PlayerScore2();
            }else if(opponentWin3 < myWin && opponentWin3 < opponentWin1 && opponentWin3 > opponentWin2){
				 player3Counter++;
                roundCounter3++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
                PlayerScore3();
            }else if(opponentWin3  < myWin && opponentWin3 == opponentWin1 && opponentWin3 < opponentWin2){
				player2Counter += 1; player4Counter ++;
                roundCounter2++;
                roundCounter4++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
            }else if(opponentWin3 == myWin && opponentWin3 < opponentWin1 && opponentWin3 < opponentWin2){
				player1Counter += 1; player4Counter ++;
                roundCounter1++;
                roundCounter4++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
            }else if(opponentWin3 < myWin && opponentWin3 < opponentWin1 && opponentWin3 == opponentWin2){
				player3Counter+= 1; player4Counter ++;
                roundCounter3++;
                roundCounter4++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
            }else if(opponentWin1 == myWin && opponentWin1 == opponentWin2 && opponentWin1 == opponentWin3){
				print ("Game Draw");
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                OppoWinText3.text = player4Counter.ToString();
            }else{
				CreditThreeWayTie ();
				print ("Player 1 remaining: " + player1Counter);
				print ("Player 2 remaining: " + player2Counter);
				print ("player 3 remaining: " + player3Counter);
				print ("player 4 remaining: " + player4Counter);
			}
			// Every client runs the round scoring locally on its own synced counts, and then
			// clears its own table.
			ClearTheGame ();
		}
	}

	[RPC]
	void ClearTheGame(){	
		EndGameUI ();
		showendUI = false;
		oppoCount = 0;
		oppoCount1 = 0;
		oppoCount2 = 0;
		oppoCount3 = 0;
		passBtn.SetActive (false);			
		myWin = 7;
		opponentWin1 = 7;
		opponentWin2 = 7;
		opponentWin3 = 7;
		// Destroying the prefab root also removes tiles still in the pool; tiles moved to hands or
		// the table are no longer its children and are destroyed by the loops below.
		Destroy (allPoses);		
		playerA.Clear ();
		playerB.Clear ();
		playerC.Clear ();
		playerD.Clear ();
		Indicate.Clear ();
		// The pool is emptied so NewRound's rebuild starts from the new prefab's tiles alone.
		arrayList.Clear ();
		oppoPosesSprite1.Clear ();
		oppoPosesSprite2.Clear ();
		oppoPosesSprite3.Clear ();
        counter =0;
        _leftSide = 0;
		_rightSide = 0;
		distributeNext = false;
		foreach(Transform tile in PlayerMe.transform){
			Destroy(tile.gameObject);
		}	
		foreach(Transform tile in opponentPoses1.transform){
			Destroy(tile.gameObject);
		}
		foreach(Transform tile in opponentPoses2.transform){
			Destroy(tile.gameObject);
		}
		foreach(Transform tile in opponentPoses3.transform){
			Destroy(tile.gameObject);
		}
		foreach(Transform tile in UsedPosed.transform){
			Destroy(tile.gameObject);
		}		
		// Each slot goes back to the "empty" tag, which the online computer move looks for, and is
		// hidden until FillSpace shows it again.
		foreach (Transform slot in _places.transform) {
			slot.tag = "empty";
			slot.GetComponent<BoxCollider>().enabled = true;
			slot.gameObject.SetActive(false);
		}
		passBtn.GetComponent<UISpriteAnimation>().enabled = false;
		passBtn.GetComponent<BoxCollider>().enabled = false;
		// A counter at 6 ends the set: the next round is cancelled instead of scheduled.
		if (player1Counter < 6 && player2Counter < 6 && player3Counter < 6 && player4Counter < 6) {
			Invoke("NewRound", 2f);
		} else {
			CancelInvoke("NewRound");
		}
	}

	[RPC]
	void UpdateLeftSide(){
		_leftSide++;
	}
	[RPC]
	void UpdateRightSide(){
		_rightSide++;
	}

	[RPC]
    void StartGameTurn(int _startHere)
    {
		if (_startHere == 0) {
			_turnValue = 0;
		} else if (_startHere == 1) {
			_turnValue = 1;			
		} else if (_startHere == 2) {
			_turnValue = 2;
		} else if (_startHere == 3) {
			_turnValue = 3;
		} else {
		    Debug.Log("error");
		}
    }
	[RPC]
	void UpdateTurns(int turn){
		_turnValue = turn;
		testingLabel2.text = "Turn Update: " + turn;
	}

	[RPC]
	void UpdateUpAndDown (int upVal, int downVal) {
		_lastUp = upVal;
		_lastDown = downVal;
	}

//Online gameplay from here
	void DrawFromPlayerA(string poseNumber, Quaternion _rotation, Transform tile){
		Testinglabel.text = "MY turn";
        try{
            Transform pose = PlayerMe.transform.FindChild (poseNumber);
            pose.GetComponent<BoxCollider> ().enabled = false;
            pose.parent = UsedPosed.transform;
            pose.localRotation = _rotation;
            iTween.MoveTo (pose.gameObject, iTween.Hash ("x", tile.localPosition.x, "y", tile.localPosition.y, "time", 0.5f, "islocal", true));
            iTween.ScaleTo (pose.gameObject, iTween.Hash ("x", tile.localScale.x, "y", tile.localScale.y, "time", 0.5f, "islocal", true));
        }catch(System.Exception){            
            Testinglabel.text = "MY Exception Caught " + poseNumber;
            Transform pose = allPoses.transform.FindChild (poseNumber);
            pose.GetComponent<BoxCollider> ().enabled = false;
            pose.parent = UsedPosed.transform;
            pose.localRotation = _rotation;
            iTween.MoveTo (pose.gameObject, iTween.Hash ("x", tile.localPosition.x, "y", tile.localPosition.y, "time", 0.5f, "islocal", true));
            iTween.ScaleTo (pose.gameObject, iTween.Hash ("x", tile.localScale.x, "y", tile.localScale.y, "time", 0.5f, "islocal", true));

        }
	}

	/// <summary>
	/// Same move for a tile from the first opponent's face-down hand, restoring its face first. The
	/// loop walks the hand's children and counts positions in _poseCounterForOpponent1; at the
	/// played tile that position indexes its saved sprite, which is then removed so the list stays
	/// in step with the remaining children. Example: the third child played uses
	/// oppoPosesSprite1[2].
	/// </summary>
	void DrawFromPlayerB(string poseNumber, Quaternion _rotation, Transform tile){
        try{
            int _poseCounter = 0;
            Testinglabel.text = "Opponent B turn";
            Transform pose = opponentPoses1.transform.FindChild (poseNumber);
            foreach (Transform child in opponentPoses1.transform) {
                if(child.name == pose.name){
                    _poseCounter = _poseCounterForOpponent1;
                    pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite1[_poseCounter];
                    oppoPosesSprite1.RemoveAt (_poseCounter);
                }
                _poseCounterForOpponent1++;
            }
            pose.GetComponent<BoxCollider> ().enabled = false;
            pose.parent = UsedPosed.transform;
            pose.localRotation = _rotation;
            iTween.MoveTo (pose.gameObject, iTween.Hash ("x", tile.localPosition.x, "y", tile.localPosition.y, "time", 0.5f, "islocal", true));
            iTween.ScaleTo (pose.gameObject, iTween.Hash ("x", tile.localScale.x, "y", tile.localScale.y, "time", 0.5f, "islocal", true));
        }catch(System.Exception){
            Testinglabel.text = "PlayerB Exception Caught " + poseNumber;
            Transform pose = allPoses.transform.FindChild (poseNumber);
            pose.GetComponent<BoxCollider> ().enabled = false;
            pose.parent = UsedPosed.transform;
            pose.localRotation = _rotation;
            iTween.MoveTo (pose.gameObject, iTween.Hash ("x", tile.localPosition.x, "y", tile.localPosition.y, "time", 0.5f, "islocal", true));
            iTween.ScaleTo (pose.gameObject, iTween.Hash ("x", tile.localScale.x, "y", tile.localScale.y, "time", 0.5f, "islocal", true));
        }
	}

	/// <summary>
	/// Same as DrawFromPlayerB for the second opponent's hand and oppoPosesSprite2.
	/// </summary>
	void DrawFromPlayerC(string poseNumber, Quaternion _rotation, Transform tile){
        try{
            int _poseCounter = 0;
            Testinglabel.text = "Opponent C turn";
            Transform pose = opponentPoses2.transform.FindChild (poseNumber);
            foreach (Transform child in opponentPoses2.transform) {
                if(child.name == pose.name){
                    _poseCounter = _poseCounterForOpponent2;
                    Debug.Log ("This is the value" + _poseCounter);
                    pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite2[_poseCounter];
                    oppoPosesSprite2.RemoveAt (_poseCounter);
                }
                _poseCounterForOpponent2++;
            }
            pose.GetComponent<BoxCollider> ().enabled = false;
            pose.parent = UsedPosed.transform;
            pose.localRotation = _rotation;
            iTween.MoveTo (pose.gameObject, iTween.Hash ("x", tile.localPosition.x, "y", tile.localPosition.y, "time", 0.5f, "islocal", true));
            iTween.ScaleTo (pose.gameObject, iTween.Hash ("x", tile.localScale.x, "y", tile.localScale.y, "time", 0.5f, "islocal", true));
        }catch(System.Exception){
            Testinglabel.text = "PlayerC Exception Caught " + poseNumber;
            Transform pose = allPoses.transform.FindChild (poseNumber);
            pose.GetComponent<BoxCollider> ().enabled = false;
            pose.parent = UsedPosed.transform;
            pose.localRotation = _rotation;
            iTween.MoveTo (pose.gameObject, iTween.Hash ("x", tile.localPosition.x, "y", tile.localPosition.y, "time", 0.5f, "islocal", true));
            iTween.ScaleTo (pose.gameObject, iTween.Hash ("x", tile.localScale.x, "y", tile.localScale.y, "time", 0.5f, "islocal", true));
        }
	}

	/// <summary>
	/// Same as DrawFromPlayerB for the third opponent's hand and oppoPosesSprite3.
	/// </summary>
	void DrawFromPlayerD(string poseNumber, Quaternion _rotation, Transform tile){
        try{
            int _poseCounter = 0;
            Testinglabel.text = "Opponent D turn";
            Transform pose = opponentPoses3.transform.FindChild (poseNumber);
            foreach (Transform child in opponentPoses3.transform) {
                if(child.name == pose.name){
                    _poseCounter = _poseCounterForOpponent3;
                    Debug.Log ("This is the value" + _poseCounter);
                    pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite3[_poseCounter];
                    oppoPosesSprite3.RemoveAt (_poseCounter);
                }
                _poseCounterForOpponent3++;
            }
            pose.GetComponent<BoxCollider> ().enabled = false;
            pose.parent = UsedPosed.transform;
            pose.localRotation = _rotation;
            iTween.MoveTo (pose.gameObject, iTween.Hash ("x", tile.localPosition.x, "y", tile.localPosition.y, "time", 0.5f, "islocal", true));
            iTween.ScaleTo (pose.gameObject, iTween.Hash ("x", tile.localScale.x, "y", tile.localScale.y, "time", 0.5f, "islocal", true));
        }catch(System.Exception){
            Testinglabel.text = "PlayerD Exception Caught " + poseNumber;
            Transform pose = allPoses.transform.FindChild (poseNumber);
            pose.GetComponent<BoxCollider> ().enabled = false;
            pose.parent = UsedPosed.transform;
            pose.localRotation = _rotation;
            iTween.MoveTo (pose.gameObject, iTween.Hash ("x", tile.localPosition.x, "y", tile.localPosition.y, "time", 0.5f, "islocal", true));
            iTween.ScaleTo (pose.gameObject, iTween.Hash ("x", tile.localScale.x, "y", tile.localScale.y, "time", 0.5f, "islocal", true));
        }

	}
	[RPC]
	void FilledPosition(string tileNumber, string poseNumber, Quaternion _rotation){
		// The counters restart so the face lookup in DrawFromPlayerB to D counts from the first
		// child.
		_poseCounterForOpponent1 = 0;
		_poseCounterForOpponent2 = 0;
		_poseCounterForOpponent3 = 0;
		Transform tile = _places.transform.FindChild (tileNumber);
		tile.gameObject.tag = "filled";
		tile.GetComponent<BoxCollider> ().enabled = false;
		// This depends on _turnValue still being the mover's seat, which holds because
		// PlaceHereClicked sends FilledPosition before passing the turn.
		if(_myPlace == Position.North){
			if(_turnValue == 0){
				DrawFromPlayerA(poseNumber, _rotation, tile);
			}else if(_turnValue == 1){
				DrawFromPlayerB(poseNumber, _rotation, tile);
			}else if(_turnValue == 2){
				DrawFromPlayerC(poseNumber, _rotation, tile);
			}else if(_turnValue == 3){
				DrawFromPlayerD(poseNumber, _rotation, tile);
			}
		}else if(_myPlace == Position.East){
			if(_turnValue == 1){
				DrawFromPlayerA(poseNumber, _rotation, tile);
			}else if(_turnValue == 2){
				DrawFromPlayerB(poseNumber, _rotation, tile);
			}else if(_turnValue == 3){
				DrawFromPlayerC(poseNumber, _rotation, tile);
			}else if(_turnValue == 0){
				DrawFromPlayerD(poseNumber, _rotation, tile);
			}
		}else if(_myPlace == Position.South){
			if(_turnValue == 2){
				DrawFromPlayerA(poseNumber, _rotation, tile);
			}else if(_turnValue == 3){
				DrawFromPlayerB(poseNumber, _rotation, tile);
			}else if(_turnValue == 0){
				DrawFromPlayerC(poseNumber, _rotation, tile);
			}else if(_turnValue == 1){
				DrawFromPlayerD(poseNumber, _rotation, tile);
			}
		}else if(_myPlace == Position.West){
			if(_turnValue == 3){
				DrawFromPlayerA(poseNumber, _rotation, tile);
			}else if(_turnValue == 0){
				DrawFromPlayerB(poseNumber, _rotation, tile);
			}else if(_turnValue == 1){
				DrawFromPlayerC(poseNumber, _rotation, tile);
			}else if(_turnValue == 2){
				DrawFromPlayerD(poseNumber, _rotation, tile);
			}
		}
	}

    /// <summary>
    /// Starts this client's turn when PassingTurn lands on its seat: the hand list is rebuilt from
    /// PlayerMe's current children, GetMyNextPose offers the playable tiles, the opponent hands are
    /// shut, and the per-turn computer-move flags are cleared.
    /// </summary>
    public void myTurnValue()
    {
        CancelInvoke("OpponentTurn2");
        CancelInvoke("OpponentTurn1");
        CancelInvoke("OpponentTurn3");
        MeOnline.spriteName = "Green light_on";
        // The hand is read back from the scene because tiles played through FilledPosition leave
        // PlayerMe but not playerA.
        playerA.Clear();
        for(int i=0;i<PlayerMe.transform.childCount;i++){
            playerA.Add(PlayerMe.transform.GetChild(i).gameObject);
        }
        GetMyNextPose();
        shutOpponentPoses1();
        shutOpponentPoses2();
        shutOpponentPoses3();
        selected1 = false;
        selected2 = false;
        selected3 = false;
        turn1 = false;
        turn2 = false;
        turn3 = false;
        moveoppoposesDC1 = false;
        filloppoposesDC1 = false;
        moveoppoposesDC2 = false;
        filloppoposesDC2 = false;
        moveoppoposesDC3 = false;
        filloppoposesDC3 = false;
    }
    /// <summary>
    /// Shows the first opponent slot as in play, stops the other countdowns, starts its own, and
    /// shuts every hand but that one.
    /// </summary>
    public void opponentTurnValue1()
    {
        OppoOnline1.spriteName = "Green light_on";
        CancelInvoke("MyTurnOn");
        CancelInvoke("OpponentTurn2");
        CancelInvoke("OpponentTurn3");
        OpponentTurn1();
        shutMyPoses();
        shutOpponentPoses2();
        shutOpponentPoses3();
    }
    /// <summary>
    /// Same as opponentTurnValue1 for the second opponent slot.
    /// </summary>
    public void opponentTurnValue2()
    {
        OppoOnline2.spriteName = "Green light_on";
        CancelInvoke("MyTurnOn");
        CancelInvoke("OpponentTurn1");
        CancelInvoke("OpponentTurn3");
        OpponentTurn2();
        shutMyPoses();
        shutOpponentPoses1();
        shutOpponentPoses3();
    }
    /// <summary>
    /// Same as opponentTurnValue1 for the third opponent slot.
    /// </summary>
    public void opponentTurnValue3()
    {
        OppoOnline3.spriteName = "Green light_on";
        CancelInvoke("MyTurnOn");
        CancelInvoke("OpponentTurn1");
        CancelInvoke("OpponentTurn2");
        OpponentTurn3();
        shutMyPoses();
        shutOpponentPoses1();
        shutOpponentPoses2();
    }
	[RPC]
	void PassingTurn(){
		myTimer.value = 0;
		opponentTimer1.value = 0;
		opponentTimer2.value = 0;
		opponentTimer3.value = 0;
		MeOnline.spriteName = "Green light_off";
		OppoOnline1.spriteName = "Green light_off";
		OppoOnline2.spriteName = "Green light_off";
		OppoOnline3.spriteName = "Green light_off";
		Indicate.Clear ();
        CancelInvoke("MyTurnOn");
        CancelInvoke("OpponentTurn1");
        CancelInvoke("OpponentTurn2");
        CancelInvoke("OpponentTurn3");
        if (_myPlace == Position.North)
        {
            if (_turnValue == 0)
            {
                myTurnValue();
            }else if (_turnValue == 1)
            {
                opponentTurnValue1();
            }else if (_turnValue == 2)
            {
                opponentTurnValue2();
            }else if (_turnValue == 3)
            {
                opponentTurnValue3();
            }
        }else if (_myPlace == Position.East)
        {
            if (_turnValue == 1)
            {
                myTurnValue();
            }else if (_turnValue == 2)
            {
                opponentTurnValue1();
            }else if (_turnValue == 3)
            {
                opponentTurnValue2();
            }else if (_turnValue == 0)
            {
                opponentTurnValue3();
            }
        }else if (_myPlace == Position.South)
        {
            if (_turnValue == 2)
            {
                myTurnValue();
            }else if (_turnValue == 3)
            {
                opponentTurnValue1();
            }else if (_turnValue == 0)
            {
                opponentTurnValue2();
            }else if (_turnValue == 1)
            {
                opponentTurnValue3();
            }
        }else if (_myPlace == Position.West)
        {
            if (_turnValue == 3)
            {
                myTurnValue();
            }else if (_turnValue == 0)
            {
                opponentTurnValue1();
            }else if (_turnValue == 1)
            {
                opponentTurnValue2();
            }else if (_turnValue == 2)
            {
                opponentTurnValue3();
            }
        }
	}

	[RPC]
	void PlayerTurns(int placement){
		Testinglabel.text = "Whose Turn now " + _turnValue +"My Placement" +_myPlace;
		if(_turnValue == (int)_myPlace){		
			MeOnline.spriteName = "Green light_on";
			print ("My Trun");
			Testinglabel.text = "My turn" + placement;
			MyTurnOn();
			// An out-of-range placement offers nothing, and IndicateThePoses then treats the turn
			// as one with no move.
			if(placement >= 0 && placement < playerA.Count){
				playerA[placement].GetComponent<BoxCollider>().enabled = true; 		
				UIEventListener.Get(playerA[placement]).onClick -= PoseGotClicked;
				UIEventListener.Get(playerA[placement]).onClick += PoseGotClicked;
				// Indicate only takes the tile when empty, so a winner's hand already added by
				// selectAll is kept as it is.
				if(Indicate.Count == 0){
					Indicate.Add(playerA[placement]);
				}
			}
			IndicateThePoses();
            shutOpponentPoses1();
			shutOpponentPoses2();
			shutOpponentPoses3();
			selected1 = false;
			selected2 = false;
			selected3 = false;
        } else {
			// Slot from seat distance; West's 3 is mapped to -1 so the seat after it comes out as
			// 0. Example: South (2) with turn 0 meets id+2 = 4 and turn 0, the second opponent
			// slot.
			int id = (int)_myPlace;
			if(id == 3){id = -1;}
			if(_turnValue == id+1){
				OpponentTurn1 ();
				OppoOnline1.spriteName = "Green light_on";
				Debug.Log ("Opponent1 Turn");
				shutMyPoses();
			}else if(_turnValue == id+2 || (id+2==4 && _turnValue == 0)){
				OpponentTurn2 ();
				OppoOnline2.spriteName = "Green light_on";
				Debug.Log ("Opponent2 Turn");
				shutMyPoses();
			}else if(_turnValue == id+3 || (id+3==4 && _turnValue == 0) || (id+3==5 && _turnValue == 1)){
				OpponentTurn3 ();
				OppoOnline3.spriteName = "Green light_on";
				Debug.Log ("Opponent3 Turn");
				shutMyPoses();
			}
		}
	}

	/// <summary>
	/// True only for a name that parses as an integer inside the pool, since the deal handlers
	/// index arrayList with it.
	/// </summary>
	private bool IsPoseIndex(string poseName){
		int index;
		return int.TryParse(poseName, out index) && index >= 0 && index < arrayList.Count;
	}

	[RPC]
	void OpponentPosesRecieved(string name1, string name2, string name3, string name4){
		// The master's next deal can come before this client's own NewRound; the tiles are made now.
		if (arrayList.Count == 0) {
			CancelInvoke ("NewRound");
			NewRound ();
		}
		// A name that isn't a pool index drops the whole step.
		if (!IsPoseIndex(name1) || !IsPoseIndex(name2) || !IsPoseIndex(name3) || !IsPoseIndex(name4)) {
			return;
		}
		// East: its own tile is name2, and the seats after it, South, West and North, get name3,
		// name4 and name1.
		if (PhotonNetwork.player.ID == PhotonNetwork.masterClient.ID + 1) {
			_myPlace = Position.East;
			int myIndex = int.Parse(name2);	
			arrayList [myIndex].transform.parent = PlayerMe.transform;
			playerA.Add (arrayList [myIndex]);
			Debug.Log(arrayList [myIndex]);
			// Own tiles use the same scale and spacing as MasterPoses, so every client's hand
			// looks the same.
			arrayList [myIndex].transform.localScale = new UnityEngine.Vector3(60,60,60);
			arrayList [myIndex].transform.localPosition = new UnityEngine.Vector2((-180 + (oppoCount * 50)),-190);
			int oppoIndex1 = int.Parse(name3);	
			arrayList [oppoIndex1].transform.parent = opponentPoses1.transform;
			GameObject oppoPose1 = arrayList [oppoIndex1].gameObject;
			playerB.Add (arrayList [oppoIndex1]);
			oppoPose1.transform.localScale = new UnityEngine.Vector3(40,40,40);
			oppoPose1.transform.localRotation = UnityEngine.Quaternion.Euler(0,0,90);
			oppoPose1.transform.localPosition = new UnityEngine.Vector2(360,(-100 + (oppoCount * 30)));
			oppoPosesSprite1.Add (oppoPose1.GetComponent<SpriteRenderer>().sprite);
            if (UnityEngine.Application.loadedLevelName == "Facebook4six" && UnityEngine.PlayerPrefs.GetInt("DominosColor") == 1)
            {
                oppoPose1.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else
            {
                oppoPose1.GetComponent<SpriteRenderer>().sprite = blackPose;
            }
			int oppoIndex2 = int.Parse(name4);	
			arrayList [oppoIndex2].transform.parent = opponentPoses2.transform;
			GameObject oppoPose2 = arrayList [oppoIndex2].gameObject;
			playerC.Add (arrayList [oppoIndex2]);
			oppoPose2.transform.localScale = new UnityEngine.Vector3(40,40,40);
			oppoPose2.transform.localPosition = new UnityEngine.Vector2((-150 + (oppoCount * 30)),220);
			oppoPosesSprite2.Add (oppoPose2.GetComponent<SpriteRenderer>().sprite);
            if (UnityEngine.Application.loadedLevelName == "Facebook4six" && UnityEngine.PlayerPrefs.GetInt("DominosColor") == 1)
            {
                oppoPose2.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else
            {
                oppoPose2.GetComponent<SpriteRenderer>().sprite = blackPose;
            }
			int oppoIndex3 = int.Parse(name1);	
			arrayList [oppoIndex3].transform.parent = opponentPoses3.transform;
			GameObject oppoPose3 = arrayList [oppoIndex3].gameObject;
			playerD.Add (arrayList [oppoIndex3]);
			oppoPose3.transform.localScale = new UnityEngine.Vector3(40,40,40);
			oppoPose3.transform.localRotation = UnityEngine.Quaternion.Euler(0,0,-90);
			oppoPose3.transform.localPosition = new UnityEngine.Vector2(-360,(-100 + (oppoCount * 30)));
			oppoPosesSprite3.Add (oppoPose3.GetComponent<SpriteRenderer>().sprite);
            if (UnityEngine.Application.loadedLevelName == "Facebook4six" && UnityEngine.PlayerPrefs.GetInt("DominosColor") == 1)
            {
                oppoPose3.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else
            {
                oppoPose3.GetComponent<SpriteRenderer>().sprite = blackPose;
            }
			oppoCount++;
			// Every client's distributeNext is set so Update knows a deal step has arrived.
			Photonview.RPC("distributeBool", PhotonTargets.AllBuffered);
		}
		// South: its own tile is name3; West, North and East get name4, name1 and name2.
		if (PhotonNetwork.player.ID == PhotonNetwork.masterClient.ID + 2) {
			_myPlace = Position.South;
			int myIndex = int.Parse(name3);	
			arrayList [myIndex].transform.parent = PlayerMe.transform;
			playerA.Add (arrayList [myIndex]);
			Debug.Log(arrayList [myIndex]);
			arrayList [myIndex].transform.localScale = new UnityEngine.Vector3(60,60,60);
			arrayList [myIndex].transform.localPosition = new UnityEngine.Vector2((-180 + (oppoCount * 50)),-190);
			int oppoIndex1 = int.Parse(name4);	
			arrayList [oppoIndex1].transform.parent = opponentPoses1.transform;
			GameObject oppoPose1 = arrayList [oppoIndex1].gameObject;
			playerB.Add (arrayList [oppoIndex1]);
			Debug.Log(arrayList [oppoIndex1]);
			oppoPose1.transform.localScale = new UnityEngine.Vector3(40,40,40);
			oppoPose1.transform.localRotation = UnityEngine.Quaternion.Euler(0,0,90);
			oppoPose1.transform.localPosition = new UnityEngine.Vector2(360,(-100 + (oppoCount * 30)));
			oppoPosesSprite1.Add (oppoPose1.GetComponent<SpriteRenderer>().sprite);
            if (UnityEngine.Application.loadedLevelName == "Facebook4six" && UnityEngine.PlayerPrefs.GetInt("DominosColor") == 1)
            {
                oppoPose1.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else
            {
                oppoPose1.GetComponent<SpriteRenderer>().sprite = blackPose;
            }
			int oppoIndex2 = int.Parse(name1);	
			arrayList [oppoIndex2].transform.parent = opponentPoses2.transform;
			GameObject oppoPose2 = arrayList [oppoIndex2].gameObject;
			playerC.Add (arrayList [oppoIndex2]);
			Debug.Log(arrayList [oppoIndex2]);
			oppoPose2.transform.localScale = new UnityEngine.Vector3(40,40,40);
			oppoPose2.transform.localPosition = new UnityEngine.Vector2((-150 + (oppoCount * 30)),220);
			oppoPosesSprite2.Add (oppoPose2.GetComponent<SpriteRenderer>().sprite);
            if (UnityEngine.Application.loadedLevelName == "Facebook4six" && UnityEngine.PlayerPrefs.GetInt("DominosColor") == 1)
            {
                oppoPose2.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else
            {
                oppoPose2.GetComponent<SpriteRenderer>().sprite = blackPose;
            }

			int oppoIndex3 = int.Parse(name2);	
			arrayList [oppoIndex3].transform.parent = opponentPoses3.transform;
			GameObject oppoPose3 = arrayList [oppoIndex3].gameObject;
			playerD.Add (arrayList [oppoIndex3]);
			Debug.Log(arrayList [oppoIndex3]);
			oppoPose3.transform.localScale = new UnityEngine.Vector3(40,40,40);
			oppoPose3.transform.localRotation = UnityEngine.Quaternion.Euler(0,0,-90);
			oppoPose3.transform.localPosition = new UnityEngine.Vector2(-360,(-100 + (oppoCount * 30)));
			oppoPosesSprite3.Add (oppoPose3.GetComponent<SpriteRenderer>().sprite);
            if (UnityEngine.Application.loadedLevelName == "Facebook4six" && UnityEngine.PlayerPrefs.GetInt("DominosColor") == 1)
            {
                oppoPose3.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else
            {
                oppoPose3.GetComponent<SpriteRenderer>().sprite = blackPose;
            }
			oppoCount++;
			Photonview.RPC("distributeBool", PhotonTargets.AllBuffered);
		}
		// West: its own tile is name4; North, East and South get name1, name2 and name3. A client
		// whose ID is not 1 to 3 above the master's matches none of these blocks and lays out
		// nothing.
		if (PhotonNetwork.player.ID == PhotonNetwork.masterClient.ID + 3) {
			_myPlace = Position.West;
			int myIndex = int.Parse(name4);	
			arrayList [myIndex].transform.parent = PlayerMe.transform;
			playerA.Add (arrayList [myIndex]);
			Debug.Log(arrayList [myIndex]);
			arrayList [myIndex].transform.localScale = new UnityEngine.Vector3(60,60,60);
			arrayList [myIndex].transform.localPosition = new UnityEngine.Vector2((-180 + (oppoCount * 50)),-190);
			int oppoIndex1 = int.Parse(name1);	
			arrayList [oppoIndex1].transform.parent = opponentPoses1.transform;
			GameObject oppoPose1 = arrayList [oppoIndex1].gameObject;
			playerB.Add (arrayList [oppoIndex1]);
			Debug.Log(arrayList [oppoIndex1]);
			oppoPose1.transform.localScale = new UnityEngine.Vector3(40,40,40);
			oppoPose1.transform.localRotation = UnityEngine.Quaternion.Euler(0,0,90);
			oppoPose1.transform.localPosition = new UnityEngine.Vector2(360,(-100 + (oppoCount * 30)));
			oppoPosesSprite1.Add (oppoPose1.GetComponent<SpriteRenderer>().sprite);
            if (UnityEngine.Application.loadedLevelName == "Facebook4six" && UnityEngine.PlayerPrefs.GetInt("DominosColor") == 1)
            {
                oppoPose1.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else
            {
                oppoPose1.GetComponent<SpriteRenderer>().sprite = blackPose;
            }
			int oppoIndex2 = int.Parse(name2);	
			arrayList [oppoIndex2].transform.parent = opponentPoses2.transform;
			GameObject oppoPose2 = arrayList [oppoIndex2].gameObject;
			playerC.Add (arrayList [oppoIndex2]);
			Debug.Log(arrayList [oppoIndex2]);
			oppoPose2.transform.localScale = new UnityEngine.Vector3(40,40,40);
			oppoPose2.transform.localPosition = new UnityEngine.Vector2((-150 + (oppoCount * 30)),220);
			oppoPosesSprite2.Add (oppoPose2.GetComponent<SpriteRenderer>().sprite);
            if (UnityEngine.Application.loadedLevelName == "Facebook4six" && UnityEngine.PlayerPrefs.GetInt("DominosColor") == 1)
            {
                oppoPose2.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else
            {
                oppoPose2.GetComponent<SpriteRenderer>().sprite = blackPose;
            }
			int oppoIndex3 = int.Parse(name3);	
			arrayList [oppoIndex3].transform.parent = opponentPoses3.transform;
			GameObject oppoPose3 = arrayList [oppoIndex3].gameObject;
			playerD.Add (arrayList [oppoIndex3]);
			Debug.Log(arrayList [oppoIndex3]);
			oppoPose3.transform.localScale = new UnityEngine.Vector3(40,40,40);
			oppoPose3.transform.localRotation = UnityEngine.Quaternion.Euler(0,0,-90);
			oppoPose3.transform.localPosition = new UnityEngine.Vector2(-360,(-100 + (oppoCount * 30)));
			oppoPosesSprite3.Add (oppoPose3.GetComponent<SpriteRenderer>().sprite);
            if (UnityEngine.Application.loadedLevelName == "Facebook4six" && UnityEngine.PlayerPrefs.GetInt("DominosColor") == 1)
            {
                oppoPose3.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else
            {
                oppoPose3.GetComponent<SpriteRenderer>().sprite = blackPose;
            }
			oppoCount++;
			Photonview.RPC("distributeBool", PhotonTargets.AllBuffered);
		}
	}		

    [RPC]
    void displayScore()
    {
        Debug.Log("gameComplete");
        // Example: counts 0, 3, 4, 2 after this client emptied its hand credit player1Counter and
        // flag the winner through PlayerScore1.
        if (myWin < opponentWin1 && myWin < opponentWin2 && myWin < opponentWin3)
        {
            player1Counter++;
            roundCounter1++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
            PlayerScore1();
            
        }
        else if (myWin > opponentWin1 && myWin < opponentWin2 && myWin < opponentWin3)
        {
            player2Counter++;
            roundCounter2++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
            PlayerScore2();
            
        }
        else if (myWin < opponentWin1 && myWin > opponentWin2 && myWin < opponentWin3)
        {
            player3Counter++;
            roundCounter3++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
            PlayerScore3();
        }
        else if (myWin < opponentWin1 && myWin < opponentWin2 && myWin > opponentWin3)
        {
            player4Counter++;
            roundCounter4++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
            PlayerScore4();
        }
        else if (myWin < opponentWin1 && myWin == opponentWin2 && myWin < opponentWin3)
        {
            player1Counter += 1; player3Counter++;
            roundCounter1++;
            roundCounter3++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
        }
        else if (myWin == opponentWin1 && myWin < opponentWin2 && myWin < opponentWin3)
        {
            player1Counter += 1; player2Counter++;
            roundCounter1++;
            roundCounter2++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
        }
        else if (myWin == opponentWin3 && myWin < opponentWin1 && myWin < opponentWin2)
        {
            player1Counter += 1; player4Counter++;
            roundCounter1++;
            roundCounter4++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
        }
        else if (opponentWin1 < myWin && opponentWin1 < opponentWin2 && opponentWin1 < opponentWin3)
        {
            player2Counter++;
            roundCounter2++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
            PlayerScore2();
        }
        else if (opponentWin1 > myWin && opponentWin1 < opponentWin2 && opponentWin1 < opponentWin3)
        {
            player1Counter++;
            roundCounter1++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
            PlayerScore1();
        }
        else if (opponentWin1 < myWin && opponentWin1 > opponentWin2 && opponentWin1 < opponentWin3)
        {
            player3Counter++;
            roundCounter3++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
            PlayerScore3();
        }
        else if (opponentWin1 < myWin && opponentWin1 < opponentWin2 && opponentWin1 > opponentWin3)
        {
            player4Counter++;
            roundCounter4++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
            PlayerScore4();
        }
        else if (opponentWin1 < myWin && opponentWin1 == opponentWin2 && opponentWin1 < opponentWin3)
        {
            player2Counter += 1; player3Counter++;
            roundCounter2++;
            roundCounter3++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
        }
        else if (opponentWin1 == myWin && opponentWin1 < opponentWin2 && opponentWin1 < opponentWin3)
        {
            player1Counter += 1; player2Counter++;
            roundCounter1++;
            roundCounter2++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
        }
        else if (opponentWin1 == opponentWin3 && opponentWin1 < opponentWin2 && opponentWin1 < myWin)
        {
            player2Counter += 1; player4Counter++;
            roundCounter2++;
            roundCounter4++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
        }
        else if (opponentWin2 < myWin && opponentWin2 < opponentWin1 && opponentWin2 < opponentWin3)
        {
            player3Counter++;
            roundCounter3++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
            PlayerScore3();
        }
        else if (opponentWin2 > myWin && opponentWin2 < opponentWin1 && opponentWin2 < opponentWin3)
        {
            player1Counter++;
            roundCounter1++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
            PlayerScore1();
        }
        else if (opponentWin2 < myWin && opponentWin2 > opponentWin1 && opponentWin2 < opponentWin3)
        {
            player2Counter++;
            roundCounter2++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
            PlayerScore2();
        }
        else if (opponentWin2 < myWin && opponentWin2 < opponentWin1 && opponentWin2 > opponentWin3)
        {
            player4Counter++;
            roundCounter4++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
            PlayerScore4();
        }
        else if (opponentWin2 < myWin && opponentWin2 == opponentWin1 && opponentWin2 < opponentWin3)
        {
            player2Counter += 1; player3Counter++;
            roundCounter2++;
            roundCounter3++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
        }
        else if (opponentWin2 == myWin && opponentWin2 < opponentWin1 && opponentWin2 < opponentWin3)
        {
            player1Counter += 1; player3Counter++;
            roundCounter1++;
            roundCounter3++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
        }
        else if (opponentWin2 == opponentWin3 && opponentWin2 < opponentWin1 && opponentWin2 < myWin)
        {
            player3Counter += 1; player4Counter++;
            roundCounter3++;
            roundCounter4++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
        }
        else if (opponentWin3 < myWin && opponentWin3 < opponentWin1 && opponentWin3 < opponentWin2)
        {
            player4Counter++;
            roundCounter4++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
            PlayerScore4();
        }
        else if (opponentWin3 > myWin && opponentWin3 < opponentWin1 && opponentWin3 < opponentWin2)
        {
            player1Counter++;
            roundCounter1++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
            PlayerScore1();
        }
        else if (opponentWin3 < myWin && opponentWin3 > opponentWin1 && opponentWin3 < opponentWin2)
        {
            player2Counter++;
            roundCounter2++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
            PlayerScore2();
        }
        else if (opponentWin3 < myWin && opponentWin3 < opponentWin1 && opponentWin3 > opponentWin2)
        {
            player3Counter++;
            roundCounter3++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
            PlayerScore3();
        }
        else if (opponentWin3 < myWin && opponentWin3 == opponentWin1 && opponentWin3 < opponentWin2)
        {
            player2Counter += 1; player4Counter++;
            roundCounter2++;
            roundCounter4++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
        }
        else if (opponentWin3 == myWin && opponentWin3 < opponentWin1 && opponentWin3 < opponentWin2)
        {
            player1Counter += 1; player4Counter++;
            roundCounter1++;
            roundCounter4++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
        }
        else if (opponentWin3 < myWin && opponentWin3 < opponentWin1 && opponentWin3 == opponentWin2)
        {
            player3Counter += 1; player4Counter++;
            roundCounter3++;
            roundCounter4++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
        }
        else if (opponentWin1 == myWin && opponentWin1 == opponentWin2 && opponentWin1 == opponentWin3)
        {
            print("Game Draw");
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            OppoWinText3.text = player4Counter.ToString();
        }
        else
        {
            CreditThreeWayTie();
            print("Player 1 remaining: " + player1Counter);
            print("Player 2 remaining: " + player2Counter);
            print("player 3 remaining: " + player3Counter);
            print("player 4 remaining: " + player4Counter);
        }
    }

    /// <summary>
    /// Only a three-way tie for lowest reaches the last branch of SetMyPassing and displayScore,
    /// like 2, 2, 2, 6. The three tied counts are credited, as the two-way ties are, and the four
    /// score labels redrawn.
    /// </summary>
    void CreditThreeWayTie()
    {
        // Nested Min gives the lowest of the four counts. Each equality below is tested on its
        // own, so every count at that value is credited.
        int lowest = System.Math.Min(System.Math.Min(myWin, opponentWin1), System.Math.Min(opponentWin2, opponentWin3));
        if (myWin == lowest)
        {
            player1Counter++;
            roundCounter1++;
        }
        if (opponentWin1 == lowest)
        {
            player2Counter++;
            roundCounter2++;
        }
        if (opponentWin2 == lowest)
        {
            player3Counter++;
            roundCounter3++;
        }
        if (opponentWin3 == lowest)
        {
            player4Counter++;
            roundCounter4++;
        }
        myWinText.text = player1Counter.ToString();
        OppoWinText1.text = player2Counter.ToString();
        OppoWinText2.text = player3Counter.ToString();
        OppoWinText3.text = player4Counter.ToString();
    }

    /// <summary>
    /// Called every frame from Update to watch for dropped players. Two timed-out turns in a row
    /// disconnect this client. With fewer than three others left, the level named in the check
    /// disconnects everyone; elsewhere the master switches once to offline play against three
    /// computers, starting with its own turn, and other clients disconnect. The win counts are then
    /// written to the score labels.
    /// </summary>
    public void missedTurns(){
        // Shows the dropped popup when the game had been switched to single play and is no longer
        // offline.
        if(singlePlayer && !PhotonNetwork.offlineMode){
            dropedpopup.SetActive(true);
        }
		if(showendUI){
			passBtn.SetActive(false);
		}
		// myMissedTurn reaches 2 only after two expiries with no move between, since a move on
		// one's own turn resets it.
		if (myMissedTurn == 2 && inactive && !PhotonNetwork.offlineMode) {
			PhotonNetwork.Disconnect ();
			missedturnpopup.SetActive (true);
		}
        if(UnityEngine.Application.loadedLevelName == "Facebook4six")
        {
            if (System.Linq.Enumerable.Count(PhotonNetwork.otherPlayers) < 3)
            {
                PhotonNetwork.Disconnect();
                otherPlayerDisconnected.SetActive(true);
            }
        }else {
            if (System.Linq.Enumerable.Count(PhotonNetwork.otherPlayers) < 3) {
                if (master) {
                    if (!callOnce) {
                        PhotonNetwork.Disconnect();
                        // Setting offlineMode after the disconnect makes Update run SinglePlayer
                        // from the next frame; SingleMyTurn rebuilds the hands from the scene and
                        // gives this player the first turn.
                        PhotonNetwork.offlineMode = true;
                        SingleMyTurn();
                        player2name.text = "Computer 1";
                        player3name.text = "Computer 2";
                        player4name.text = "Computer 3";
                        callOnce = true;
                        otherPlayerDisconnected.SetActive(true);
                    }
                } else {
                    PhotonNetwork.Disconnect();
                    dropedpopup.SetActive(true);
                }
            }
        }
        // Labels are refreshed every frame from the set-long win counters.
        changeRoman(player1Counter, myScore);
        changeRoman(player2Counter, oppoScore1);
        changeRoman(player3Counter, oppoScore2);
        changeRoman(player4Counter, oppoScore3);
    }
    /// <summary>
    /// Writes a win count from 0 to 6 as text; any other value leaves the label unchanged.
    /// </summary>
    public void changeRoman(int score, UILabel showScore)
    {
        if(score == 0)
        {
            showScore.text = "0";
        }
        else if(score == 1)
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
    /// Photon callback when a player leaves. If it was the master this client disconnects too;
    /// otherwise the leaver's opponent slot is flagged and renamed, and placeDC records its seat,
    /// East, South or West for oppoID1 to 3, so the master can play that seat.
    /// </summary>
    public void OnPhotonPlayerDisconnected(PhotonPlayer player)
    {
        dcID = player.ID;
        if (dcID == masterID)
        {
            PhotonNetwork.Disconnect();
        }else if(player.ID == oppoID1 && dcID != masterID){
            disconnectText.text =  player2name.text + " disconnected";
            placeDC = Position.East;
            opponentdc1 = true;
            player2name.text = "Computer";
        }
        else if(player.ID == oppoID2 && dcID != masterID)
        {
            disconnectText.text =  player3name.text + " disconnected";
            placeDC = Position.South;
            opponentdc2 = true;
            player3name.text = "Computer";
        }
        else if(player.ID == oppoID3 && dcID != masterID)
        {
            disconnectText.text =  player4name.text + " disconnected";
            placeDC = Position.West;
            opponentdc3 = true;
            player4name.text = "Computer";
        }
    }

    /// <summary>
    /// Every frame: on a non-master client, lets the last round's winner open once the new deal has
    /// arrived; keeps the screen awake; checks for dropped players; and offline runs the
    /// single-player turn loop.
    /// </summary>
    void Update()
    {
		// Only before any tile is on the table, so a winner can open only at the start of a round.
		if (!PhotonNetwork.isMasterClient && UsedPosed.transform.childCount == 0) {
			
			// distributeNext and newRound are cleared with the won flags, so selectAll runs once
			// per round.
			if (distributeNext && newRound && _turnValue == 1 && oppoWon1 && !oppoWon2 && !meWon && !oppoWon3) {
				distributeNext = false;
				newRound = false;	
				selectAll ();
				oppoWon1 = false;
				oppoWon2 = false;
				oppoWon3 = false;
				meWon = false;
			} else if (distributeNext && newRound && _turnValue == 2 && oppoWon2 && !oppoWon1 && !meWon && !oppoWon3) {
				distributeNext = false;
				newRound = false;
				selectAll ();
				oppoWon2 = false;
				oppoWon1 = false;
				oppoWon3 = false;
				meWon = false;
			} else if (distributeNext && newRound && _turnValue == 3 && !oppoWon2 && !oppoWon1 && !meWon && oppoWon3) {
				distributeNext = false;
				newRound = false;
				selectAll ();
				oppoWon2 = false;
				oppoWon1 = false;
				oppoWon3 = false;
				meWon = false;
			}
		}
        // Keeps the device screen from dimming during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        missedTurns();
        // Once offline, the single-player loop runs every frame and singlePlayer stays set.
        if (PhotonNetwork.offlineMode)
        {
            SinglePlayer();
            singlePlayer = true;
        }
    }

    /// <summary>
    /// Offline turn loop, one step per frame, running only when no other players are present. The
    /// seat whose flag is set has its bar advanced by 0.001 per frame, so a turn's length follows
    /// the frame rate. When the bar compares equal to 1 the seat counts a pass and the next seat's
    /// turn starts.
    /// </summary>
    public void SinglePlayer(){
		if (System.Linq.Enumerable.Count(PhotonNetwork.otherPlayers) == 0) {
			if (getmytime) {
                CancelInvoke("OpponentTurn1");
                CancelInvoke("OpponentTurn2");
                CancelInvoke("OpponentTurn3");
                CancelInvoke("MyTurnOn");
                getoppotime1 = false;
				getoppotime2 = false;
				getoppotime3 = false;
                myTimer.value = myTimer.value + 0.001f;
				// This player ran out of time: a pass is counted and computer 1 takes the turn;
				// the table is then whitened through getUsedPoses and resetUsedPoses.
				if (myTimer.value == 1) {
					Indicate.Clear ();
					mypassing++;
					SingleOpponentTurn1 ();
					getUsedPoses ();
					resetUsedPoses ();
					print ("Opponent Turn 1");
					getmytime = false;
				}
				// The pass button shows whenever this player has nothing offered, and hides when
				// something is.
				if (Indicate.Count == 0) {
					showSinglePass ();
				} else {
					hideSinglePass ();
				}
			} else if (getoppotime1) {
				CancelInvoke ("OpponentTurn1");
				CancelInvoke ("OpponentTurn2");
				CancelInvoke ("OpponentTurn3");
				CancelInvoke ("MyTurnOn");
                getmytime = false;
				getoppotime2 = false;
				getoppotime3 = false;
				// The computer's move is stepped each frame by SingleOppoPoses1, which acts at
				// fixed points on this bar; if it finds nothing the bar runs out and a pass is
				// counted.
				computertimer1.value = computertimer1.value + 0.001f;
				hideSinglePass ();
				SingleOppoPoses1();
				if(computertimer1.value == 1){
					Indicate.Clear();
					opponentpassing1++;
					SingleOpponentTurn2 ();
					getUsedPoses ();
					resetUsedPoses ();
					print ("Opponent Turn 2");
					getoppotime1 = false;
				}					
			} else if (getoppotime2) {
				CancelInvoke ("OpponentTurn1");
				CancelInvoke ("OpponentTurn2");
				CancelInvoke ("OpponentTurn3");
				CancelInvoke ("MyTurnOn");
				getmytime = false;
				getoppotime1 = false;
				getoppotime3 = false;
				// Same timing for computer 2, handing on to computer 3.
				computertimer2.value = computertimer2.value + 0.001f;
				hideSinglePass ();
				SingleOppoPoses2 ();
				if (computertimer2.value == 1) {
					Indicate.Clear ();
					opponentpassing2++;
					SingleOpponentTurn3 ();
					getUsedPoses ();
					resetUsedPoses ();
					print ("Opponent Turn 3");
					getoppotime2 = false;
				}
			} else if (getoppotime3) {
				CancelInvoke ("OpponentTurn1");
				CancelInvoke ("OpponentTurn2");
				CancelInvoke ("OpponentTurn3");
				CancelInvoke ("MyTurnOn");
				getmytime = false;
				getoppotime1 = false;
				getoppotime2 = false;
				// Same timing for computer 3, handing the turn back to this player.
				computertimer3.value = computertimer3.value + 0.001f;
				hideSinglePass ();
				SingleOppoPoses3 ();
				if (computertimer3.value == 1) {
					Indicate.Clear ();
					opponentpassing3++;
					SingleMyTurn ();
					getUsedPoses ();
					resetUsedPoses ();
					print ("My Turn");
					getoppotime3 = false;
				}
			}
		}
    }


    /// <summary>
    /// Offline: gives the turn to this player. All four hand lists are rebuilt from the scene, the
    /// slots closed, the computer bars zeroed, and SingleMyPoses offers the playable tiles;
    /// winConditions then checks whether the round is over.
    /// </summary>
    public void SingleMyTurn(){
		playerA.Clear ();
		for(int i=0;i<PlayerMe.transform.childCount;i++){
			playerA.Add(PlayerMe.transform.GetChild(i).gameObject);
		}			
		playerB.Clear();
		for(int i=0;i<Player2.transform.childCount;i++){
			playerB.Add(Player2.transform.GetChild(i).gameObject);
		}
		playerC.Clear ();
		for(int i=0;i<Player3.transform.childCount;i++){
			playerC.Add(Player3.transform.GetChild(i).gameObject);
		}		
		playerD.Clear ();
		for(int i=0;i<Player4.transform.childCount;i++){
			playerD.Add(Player4.transform.GetChild(i).gameObject);
		}
		// singleTurn 1 is what lets PlaceHereClicked apply this player's move offline.
		singleTurn = 1;
		domimoPlaces.place.closeSpace ();
		computertimer1.value = 0;
		computertimer2.value = 0;
		computertimer3.value = 0;
		opponentTimer1.value = 0;
		opponentTimer2.value = 0;
		opponentTimer3.value = 0;
		getmytime = true;
		SingleMyPoses ();
		winConditions ();
		selected1 = false;
		selected2 = false;
		selected3 = false;
		// The used list is cleared and refilled from the table so resetUsedPoses only whitens
		// tiles that are there now.
		usedPoses.Clear ();
		if(usedPoses.Count == 0){
			getUsedPoses ();
		}
		resetUsedPoses ();
		MeOnline.spriteName = "Green light_on";
		OppoOnline1.spriteName = "Green light_off";
		OppoOnline2.spriteName = "Green light_off";
		OppoOnline3.spriteName = "Green light_off";
	}
	/// <summary>
	/// Offline: gives the turn to computer 1 as singleTurn 2, zeroing the other computers' bars and
	/// shutting this player's hand before winConditions checks for a round end.
	/// </summary>
	public void SingleOpponentTurn1(){
		playerA.Clear ();
		for(int i=0;i<PlayerMe.transform.childCount;i++){
			playerA.Add(PlayerMe.transform.GetChild(i).gameObject);
		}			
		playerB.Clear();
		for(int i=0;i<Player2.transform.childCount;i++){
			playerB.Add(Player2.transform.GetChild(i).gameObject);
		}
		playerC.Clear ();
		for(int i=0;i<Player3.transform.childCount;i++){
			playerC.Add(Player3.transform.GetChild(i).gameObject);
		}		
		playerD.Clear ();
		for(int i=0;i<Player4.transform.childCount;i++){
			playerD.Add(Player4.transform.GetChild(i).gameObject);
		}
		singleTurn = 2;
		myTimer.value = 0;
		computertimer2.value = 0;
		computertimer3.value = 0;
		opponentTimer2.value = 0;
		opponentTimer3.value = 0;
		getoppotime1 = true;
		shutMyPoses ();
		winConditions ();
		usedPoses.Clear ();
		if(usedPoses.Count == 0){
			getUsedPoses ();
		}		
		resetUsedPoses ();
		MeOnline.spriteName = "Green light_off";
		OppoOnline1.spriteName = "Green light_on";
		OppoOnline2.spriteName = "Green light_off";
		OppoOnline3.spriteName = "Green light_off";
	}
	/// <summary>
	/// Offline: gives the turn to computer 2 as singleTurn 3, in the same way as
	/// SingleOpponentTurn1.
	/// </summary>
	public void SingleOpponentTurn2(){
		playerA.Clear ();
		for(int i=0;i<PlayerMe.transform.childCount;i++){
			playerA.Add(PlayerMe.transform.GetChild(i).gameObject);
		}			
		playerB.Clear();
		for(int i=0;i<Player2.transform.childCount;i++){
			playerB.Add(Player2.transform.GetChild(i).gameObject);
		}
		playerC.Clear ();
		for(int i=0;i<Player3.transform.childCount;i++){
			playerC.Add(Player3.transform.GetChild(i).gameObject);
		}		
		playerD.Clear ();
		for(int i=0;i<Player4.transform.childCount;i++){
			playerD.Add(Player4.transform.GetChild(i).gameObject);
		}
		singleTurn = 3;
		myTimer.value = 0;
		computertimer1.value = 0;
		computertimer3.value = 0;
		opponentTimer1.value = 0;
		opponentTimer3.value = 0;
		getoppotime2 = true;
		shutMyPoses ();
		winConditions ();				
		usedPoses.Clear ();
		if(usedPoses.Count == 0){
			getUsedPoses ();
		}
		resetUsedPoses ();
		MeOnline.spriteName = "Green light_off";
		OppoOnline1.spriteName = "Green light_off";
		OppoOnline2.spriteName = "Green light_on";
		OppoOnline3.spriteName = "Green light_off";
	}
	/// <summary>
	/// Offline: gives the turn to computer 3 as singleTurn 4, in the same way as
	/// SingleOpponentTurn1.
	/// </summary>
	public void SingleOpponentTurn3(){
		playerA.Clear ();
		for(int i=0;i<PlayerMe.transform.childCount;i++){
			playerA.Add(PlayerMe.transform.GetChild(i).gameObject);
		}			
		playerB.Clear();
		for(int i=0;i<Player2.transform.childCount;i++){
			playerB.Add(Player2.transform.GetChild(i).gameObject);
		}
		playerC.Clear ();
		for(int i=0;i<Player3.transform.childCount;i++){
			playerC.Add(Player3.transform.GetChild(i).gameObject);
		}		
		playerD.Clear ();
		for(int i=0;i<Player4.transform.childCount;i++){
			playerD.Add(Player4.transform.GetChild(i).gameObject);
		}		
		singleTurn = 4;
		myTimer.value = 0;
		computertimer1.value = 0;
		computertimer2.value = 0;
		opponentTimer1.value = 0;
		opponentTimer2.value = 0;
		getoppotime3 = true;
		shutMyPoses ();
		winConditions ();
		usedPoses.Clear ();
		if(usedPoses.Count == 0){
			getUsedPoses ();
		}
		resetUsedPoses ();		
		MeOnline.spriteName = "Green light_off";
		OppoOnline1.spriteName = "Green light_off";
		OppoOnline2.spriteName = "Green light_off";
		OppoOnline3.spriteName = "Green light_on";
	}

	
	/// <summary>
	/// Offline version of GetMyNextPose: clears the computer-move flags, records the hand size and
	/// offers tiles matching either open end.
	/// </summary>
	public void SingleMyPoses(){		
		turn1 = false;		
		turn2 = false;
		turn3 = false;
		selected1 = false;
		selected2 = false;
		selected3 = false;
		fillopponentDC1 = false;
		fillopponentDC2 = false;
		fillopponentDC3 = false;
		myWin = playerA.Count;
		Photonview.RPC ("opponentNumber", PhotonTargets.AllBuffered, myWin , myID);
		// Every collider is turned on first; only matching tiles get the click handler and a place
		// in Indicate below.
		for (int i = 0; i < playerA.Count; i++) {
			playerA [i].GetComponent<BoxCollider> ().enabled = true;
		}
		for (int i = 0; i < playerA.Count; i++) {
			if ((int)playerA [i].GetComponent<PoseRankScript> ().LeftRank == _lastUp || (int)playerA [i].GetComponent<PoseRankScript> ().LeftRank == _lastDown) {		
				playerA [i].GetComponent<BoxCollider> ().enabled = true; 		
				UIEventListener.Get (playerA [i]).onClick -= PoseGotClicked;
				UIEventListener.Get (playerA [i]).onClick += PoseGotClicked;
				Indicate.Add (playerA [i]);
			} else if ((int)playerA [i].GetComponent<PoseRankScript> ().RightRank == _lastUp || (int)playerA [i].GetComponent<PoseRankScript> ().RightRank == _lastDown) {
				playerA [i].GetComponent<BoxCollider> ().enabled = true; 		
				UIEventListener.Get (playerA [i]).onClick -= PoseGotClicked;
				UIEventListener.Get (playerA [i]).onClick += PoseGotClicked;
				Indicate.Add (playerA [i]);
			}			
		}
		IndicateThePoses ();

	}
    [RPC]
    void sendotherDC1()
    {
        if (placeDC == Position.East && _turnValue == 1)
        {
            if (PhotonNetwork.player.ID == PhotonNetwork.masterClient.ID + 2)
            {
                MoveOpponentPoses3();
                FillOpponentPoses3(oppoTile.name, opponentCurrentPos.name, Indicate[selectPose].transform.rotation);
            }
            if (PhotonNetwork.player.ID == PhotonNetwork.masterClient.ID + 3)
            {
                MoveOpponentPoses2();
                FillOpponentPoses2(oppoTile.name, opponentCurrentPos.name, Indicate[selectPose].transform.rotation);
            }
        }
    }
    [RPC]
    void sendotherDC2()
    {

        if (PhotonNetwork.player.ID == PhotonNetwork.masterClient.ID + 1)
        {
            MoveOpponentPoses1();
            FillOpponentPoses1(oppoTile.name, opponentCurrentPos.name, Indicate[selectPose].transform.rotation);
        }

        if (PhotonNetwork.player.ID == PhotonNetwork.masterClient.ID + 3)
        {
            MoveOpponentPoses3();
            FillOpponentPoses3(oppoTile.name, opponentCurrentPos.name, Indicate[selectPose].transform.rotation);
        }
    }
    [RPC]
    void sendotherDC3()
    {
        if (PhotonNetwork.player.ID == PhotonNetwork.masterClient.ID + 1)
        {
            MoveOpponentPoses2();
            FillOpponentPoses2(oppoTile.name, opponentCurrentPos.name, Indicate[selectPose].transform.rotation);
        }

        if (PhotonNetwork.player.ID == PhotonNetwork.masterClient.ID + 2)
        {
            MoveOpponentPoses1();
            FillOpponentPoses1(oppoTile.name, opponentCurrentPos.name, Indicate[selectPose].transform.rotation);
        }
    }

	/// <summary>
	/// Computer move for the first opponent slot, called each frame offline and each second for a
	/// disconnected seat online, acting on the bar's value. Below 0.2 the hand lists are rebuilt
	/// and Indicate and side cleared; from 0.3 the slots are shown; from 0.6 the first tile
	/// matching an open end is taken and played.
	/// </summary>
	public void SingleOppoPoses1(){
		// The previous seat's once-per-turn flags are cleared here, when this seat's routine
		// starts.
		turn3 = false;
		moveoppoposesDC3 = false;
		filloppoposesDC3 = false;
		fillopponentDC3 = false;
		if (computertimer1.value < 0.2f || opponentTimer1.value < 0.2f) {
			Indicate.Clear ();
			playerA.Clear ();
			for (int i = 0; i < PlayerMe.transform.childCount; i++) {
				playerA.Add (PlayerMe.transform.GetChild (i).gameObject);
			}			
			playerB.Clear ();
			for (int i = 0; i < Player2.transform.childCount; i++) {
				playerB.Add (Player2.transform.GetChild (i).gameObject);
			}
			playerC.Clear ();
			for (int i = 0; i < Player3.transform.childCount; i++) {
				playerC.Add (Player3.transform.GetChild (i).gameObject);
			}		
			playerD.Clear ();
			for (int i = 0; i < Player4.transform.childCount; i++) {
				playerD.Add (Player4.transform.GetChild (i).gameObject);
			}
            side = null;
		}
		// && binds tighter than ||, so the fill flag only guards the online timer test; offline
		// the slots are shown again on every frame past 0.3.
		if(computertimer1.value >= 0.3f ||  opponentTimer1.value >= 0.3f && !fillopponentDC1){
			domimoPlaces.place.FillSpaceSingle (fillspace);
			fillopponentDC1 = true;
		}
		if (computertimer1.value >= 0.6f ||  opponentTimer1.value >= 0.6f ) {				
			for (int i = 0; i < playerA.Count; i++) {
				playerA [i].GetComponent<BoxCollider> ().enabled = false;
				MakeItNormalPose (playerA [i]);
			}
			for (int i = 0; i < playerB.Count; i++) {
				if ((int)playerB [i].GetComponent<PoseRankScript> ().LeftRank == _lastUp || (int)playerB [i].GetComponent<PoseRankScript> ().LeftRank == _lastDown) {		
					// selected1 admits only the first matching tile, so at most one tile of this
					// hand is added.
					if (!selected1) {
						
						Indicate.Add (playerB [i]);
						selected1 = true;
					}
				} else if ((int)playerB [i].GetComponent<PoseRankScript> ().RightRank == _lastUp || (int)playerB [i].GetComponent<PoseRankScript> ().RightRank == _lastDown) {
					if (!selected1) {
						Indicate.Add (playerB [i]);
						selected1 = true;
					}
				}
			
			}
			if (selected1 && Indicate.Count != 0) {
				// Offline the move is made at once and play passes on; online only the master
				// decides, once per turn, and sends the move.
				if(!PhotonNetwork.offlineMode){
					if (!turn1) {
						turn1 = true;
						if(PhotonNetwork.isMasterClient){
							// The master draws the index and sends it to every client before the
							// move, so each one takes the same tile from its own Indicate.
							selectPose = Random.Range (0, Indicate.Count);
							Photonview.RPC ("getopponentposesDC", PhotonTargets.AllBuffered, selectPose);
							// Move and Fill run on the master, and sendotherDC1 repeats them on
							// the other clients for the slot where this seat sits there.
							Photonview.RPC ("MoveOpponentPoses1", PhotonTargets.MasterClient);
							Photonview.RPC ("FillOpponentPoses1", PhotonTargets.MasterClient, oppoTile.name, opponentCurrentPos.name, Indicate [selectPose].transform.rotation);
							Photonview.RPC("sendotherDC1", PhotonTargets.OthersBuffered);
						}
					}
				}else{
					selectPose = Random.Range (0, Indicate.Count);
					print ("SelectPose: " + selectPose);
					opponentCurrentPos = Indicate [selectPose];
					MakeItNormalPose(opponentCurrentPos);
					currentUp = (int)Indicate[selectPose].GetComponent<PoseRankScript>().LeftRank;
					currentDown = (int)Indicate[selectPose].GetComponent<PoseRankScript>().RightRank;
					MoveOpponentPoses1();
					FillOpponentPoses1 (oppoTile.name, opponentCurrentPos.name, Indicate [selectPose].transform.rotation);
					getoppotime1 = false;
					SingleOppoPoses2 ();
				}
			}
		}
	}

    /// <summary>
    /// Sets the computer's tile and its two values on each client from the index the master drew;
    /// an index outside Indicate is ignored.
    /// </summary>
    [RPC]
    void getopponentposesDC(int randpose)
    {
        if (randpose < 0 || randpose >= Indicate.Count)
        {
            return;
        }
        opponentCurrentPos = Indicate[randpose];
        MakeItNormalPose(opponentCurrentPos);
        currentUp = (int)opponentCurrentPos.GetComponent<PoseRankScript>().LeftRank;
        currentDown = (int)opponentCurrentPos.GetComponent<PoseRankScript>().RightRank;
    }
    [RPC]
    void sideupdateDC()
    {
        if(side == "left")
        {
            _leftSide++;
        }
        else if(side == "right")
        {
            _rightSide++;
        }

    }
	[RPC]
	public void SingleOppoPoses2(){
		turn1 = false;				
		moveoppoposesDC1 = false;
		filloppoposesDC1 = false;
		fillopponentDC1 = false;
		if (computertimer2.value < 0.2f || opponentTimer2.value < 0.2f) {
			Indicate.Clear ();
			playerA.Clear ();
			for (int i = 0; i < PlayerMe.transform.childCount; i++) {
				playerA.Add (PlayerMe.transform.GetChild (i).gameObject);
			}			
			playerB.Clear ();
			for (int i = 0; i < Player2.transform.childCount; i++) {
				playerB.Add (Player2.transform.GetChild (i).gameObject);
			}
			playerC.Clear ();
			for (int i = 0; i < Player3.transform.childCount; i++) {
				playerC.Add (Player3.transform.GetChild (i).gameObject);
			}		
			playerD.Clear ();
			for (int i = 0; i < Player4.transform.childCount; i++) {
				playerD.Add (Player4.transform.GetChild (i).gameObject);
			}
            side = null;
        }
		if(computertimer2.value >= 0.3f ||  opponentTimer2.value >= 0.3f && !fillopponentDC2){
			domimoPlaces.place.FillSpaceSingle (fillspace);
			fillopponentDC2 = true;
		}
		if (computertimer2.value >= 0.6f || opponentTimer2.value >= 0.6f) {				
			for(int i =0; i <playerA.Count; i++){
				playerA[i].GetComponent<BoxCollider>().enabled = false;
				MakeItNormalPose (playerA[i]);
			}
			for (int i = 0; i < playerC.Count; i++) {
				if ((int)playerC [i].GetComponent<PoseRankScript> ().LeftRank == _lastUp || (int)playerC [i].GetComponent<PoseRankScript> ().LeftRank == _lastDown) {		
					if (!selected2) {
						
						Indicate.Add (playerC [i]);
						selected2 = true;
					}
				} else if ((int)playerC [i].GetComponent<PoseRankScript> ().RightRank == _lastUp || (int)playerC [i].GetComponent<PoseRankScript> ().RightRank == _lastDown) {
					if (!selected2) {
						Indicate.Add (playerC [i]);
						selected2 = true;
					}
				}			
			}
			if (selected2 && Indicate.Count != 0) {
				if(!PhotonNetwork.offlineMode){
					if (!turn2) {
						turn2 = true;
						if(PhotonNetwork.isMasterClient){
							selectPose = Random.Range (0, Indicate.Count);
							Photonview.RPC ("getopponentposesDC", PhotonTargets.AllBuffered, selectPose);
							Photonview.RPC ("MoveOpponentPoses2", PhotonTargets.MasterClient);
							Photonview.RPC ("FillOpponentPoses2", PhotonTargets.MasterClient, oppoTile.name, opponentCurrentPos.name, Indicate [selectPose].transform.rotation);
							Photonview.RPC("sendotherDC2", PhotonTargets.OthersBuffered);
						}
					}
				}else{
					selectPose = Random.Range (0, Indicate.Count);
					print ("SelectPose: " + selectPose);
					opponentCurrentPos = Indicate [selectPose];
					MakeItNormalPose(opponentCurrentPos);
					currentUp = (int)Indicate[selectPose].GetComponent<PoseRankScript>().LeftRank;
					currentDown = (int)Indicate[selectPose].GetComponent<PoseRankScript>().RightRank;
					MoveOpponentPoses2();
					FillOpponentPoses2 (oppoTile.name, opponentCurrentPos.name, Indicate [selectPose].transform.rotation);
					getoppotime2 = false;
					SingleOppoPoses3 ();
				}
			}
		}
	}
	[RPC]
	public void SingleOppoPoses3(){
		turn2 = false;
		moveoppoposesDC2 = false;
		filloppoposesDC2 = false;
		fillopponentDC2 = false;
		if (computertimer3.value < 0.2f || opponentTimer3.value < 0.2f) {
			Indicate.Clear ();
			playerA.Clear ();
			for (int i = 0; i < PlayerMe.transform.childCount; i++) {
				playerA.Add (PlayerMe.transform.GetChild (i).gameObject);
			}			
			playerB.Clear ();
			for (int i = 0; i < Player2.transform.childCount; i++) {
				playerB.Add (Player2.transform.GetChild (i).gameObject);
			}
			playerC.Clear ();
			for (int i = 0; i < Player3.transform.childCount; i++) {
				playerC.Add (Player3.transform.GetChild (i).gameObject);
			}		
			playerD.Clear ();
			for (int i = 0; i < Player4.transform.childCount; i++) {
				playerD.Add (Player4.transform.GetChild (i).gameObject);
			}
            side = null;
        }
		if(computertimer3.value >= 0.3f ||  opponentTimer3.value >= 0.3f && !fillopponentDC3){
			domimoPlaces.place.FillSpaceSingle (fillspace);
			fillopponentDC3 = true;
		}
		if (computertimer3.value >= 0.6f || opponentTimer3.value >= 0.6f) {				
			for(int i =0; i <playerA.Count; i++){
				playerA[i].GetComponent<BoxCollider>().enabled = false;
				MakeItNormalPose (playerA[i]);
			}
			for (int i = 0; i < playerD.Count; i++) {
				if ((int)playerD [i].GetComponent<PoseRankScript> ().LeftRank == _lastUp || (int)playerD [i].GetComponent<PoseRankScript> ().LeftRank == _lastDown) {		
					if (!selected3) {
						
						Indicate.Add (playerD [i]);
						selected3 = true;
					}
				} else if ((int)playerD [i].GetComponent<PoseRankScript> ().RightRank == _lastUp || (int)playerD [i].GetComponent<PoseRankScript> ().RightRank == _lastDown) {
					if (!selected3) {
						Indicate.Add (playerD [i]);
						selected3 = true;
					}
				}			
			}
			if (selected3 && Indicate.Count != 0) {
				if(!PhotonNetwork.offlineMode){
					if (!turn3) {
						turn3 = true;
						if(PhotonNetwork.isMasterClient){
							selectPose = Random.Range (0, Indicate.Count);
							Photonview.RPC ("getopponentposesDC", PhotonTargets.AllBuffered, selectPose);
							Photonview.RPC ("MoveOpponentPoses3", PhotonTargets.MasterClient);
							Photonview.RPC ("FillOpponentPoses3", PhotonTargets.MasterClient, oppoTile.name, opponentCurrentPos.name, Indicate [selectPose].transform.rotation);
							Photonview.RPC("sendotherDC3", PhotonTargets.OthersBuffered);
						}
					}
				}else{
					selectPose = Random.Range (0, Indicate.Count);
					print ("SelectPose: " + selectPose);
					opponentCurrentPos = Indicate [selectPose];
					MakeItNormalPose(opponentCurrentPos);
					currentUp = (int)Indicate[selectPose].GetComponent<PoseRankScript>().LeftRank;
					currentDown = (int)Indicate[selectPose].GetComponent<PoseRankScript>().RightRank;
					MoveOpponentPoses3();
					FillOpponentPoses3 (oppoTile.name, opponentCurrentPos.name, Indicate [selectPose].transform.rotation);
					getoppotime3 = false;
				}
			}
		}
	}

	/// <summary>
	/// Offline placement of this player's tile: the slot is marked filled, the tile moved and
	/// tweened there as in DrawFromPlayerA and untinted, this player's pass count reset, and
	/// computer 1 takes the turn.
	/// </summary>
	public void SingleMovePoses(string tileNumber, string poseNumber, Quaternion _rotation){
		_poseCounterForOpponent1 = 0;
		_poseCounterForOpponent2 = 0;
		_poseCounterForOpponent3 = 0;
		Transform tile = _places.transform.FindChild (tileNumber);
		tile.gameObject.tag = "filled";
		tile.GetComponent<BoxCollider> ().enabled = false;
		if (PhotonNetwork.isMasterClient) {
			Transform pose = PlayerMe.transform.FindChild (poseNumber);
			pose.GetComponent<BoxCollider> ().enabled = false;
			pose.parent = UsedPosed.transform;
			pose.localRotation = _rotation;
			iTween.MoveTo (pose.gameObject, iTween.Hash ("x", tile.localPosition.x, "y", tile.localPosition.y, "time", 0.5f, "islocal", true));
			iTween.ScaleTo (pose.gameObject, iTween.Hash ("x", tile.localScale.x, "y", tile.localScale.y, "time", 0.5f, "islocal", true));
			MakeItNormalPose (pose.gameObject);
			mypassing = 0;
			getmytime = false;
			SingleOpponentTurn1 ();
		}
	}

	[RPC]
	public void MoveOpponentPoses1(){
		if (PhotonNetwork.offlineMode) {
			foreach (GameObject child in domimoPlaces.place.arrayList) {
				if (child.activeSelf) {
					// Even slot names are the left chain and odd ones the right; the last active
					// slot of each parity in the list is kept.
					if (System.Int32.Parse (child.name) % 2 == 0) {
						activeLeft = child;
					} else if (System.Int32.Parse (child.name) % 2 == 1) {
						activeRight = child;
					}
				}
			}
			// On an empty table both ends are set to the tile's LeftRank, so it matches Up and
			// goes left.
			if (UsedPosed.transform.childCount == 0) _lastUp = _lastDown = currentUp;
			// Example: ends 4 and 6 with tile 2|4: LeftRank misses, RightRank meets the left end,
			// so it matches Down on the left and the new left end is 2.
			if (currentUp == _lastUp) {
				_matchWith = MATCH.Up;
				opponentCurrentPos.transform.position = activeLeft.transform.position;
				opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                side = "left";
				oppoTile = activeLeft.transform;
                RotatePoses ();
			} else if (currentDown == _lastUp) {
				_matchWith = MATCH.Down;
				opponentCurrentPos.transform.position = activeLeft.transform.position;
				opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                side = "left";
				oppoTile = activeLeft.transform;
                RotatePoses ();
			} else if (currentUp == _lastDown) {
				_matchWith = MATCH.Up;
				opponentCurrentPos.transform.position = activeRight.transform.position;
				opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                side = "right";
				oppoTile = activeRight.transform;
                RotatePoses ();
			} else if (currentDown == _lastDown) {
				_matchWith = MATCH.Down;
				opponentCurrentPos.transform.position = activeRight.transform.position;
				opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                side = "right";
				oppoTile = activeRight.transform;
                RotatePoses ();
			} else {
				opponentpassing1++;
			}
		} else {
			if (!moveoppoposesDC1) {
				moveoppoposesDC1 = true;
				// Online the slots are shown here before the scan, so the open ones are active.
				domimoPlaces.place.FillSpaceSingle (fillspace);
				foreach (GameObject child in domimoPlaces.place.arrayList) {
					if (child.activeSelf && child.tag == "empty") {
						if (System.Int32.Parse (child.name) % 2 == 0) {
							activeLeft = child;
						} else if (System.Int32.Parse (child.name) % 2 == 1) {
							activeRight = child;
						}
					}
				}
				if (currentUp == _lastUp) {
					_matchWith = MATCH.Up;
					opponentCurrentPos.transform.position = activeLeft.transform.position;
					opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                    side = "left";
					oppoTile = activeLeft.transform;
                    RotatePosesDC ();
				} else if (currentDown == _lastUp) {
					_matchWith = MATCH.Down;
					opponentCurrentPos.transform.position = activeLeft.transform.position;
					opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                    side = "left";
					oppoTile = activeLeft.transform;
                    RotatePosesDC ();
				} else if (currentUp == _lastDown) {
					_matchWith = MATCH.Up;
					opponentCurrentPos.transform.position = activeRight.transform.position;
					opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                    side = "right";
					oppoTile = activeRight.transform;
                    RotatePosesDC ();
				} else if (currentDown == _lastDown) {
					_matchWith = MATCH.Down;
					opponentCurrentPos.transform.position = activeRight.transform.position;
					opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                    side = "right";
					oppoTile = activeRight.transform;
                    RotatePosesDC ();
				} else {
					opponentpassing1++;
				}
			}
		}
	}
	[RPC]
	public void MoveOpponentPoses2(){
		if (PhotonNetwork.offlineMode) {
			foreach (GameObject child in domimoPlaces.place.arrayList) {
				if (child.activeSelf) {
					if (System.Int32.Parse (child.name) % 2 == 0) {
						activeLeft = child;
					} else if (System.Int32.Parse (child.name) % 2 == 1) {
						activeRight = child;
					}
				}
			}
			if (UsedPosed.transform.childCount == 0) _lastUp = _lastDown = currentUp;
			if (currentUp == _lastUp) {
				_matchWith = MATCH.Up;
				opponentCurrentPos.transform.position = activeLeft.transform.position;
				opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                side = "left";
				oppoTile = activeLeft.transform;
                RotatePoses ();
			} else if (currentDown == _lastUp) {
				_matchWith = MATCH.Down;
				opponentCurrentPos.transform.position = activeLeft.transform.position;
				opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                side = "left";
				oppoTile = activeLeft.transform;
                RotatePoses ();
			} else if (currentUp == _lastDown) {
				_matchWith = MATCH.Up;
				opponentCurrentPos.transform.position = activeRight.transform.position;
				opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                side = "right";
				oppoTile = activeRight.transform;
                RotatePoses ();
			} else if (currentDown == _lastDown) {
				_matchWith = MATCH.Down;
				opponentCurrentPos.transform.position = activeRight.transform.position;
				opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                side = "right";
				oppoTile = activeRight.transform;
                RotatePoses ();
			} else {
				opponentpassing2++;
			}
		} else {
			if (!moveoppoposesDC2) {
				moveoppoposesDC2 = true;
				domimoPlaces.place.FillSpaceSingle (fillspace);
				foreach (GameObject child in domimoPlaces.place.arrayList) {
					if (child.activeSelf && child.tag == "empty") {
						if (System.Int32.Parse (child.name) % 2 == 0) {
							activeLeft = child;
						} else if (System.Int32.Parse (child.name) % 2 == 1) {
							activeRight = child;
						}
					}
				}
				if (currentUp == _lastUp) {
					_matchWith = MATCH.Up;
					opponentCurrentPos.transform.position = activeLeft.transform.position;
					opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                    side = "left";
					oppoTile = activeLeft.transform;
                    RotatePosesDC ();
				} else if (currentDown == _lastUp) {
					_matchWith = MATCH.Down;
					opponentCurrentPos.transform.position = activeLeft.transform.position;
					opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                    side = "left";
					oppoTile = activeLeft.transform;
                    RotatePosesDC ();
				} else if (currentUp == _lastDown) {
					_matchWith = MATCH.Up;
					opponentCurrentPos.transform.position = activeRight.transform.position;
					opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                    side = "right";
					oppoTile = activeRight.transform;
                    RotatePosesDC ();
				} else if (currentDown == _lastDown) {
					_matchWith = MATCH.Down;
					opponentCurrentPos.transform.position = activeRight.transform.position;
					opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                    side = "right";
					oppoTile = activeRight.transform;
                    RotatePosesDC ();
				} else {
					opponentpassing2++;
				}
			}
		}
	}
	[RPC]
	public void MoveOpponentPoses3(){
		if (PhotonNetwork.offlineMode) {
			foreach (GameObject child in domimoPlaces.place.arrayList) {
				if (child.activeSelf) {
					if (System.Int32.Parse (child.name) % 2 == 0) {
						activeLeft = child;
					} else if (System.Int32.Parse (child.name) % 2 == 1) {
						activeRight = child;
					}
				}
			}
			if (UsedPosed.transform.childCount == 0) _lastUp = _lastDown = currentUp;
			if (currentUp == _lastUp) {
				_matchWith = MATCH.Up;
				opponentCurrentPos.transform.position = activeLeft.transform.position;
				opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                side = "left";
				oppoTile = activeLeft.transform;
                RotatePoses ();
			} else if (currentDown == _lastUp) {
				_matchWith = MATCH.Down;
				opponentCurrentPos.transform.position = activeLeft.transform.position;
				opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                side = "left";
				oppoTile = activeLeft.transform;
                RotatePoses ();
			} else if (currentUp == _lastDown) {
				_matchWith = MATCH.Up;
				opponentCurrentPos.transform.position = activeRight.transform.position;
				opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                side = "right";
				oppoTile = activeRight.transform;
                RotatePoses ();
			} else if (currentDown == _lastDown) {
				_matchWith = MATCH.Down;
				opponentCurrentPos.transform.position = activeRight.transform.position;
				opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                side = "right";
				oppoTile = activeRight.transform;
                RotatePoses ();
			} else {
				opponentpassing3++;
			}
		} else {
			if (!moveoppoposesDC3) {
				moveoppoposesDC3 = true;
				domimoPlaces.place.FillSpaceSingle (fillspace);
				foreach (GameObject child in domimoPlaces.place.arrayList) {
					if (child.activeSelf && child.tag == "empty") {
						if (System.Int32.Parse (child.name) % 2 == 0) {
							activeLeft = child;
						} else if (System.Int32.Parse (child.name) % 2 == 1) {
							activeRight = child;
						}
					}
				}
				if (currentUp == _lastUp) {
					_matchWith = MATCH.Up;
					opponentCurrentPos.transform.position = activeLeft.transform.position;
					opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                    side = "left";
					oppoTile = activeLeft.transform;
                    RotatePosesDC ();
				} else if (currentDown == _lastUp) {
					_matchWith = MATCH.Down;
					opponentCurrentPos.transform.position = activeLeft.transform.position;
					opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                    side = "left";
					oppoTile = activeLeft.transform;
                    RotatePosesDC ();
				} else if (currentUp == _lastDown) {
					_matchWith = MATCH.Up;
					opponentCurrentPos.transform.position = activeRight.transform.position;
					opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                    side = "right";
					oppoTile = activeRight.transform;
                    RotatePosesDC ();
				} else if (currentDown == _lastDown) {
					_matchWith = MATCH.Down;
					opponentCurrentPos.transform.position = activeRight.transform.position;
					opponentCurrentPos.transform.localScale = new UnityEngine.Vector3(40, 40, 40);
                    side = "right";
					oppoTile = activeRight.transform;
                    RotatePosesDC ();
				} else {
					opponentpassing3++;
				}
			}
		}
	}
	[RPC]
	public void RotatePoses(){
		int rotateMultiple= 1;

		if (side == "left") {
			if (PhotonNetwork.offlineMode && UsedPosed.transform.childCount != 0) {
				_leftSide++;
			}
			if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17) {
				rotateMultiple = -2;
			} else {
				rotateMultiple = 1;
			}
			if (_matchWith == MATCH.Down) {
				// A double outside counts 4, 7, 15 and 18 is turned through Indicate at
				// selectPose, the object opponentCurrentPos was taken from.
				if (currentUp == currentDown && (_leftSide != 4 && _leftSide != 7 && _leftSide != 15 && _leftSide != 18)) {
					Indicate [selectPose].transform.rotation = UnityEngine.Quaternion.Euler (0, 0, 0);
				} else {
					if (_leftSide == 5 || _leftSide == 6 || _leftSide == 16 || _leftSide == 17) {
						opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler (0, 0, 0);
					} else if (_leftSide >= 7 && _leftSide < 16) {
						opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler (0, 0, -90);
					} else {
						opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler (0, 0, 90);
					}
				}
				// Down on the left: RightRank met the end, so LeftRank is the new left end.
				_lastUp = currentUp;
			} else if (_matchWith == MATCH.Up) {
				if (currentUp == currentDown && (_leftSide != 4 && _leftSide != 7 && _leftSide != 15 && _leftSide != 18)) {
					Indicate [selectPose].transform.rotation = UnityEngine.Quaternion.Euler (0, 0, 180);
				} else {
					if (_leftSide == 5 || _leftSide == 6 || _leftSide == 16 || _leftSide == 17) {
						opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler (0, 0, 180);
					} else if (_leftSide >= 7 && _leftSide < 16) {
						opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler (0, 0, 90);
					} else {
						opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler (0, 0, (-90 * rotateMultiple));
					}
				}
				// Up on the left: LeftRank met the end, so RightRank is the new left end.
				_lastUp = currentDown;
			}
		} else if (side == "right") {
			if (PhotonNetwork.offlineMode && UsedPosed.transform.childCount != 0) {
				_rightSide++;
			}
			if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17) {
				rotateMultiple = 2;
			} else {
				rotateMultiple = 1;
			}
			if (_matchWith == MATCH.Down) {
				if (currentUp == currentDown && (_rightSide != 4 && _rightSide != 7 && _rightSide != 15 && _rightSide != 18)) {
					Indicate [selectPose].transform.rotation = UnityEngine.Quaternion.Euler (0, 0, 180);
				} else {
					if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17) {
						opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler (0, 0, 180);
					} else if (_rightSide >= 7 && _rightSide < 16) {
						opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler (0, 0, 90);
					} else {
						opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler (0, 0, (-90 * rotateMultiple));
					}
				}
				// Down on the right: LeftRank becomes the new right end; Up below makes it
				// RightRank.
				_lastDown = currentUp;
			} else if (_matchWith == MATCH.Up) {
				if (currentUp == currentDown && (_rightSide != 4 && _rightSide != 7 && _rightSide != 15 && _rightSide != 18)) {
					Indicate [selectPose].transform.rotation = UnityEngine.Quaternion.Euler (0, 0, 0);
				} else {
					if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17) {
						opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler (0, 0, 0);
					} else if (_rightSide >= 7 && _rightSide < 16) {
						opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler (0, 0, -90);
					} else {
						opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler (0, 0, (90 * rotateMultiple));
					}
				}
				_lastDown = currentDown;
			}
		}
	}
    public void RotatePosesDC()
    {
        if (PhotonNetwork.isMasterClient)
        {
            int rotateMultiple = 1;

            if (side == "left")
            {
                if ((_leftSide >= 5 && _leftSide < 7))
                {
                    rotateMultiple = -2;
                }
                else
                {
                    rotateMultiple = 1;
                }
                if (PhotonNetwork.isMasterClient)
                {
                    // Buffered to all so every client's chain count stays equal with the master's.
                    Photonview.RPC("sideupdateDC", PhotonTargets.AllBuffered);
                }
                if (_matchWith == MATCH.Down)
                {
                    if ((_leftSide >= 5 && _leftSide < 7))
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, 0);
                    }
                    else if (_leftSide >= 7)
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, -90);
                    }
                    else
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, 90);
                    }
                    _lastUp = currentUp;
                }
                else if (_matchWith == MATCH.Up)
                {
                    if ((_leftSide >= 5 && _leftSide < 7))
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, 180);
                    }
                    else if (_leftSide >= 7)
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, 90);
                    }
                    else
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, (-90 * rotateMultiple));
                    }
                    _lastUp = currentDown;
                }
            }
            else if (side == "right")
            {
                if ((_rightSide >= 5 && _rightSide < 7))
                {
                    rotateMultiple = 2;
                }
                else
                {
                    rotateMultiple = 1;
                }
                if (PhotonNetwork.isMasterClient)
                {
                    Photonview.RPC("sideupdateDC", PhotonTargets.AllBuffered);
                }
                if (_matchWith == MATCH.Down)
                {
                    if ((_rightSide >= 5 && _rightSide < 7))
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, 180);
                    }
                    else if (_rightSide >= 7)
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, 90);
                    }
                    else
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, (-90 * rotateMultiple));
                    }
                    _lastDown = currentUp;
                }
                else if (_matchWith == MATCH.Up)
                {
                    if ((_rightSide >= 5 && _rightSide < 7))
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, 0);
                    }
                    else if (_rightSide >= 7)
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, -90);
                    }
                    else
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, (90 * rotateMultiple));
                    }
                    _lastDown = currentDown;
                }
            }
        }
        else
        {
            int rotateMultiple = 1;

            if (side == "left")
            {
                if ((_leftSide >= 5 && _leftSide < 7))
                {
                    rotateMultiple = -2;
                }
                else
                {
                    rotateMultiple = 1;
                }
                if (_matchWith == MATCH.Up)
                {
                    if ((_leftSide >= 5 && _leftSide < 7))
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, 0);
                    }
                    else if (_leftSide >= 7)
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, -90);
                    }
                    else
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, 90);
                    }
                    _lastUp = currentDown;
                }
                else if (_matchWith == MATCH.Down)
                {
                    if ((_leftSide >= 5 && _leftSide < 7))
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, 180);
                    }
                    else if (_leftSide >= 7)
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, 90);
                    }
                    else
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, (-90 * rotateMultiple));
                    }
                    _lastUp = currentUp;
                }
            }
            else if (side == "right")
            {
                if ((_rightSide >= 5 && _rightSide < 7))
                {
                    rotateMultiple = 2;
                }
                else
                {
                    rotateMultiple = 1;
                }
                if (_matchWith == MATCH.Up)
                {
                    if ((_rightSide >= 5 && _rightSide < 7))
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, 180);
                    }
                    else if (_rightSide >= 7)
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, 90);
                    }
                    else
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, (-90 * rotateMultiple));
                    }
                    _lastDown = currentDown;
                }
                else if (_matchWith == MATCH.Down)
                {
                    if ((_rightSide >= 5 && _rightSide < 7))
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, 0);
                    }
                    else if (_rightSide >= 7)
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, -90);
                    }
                    else
                    {
                        opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, (90 * rotateMultiple));
                    }
                    _lastDown = currentUp;
                }
            }
        }
	}
	[RPC]
	public void FillOpponentPoses1(string tileNumber, string poseNumber, Quaternion _rotation ){
		if (PhotonNetwork.offlineMode) {
			opponentpassing1 = 0;
			opponentused1 = true;
			int _poseCounter = 0;
			_poseCounterForOpponent1 = 0;
			if (side == "left") {
				oppoTile = activeLeft.transform;
			} else if (side == "right") {
				oppoTile = activeRight.transform;
			}
			oppoTile.gameObject.tag = "filled";
			oppoTile.GetComponent<BoxCollider> ().enabled = false;
			Transform pose = opponentCurrentPos.transform;
			foreach (Transform child in opponentPoses1.transform) {
				if(child.name == pose.name){
					_poseCounter = _poseCounterForOpponent1;
					Debug.Log ("This is the value" + _poseCounter);
					pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite1[_poseCounter];
					oppoPosesSprite1.RemoveAt (_poseCounter);
				}
				_poseCounterForOpponent1++;
			}

			// Reparenting comes after the loop, so the tile is still among the hand's children
			// when its position is counted.
			pose.parent = UsedPosed.transform;
			Indicate.Clear ();
			getoppotime1 = false;
			// Offline play moves straight on to computer 2.
			SingleOpponentTurn2 ();
			MakeItNormalPose (pose.gameObject);
		} else {
			// Online it runs once per turn, stops this slot's countdown, and the master passes the
			// turn on.
			if (!filloppoposesDC1) {
				print ("FilledPoses 1 Called");
				filloppoposesDC1 = true;
				opponentpassing1 = 0;
				opponentused1 = true;
				int _poseCounter = 0;
				_poseCounterForOpponent1 = 0;
				if (side == "left") {
					oppoTile = activeLeft.transform;
				} else if (side == "right") {
					oppoTile = activeRight.transform;
				}
				oppoTile.gameObject.tag = "filled";
				oppoTile.GetComponent<BoxCollider> ().enabled = false;
				Transform pose = opponentCurrentPos.transform;
				foreach (Transform child in opponentPoses1.transform) {
					if (child.name == pose.name) {
						_poseCounter = _poseCounterForOpponent1;
						Debug.Log ("This is the value of PoseSprite: " + _poseCounter);
						pose.GetComponent<SpriteRenderer> ().sprite = oppoPosesSprite1 [_poseCounter];
						oppoPosesSprite1.RemoveAt (_poseCounter);
					}
					_poseCounterForOpponent1++;
				}
				pose.parent = UsedPosed.transform;
				getoppotime1 = false;
				MakeItNormalPose (pose.gameObject);
				CancelInvoke ("OpponentTurn1");
				if (PhotonNetwork.isMasterClient) {
					PassTheTurn ();
				}
			}
		}
	}
	[RPC]
	public void FillOpponentPoses2(string tileNumber, string poseNumber, Quaternion _rotation ){
		if (PhotonNetwork.offlineMode) {
			opponentpassing2 = 0;
			opponentused2 = true;
			int _poseCounter = 0;
			_poseCounterForOpponent2 = 0;
			if (side == "left") {
				oppoTile = activeLeft.transform;
			} else if (side == "right") {
				oppoTile = activeRight.transform;
			}
			oppoTile.gameObject.tag = "filled";
			oppoTile.GetComponent<BoxCollider> ().enabled = false;
			Transform pose = opponentCurrentPos.transform;
			foreach (Transform child in opponentPoses2.transform) {
				if(child.name == pose.name){
					_poseCounter = _poseCounterForOpponent2;
					Debug.Log ("This is the value" + _poseCounter);
					pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite2[_poseCounter];
					oppoPosesSprite2.RemoveAt (_poseCounter);
				}
				_poseCounterForOpponent2++;
			}
			pose.parent = UsedPosed.transform;
			Indicate.Clear ();
			getoppotime2 = false;
			SingleOpponentTurn3 ();
			MakeItNormalPose (pose.gameObject);
		} else {
			if (!filloppoposesDC2) {
				print ("FilledPoses 2 Called");
				filloppoposesDC2 = true;
				opponentpassing2 = 0;
				opponentused2 = true;
				int _poseCounter = 0;
				_poseCounterForOpponent2 = 0;
				if (side == "left") {
					oppoTile = activeLeft.transform;
				} else if (side == "right") {
					oppoTile = activeRight.transform;
				}
				oppoTile.gameObject.tag = "filled";
				oppoTile.GetComponent<BoxCollider> ().enabled = false;
				Transform pose = opponentCurrentPos.transform;
				foreach (Transform child in opponentPoses2.transform) {
					if (child.name == pose.name) {
						_poseCounter = _poseCounterForOpponent2;
						Debug.Log ("This is the value PoseSprite: " + _poseCounter);
						pose.GetComponent<SpriteRenderer> ().sprite = oppoPosesSprite2 [_poseCounter];
						oppoPosesSprite2.RemoveAt (_poseCounter);
					}
					_poseCounterForOpponent2++;
				}
				pose.parent = UsedPosed.transform;
				getoppotime2 = false;
				MakeItNormalPose (pose.gameObject);
				CancelInvoke ("OpponentTurn2");
				if (PhotonNetwork.isMasterClient) {
					PassTheTurn ();
				}
			}
		}
	}
	[RPC]
	public void FillOpponentPoses3(string tileNumber, string poseNumber, Quaternion _rotation ){
		if (PhotonNetwork.offlineMode) {
			opponentpassing3 = 0;
			opponentused3 = true;
			int _poseCounter = 0;
			_poseCounterForOpponent3 = 0;
			if (side == "left") {
				oppoTile = activeLeft.transform;
			} else if (side == "right") {
				oppoTile = activeRight.transform;
			}
			oppoTile.gameObject.tag = "filled";
			oppoTile.GetComponent<BoxCollider> ().enabled = false;
			Transform pose = opponentCurrentPos.transform;
			foreach (Transform child in opponentPoses3.transform) {
				if(child.name == pose.name){
					_poseCounter = _poseCounterForOpponent3;
					Debug.Log ("This is the value" + _poseCounter);
					pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite3[_poseCounter];
					oppoPosesSprite3.RemoveAt (_poseCounter);
				}
				_poseCounterForOpponent3++;
			}
			pose.parent = UsedPosed.transform;
			Indicate.Clear ();
			getoppotime3 = false;
			SingleMyTurn ();
			MakeItNormalPose(pose.gameObject);
		} else {
			if (!filloppoposesDC3) {
				print ("FilledPoses 3 Called");
				filloppoposesDC3 = true;
				opponentpassing3 = 0;
				opponentused3 = true;
				int _poseCounter = 0;
				_poseCounterForOpponent3 = 0;
				if (side == "left") {
					oppoTile = activeLeft.transform;
				} else if (side == "right") {
					oppoTile = activeRight.transform;
				}
				oppoTile.gameObject.tag = "filled";
				oppoTile.GetComponent<BoxCollider> ().enabled = false;
				Transform pose = opponentCurrentPos.transform;
				foreach (Transform child in opponentPoses3.transform) {
					if (child.name == pose.name) {
						_poseCounter = _poseCounterForOpponent3;
						Debug.Log ("This is the value PoseSprite: " + _poseCounter);
						pose.GetComponent<SpriteRenderer> ().sprite = oppoPosesSprite3 [_poseCounter];
						oppoPosesSprite3.RemoveAt (_poseCounter);
					}
					_poseCounterForOpponent3++;
				}
				pose.parent = UsedPosed.transform;
				getoppotime3 = false;
				MakeItNormalPose (pose.gameObject);
				CancelInvoke ("OpponentTurn3");
				if (PhotonNetwork.isMasterClient) {
					PassTheTurn ();
				}
			}
		}
	}

	public void winConditions(){
		// Offline no opponentNumber call counts the computers' tiles, so the hands are counted here.
		myWin = PlayerMe.transform.childCount;
		opponentWin1 = Player2.transform.childCount;
		opponentWin2 = Player3.transform.childCount;
		opponentWin3 = Player4.transform.childCount;
		// An empty hand ends the round only once a tile is on the table.
		if (UsedPosed.transform.childCount != 0 && (PlayerMe.transform.childCount == 0 || Player2.transform.childCount == 0 || Player3.transform.childCount == 0 || Player4.transform.childCount == 0)) {
			print ("Game Over");
			displayScore ();
			ClearTheGame ();
		}else if(opponentpassing1>=3 && mypassing>=3 && opponentpassing2>=3 && opponentpassing3>=3){

			print ("Game Over");
			displayScore ();
			ClearTheGame ();
		}
	}

	/// <summary>
	/// Shows the pass button unless over is set.
	/// </summary>
	public void showSinglePass(){
		if(!over){
			passBtn.SetActive (true);
			passBtn.GetComponent<BoxCollider>().enabled =true;
			passBtn.GetComponent<UISpriteAnimation>().enabled = true;
		}
	}

	/// <summary>
	/// Hides the pass button and stops its click and animation.
	/// </summary>
	public void hideSinglePass(){
		passBtn.SetActive (false);
		passBtn.GetComponent<BoxCollider>().enabled =false;
		passBtn.GetComponent<UISpriteAnimation>().enabled = false;
	}

	/// <summary>
	/// Pass button handler: offline it counts a pass for this player and gives the turn to computer
	/// 1. Online it does nothing.
	/// </summary>
	public void OnPassDown(){
		if(PhotonNetwork.offlineMode){
			mypassing++;
			hideSinglePass ();
			getmytime = false;
			SingleOpponentTurn1 ();
		}
	}

	public void resetOver(){
		over = false;
	}

	/// <summary>
	/// Adds the tiles now on the table to usedPoses without clearing it, so callers clear the list
	/// first.
	/// </summary>
	public void getUsedPoses(){
		for(int i = 0; i < UsedPosed.transform.childCount; i++){
			usedPoses.Add (UsedPosed.transform.GetChild (i).gameObject);
		}
	}
	/// <summary>
	/// Whitens every remembered table tile, undoing any highlight left on it.
	/// </summary>
	public void resetUsedPoses(){
		if (usedPoses.Count != 0) {
			foreach (GameObject child in usedPoses) {				
				child.GetComponent<SpriteRenderer> ().color = UnityEngine.Color.white;
			}
		}
	}

    // Main Function of Showing Status of Round and Matches
	public void EndGameUI(){
        // Round panel from this round's counts: a single player with the most round wins is named
        // with their picture, and four equal counts show the draw panel. These panels are skipped
        // once anyone has 6 wins. A tie between two or three players matches no branch and shows
        // no panel.
        showendUI = true;
        if (roundCounter1 > roundCounter2 && roundCounter1 > roundCounter3 && roundCounter1 > roundCounter4 && player1Counter != 6 && player2Counter != 6 && player3Counter != 6 && player4Counter != 6)
        {
            RoundCompletePanel.SetActive(true);
            gamedrawPanel.SetActive(false);
            roundwinnerName1.gameObject.SetActive(false);
            roundwinnerName2.gameObject.SetActive(false);
            roundwinnerName.gameObject.SetActive(true);
            roundwinnerName.text = myName.text;
            wonroundPic.mainTexture = ingamePic.mainTexture;
        }
        else if(roundCounter2 > roundCounter1 && roundCounter2 > roundCounter3 && roundCounter2 > roundCounter4 && player1Counter != 6 && player2Counter != 6 && player3Counter != 6 && player4Counter != 6)
        {
            RoundCompletePanel.SetActive(true);
            gamedrawPanel.SetActive(false);
            roundwinnerName1.gameObject.SetActive(false);
            roundwinnerName2.gameObject.SetActive(false);
            roundwinnerName.gameObject.SetActive(true);
            roundwinnerName.text = player2name.text;
            wonroundPic.mainTexture = oppoPic1.mainTexture;
        }
        else if (roundCounter1 < roundCounter3 && roundCounter2 < roundCounter3 && roundCounter4 < roundCounter3 && player1Counter != 6 && player2Counter != 6 && player3Counter != 6 && player4Counter != 6)
        {
            RoundCompletePanel.SetActive(true);
            gamedrawPanel.SetActive(false);
            roundwinnerName1.gameObject.SetActive(false);
            roundwinnerName2.gameObject.SetActive(false);
            roundwinnerName.gameObject.SetActive(true);
            roundwinnerName.text = player3name.text;
            wonroundPic.mainTexture = oppoPic2.mainTexture;
        } else if (roundCounter1 < roundCounter4 && roundCounter2 < roundCounter4 && roundCounter3 < roundCounter4 && player1Counter != 6 && player2Counter != 6 && player3Counter != 6 && player4Counter != 6)
        {
            RoundCompletePanel.SetActive(true);
            gamedrawPanel.SetActive(false);
            roundwinnerName1.gameObject.SetActive(false);
            roundwinnerName2.gameObject.SetActive(false);
            roundwinnerName.gameObject.SetActive(true);
            roundwinnerName.text = player4name.text;
            wonroundPic.mainTexture = oppoPic3.mainTexture;
        }
        else if (roundCounter1 == roundCounter2 && roundCounter2 == roundCounter3 && roundCounter4 == roundCounter3 && player1Counter != 6 && player2Counter != 6 && player3Counter != 6 && player4Counter != 6)
        {
            gamedrawPanel.SetActive(true);
            RoundCompletePanel.SetActive(false);
            player1.text = myName.text;
            player2.text = player2name.text;
            player3.text = player3name.text;
            player4.text = player4name.text;
            drawPic1.mainTexture = ingamePic.mainTexture;
            drawPic2.mainTexture = oppoPic1.mainTexture;
            drawPic3.mainTexture = oppoPic2.mainTexture;
            drawPic4.mainTexture = oppoPic3.mainTexture;
        }
        else if (player1Counter == 6 && player2Counter < 6 && player3Counter < 6 && player4Counter < 6){
            SetWon();
            Photonview.RPC("SetLost", PhotonTargets.OthersBuffered);
        }
    }

    [RPC]
    void SetWon()
    {
        gamesetwonPanel.SetActive(true);
        gamesetlostPanel.SetActive(false);
        wonPlayer1.text = myName.text;
        wonPlayer2.text = player2name.text;
        wonPlayer3.text = player3name.text;
        wonPlayer4.text = player4name.text;
    }

    [RPC]
    void SetLost()
    {
        gamesetlostPanel.SetActive(true);
        gamesetwonPanel.SetActive(false);
        lostPlayer1.text = myName.text;
        lostPlayer2.text = player2name.text;
        lostPlayer3.text = player3name.text;
        lostPlayer4.text = player4name.text;
        lostPlayer1score.text = player1Counter.ToString();
        lostPlayer2score.text = player2Counter.ToString();
        lostPlayer3score.text = player3Counter.ToString();
        lostPlayer4score.text = player4Counter.ToString();

        lostsetPic.mainTexture = ingamePic.mainTexture;

    }
}
