/*
 * Plays a three-seat domino round over Photon. The master client builds and shuffles the deck,
 * deals seven tiles to each seat and sends the tile names to the other clients, which rebuild the
 * same hands from their own copy of the deck; seats follow player IDs, North for the master, then
 * East and South. Turns run North, East, South: PassTheTurn picks the next seat and PassingTurn
 * makes each client start either its own hand or one opponent's timer, while PoseGotClicked and
 * PlaceHereClicked check, rotate and broadcast a move. A round ends when a hand is empty or three
 * passes come in a row; the fewest tiles win it, ClearTheGame clears the table and NewRound deals
 * again until someone has six wins. A seat whose player drops becomes a computer seat whose moves
 * the master chooses, and outside the Facebook3Random scene, once at most one opponent is left,
 * the master switches Photon to offline mode and plays both other seats through the Single methods
 * that Update drives.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Seats in turn order. Their int values (North 0, East 1, South 2) are what _turnValue,
/// StartGameTurn and PlayerTurns carry, and PassTheTurn moves North to East to South and back to
/// North.
/// </summary>
public enum Position
{
    North, // Master Client Position
    East,
    South
}

/// <summary>
/// Expects a PhotonView on the same GameObject: Start stores it in Photonview and every RPC below
/// is sent through it by its method name as a string, so a method marked [RPC] must keep its name
/// for those calls to reach it.
/// </summary>
public class ThreeSevenRandomGameplay : Photon.MonoBehaviour
{
    /// <summary>
    /// Debug read-outs into which the turn code writes seat, turn and exception text; the game
    /// logic only writes to them and never reads them back.
    /// </summary>
    public UILabel Testinglabel;
    public UILabel testingLabel2;
    public UILabel testingLabel3;
    /// <summary>
    /// Online turn timers for the local seat and the two opponents. Each one-second tick adds
    /// 0.033333335, about 1/30, so a bar reaches 1 and ends the turn after roughly 30 ticks;
    /// PassingTurn sets all three back to 0.
    /// </summary>
    public UIProgressBar myTimer;
    public UIProgressBar opponentTimer1;
    public UIProgressBar opponentTimer2;
    /// <summary>
    /// Tile holders: PlayerMe's children are the local hand, laid out by MasterPoses or
    /// OpponentPosesRecieved; Player2 and Player3 are the hands the offline code reads for the two
    /// computer seats; UsedPosed takes each tile once it is on the board.
    /// </summary>
    public GameObject PlayerMe;
    public GameObject Player2;
    public GameObject Player3;
    /// <summary>
    /// Board slots. Each child is named by a number: 0 is the centre, even numbers are the left arm
    /// and odd numbers the right arm. A slot is tagged "filled" once used and set back to "empty"
    /// by ClearTheGame.
    /// </summary>
    public GameObject UsedPosed;
    public GameObject _places;
    /// <summary>
    /// Pass button, shown and animated by IndicateThePoses when the active hand has no playable
    /// tile; PassTheTurn, the timers and ClearTheGame hide it again.
    /// </summary>
    public GameObject passBtn;
    public GameObject RoundCompletePanel;
    /// <summary>
    /// Face-down hands: opponentPoses1 holds the seat after this one and opponentPoses2 the seat
    /// after that, laid out by ShowOpponentPoses1/2 on the master and by OpponentPosesRecieved on
    /// the other clients.
    /// </summary>
    public GameObject opponentPoses1;
    public GameObject opponentPoses2;
    /// <summary>
    /// Tile backs shown on opponent hands; whitePose in the Facebook3Random scene when DominosColor
    /// is 1, blackPose in every other case.
    /// </summary>
    public Sprite blackPose;
    public Sprite whitePose;
    /// <summary>
    /// Passes in a row, shared through SetMyPassing: the client whose hand cannot move adds one to
    /// the value it last received and broadcasts it, and a client that can move broadcasts 0.
    /// Example: East passes and sends 1, South passes and sends 2, North passes and sends 3, which
    /// ends the round.
    /// </summary>
    private int passingNumber = 0;

    /// <summary>
    /// Face sprites of opponent tiles, saved in the order the tiles joined that hand and before
    /// their backs are shown. When a tile is played, its position among the hand's children picks
    /// its sprite, which is then removed, so the list and the hand keep the same order.
    /// </summary>
    public List<Sprite> oppoPosesSprite1 = new List<Sprite>();
    public List<Sprite> oppoPosesSprite2 = new List<Sprite>();

    /// <summary>
    /// Seat whose turn it is, as an int Position (0 North, 1 East, 2 South); -1 until StartGameTurn
    /// or UpdateTurns sets it.
    /// </summary>
    private int _turnValue = -1;
    private int myturn = -1;
    /// <summary>
    /// Tile counts, not wins: the fewest tiles win a scored round. All three start at 7, the size
    /// of a dealt hand, arrive through opponentNumber and go back to 7 in ClearTheGame.
    /// </summary>
    private int myWin = 7;
    private int opponentWin1 = 7;
    private int opponentWin2 = 7;
    /// <summary>
    /// Open pip values at the two chain ends: _lastUp at the left arm (even slots) and _lastDown at
    /// the right arm (odd slots). A tile is playable when either of its ranks equals one of them;
    /// UpdateUpAndDown copies them to every client.
    /// </summary>
    private int _lastUp,  _lastDown;
    /// <summary>
    /// Turn lights: PassingTurn switches all three to "Green light_off" and the turn methods switch
    /// the active seat's light to "Green light_on".
    /// </summary>
    public UISprite MeOnline;
    public UISprite OppoOnline1;
    public UISprite OppoOnline2;
    /// <summary>
    /// Tile the local player last clicked. PoseGotClicked sets it together with the match case, and
    /// PlaceHereClicked reads both when a slot is clicked, so a tile must be clicked before a slot.
    /// </summary>
    private GameObject _currentPose;

    /// <summary>
    /// Round-win totals shown during play; the scoring code writes player1Counter, player2Counter
    /// and player3Counter into them after each scored round.
    /// </summary>
    public UILabel myWinText;
    public UILabel OppoWinText1;
    public UILabel OppoWinText2;

    /// <summary>
    /// Set to true when a computer-played seat lays a tile in FillOpponentPoses1 or
    /// FillOpponentPoses2.
    /// </summary>
    public bool opponentused1 = true;
    public bool opponentused2 = true;

    /// <summary>
    /// Tiles laid on each arm this round, counted from 0 after the centre tile. The counts choose
    /// the rotation in PlaceHereClicked, RotatePoses and RotatePosesDC, and ClearTheGame resets
    /// them.
    /// </summary>
    private int _leftSide,  _rightSide;

    /// <summary>
    /// Rounds won, from this client's view: 1 is the local player, 2 opponent 1 and 3 opponent 2.
    /// ClearTheGame stops scheduling new rounds once any of them reaches 6.
    /// </summary>
    private int player1Counter = 0;
    private int player2Counter = 0;
    private int player3Counter = 0;

    /// <summary>
    /// Opponent names in seat order; senID overwrites them with the names each client sends, and a
    /// dropped seat is renamed "Computer".
    /// </summary>
    public UILabel player2name;
    public UILabel player3name;

    /// <summary>
    /// Which end of the chosen tile meets the chain: Up when its left rank matches, Down when its
    /// right rank matches, Middle for the cases that midCount splits further. PoseGotClicked or
    /// MoveOpponentPoses set it before the rotation code reads it.
    /// </summary>
    enum MATCH
    {
        Down,
        Up,
        Middle
    }


    /// <summary>
    /// Deck of undealt tiles. Only the master draws from it, through GetCard; the other clients
    /// leave it whole, so their index k is still the tile named "k" when OpponentPosesRecieved
    /// looks names up. ClearTheGame empties it before the next deck is loaded.
    /// </summary>
    private List<GameObject> arrayList = new List<GameObject>();
    /// <summary>
    /// Hands as lists: playerA the local hand, playerB opponent 1 and playerC opponent 2. Played
    /// tiles leave the holders but stay in these lists, so several methods rebuild the lists from
    /// the holders' children.
    /// </summary>
    public List<GameObject> playerA = new List<GameObject>();
    public List<GameObject> playerB = new List<GameObject>();
    public List<GameObject> playerC = new List<GameObject>();
    /// <summary>
    /// Tiles that can be played now; they get the yellow pingpong tint and, in the local hand, a
    /// click handler. An empty list after a scan means the seat has to pass.
    /// </summary>
    public List<GameObject> Indicate = new List<GameObject>();
    /// <summary>
    /// Snapshot of the board tiles that resetUsedPoses sets back to white.
    /// </summary>
    public List<GameObject> usedPoses = new List<GameObject>();
    /// <summary>
    /// Sub-case when _matchWith is Middle: 1 when the tile's left rank meets the right end and its
    /// right rank the left end, 2 when left meets left and right meets right, 10 for a double
    /// unless both ends carry its rank, and 100 when no rank matches.
    /// </summary>
    public int midCount = 0;

    /// <summary>
    /// Timeouts in a row for the local seat: MyTurnOn counts them, a tile laid on this seat's own
    /// turn resets the count, and missedTurns disconnects at 3.
    /// </summary>
    public int myMissedTurn = 0;
    public int oppoMissedTurn1 = 0;
    public int oppoMissedTurn2 = 0;
    /// <summary>
    /// Set when the local timer runs out and cleared when the local player lays a tile; missedTurns
    /// disconnects only while it is true and three turns have been missed.
    /// </summary>
    public bool inactive = false;    


    //Single Play Variables
    public UISlider computertimer1;
    /// <summary>
    /// Offline timers of the two computer seats, computertimer1 above and this one; SinglePlayer
    /// adds 0.001 per frame, so a full bar takes 1000 frames.
    /// </summary>
    public UISlider computertimer2;
    /// <summary>
    /// Offline turn flags: SinglePlayer advances the timer of the one that is set and clears the
    /// other two while it runs; each Single*Turn method sets its own flag.
    /// </summary>
    public bool getmytime = false;
    public bool getoppotime1 = false;
    public bool getoppotime2 = false;
    /// <summary>
    /// Makes the switch to offline play in missedTurns happen once.
    /// </summary>
    public bool callOnce = false;
    /// <summary>
    /// Per-turn guard for the computer seats: the first playable tile found is the one played and
    /// later matches are ignored. Cleared when the next turn starts.
    /// </summary>
    public bool selected1 = false;
    public bool selected2 = false;
    /// <summary>
    /// Index into Indicate of the tile a computer seat plays; online the master draws it and
    /// getopponentposesDC carries it to every client.
    /// </summary>
    public int selectPose = 0;
    public bool moveoppoPose;
    private GameObject fillspace;
    /// <summary>
    /// Last active even and odd slot found in domimoPlaces.place.arrayList; the computer's tile
    /// goes onto one of them.
    /// </summary>
    public GameObject activeLeft;
    public GameObject activeRight;
    /// <summary>
    /// Left and right ranks of the computer's chosen tile, read from its PoseRankScript.
    /// </summary>
    public int currentUp = 0;
    public int currentDown = 0;
    /// <summary>
    /// Tile the computer-played seat lays this turn; MoveOpponentPoses places it and
    /// FillOpponentPoses moves it under UsedPosed.
    /// </summary>
    public GameObject opponentCurrentPos;
    /// <summary>
    /// Arm the computer's tile goes to: "left", "right", or null while the hands are re-read.
    /// RotatePoses, sideupdateDC and FillOpponentPoses branch on it.
    /// </summary>
    public string side = null;
    /// <summary>
    /// Offline turn marker: 1 local, 2 computer 1, 3 computer 2. PlaceHereClicked routes an offline
    /// move to SingleMovePoses only when it is 1.
    /// </summary>
    public int singleTurn = 0;
    /// <summary>
    /// Slot the computer's tile goes to; its name is also sent in the online Fill RPCs.
    /// </summary>
    public Transform oppoTile;
    /// <summary>
    /// Offline pass counts per seat; winConditions ends the round once all three reach 3. A laid
    /// tile sets that seat's count back to 0.
    /// </summary>
    public int mypassing = 0;
    public int opponentpassing1 = 0;
    public int opponentpassing2 = 0;
    /// <summary>
    /// While true, showSinglePass keeps the pass button hidden; resetOver clears it.
    /// </summary>
    public bool over;
    /// <summary>
    /// Set when that opponent leaves; from then on its turns are played as a computer seat and
    /// PassTheTurn counts from placeDC when acting for it.
    /// </summary>
    public bool opponentdc1 = false;
    public bool opponentdc2 = false;


    /// <summary>
    /// Draw panel, shown by EndGameUI when all three round counters are equal; the labels and
    /// pictures below fill it and the round-complete panel.
    /// </summary>
    public GameObject gamedrawPanel;
    public UILabel roundwinnerName;
    public UILabel roundwinnerName1;
    public UILabel roundwinnerName2;
    public UILabel player1;
    public UILabel player2;
    public UILabel player3;

    /// <summary>
    /// Match-end panels: SetWon on the client that reached six wins, SetLost on the other clients
    /// through an RPC.
    /// </summary>
    public GameObject gamesetwonPanel;
    public UILabel wonPlayer1;
    public UILabel wonPlayer2;
    public UILabel wonPlayer3;
    
    public GameObject gamesetlostPanel;
    public UILabel lostPlayer1;
    public UILabel lostPlayer2;
    public UILabel lostPlayer3;
    public UILabel lostPlayer1score;
    public UILabel lostPlayer2score;
    public UILabel lostPlayer3score;

    /// <summary>
    /// Whose timer ran last on this client: 0 local, 1 opponent 1, 2 opponent 2. PassTheTurn counts
    /// the next seat from _myPlace when it is 0 and from placeDC otherwise.
    /// </summary>
    public int turn;
    /// <summary>
    /// Online guards for computer seats: turn1 and turn2 let the master send a computer move once
    /// per turn, while the moveoppoposesDC and filloppoposesDC pairs let MoveOpponentPoses and
    /// FillOpponentPoses run once per turn. myTurnValue and the Single methods clear them.
    /// </summary>
    public bool turn1 = false;
    public bool turn2 = false;
    public bool moveoppoposesDC1 = false;
    public bool moveoppoposesDC2 = false;
    public bool filloppoposesDC1 = false;
    public bool filloppoposesDC2 = false;

    //Place HEre
    public Position _myPlace;
    /// <summary>
    /// Seat of the player who dropped, set in OnPhotonPlayerDisconnected; the computer timers and
    /// PassTheTurn count from it.
    /// </summary>
    private Position placeDC;
    private Position originalPlace;
    private MATCH _matchWith;
    /// <summary>
    /// Last deck index drawn by GetCard.
    /// </summary>
    private int random;
    //Local Variables
    private PhotonView Photonview;
    /// <summary>
    /// Deck object built from the chosen prefab; its children are the tiles until they are dealt.
    /// ClearTheGame destroys it.
    /// </summary>
    private GameObject allPoses;
    private int dummy;
    /// <summary>
    /// Position index for the next tile MasterPoses lays out; reset by ClearTheGame.
    /// </summary>
    private int counter = 0;
    public UILabel myScore;
    public UILabel oppoScore1;
    public UILabel oppoScore2;
    /// <summary>
    /// Winners of the current round only: the scoring code adds 1 for each player with the fewest
    /// tiles and NewRound resets all three. EndGameUI compares them to pick the result panel.
    /// </summary>
    public int roundCounter1 = 0;
    public int roundCounter2 = 0;
    public int roundCounter3 = 0;
    /// <summary>
    /// Layout indexes: oppoCount counts the tile triples OpponentPosesRecieved has placed,
    /// oppoCount1 and oppoCount2 the tiles ShowOpponentPoses1/2 have placed. ClearTheGame resets
    /// them.
    /// </summary>
    private int oppoCount = 0;
    private int oppoCount1 = 0;
    private int oppoCount2 = 0;
    /// <summary>
    /// Running position while an opponent hand is scanned for the played tile; its value at the
    /// match is the index of the tile's face sprite. Set to 0 before each scan.
    /// </summary>
    private int _poseCounterForOpponent1 = 0;
    private int _poseCounterForOpponent2 = 0;

    /// <summary>
    /// Set once the free slots have been shown for this computer turn; the online timer checks it
    /// so FillSpaceSingle runs once per turn.
    /// </summary>
    public bool fillopponentDC1 = false;
    public bool fillopponentDC2 = false;
    /// <summary>
    /// Photon player IDs: this client, the master and the two opponents in the seat order set in
    /// Start.
    /// </summary>
    public int masterID;
    public int myID;
    public int oppoID1;
    public int oppoID2;
    /// <summary>
    /// ID of the last player who left.
    /// </summary>
    public int dcID;
    /// <summary>
    /// Set on every client through distributeBool once a deal position has reached a non-master
    /// client; Update reads it with newRound to open the previous winner's hand.
    /// </summary>
    public bool distributeNext;
    public bool newRound ;
    /// <summary>
    /// Previous round's winner by seat: meWon is North, oppoWon1 East and oppoWon2 South, whatever
    /// this client's own seat is. They let the winner lead the next round with any tile; GameBreak
    /// and Update clear them.
    /// </summary>
    public bool meWon = false;
    public bool oppoWon1 = false;
    public bool oppoWon2 = false;
    public UITexture oppoPic1;
    /// <summary>
    /// Graph user ID of opponent 1, filled by senID; LoadOpponentPicture1 builds the picture
    /// request from it.
    /// </summary>
    public string oppoFBid1;
    public string oppourl1;
    public int oppopos1;
    public UITexture oppoPic2;
    public string oppoFBid2;
    public string oppourl2;
    public int oppopos2;
    public string myFBid;
    public UILabel myName;
    /// <summary>
    /// Holds the menu, chat and option panels that hideChat closes at each new round.
    /// </summary>
    public RandomGamePlay gameplayScript;
    /// <summary>
    /// Shown when other players have gone; disconnectText names the opponent who left.
    /// </summary>
    public GameObject otherPlayerDisconnected;
    public Text disconnectText;
    /// <summary>
    /// EndGameUI sets it and ClearTheGame clears it right after; while it is true, missedTurns
    /// hides the pass button.
    /// </summary>
    public bool showendUI;

    //Single Play Variables
    public bool master = false;
    /// <summary>
    /// Popups for a drop after three missed turns and for a lost connection.
    /// </summary>
    public GameObject missedturnpopup;
    public GameObject dropedpopup;
    /// <summary>
    /// Set by EndGameUI when a round ends with all round counters equal; the next NewRound then
    /// deals through DistributeTwo, where the highest double starts, and clears it.
    /// </summary>
    public bool draw = false;
    /// <summary>
    /// Static: senID stores the opponents' user IDs here, shared by every instance of the class.
    /// </summary>
    public static string opponentID1;
    public static string opponentID2;
    /// <summary>
    /// Set by Update once Photon is in offline mode; missedTurns shows the dropped popup if Photon
    /// leaves offline mode afterwards.
    /// </summary>
    public bool singlePlayer;
    public string myuserID;

    /// <summary>
    /// Pictures for the result panels; ingamePic is the local player's picture and EndGameUI and
    /// SetLost copy it into them.
    /// </summary>
    public UITexture lostsetPic;
    public UITexture wonroundPic;
    public UITexture ingamePic;
    public UITexture drawPic1;
    public UITexture drawPic2;
    public UITexture drawPic3;

    /// <summary>
    /// Reads this client's IDs, orders the two opponents by seat, names them, closes the room once
    /// three players are in and loads the first deck through StartGame. The seat itself is assigned
    /// later, by OpponentPosesRecieved on the non-master clients.
    /// </summary>
    private void Start()
    {
        myID = PhotonNetwork.player.ID;
        // Stored user ID from PlayerPrefs; SendID passes it on together with the Graph ID and the
        // name.
        myuserID = PlayerPrefs.GetString("userID");
        if (FB.IsLoggedIn)
        {
            myFBid = FB.UserId;
        }

        // Opponent IDs are taken in seat order: the seat after this one first (seats follow the
        // IDs up from the master's, see OpponentPosesRecieved), so opponent 1 is the hand in
        // opponentPoses1.
        PhotonPlayer[] others = PhotonNetwork.otherPlayers.OrderBy(p => p.ID < myID).ThenBy(p => p.ID).ToArray();
        // Example: with this ID 3 and others 1 and 4, false sorts before true, so 4 comes first,
        // giving oppoID1 = 4 (South) and oppoID2 = 1 (North). With fewer than two others the IDs
        // stay at 0.
        if (PhotonNetwork.otherPlayers.Count() == 2)
        {
            oppoID1 = others[0].ID;
            oppoID2 = others[1].ID;
            masterID = PhotonNetwork.masterClient.ID;
        }

        print("This is my ID" + myID + "******" + PhotonNetwork.player.ID);
        Photonview = GetComponent<PhotonView>();

        if (PhotonNetwork.inRoom)
        {
            if (PhotonNetwork.otherPlayers.Count() == 2)
            {
                // In the Facebook3Random scene the opponent names arrive later through senID, so
                // only the local name is set here; elsewhere the Photon player names fill both
                // labels.
                if (Application.loadedLevelName == "Facebook3Random")
                {
                    myName.text = PlayerPrefs.GetString("name");
                }
                else
                {
                    player2name.text = others[0].name;
                    player3name.text = others[1].name;
                }
            }
        }

        if (PhotonNetwork.playerList.Count() == 3)
        {
            // With three players in, the room stops taking new players, and SendID shares the
            // profile data.
            PhotonNetwork.room.open = false;
            // A second later, so that the others, who open the game in the same moment, have started.
            Invoke("SendID", 1f);
        }

        if (PhotonNetwork.isMasterClient)
        {
            // missedTurns reads this flag, after the connection has gone, to choose between
            // offline play and leaving.
            master = true;
        }

        // Every client builds its deck here; only the master deals from it.
        StartGame();
    }

    /// <summary>
    /// Downloads opponent 1's profile picture from the Graph API as a coroutine; yield return waits
    /// for the download to finish before the texture is read.
    /// </summary>
    IEnumerator LoadOpponentPicture1(UITexture pic)
    {
        string picurl = "https://graph.facebook.com/" + oppoFBid1 + "/picture?type=large&return_ssl_resources=1";
        WWW loader = new WWW(picurl);
        yield return loader;
        // Textures 8 pixels wide or narrower are not applied, which keeps the current picture when
        // the download gives no usable image.
        if ((loader.texture).width > 8)
        {
            pic.mainTexture = loader.texture;
        }
    }

    IEnumerator LoadOpponentPicture2(UITexture pic)
    {
        string picurl = "https://graph.facebook.com/" + oppoFBid2 + "/picture?type=large&return_ssl_resources=1";
        WWW loader = new WWW(picurl);
        yield return loader;
        if ((loader.texture).width > 8)
        {
            pic.mainTexture = loader.texture;
        }
    }


    /// <summary>
    /// Broadcasts this client's Graph ID, name, user ID and Photon ID to all three clients; it runs
    /// a second after the room fills.
    /// </summary>
    void SendID()
    {
        Photonview.RPC("senID", PhotonTargets.All, myFBid, PlayerPrefs.GetString("name"),myuserID, myID);
    }

    //Update the player pictures in the beginning 
    [RPC]
    private void senID(string fbid, string username,string userid, int id)
    {
        // senID runs on every client, the sender included; the ID is matched against oppoID1 and
        // oppoID2, so a client's own call sets nothing.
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
    }

    /// <summary>
    /// Starts the next round on every client, invoked by ClearTheGame: hides the result panels,
    /// resets the round counters, builds a fresh deck and, on the master, deals.
    /// </summary>
    private void NewRound()
    {
        // Lets Update open the previous winner's hand once the new deal has arrived.
        newRound = true;
        RoundCompletePanel.SetActive(false);
        gamedrawPanel.SetActive(false);
        // Round counters describe only the last round, so they start again at 0; player1Counter
        // and the others keep the match totals.
        roundCounter1 = roundCounter2 = roundCounter3 = 0;
        //Load the deck of card/Domino
       
        if (Application.loadedLevelName == "Facebook3Random" &&PlayerPrefs.GetInt("DominosColor")==1 && PlayerPrefs.GetInt("SpotStyle") == 0)
        {
            // In the Facebook3Random scene the DominosColor and SpotStyle settings pick one of
            // four deck prefabs, and any other scene or setting uses "Poses New". Hands travel
            // between clients as child indexes, so each prefab's tiles must sit in the same order.
            allPoses = Instantiate(Resources.Load("Poses White New")) as GameObject;
        }
        else if (Application.loadedLevelName == "Facebook3Random" && PlayerPrefs.GetInt("DominosColor") == 0 && PlayerPrefs.GetInt("SpotStyle") == 0)
        {
            allPoses = Instantiate(Resources.Load("Poses New")) as GameObject;
        }
        else if (Application.loadedLevelName == "Facebook3Random" && PlayerPrefs.GetInt("DominosColor") == 1 && PlayerPrefs.GetInt("SpotStyle") == 1)
        {
            allPoses = Instantiate(Resources.Load("Poses White Colored New")) as GameObject;
        }
        else if (Application.loadedLevelName == "Facebook3Random" && PlayerPrefs.GetInt("DominosColor") == 0 && PlayerPrefs.GetInt("SpotStyle") == 1)
        {
            allPoses = Instantiate(Resources.Load("Poses Colored New")) as GameObject;
            
        }
        else
        {
            allPoses = Instantiate(Resources.Load("Poses New")) as GameObject;
        }

        // Parented under this object at unit scale; the layout methods set positions relative to
        // their own holders.
        allPoses.transform.parent = transform;
        allPoses.transform.localScale = new Vector3(1f, 1f, 1f);

        //Add them into a list so that i could shuffle them inside
        for (int i = 0; i < (allPoses.transform.childCount); i++)
        {
            // Each tile is renamed to its child index, so the name "k" means arrayList[k] of the
            // freshly built deck on every client; OpponentPosesRecieved relies on this to rebuild
            // the dealt hands.
            arrayList.Add(allPoses.transform.GetChild(i).gameObject);
            allPoses.transform.GetChild(i).name = i.ToString();
        }
        //Create a random number which you can interchange with a on place


        if (PhotonNetwork.isMasterClient)
        {
            // After a drawn round the deal goes through DistributeTwo, where the highest double
            // starts; otherwise DistributeNextRound starts from the turn value left over from the
            // last round.
            if (draw)
            {
                DistributeTwo();
                draw = false;
            }
            else
                DistributeNextRound();

            // The master's seat; Position's default is North too, so the first round, dealt from
            // StartGame, has it already.
            _myPlace = Position.North;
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
    /// Builds the first round's deck on every client, with the same prefab choice and renaming as
    /// NewRound; the master deals through DistributeTwo, so the first round starts with the highest
    /// double.
    /// </summary>
    private void StartGame()
    {
        //Load the deck of card/Domino

        if (Application.loadedLevelName == "Facebook3Random" && PlayerPrefs.GetInt("DominosColor") == 1 && PlayerPrefs.GetInt("SpotStyle") == 0)
        {
            allPoses = Instantiate(Resources.Load("Poses White New")) as GameObject;
        }
        else if (Application.loadedLevelName == "Facebook3Random" && PlayerPrefs.GetInt("DominosColor") == 0 && PlayerPrefs.GetInt("SpotStyle") == 0)
        {
            allPoses = Instantiate(Resources.Load("Poses New")) as GameObject;
        }
        else if (Application.loadedLevelName == "Facebook3Random" && PlayerPrefs.GetInt("DominosColor") == 1 && PlayerPrefs.GetInt("SpotStyle") == 1)
        {
            allPoses = Instantiate(Resources.Load("Poses White Colored New")) as GameObject;
        }
        else if (Application.loadedLevelName == "Facebook3Random" && PlayerPrefs.GetInt("DominosColor") == 0 && PlayerPrefs.GetInt("SpotStyle") == 1)
        {
            allPoses = Instantiate(Resources.Load("Poses Colored New")) as GameObject;
        }
        else
        {
            allPoses = Instantiate(Resources.Load("Poses New")) as GameObject;
        }
        allPoses.transform.parent = transform;
        allPoses.transform.localScale = new Vector3(1f, 1f, 1f);

        //Add them into a list so that i could shuffle them inside
        for (int i = 0; i < (allPoses.transform.childCount); i++)
        {
            arrayList.Add(allPoses.transform.GetChild(i).gameObject);
            allPoses.transform.GetChild(i).name = i.ToString();
        }
       

        //Create a random number which you can interchange with a on place
        if (PhotonNetwork.isMasterClient)
        {
            // A second later, so that the others, who open the game in the same moment, have built their decks.
            Invoke("DistributeTwo", 1f);
            
        }
    }

    /// <summary>
    /// Clears highlighting: the pingpong tween from IndicateThePoses tints tiles towards yellow,
    /// and white shows the sprite in its own colours again.
    /// </summary>
    void MakeItNormalPose(GameObject pose)
    {
        pose.GetComponent<SpriteRenderer>().color = Color.white;
    }

    /// <summary>
    /// One tick of opponent 1's timer, re-armed each second with Invoke; it runs online only. When
    /// that seat is computer-played, each tick also drives its move through SingleOppoPoses1, and a
    /// full bar makes the master pass the turn for it.
    /// </summary>
    void OpponentTurn1()
    {
        turn = 1;
        if (!PhotonNetwork.offlineMode)
        {
            opponentTimer1.value += 0.033333335f;

            if (opponentdc1)
                SingleOppoPoses1();

            // Full bar: the turn is over. The highlight list and pass button are cleared here, and
            // the pass itself is left to that player's own client unless the seat is
            // computer-played.
            if (opponentTimer1.value == 1)
            {
                //Positions indicated by selected
                Indicate.Clear();

                if (passBtn.activeSelf)
                {
                    passBtn.GetComponent<UISpriteAnimation>().enabled = false;
                    passBtn.GetComponent<BoxCollider>().enabled = false;
                    passBtn.SetActive(false);
                }

                // Only the master passes for a computer-played seat, so the turn moves once even
                // though every client's timer fills.
                if (opponentdc1 && !PhotonNetwork.offlineMode)
                {
                    fillopponentDC1 = false;
                    domimoPlaces.place.ColliderDC();
                    if (PhotonNetwork.isMasterClient)
                        PassTheTurn();
                }
            }
            else
            {
                // Not full yet: on the master a computer-played seat keeps ticking only while
                // placeDC is the seat whose turn it is; everywhere else the tick is re-armed and
                // PassingTurn's CancelInvoke stops it when the turn moves.
                if (opponentdc1 && PhotonNetwork.isMasterClient)
                {
                    if (placeDC == (Position) _turnValue)
                    {
                        Invoke("OpponentTurn1", 1f);
                    }
                    else
                        CancelInvoke("OpponentTurn1");
                }
                else
                    Invoke("OpponentTurn1", 1f);
            }
        }
    }

    /// <summary>
    /// Opponent 2's timer: the same steps as OpponentTurn1, with opponentdc2 and SingleOppoPoses2.
    /// </summary>
    void OpponentTurn2()
    {
        turn = 2;
        if (!PhotonNetwork.offlineMode)
        {
            opponentTimer2.value += 0.033333335f;
            if (opponentdc2)
                SingleOppoPoses2();
            if (opponentTimer2.value == 1)
            {
                //Positions indicated by selected
                Indicate.Clear();

                if (passBtn.activeSelf)
                {
                    passBtn.GetComponent<UISpriteAnimation>().enabled = false;
                    passBtn.GetComponent<BoxCollider>().enabled = false;
                    passBtn.SetActive(false);
                }

                if (opponentdc2 && !PhotonNetwork.offlineMode)
                {
                    fillopponentDC2 = false;
                    domimoPlaces.place.ColliderDC();
                    if (PhotonNetwork.isMasterClient)
                        PassTheTurn();
                }
            }
            else
            {
                if (opponentdc2 && PhotonNetwork.isMasterClient)
                {
                    if (placeDC == (Position) _turnValue)
                    {
                        Invoke("OpponentTurn2", 1f);
                    }
                    else
                        CancelInvoke("OpponentTurn2");
                }
                else
                    Invoke("OpponentTurn2", 1f);
            }
        }
    }


    /// <summary>
    /// One tick of the local timer. When the bar is full, the turn counts as missed, the client is
    /// marked inactive and the turn is passed; three such misses in a row make missedTurns
    /// disconnect.
    /// </summary>
    void MyTurnOn()
    {
        turn = 0;
        if (!PhotonNetwork.offlineMode)
        {
            myTimer.value += 0.033333335f;
            if (myTimer.value == 1)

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
                // Re-armed only while the turn value is still this client's seat, so the loop ends
                // by itself once the turn moves.
                if (_myPlace == (Position) _turnValue)
                {
                    Invoke("MyTurnOn", 1f);
                }
            }
        }
    }

    /// <summary>
    /// Lays _currentPose on slot go. It checks that the tile meets the open end of the slot's arm,
    /// counts the tile on that arm, picks the rotation from the arm count, the match case and
    /// whether the tile is a double, and records the new open end. Online it then broadcasts the
    /// ends, the placement and the hand count; if a hand is now empty the round is scored and
    /// cleared, otherwise the turn passes.
    /// </summary>
    public void PlaceHereClicked(GameObject go)
    {
        //Check if i have correct right and left trans
        int rotateMultiple = 1;
        // The identity rotation stays when no branch below sets one, as with midCount 100.
        Quaternion _rotation = Quaternion.Euler(0, 0, 0);

        //Get the left and right matcher of the pose
        int _leftposeRank = (int)_currentPose.GetComponent<PoseRankScript>().LeftRank;
        int _rightposeRank = (int)_currentPose.GetComponent<PoseRankScript>().RightRank;

        // Stops the yellow tint on the chosen tile before it moves to the board.
        MakeItNormalPose(_currentPose);

        // Slot names are numbers: "0" is the centre, "4" an even slot on the left arm and "3" an
        // odd slot on the right arm.
        int result = int.Parse(go.name);
        if ((result != 0) && (result % 2 == 0))
        {
            // Left arm: the tile must carry the left open end's rank, otherwise the click is
            // ignored and the tile stays selected.
            if (_lastUp != _leftposeRank && _lastUp != _rightposeRank)
                return;

            if (!PhotonNetwork.offlineMode)
            {
                // Photon runs an All-targeted RPC on the sender at once, so _leftSide already
                // counts this tile when it is read below; offline the count is raised directly.
                Photonview.RPC("UpdateLeftSide", PhotonTargets.AllBuffered);
            }
            else
            {
                _leftSide++;
            }

            print("Its on Left Side" + _leftSide + "matching with" + _matchWith);

            //Enter the code if matched on up
            print("Left side " + _leftSide);
            // Left-chain slot counts from 5 to 6 mark a corner where the chain turns. Here rotateMultiple
            // flips the perpendicular rotation, giving -90 × -2 = 180. From 7 onwards, the chain
            // runs in the other direction.
            if (_leftSide >= 5 && _leftSide < 7)
            {
                rotateMultiple = -2;
            }
            else
                rotateMultiple = 1;

            // Down on the left: the tile's right rank meets the chain. A plain tile gets 90
            // degrees below count 5, 0 at counts 5 and 6, and -90 from 7 on; example: at count 6,
            // a (2,5) tile matched by its 5 gets 0.
            if (_matchWith == MATCH.Down)
            {
                // A double is set at 0 degrees unless the arm count is 4, 7 or 15; at those counts
                // it takes the rotation a plain tile gets.
                if ((_leftposeRank == _rightposeRank) && (_leftSide != 4 && _leftSide != 7 && _leftSide != 15))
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
                        _rotation = Quaternion.Euler(0, 0, -90);

                    else
                        _rotation = Quaternion.Euler(0, 0, 90);

                    print("The down middle" + _rotation);
                }
                // The tile's right rank touched the chain, so its left rank is the new left end.
                // Example: left end 5, tile (3,5): new left end 3.
                _lastUp = _leftposeRank;
            }
            else if (_matchWith == MATCH.Middle)
            {
                // midCount 1: the tile's right rank equals the left end, so it is placed like Down
                // and its left rank becomes the new end.
                if (midCount == 1)
                {
                    if ((_leftposeRank == _rightposeRank) && (_leftSide != 4 && _leftSide != 7 && _leftSide != 15))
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
                            _rotation = Quaternion.Euler(0, 0, -90);

                        else
                            _rotation = Quaternion.Euler(0, 0, 90);
                        print("The down middle" + _rotation);
                    }
                    _lastUp = _leftposeRank;
                }
                else if (midCount == 2)
                {
                    // midCount 2: the tile's left rank equals the left end, so it takes the Up
                    // rotations and its right rank becomes the new end.
                    if ((_leftposeRank == _rightposeRank) && (_leftSide != 4 && _leftSide != 7 && _leftSide != 15))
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
                            _rotation = Quaternion.Euler(0, 0, 90);

                        else
                            _rotation = Quaternion.Euler(0, 0, -90 * rotateMultiple);
                        print("The match Up middle");
                    }
                    _lastUp = _rightposeRank;
                }
                else if (midCount == 10)
                {
                    // midCount 10: a double, placed like Down; both ranks are equal, so either
                    // gives the new end.
                    if ((_leftposeRank == _rightposeRank) && (_leftSide != 4 && _leftSide != 7 && _leftSide != 15))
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
                            _rotation = Quaternion.Euler(0, 0, -90);

                        else
                            _rotation = Quaternion.Euler(0, 0, 90);
                        print("The down middle" + _rotation);
                    }
                    _lastUp = _leftposeRank;
                }
            }
            else if (_matchWith == MATCH.Up)
            {
                // Up on the left: the left rank meets the chain, so the tile is turned the other
                // way: 180 for a double or at counts 5 and 6, 90 from 7 on, otherwise -90 times
                // rotateMultiple.
                if ((_leftposeRank == _rightposeRank) && (_leftSide != 4 && _leftSide != 7 && _leftSide != 15))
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
                        _rotation = Quaternion.Euler(0, 0, 90);

                    else
                        _rotation = Quaternion.Euler(0, 0, -90 * rotateMultiple);
                    print("The match Up middle");
                }
                // Example: left end 4, tile (4,1) matched by its left rank: the new left end is 1.
                _lastUp = _rightposeRank;
            }
        }
        else if (result == 0)
        {
            // Slot 0 takes the round's first tile: no match check, and both open ends become its
            // ranks. A double is set at 0 degrees; any other tile keeps the slot's own rotation.
            if (_leftposeRank == _rightposeRank)
                _rotation = Quaternion.Euler(0, 0, 0);
            else
                _rotation = go.transform.localRotation;
            print("The Position");
            _lastUp = _leftposeRank;
            _lastDown = _rightposeRank;
        }
        else
        {
            // Right arm: the tile must carry the right open end's rank, otherwise the click is
            // ignored.
            if (_lastDown != _leftposeRank && _lastDown != _rightposeRank)
                return;

            if (!PhotonNetwork.offlineMode)
            {
                Photonview.RPC("UpdateRightSide", PhotonTargets.AllBuffered);
                print("its on right side" + _rightSide);
            }
            else
            {
                _rightSide++;
            }


            // On the right chain, rotateMultiple is positive 2, so at the corner -90 × 2 gives the same -180
            // turn on the opposite side.
            if (_rightSide >= 5 && _rightSide < 7)
            {
                rotateMultiple = 2;
            }
            else
                rotateMultiple = 1;

            // Down on the right: the tile's right rank meets the chain. A double gets 180 unless
            // the count is 4, 7 or 15; a plain tile gets 180 at counts 5 and 6, 90 from 7 on and
            // -90 times rotateMultiple below 5. Its left rank becomes the new right end.
            if (_matchWith == MATCH.Down)
            {
                if ((_leftposeRank == _rightposeRank) && (_rightSide != 4 && _rightSide != 7 && _rightSide != 15))
                    _rotation = Quaternion.Euler(0, 0, 180);
                else
                {
                    if (_rightSide >= 5 && _rightSide < 7)
                    {
                        _rotation = Quaternion.Euler(0, 0, 180);
                    }

                    else if (_rightSide >= 7)
                        _rotation = Quaternion.Euler(0, 0, 90);

                    else
                        _rotation = Quaternion.Euler(0, 0, -90 * rotateMultiple);
                    print("The down middle");
                }
                _lastDown = _leftposeRank;
            }
            else if (_matchWith == MATCH.Middle)
            {
                // midCount 1 on the right: the tile's left rank equals the right end, so its right
                // rank becomes the new right end.
                if (midCount == 1)
                {
                    if ((_leftposeRank == _rightposeRank) && (_rightSide != 4 && _rightSide != 7 && _rightSide != 15))
                        _rotation = Quaternion.Euler(0, 0, 0);
                    else
                    {
                        if (_rightSide >= 5 && _rightSide < 7)
                        {
                            _rotation = Quaternion.Euler(0, 0, 0);
                        }

                        else if (_rightSide >= 7)
                            _rotation = Quaternion.Euler(0, 0, -90);

                        else
                            _rotation = Quaternion.Euler(0, 0, 90 * rotateMultiple);
                        print("The match Up middle");
                    }
                    _lastDown = _rightposeRank;
                }
                else if (midCount == 2)
                {
                    // midCount 2 on the right: the tile's right rank equals the right end, so its
                    // left rank becomes the new right end.
                    if ((_leftposeRank == _rightposeRank) && (_rightSide != 4 && _rightSide != 7 && _rightSide != 15))
                        _rotation = Quaternion.Euler(0, 0, 180);
                    else
                    {
                        if (_rightSide >= 5 && _rightSide < 7)
                        {
                            _rotation = Quaternion.Euler(0, 0, 180);
                        }

                        else if (_rightSide >= 7)
                            _rotation = Quaternion.Euler(0, 0, 90);

                        else
                            _rotation = Quaternion.Euler(0, 0, -90 * rotateMultiple);
                        print("The down middle");
                    }
                    _lastDown = _leftposeRank;
                }
                else if (midCount == 10)
                {
                    // midCount 10 on the right: a double, placed with the Down angles.
                    if ((_leftposeRank == _rightposeRank) && (_rightSide != 4 && _rightSide != 7 && _rightSide != 15))
                        _rotation = Quaternion.Euler(0, 0, 180);
                    else
                    {
                        if (_rightSide >= 5 && _rightSide < 7)
                        {
                            _rotation = Quaternion.Euler(0, 0, 180);
                        }

                        else if (_rightSide >= 7)
                            _rotation = Quaternion.Euler(0, 0, 90);

                        else
                            _rotation = Quaternion.Euler(0, 0, -90 * rotateMultiple);
                        print("The down middle");
                    }
                    _lastDown = _leftposeRank;
                }
            }
            else if (_matchWith == MATCH.Up)
            {
                // Up on the right: the left rank meets the chain and the right rank becomes the
                // new right end. Example: ends 6 and 2, tile (2,5): new right end 5.
                if ((_leftposeRank == _rightposeRank) && (_rightSide != 4 && _rightSide != 7 && _rightSide != 15))
                    _rotation = Quaternion.Euler(0, 0, 0);
                else
                {
                    if (_rightSide >= 5 && _rightSide < 7)
                    {
                        _rotation = Quaternion.Euler(0, 0, 0);
                    }
                    else if (_rightSide >= 7)
                        _rotation = Quaternion.Euler(0, 0, -90);

                    else
                        _rotation = Quaternion.Euler(0, 0, 90 * rotateMultiple);
                    print("The match Up middle");
                }
                _lastDown = _rightposeRank;
            }
        }


        print("Oposssss" + _rotation);
        //Synchronize go so that it is the same object
        if (!PhotonNetwork.offlineMode)
        {
            // Every client gets the new ends, then FilledPosition moves the tile into the slot on
            // each of them with the rotation worked out here.
            Photonview.RPC("UpdateUpAndDown", PhotonTargets.AllBuffered, _lastUp, _lastDown);
            Photonview.RPC("FilledPosition", PhotonTargets.AllBuffered, go.name, (_currentPose.name), _rotation);
            // The hand's new count, as the round can end before this player's next turn sends it.
            Photonview.RPC("opponentNumber", PhotonTargets.AllBuffered, PlayerMe.transform.childCount, myID);
        }
        else if (singleTurn == 1)
        {
            // Offline the same two steps run locally; SingleMovePoses also hands the turn to
            // computer 1.
            UpdateUpAndDown(_lastUp, _lastDown);
            SingleMovePoses(go.name, (_currentPose.name), _rotation);
            print("Single Turn is Called");
        }

        // If PlayerMe, Player2 or Player3 has no tile left, the round ends: every client scores it
        // from its own tile counts and clears the table, and no turn is passed.
        if ((PlayerMe.transform.childCount == 0) || Player2.transform.childCount == 0 || Player3.transform.childCount == 0)
        {
            print("Game Over");
            Photonview.RPC("displayScore", PhotonTargets.AllBuffered);
            Photonview.RPC("ClearTheGame", PhotonTargets.AllBuffered);
            return;
        }
        else
        {
            // All slot and hand colliders go off until the next turn; when an opponent has
            // dropped, the slots go through ColliderDC instead of ColliderOff.
            if (!PhotonNetwork.offlineMode)
            {
                if (!opponentdc1 && !opponentdc2)
                    domimoPlaces.place.ColliderOff();
                else
                    domimoPlaces.place.ColliderDC();
            }
            else
                domimoPlaces.place.ColliderOff();

            for (int x = 0; x < playerA.Count; x++)
            {
                playerA[x].GetComponent<BoxCollider>().enabled = false;
                MakeItNormalPose(playerA[x]);
            }

            Indicate.Clear();
        }
        // A tile laid on this client's own turn clears the missed-turn count and the inactive
        // mark.
        if ((_myPlace == Position.North && _turnValue == 0))
        {
            inactive = false;
            myMissedTurn = 0;
            print("I clicked");
        }
        else if ((_myPlace == Position.East && _turnValue == 1))
        {
            inactive = false;
            myMissedTurn = 0;
            print("I clicked");
        }
        else if ((_myPlace == Position.South && _turnValue == 2))
        {
            inactive = false;
            myMissedTurn = 0;
            print("I clicked");
        }
        //Pass the Turn using Rpc call
        PassTheTurn();
    }

    /// <summary>
    /// Makes opponent 1's playable tiles clickable and tinted, after starting its timer and
    /// switching off the other two hands. The playable test is the same as in GetMyNextPose.
    /// </summary>
    void GetOpponentNextPose1()
    {
        //Call onece only to prevent error
        OpponentTurn1();
        //Positions indicated by selected
        Indicate.Clear();

        for (int i = 0; i < playerA.Count; i++)
        {
            playerA[i].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerA[i]);
        }
        for (int i = 0; i < playerC.Count; i++)
        {
            playerC[i].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerC[i]);
        }
        for (int i = 0; i < playerB.Count; i++)
        {
            if ((int)(playerB[i].GetComponent<PoseRankScript>().LeftRank) == _lastUp || (int)(playerB[i].GetComponent<PoseRankScript>().LeftRank) == _lastDown ||
                (int)(playerB[i].GetComponent<PoseRankScript>().RightRank) == _lastUp || (int)(playerB[i].GetComponent<PoseRankScript>().RightRank) == _lastDown)
            {
                playerB[i].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(playerB[i]).onClick = PoseGotClicked;
                Indicate.Add(playerB[i]);
            }
        }
        IndicateThePoses();
    }

    /// <summary>
    /// Same as GetOpponentNextPose1 for opponent 2's hand, playerC.
    /// </summary>
    void GetOpponentNextPose2()
    {
        //Call onece only to prevent error
        OpponentTurn2();
        //Positions indicated by selected
        Indicate.Clear();

        for (int i = 0; i < playerA.Count; i++)
        {
            playerA[i].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerA[i]);
        }
        for (int i = 0; i < playerB.Count; i++)
        {
            playerB[i].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerB[i]);
        }
        for (int i = 0; i < playerC.Count; i++)
        {
            if ((int)(playerC[i].GetComponent<PoseRankScript>().LeftRank) == _lastUp || (int)(playerC[i].GetComponent<PoseRankScript>().LeftRank) == _lastDown ||
                (int)(playerC[i].GetComponent<PoseRankScript>().RightRank) == _lastUp || (int)(playerC[i].GetComponent<PoseRankScript>().RightRank) == _lastDown)
            {
                playerC[i].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(playerC[i]).onClick = PoseGotClicked;
                Indicate.Add(playerC[i]);
            }
        }
        IndicateThePoses();
    }

    /// <summary>
    /// Starts the local turn: stops both opponent timers, starts the local one, broadcasts the hand
    /// size, then enables and tints every playable tile. With none, IndicateThePoses shows the pass
    /// button.
    /// </summary>
    void GetMyNextPose()
    {
        //Stop opponent from beinv invoked
        CancelInvoke("OpponentTurn1");
        CancelInvoke("OpponentTurn2");

        //Call onece only to prevent error
        MyTurnOn();
        //Positions indicated by selected
        Indicate.Clear();

        // The hand size before the move goes to all clients, where opponentNumber stores it as
        // this player's tile count.
        myWin = playerA.Count;
        Photonview.RPC("opponentNumber", PhotonTargets.AllBuffered, myWin, myID);

        // Every tile is first switched off and untinted, so tiles from an earlier turn don't stay
        // clickable.
        for (int i = 0; i < playerA.Count; i++)
        {
            playerA[i].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerA[i]);
        }

        for (int i = 0; i < playerA.Count; i++)
        {
            // Playable means either rank equals either open end. Example: ends 6 and 2 with hand
            // (2,4), (5,5), (1,6): (2,4) and (1,6) are enabled, (5,5) is not.
            if ((int)(playerA[i].GetComponent<PoseRankScript>().LeftRank) == _lastUp || (int)(playerA[i].GetComponent<PoseRankScript>().LeftRank) == _lastDown ||
                (int)(playerA[i].GetComponent<PoseRankScript>().RightRank) == _lastUp || (int)(playerA[i].GetComponent<PoseRankScript>().RightRank) == _lastDown)
            {
                playerA[i].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(playerA[i]).onClick = PoseGotClicked;
                Indicate.Add(playerA[i]);
            }
        }
        IndicateThePoses();
    }

    /// <summary>
    /// Shows what the active hand can do: with no playable tile it shows the pass button and
    /// broadcasts the raised pass count; otherwise it resets the count everywhere and tints the
    /// playable tiles.
    /// </summary>
    void IndicateThePoses()
    {
        if (Indicate.Count == 0)
        {
            passBtn.SetActive(true);
            passBtn.GetComponent<BoxCollider>().enabled = true;
            passBtn.GetComponent<UISpriteAnimation>().enabled = true;
            // A pass count is broadcast. SetMyPassing ends the round when the count reaches 3.
            passingNumber++;
            Photonview.RPC("SetMyPassing", PhotonTargets.AllBuffered, passingNumber);
        }
        else
        {
            Photonview.RPC("SetMyPassing", PhotonTargets.AllBuffered, 0);//if it is 0 meant it is not active
            // iTween settings: a colour value going from white to yellow and back every 0.3
            // seconds, reported to OnColorUpdated on this object.
            Hashtable hash = new Hashtable();
            hash.Add("from", Color.white);
            hash.Add("to", Color.yellow);
            hash.Add("time", .3f);
            hash.Add("looptype", "pingpong");
            hash.Add("onupdate", "OnColorUpdated");
            for (int i = 0; i < Indicate.Count; i++)
            {
                // One tween is started per playable tile, each on this same object, and every
                // update tints the whole Indicate list.
                iTween.ValueTo(gameObject, hash);
            }
        }
    }

    /// <summary>
    /// Receives the tweened colour and applies it to each tile in Indicate. Once Indicate is
    /// cleared the updates reach no tile, and tiles keep their last colour until MakeItNormalPose.
    /// </summary>
    void OnColorUpdated(Color color)
    {
        for (int i = 0; i < Indicate.Count; i++)
        {
            Indicate[i].GetComponent<SpriteRenderer>().color = color;
        }
    }

    #region PosesGotClicked

    //Execute this if Poses got clicked
    public void PoseGotClicked(GameObject go)
    {
        // Click handler for a hand tile: stores it, lets domimoPlaces show the slots and sorts it
        // into a match case against the two open ends. The checks run in order and the first that
        // fits decides; PlaceHereClicked uses the result when a slot is clicked. The examples
        // below use ends _lastUp 6 and _lastDown 2 unless they say otherwise.
        _currentPose = go;

        //Get the left and right matcher of the pose
        int _leftposeRank = (int)_currentPose.GetComponent<PoseRankScript>().LeftRank;
        int _rightposeRank = (int)_currentPose.GetComponent<PoseRankScript>().RightRank;

        //Call function to highlight the where to be placed
        domimoPlaces.place.FillSpace(go);
        print("_last up" + _lastUp + "down" + _lastDown + " Current up" + _leftposeRank + "now down" + _rightposeRank);
        //Case check
        if (_rightposeRank ==(_lastDown) && _rightposeRank == (_lastUp))
        {
            print("place anywhere");
            // Right rank equals both ends, which then are the same. Example: ends 3 and 3, tile
            // (5,3).
            _matchWith = MATCH.Down;

        }
        
        else if (_leftposeRank ==(_lastDown) && _leftposeRank == (_lastUp))
        {
            print("place anywhere");
            // Left rank equals both ends. Example: ends 3 and 3, tile (3,5).
            _matchWith = MATCH.Up;
        }
        
        
        else if (_leftposeRank == _rightposeRank)
        {
            // Any other double, checked before the single-end cases: with ends 6 and 2, (6,6),
            // (2,2) and (4,4) all get midCount 10.
            _matchWith = MATCH.Middle;
            midCount = 10;
        }
        
        
        else if (_leftposeRank == _lastDown && _rightposeRank != _lastDown && _leftposeRank != _lastUp && _rightposeRank != _lastUp)
        {
            print("Place At Right");
            // Only the left rank meets the right end. Example: tile (2,4).
            _matchWith = MATCH.Up;
        }
        
        else if (_leftposeRank != _lastDown && _rightposeRank == _lastDown && _leftposeRank != _lastUp && _rightposeRank != _lastUp)
        {
            print("Place At Right");
            // Only the right rank meets the right end. Example: tile (4,2).
            _matchWith = MATCH.Down;
        }
        
        else if (_leftposeRank != _lastDown && _rightposeRank !=_lastDown && _leftposeRank != _lastUp && _rightposeRank == _lastUp)
        {
            print("Place anywhere");
            // Only the right rank meets the left end. Example: tile (4,6).
            _matchWith = MATCH.Down;

        }
        
        else if (_leftposeRank != _lastDown && _rightposeRank != _lastDown && _leftposeRank == _lastUp && _rightposeRank != _lastUp)
        {
            print("Inverse it");
            // Only the left rank meets the left end. Example: tile (6,4).
            _matchWith = MATCH.Up;
            print("Place anywhere");

        }
        
        else if (_leftposeRank == _lastDown && _leftposeRank != _lastUp && _rightposeRank == _lastUp && _rightposeRank != _lastDown)
        {
            //Reserse match
            print("Check Error");
            // Left rank meets the right end and right rank the left end. Example: tile (2,6).
            _matchWith = MATCH.Middle;
            midCount = 1;
        }
        
        else if (_leftposeRank == _lastUp && _leftposeRank != _lastDown && _rightposeRank == _lastDown && _rightposeRank != _lastUp)
        {
            //Reserse match
            print("Check Error 2");
            // Left rank meets the left end and right rank the right end. Example: tile (6,2).
            _matchWith = MATCH.Middle;
            midCount = 2;
        }
        else
        {
            // No rank matches: with midCount 100 PlaceHereClicked sets no rotation, and its end
            // checks turn down every slot except the centre.
            print("invalid move");
            _matchWith = MATCH.Middle;
            midCount = 100;
        }
    }

    #endregion

    #region DistributeNextRound
    //Distribute game for next round
    public void DistributeNextRound()
    {
        // Master-only deal after a decided round: seven tiles per hand from the deck, laid out
        // locally and sent to the other clients as name triples, then the turn starts from the
        // current turn value.
        for (int i = 0; i < 7; i++)
        {
            playerA.Add(GetCard());
            playerB.Add(GetCard());
            playerC.Add(GetCard());
        }

        // A local PhotonView from GetComponent; inside this method it shadows the field of the
        // same name.
        PhotonView Photonview = GetComponent<PhotonView>();
        for (int i = 0; i < 7; i++)
        {

            playerA[i].transform.parent = PlayerMe.transform;
            playerB[i].transform.parent = opponentPoses1.transform;
            playerC[i].transform.parent = opponentPoses2.transform;

            if (PhotonNetwork.isMasterClient)
            {
                ShowOpponentPoses1(playerB[i]);
                ShowOpponentPoses2(playerC[i]);
                MasterPoses(playerA[i]);
                // One buffered RPC per deal position i, carrying the names of the i-th tile of
                // hands A, B and C.
                Photonview.RPC("OpponentPosesRecieved", PhotonTargets.OthersBuffered, playerA[i].name, playerB[i].name, playerC[i].name);
            }
        }
        // PassingTurn makes every client start the seat in the current turn value.
        Photonview.RPC("PassingTurn", PhotonTargets.AllBuffered);

        // If North won the last round alone, the master's whole hand becomes clickable so it can
        // lead with any tile; GameBreak then clears the winner flags everywhere.
        if (meWon == true && (oppoWon1 == false && oppoWon2 == false))
        {
            selectAll();
            oppoWon1 = false;
            oppoWon2 = false;
            meWon = true;
            Photonview.RPC("GameBreak", PhotonTargets.AllBuffered);
        } 
    }

    [RPC]
    void distributeBool()
    {
        // Received after a client has rebuilt a deal position; Update reads the flag.
        distributeNext = true;
    }

    [RPC]
    void GameBreak()
    {
        // Clears the previous-winner flags on every client once North has been given the lead.
        meWon = oppoWon1 = oppoWon2 = false;
    }

    //Distribute and check of there is a double
    public void DistributeTwo()
    {
        // Master-only deal for the first round and after a drawn round: deals seven tiles per hand
        // and looks for the highest double. Its holder starts and can play only that tile; with no
        // double in any hand the tiles go back and the deal is retried.
        RoundCompletePanel.SetActive(false);
        gamedrawPanel.SetActive(false);

        // highestDouble -1 means no double found yet; winnerInRank 0, 1 or 2 names hand A, B or C,
        // and toPutDominoRank is the double's index in that hand.
        int highestDouble = -1;
        int winnerInRank = -1;
        int toPutDominoRank = -1;
        Position winposition = Position.North;

        for (int i = 0; i < 7; i++)
        {
            playerA.Add(GetCard());
            playerB.Add(GetCard());
            playerC.Add(GetCard());
        }

        //First Try to find a double domino
        for (int i = 0; i < 7; i++)
        {
            // The scan goes through index i in all three hands, and a double only replaces the
            // current pick if its rank is higher. Example: A holds (3,3) at index 2 and C holds
            // (5,5) at index 6: the pick ends as rank 5, hand C, index 6, seat South, with both
            // open ends 5.
            if (((int)(playerA[i].GetComponent<PoseRankScript>().LeftRank) == (int)(playerA[i].GetComponent<PoseRankScript>().RightRank) && highestDouble < (int)(playerA[i].GetComponent<PoseRankScript>().LeftRank)))
            {
                highestDouble = (int)(playerA[i].GetComponent<PoseRankScript>().LeftRank);
                winnerInRank = 0;
                toPutDominoRank = i;
                _lastUp = (int)(playerA[i].GetComponent<PoseRankScript>().LeftRank);
                _lastDown = (int)(playerA[i].GetComponent<PoseRankScript>().RightRank);
                winposition = Position.North;
            }

            if (((int)(playerB[i].GetComponent<PoseRankScript>().LeftRank) == (int)(playerB[i].GetComponent<PoseRankScript>().RightRank) && highestDouble < (int)(playerB[i].GetComponent<PoseRankScript>().LeftRank)))
            {
                highestDouble = (int)(playerB[i].GetComponent<PoseRankScript>().LeftRank);
                winnerInRank = 1;
                toPutDominoRank = i;
                _lastUp = (int)(playerB[i].GetComponent<PoseRankScript>().LeftRank);
                _lastDown = (int)(playerB[i].GetComponent<PoseRankScript>().RightRank);
                winposition = Position.East;
            }

            if ((int)(playerC[i].GetComponent<PoseRankScript>().LeftRank) == (int)(playerC[i].GetComponent<PoseRankScript>().RightRank) && highestDouble < (int)(playerC[i].GetComponent<PoseRankScript>().LeftRank))
            {
                highestDouble = (int)(playerC[i].GetComponent<PoseRankScript>().LeftRank);
                winnerInRank = 2;
                toPutDominoRank = i;
                _lastUp = (int)(playerC[i].GetComponent<PoseRankScript>().LeftRank);
                _lastDown = (int)(playerC[i].GetComponent<PoseRankScript>().RightRank);
                winposition = Position.South;
            }
        }

        print("Placement" + toPutDominoRank);
        // No player was dealt a double. The tiles go back to the pool, the hands are emptied and
        // the deal is retried.
        if (highestDouble == -1)
        {
            arrayList.AddRange(playerA);
            arrayList.AddRange(playerB);
            arrayList.AddRange(playerC);
            //Clear the list
            playerA.Clear();
            playerB.Clear();
            playerC.Clear();
            // Each retry deals a fresh set from the refilled deck and recurses until a hand holds
            // a double.
            DistributeTwo();
        }
        else
        {
            PhotonView Photonview = GetComponent<PhotonView>();

            //Distribute the cards onto players
            for (int i = 0; i < 7; i++)
            {
                playerA[i].transform.parent = PlayerMe.transform;
                playerB[i].transform.parent = opponentPoses1.transform;
                playerC[i].transform.parent = opponentPoses2.transform;
                // The master's hands: B for the seat after North (East), C for South.
                ShowOpponentPoses1(playerB[i]);
                ShowOpponentPoses2(playerC[i]);
                MasterPoses(playerA[i]);
                // Each triple lists the i-th tile of A, B and C, which the receiving clients map
                // to their own seat's hands.
                Photonview.RPC("OpponentPosesRecieved", PhotonTargets.OthersBuffered, playerA[i].name, playerB[i].name, playerC[i].name);
            }

            // StartGameTurn goes first, so every client has the starting seat when PlayerTurns
            // decides whose hand opens.
            Photonview.RPC("StartGameTurn", PhotonTargets.AllBuffered, (int)winposition);
            // The index also works on the starting client: its playerA is built from the same deal
            // positions, in the same order, as the master's list for that seat.
            Photonview.RPC("PlayerTurns", PhotonTargets.AllBuffered, toPutDominoRank);
            Testinglabel.text = "Whose Position" + winposition;
        }
    }

    /// <summary>
    /// Makes the whole local hand clickable and adds it to Indicate, but only while the turn value
    /// is this client's seat; a round winner leads this way with any tile.
    /// </summary>
    public void selectAll()
    {
        if ((_myPlace == Position.North && _turnValue == 0))
        {
            for (int i = 0; i < PlayerMe.transform.childCount; i++)
            {
                Indicate.Add(PlayerMe.transform.GetChild(i).gameObject);
            }
        }
        else if ((_myPlace == Position.East && _turnValue == 1))
        {
            for (int i = 0; i < PlayerMe.transform.childCount; i++)
            {
                Indicate.Add(PlayerMe.transform.GetChild(i).gameObject);
            }
        }
        else if ((_myPlace == Position.South && _turnValue == 2))
        {
            for (int i = 0; i < PlayerMe.transform.childCount; i++)
            {
                Indicate.Add(PlayerMe.transform.GetChild(i).gameObject);
            }
        }

        for (int i = 0; i < Indicate.Count; i++)
        {
            Indicate[i].GetComponent<BoxCollider>().enabled = true;
            UIEventListener.Get(Indicate[i]).onClick = PoseGotClicked;
        }
    }

    #endregion

    #region GetCardAndSendPosesIDOption

    /// <summary>
    /// Draws a random tile and removes it from the deck. The modulo keeps the index inside the
    /// deck; an empty deck makes it throw DivideByZeroException.
    /// </summary>
    GameObject GetCard()
    {
        random = (int)(Random.value * 45461) % arrayList.Count;
        GameObject holdPose = arrayList[random];
        arrayList.RemoveAt(random);
        return holdPose;
    }

    /// <summary>
    /// Puts a dealt tile into opponent 1's face-down column: scale 50, turned 90 degrees, x 360 and
    /// y = -100 + 40 per earlier tile, so the fourth tile sits at y 20. The face sprite is saved
    /// before the back sprite replaces it.
    /// </summary>
    void ShowOpponentPoses1(GameObject pose)
    {
        pose.transform.parent = opponentPoses1.transform;
        pose.transform.localScale = new Vector3(50f, 50f, 50f);
        pose.transform.rotation = Quaternion.Euler(0, 0, 90);
        pose.transform.localPosition = new Vector2(360f, (-100 + oppoCount1 * 40));
        // The sprite list follows deal order, which DrawFromPlayerB and FillOpponentPoses1 rely on
        // to restore faces.
        oppoPosesSprite1.Add(pose.GetComponent<SpriteRenderer>().sprite);
        if (Application.loadedLevelName == "Facebook3Random" && PlayerPrefs.GetInt("DominosColor") == 1)
        {
            pose.GetComponent<SpriteRenderer>().sprite = whitePose;
        }
        else
        {
            pose.GetComponent<SpriteRenderer>().sprite = blackPose;
        }
        
        oppoCount1++;
    }

    /// <summary>
    /// Opponent 2's face-down row: scale 50, y 220 and x = -160 + 40 per earlier tile, so the
    /// fourth tile sits at x -40.
    /// </summary>
    void ShowOpponentPoses2(GameObject pose)
    {
        pose.transform.parent = opponentPoses2.transform;
        pose.transform.localScale = new Vector3(50f, 50f, 50f);
        pose.transform.localPosition = new Vector2((-160 + oppoCount2 * 40), 220f);
        oppoPosesSprite2.Add(pose.GetComponent<SpriteRenderer>().sprite);

        if (Application.loadedLevelName == "Facebook3Random" && PlayerPrefs.GetInt("DominosColor") == 1)
        {
            pose.GetComponent<SpriteRenderer>().sprite = whitePose;
        }
        else
        {
            pose.GetComponent<SpriteRenderer>().sprite = blackPose;
        }

        oppoCount2++;
    }

    /// <summary>
    /// Lays a tile in the master's own hand: scale 70, y -190 and x = -180 + 50 per earlier tile,
    /// so the fourth sits at x -30.
    /// </summary>
    void MasterPoses(GameObject pose)
    {
        print("I am The master");
        pose.transform.parent = PlayerMe.transform;
        pose.transform.localScale = new Vector3(70f, 70f, 70f);
        pose.transform.localPosition = new Vector2((-180) + counter * 50, -190f);
        counter++;   
    }
    #endregion

    #region DecideWinner

    void DecideWinner()
    {
    }

    #endregion

    #region Shut DOWN the colliders

    /// <summary>
    /// Turns off the board slots and the local hand while another seat plays; online, once either
    /// opponent has dropped, the slots go through ColliderDC instead of ColliderOff.
    /// </summary>
    public void shutMyPoses()
    {
        if (!PhotonNetwork.offlineMode)
        {
            if(!opponentdc1 && !opponentdc2)
                domimoPlaces.place.ColliderOff();
            else
                domimoPlaces.place.ColliderDC();
        }
        else
            domimoPlaces.place.ColliderOff();
        for (int x = 0; x < playerA.Count; x++)
        {
            playerA[x].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerA[x]);
        }
    }

    /// <summary>
    /// The same for opponent 1's hand, playerB; shutOpponentPoses2 below does it for playerC.
    /// </summary>
    public void shutOpponentPoses1()
    {
        if (!PhotonNetwork.offlineMode)
        {
            if (!opponentdc1 && !opponentdc2)
                domimoPlaces.place.ColliderOff();
            else
                domimoPlaces.place.ColliderDC();
        }
        else
            domimoPlaces.place.ColliderOff();
        for (int x = 0; x < playerB.Count; x++)
        {
            playerB[x].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerB[x]);
        }
    }

    public void shutOpponentPoses2()
    {
        if (!PhotonNetwork.offlineMode)
        {
            if (!opponentdc1 && !opponentdc2)
                domimoPlaces.place.ColliderOff();
            else
                domimoPlaces.place.ColliderDC();
        }
        else
            domimoPlaces.place.ColliderOff();
        for (int x = 0; x < playerC.Count; x++)
        {
            playerC[x].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerC[x]);
        }
    }

    #endregion

    /// <summary>
    /// Online only: picks the next seat, sends it to everyone and makes every client start that
    /// turn. The next seat is counted from this client's seat when its own timer ran last and from
    /// the dropped seat when the master acts for a computer seat. Example: East with turn 0 sets
    /// _turnValue to 2, South.
    /// </summary>
    public void PassTheTurn()
    {
        if (!PhotonNetwork.offlineMode)
        {
            if (passBtn.activeSelf)
            {
                passBtn.GetComponent<UISpriteAnimation>().enabled = false;
                passBtn.GetComponent<BoxCollider>().enabled = false;
                passBtn.SetActive(false);
            }

            // The open ends go out first, so they are current when the next seat scans its hand.
            Photonview.RPC("UpdateUpAndDown", PhotonTargets.AllBuffered, _lastUp, _lastDown);
            Testinglabel.text = "Postion and turn Value " + _turnValue + _myPlace;
            testingLabel3.text = "Dummy Value: " + dummy;
            Testinglabel.text = turn.ToString();

            //This is the Master Client
            if (turn == 0)
            {
                // turn 0 means the local timer ran last, so the count starts from this client's
                // own seat.
                testingLabel3.text = "master ";

                if (_myPlace == Position.North)
                {
                    _turnValue = (int)Position.East;
                }
                else if (_myPlace == Position.East)
                {
                    _turnValue = (int)Position.South;
                }
                else if (_myPlace == Position.South)
                {
                    _turnValue = (int)Position.North;
                }
                else 
                {
                    Debug.Log("error");
                }
            }
            //This is the opponent DC
            else
            {
                // A computer-played seat's timer ran last, so the count starts from the dropped
                // seat.
                testingLabel3.text = "DC ";

                if (placeDC == Position.North)
                {
                    _turnValue = (int)Position.East;
                }
                else if (placeDC == Position.East)
                {
                    _turnValue = (int)Position.South;
                }
                else if (placeDC == Position.South)
                {
                    _turnValue = (int)Position.North;
                }
                else
                {
                    Debug.Log("error");
                }
            }
            testingLabel3.text = "t v: " + _turnValue;
            Indicate.Clear();

            // UpdateTurns goes before PassingTurn, because PassingTurn dispatches on _turnValue
            // and each client needs the new value first.
            Photonview.RPC("UpdateTurns", PhotonTargets.AllBuffered, _turnValue);
            Photonview.RPC("PassingTurn", PhotonTargets.AllBuffered);
        }
    }
    #region RPC

    [RPC]
    private void sendTurnDC()
    {
    }

    /// <summary>
    /// Stores a tile count by sender: the local count when the ID is this client's, otherwise that
    /// of the opponent the ID belongs to. IDs matching none of them are ignored.
    /// </summary>
    [RPC]
    private void opponentNumber(int no, int id)
    {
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
    }

    /// <summary>
    /// Receives the shared pass count from the seat that just scanned its hand.
    /// </summary>
    [RPC]
    private void SetMyPassing(int pass)
    {
        print("Hello" + passingNumber);
        passingNumber = pass;
        // The round ends as blocked when the synchronized pass count reaches 3, all three players
        // unable to play. The winner is the player holding the fewest tiles.
        if (passingNumber == 3)
        {
            Debug.Log("Round Complete");
            // myWin, opponentWin1 and opponentWin2 hold tile counts, and the fewest tiles wins.
            // Each starts at 7 and is updated through the opponentNumber RPC. These values are
            // relative to this client's seat, while meWon, oppoWon1 and oppoWon2 are set from each
            // client's point of view using its seat. opponentWin1 and 2 follow the seats after this
            // one: for East they are South and North, for South North and East.
            if ((myWin < opponentWin1) && (myWin < opponentWin2))
            {
                // Example on the East client: 2 local tiles, 4 for opponent 1 (South) and 3 for
                // opponent 2 (North); this first branch scores a win for the local player and, as
                // East, sets oppoWon1.
                Debug.Log("I win");
                player1Counter++;
                roundCounter1++;
                Debug.Log("I win" + player1Counter);
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                if (_myPlace == Position.North)
                {
                    meWon = true;
                    oppoWon1 = false;
                    oppoWon2 = false;
                }
                else if (_myPlace == Position.East)
                {
                    oppoWon1 = true;
                    oppoWon2 = false;
                    meWon = false;
                }
                else if (_myPlace == Position.South)
                {
                    oppoWon1 = false;
                    oppoWon2 = true;
                    meWon = false;
                }
            }
            else if ((myWin > opponentWin1) && (myWin < opponentWin2))
            {
                // Opponent 1 holds the fewest. For North that is East, for East it is South and
                // for South it is North, which the flags record by seat.
                Debug.Log("Player 2 win");
                player2Counter++;
                roundCounter2++;
                Debug.Log("Player 2 win" + player2Counter);
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                if (_myPlace == Position.North)
                {
                    meWon = false;
                    oppoWon1 = true;
                    oppoWon2 = false;
                }
                else if (_myPlace == Position.East)
                {
                    oppoWon1 = false;
                    oppoWon2 = true;
                    meWon = false;
                }
                else if (_myPlace == Position.South)
                {
                    oppoWon1 = false;
                    oppoWon2 = false;
                    meWon = true;
                }
            }
            else if ((myWin < opponentWin1) && (myWin > opponentWin2))
            {
                // Opponent 2 holds the fewest: North's opponent 2 is South, East's is North and
                // South's is East.
                Debug.Log("Player 3 win");
                player3Counter++;
                roundCounter3++;
                Debug.Log("Player 3 win" + player2Counter);
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                if (_myPlace == Position.North)
                {
                    meWon = false;
                    oppoWon1 = false;
                    oppoWon2 = true;
                }
                else if (_myPlace == Position.East)
                {
                    oppoWon1 = false;
                    oppoWon2 = false;
                    meWon = true;
                }
                else if (_myPlace == Position.South)
                {
                    oppoWon1 = true;
                    oppoWon2 = false;
                    meWon = false;
                }
            }
            else if ((myWin < opponentWin1) && (myWin == opponentWin2))
            {
                // A shared lowest count: both tied players get a win and no seat flag is set, so
                // nobody gets the free lead next round.
                player1Counter++;
                player3Counter++;

                roundCounter1++;
                roundCounter3++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
            }
            else if ((myWin == opponentWin1) && (myWin < opponentWin2))
            {
                player1Counter++;
                player2Counter++;

                roundCounter1++;
                roundCounter2++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
            }
            else if ((opponentWin1 < myWin) && (opponentWin1 < opponentWin2))
            {
                // Opponent 1 holds fewer tiles than both others, checked from its own count.
                player2Counter++;
                roundCounter2++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                if (_myPlace == Position.North)
                {
                    meWon = false;
                    oppoWon1 = true;
                    oppoWon2 = false;
                }
                else if (_myPlace == Position.East)
                {
                    oppoWon1 = false;
                    oppoWon2 = true;
                    meWon = false;
                }
                else if (_myPlace == Position.South)
                {
                    oppoWon1 = false;
                    oppoWon2 = false;
                    meWon = true;
                }
            }
            else if ((opponentWin1 > myWin) && (opponentWin1 < opponentWin2))
            {
                player1Counter++;
                roundCounter1++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                if (_myPlace == Position.North)
                {
                    meWon = true;
                    oppoWon1 = false;
                    oppoWon2 = false;
                }
                else if (_myPlace == Position.East)
                {
                    oppoWon1 = true;
                    oppoWon2 = false;
                    meWon = false;
                }
                else if (_myPlace == Position.South)
                {
                    oppoWon1 = false;
                    oppoWon2 = true;
                    meWon = false;
                }
            }
            else if ((opponentWin1 < myWin) && (opponentWin1 > opponentWin2))
            {
                player3Counter++;
                roundCounter3++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                if (_myPlace == Position.North)
                {
                    meWon = false;
                    oppoWon1 = false;
                    oppoWon2 = true;
                }
                else if (_myPlace == Position.East)
                {
                    oppoWon1 = false;
                    oppoWon2 = false;
                    meWon = true;
                }
                else if (_myPlace == Position.South)
                {
                    oppoWon1 = true;
                    oppoWon2 = false;
                    meWon = false;
                }
            }
            else if ((opponentWin1 < myWin) && (opponentWin1 == opponentWin2))
            {
                player2Counter++;
                player3Counter++;

                roundCounter2++;
                roundCounter3++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
            }
            else if ((opponentWin1 == myWin) && (opponentWin1 < opponentWin2))
            {
                player1Counter++;
                player2Counter++;

                roundCounter1++;
                roundCounter2++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
            }
            else if ((opponentWin2 < myWin) && (opponentWin2 < opponentWin1))
            {
                player3Counter++;
                roundCounter3++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                if (_myPlace == Position.North)
                {
                    meWon = false;
                    oppoWon1 = false;
                    oppoWon2 = true;
                }
                else if (_myPlace == Position.East)
                {
                    oppoWon1 = false;
                    oppoWon2 = false;
                    meWon = true;
                }
                else if (_myPlace == Position.South)
                {
                    oppoWon1 = true;
                    oppoWon2 = false;
                    meWon = false;
                }
            }
            else if ((opponentWin2 > myWin) && (opponentWin2 < opponentWin1))
            {
                player1Counter++;
                roundCounter1++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                if (_myPlace == Position.North)
                {
                    meWon = false;
                    oppoWon1 = true;
                    oppoWon2 = false;
                }
                else if (_myPlace == Position.East)
                {
                    oppoWon1 = false;
                    oppoWon2 = false;
                    meWon = true;
                }
                else if (_myPlace == Position.South)
                {
                    oppoWon1 = false;
                    oppoWon2 = true;
                    meWon = false;
                }
            }
            else if ((opponentWin2 < myWin) && (opponentWin2 > opponentWin1))
            {
                player2Counter++;
                roundCounter2++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                if (_myPlace == Position.North)
                {
                    meWon = true;
                    oppoWon1 = false;
                    oppoWon2 = false;
                }
                else if (_myPlace == Position.East)
                {
                    oppoWon1 = true;
                    oppoWon2 = false;
                    meWon = false;
                }
                else if (_myPlace == Position.South)
                {
                    oppoWon1 = false;
                    oppoWon2 = true;
                    meWon = false;
                }
            }
            else if ((opponentWin2 < myWin) && (opponentWin2 == opponentWin1))
            {
                player2Counter++;
                player3Counter++;

                roundCounter2++;
                roundCounter3++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
            }
            else if ((opponentWin2 == myWin) && (opponentWin2 < opponentWin1))
            {
                player1Counter++;
                player3Counter++;

                roundCounter1++;
                roundCounter3++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
            }
            else if ((opponentWin1 == myWin) && (opponentWin1 == opponentWin2))
            {
                // All three counts equal: no one scores, the round counters stay 0 and EndGameUI
                // shows the draw panel.
                print("Game Draw");
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
            }
            else
            {
                // Any combination the branches above don't catch is only logged and scores
                // nothing.
                print("Condition Not Defined: ");
                print("Player 1 remaining: " + player1Counter);
                print("Player 2 remaining: " + player2Counter);
                print("player 3 remaining: " + player3Counter);
            }

            // ClearTheGame resets the round state and schedules the next round, unless someone has
            // reached six wins. Every client runs this RPC, so each one clears its own table once.
            ClearTheGame();
        }
    }

    /// <summary>
    /// Ends a round on every client: shows the round result, resets counts and lists, destroys all
    /// tiles and resets the board slots, then schedules NewRound unless someone has six wins.
    /// </summary>
    [RPC]
    private void ClearTheGame()
    {
        // EndGameUI runs first, while the round counters still hold this round's result.
        EndGameUI();
        showendUI = false;
        oppoCount = 0;
        oppoCount1 = 0;
        oppoCount2 = 0;
        passBtn.SetActive(false);
        // Tile counts go back to a full hand.
        myWin = 7;
        opponentWin1 = 7;
        opponentWin2 = 7;
        // Destroying the deck object removes only the tiles still in it; dealt and played tiles
        // sit under other holders and are destroyed in the loops below.
        Destroy(allPoses);
        playerA.Clear();
        playerB.Clear();
        playerC.Clear();
        Indicate.Clear();
        arrayList.Clear();
        oppoPosesSprite1.Clear();
        oppoPosesSprite2.Clear();
        counter = 0;
        _leftSide = 0;
        _rightSide = 0;
        usedPoses.Clear();
        distributeNext = false;
        foreach (Transform child in PlayerMe.transform)
        {
            Destroy(child.gameObject);
        }
        foreach (Transform child in opponentPoses1.transform)
        {
            Destroy(child.gameObject);
        }
        foreach (Transform child in opponentPoses2.transform)
        {
            Destroy(child.gameObject);
        }
        foreach (Transform child in UsedPosed.transform)
        {
            Destroy(child.gameObject);
        }
        // Slots are reset to "empty", clickable and hidden for the next round.
        foreach (Transform child in _places.transform)
        {
            child.tag = "empty";
            child.GetComponent<BoxCollider>().enabled = true;
            child.gameObject.SetActive(false);
        }

        passBtn.GetComponent<UISpriteAnimation>().enabled = false;
        passBtn.GetComponent<BoxCollider>().enabled = false;
        // CancelInvoke with no argument stops every pending Invoke on this script, the running
        // timers included.
        CancelInvoke();
        //Invoke the new round to start
        // The master deals a second later, once the others have built their new decks.
        if (player1Counter < 6 && player2Counter < 6 && player3Counter < 6)
            Invoke("NewRound", PhotonNetwork.isMasterClient ? 3f : 2f);
    }

    /// <summary>
    /// Counts a tile on the left arm on every client; UpdateRightSide does the same for the right
    /// arm.
    /// </summary>
    [RPC]
    private void UpdateLeftSide()
    {
        _leftSide++;
    }

    [RPC]
    private void UpdateRightSide()
    {
        _rightSide++;
    }

    /// <summary>
    /// Sets the starting seat on every client; any value other than 0, 1 or 2 is logged and leaves
    /// _turnValue unchanged.
    /// </summary>
    [RPC]
    private void StartGameTurn(int _startHere)
    {
        if (_startHere == 0)
        {
            _turnValue = 0;
        }
        else if (_startHere == 1)
        {
            _turnValue = 1;
        }
        else if (_startHere == 2)
        {
            _turnValue = 2;
        }
        else
        {
            Debug.Log("error");
        }
    }

    /// <summary>
    /// Sets the seat whose turn it is on every client and shows it on a debug label.
    /// </summary>
    [RPC]
    private void UpdateTurns(int turn)
    {
        _turnValue = turn;
        testingLabel2.text = "Turn Update: " + turn;
    }

    /// <summary>
    /// Copies the sender's open ends to every client.
    /// </summary>
    [RPC]
    private void UpdateUpAndDown(int upVal, int downVal)
    {
        _lastUp = upVal;
        _lastDown = downVal;
    }

    /// <summary>
    /// Moves a tile from the local hand to the board: collider off, under UsedPosed, rotated, then
    /// tweened to the slot's local position and scale in 0.5 seconds.
    /// </summary>
    private void DrawFromPlayerA(string poseNumber, Quaternion _rotation, Transform tile)
    {
        Testinglabel.text = "MY turn";
        try
        {
            // FindChild gives null when the tile isn't in the hand; the GetComponent call on it
            // then throws and the catch looks for the tile in the deck object instead.
            Transform holdPose = PlayerMe.transform.FindChild(poseNumber);
            holdPose.GetComponent<BoxCollider>().enabled = false;

            holdPose.parent = UsedPosed.transform;

            holdPose.localRotation = _rotation;
            iTween.MoveTo(holdPose.gameObject, iTween.Hash("x", tile.localPosition.x, "y", tile.localPosition.y, "time", .5f, "islocal", true));
            iTween.ScaleTo(holdPose.gameObject, iTween.Hash("x", tile.localScale.x, "y", tile.localScale.y, "time", .5f, "islocal", true));
        }
        catch (Exception)
        {
            Testinglabel.text = "MY Exception Caught " + poseNumber;
            Transform holdPose = allPoses.transform.FindChild(poseNumber);
            holdPose.GetComponent<BoxCollider>().enabled = false;
            holdPose.parent = UsedPosed.transform;
            holdPose.localRotation = _rotation;
            iTween.MoveTo(holdPose.gameObject, iTween.Hash("x", tile.localPosition.x, "y", tile.localPosition.y, "time", .5f, "islocal", true));
            iTween.ScaleTo(holdPose.gameObject, iTween.Hash("x", tile.localScale.x, "y", tile.localScale.y, "time", .5f, "islocal", true));
        }
    }

    /// <summary>
    /// Moves opponent 1's tile to the board and turns it face up. The tile's position among the
    /// hand's children is its index in oppoPosesSprite1; example: children named 12, 5 and 20 with
    /// 5 played: the counter reads 1 at the match, sprite 1 is restored and removed, and the list
    /// stays in step with the two tiles left.
    /// </summary>
    void DrawFromPlayerB(string poseNumber, Quaternion _rotation, Transform tile)
    {
        try
        {
            int spriteIndex = 0;
            Testinglabel.text = "Opponent B turn";
            Transform holdPose = opponentPoses1.transform.FindChild(poseNumber);

            foreach (Transform child in opponentPoses1.transform)
            {
                if (child.name == holdPose.name)
                {
                    spriteIndex = _poseCounterForOpponent1;
                    holdPose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite1[spriteIndex];
                    oppoPosesSprite1.RemoveAt(spriteIndex);
                }
                _poseCounterForOpponent1++;
            }

            holdPose.GetComponent<BoxCollider>().enabled = false;

            holdPose.parent = UsedPosed.transform;
            holdPose.localRotation = _rotation;
            iTween.MoveTo(holdPose.gameObject, iTween.Hash("x", tile.localPosition.x, "y", tile.localPosition.y, "time", .5f, "islocal", true));
            iTween.ScaleTo(holdPose.gameObject, iTween.Hash("x", tile.localScale.x, "y", tile.localScale.y, "time", .5f, "islocal", true));
        }
        catch (Exception)
        {
            // The catch path takes the tile from the deck object and leaves its sprite as it is.
            Testinglabel.text = "PlayerB Exception Caught " + poseNumber;
            Transform holdPose = allPoses.transform.FindChild(poseNumber);
            holdPose.GetComponent<BoxCollider>().enabled = false;
            holdPose.parent = UsedPosed.transform;
            holdPose.localRotation = _rotation;
            iTween.MoveTo(holdPose.gameObject, iTween.Hash("x", tile.localPosition.x, "y", tile.localPosition.y, "time", .5f, "islocal", true));
            iTween.ScaleTo(holdPose.gameObject, iTween.Hash("x", tile.localScale.x, "y", tile.localScale.y, "time", .5f, "islocal", true));
        }
    }

    /// <summary>
    /// Same as DrawFromPlayerB for opponent 2's hand and oppoPosesSprite2.
    /// </summary>
    void DrawFromPlayerC(string poseNumber, Quaternion _rotation, Transform tile)
    {
        try
        {
            int spriteIndex = 0;
            Testinglabel.text = "Opponent C turn";
            Transform holdPose = opponentPoses2.transform.FindChild(poseNumber);

            foreach (Transform child in opponentPoses2.transform)
            {
                if (child.name == holdPose.name)
                {
                    spriteIndex = _poseCounterForOpponent2;

                    UnityEngine.Debug.Log("This is the value" + spriteIndex);
                    holdPose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite2[spriteIndex];
                    oppoPosesSprite2.RemoveAt(spriteIndex);
                }
                _poseCounterForOpponent2++;
            }

            holdPose.GetComponent<BoxCollider>().enabled = false;
            holdPose.parent = UsedPosed.transform;
            holdPose.localRotation = _rotation;
            iTween.MoveTo(holdPose.gameObject, iTween.Hash("x", tile.localPosition.x, "y", tile.localPosition.y, "time", .5f, "islocal", true));
            iTween.ScaleTo(holdPose.gameObject, iTween.Hash("x", tile.localScale.x, "y", tile.localScale.y, "time", .5f, "islocal", true));
        }
        catch (Exception)
        {
            Testinglabel.text = "PlayerC Exception Caught " + poseNumber;
            Transform holdPose = allPoses.transform.FindChild(poseNumber);
            holdPose.GetComponent<BoxCollider>().enabled = false;
            holdPose.parent = UsedPosed.transform;
            holdPose.localRotation = _rotation;
            iTween.MoveTo(holdPose.gameObject, iTween.Hash("x", tile.localPosition.x, "y", tile.localPosition.y, "time", .5f, "islocal", true));
            iTween.ScaleTo(holdPose.gameObject, iTween.Hash("x", tile.localScale.x, "y", tile.localScale.y, "time", .5f, "islocal", true));
        }
    }

    /// <summary>
    /// Runs on every client for a laid tile: marks the slot filled and moves the tile out of the
    /// hand that belongs to the turn's seat. The hand is chosen by seat offset: (turn − own seat)
    /// mod 3 gives 0 for the local hand, 1 for opponent 1 and 2 for opponent 2.
    /// </summary>
    [RPC]
    private void FilledPosition(string tileNumber, string poseNumber, Quaternion _rotation)
    {

        // The sprite-scan counters start from 0 for the DrawFromPlayerB and DrawFromPlayerC scans.
        _poseCounterForOpponent1 = 0;
        _poseCounterForOpponent2 = 0;
        // The slot name is the go.name that PlaceHereClicked sent.
        Transform holdTile = _places.transform.FindChild(tileNumber);
        holdTile.gameObject.tag = "filled";
        holdTile.GetComponent<BoxCollider>().enabled = false;
        // Example: as South with turn 0 (North), the offset is (0 − 2) mod 3 = 1, so the tile
        // comes from opponent 1's hand.
        if (_myPlace == Position.North)
        {
            if (_turnValue == 0)
            {
                DrawFromPlayerA(poseNumber, _rotation, holdTile);
            }
            else if (_turnValue == 1)
            {
                DrawFromPlayerB(poseNumber, _rotation, holdTile);
            }
            else if (_turnValue == 2)
            {
                DrawFromPlayerC(poseNumber, _rotation, holdTile);
            }
        }
        else if (_myPlace == Position.East)
        {
            if (_turnValue == 1)
            {
                DrawFromPlayerA(poseNumber, _rotation, holdTile);
            }
            else if (_turnValue == 2)
            {
                DrawFromPlayerB(poseNumber, _rotation, holdTile);
            }
            else if (_turnValue == 0)
            {
                DrawFromPlayerC(poseNumber, _rotation, holdTile);
            }
        }
        else if (_myPlace == Position.South)
        {
            if (_turnValue == 2)
            {
                DrawFromPlayerA(poseNumber, _rotation, holdTile);
            }
            else if (_turnValue == 0)
            {
                DrawFromPlayerB(poseNumber, _rotation, holdTile);
            }
            else if (_turnValue == 1)
            {
                DrawFromPlayerC(poseNumber, _rotation, holdTile);
            }
        }
    }

    /// <summary>
    /// Local turn start: stops the opponent timers, lights this seat, rebuilds playerA and shows
    /// its playable tiles, then shuts the other two hands and clears the computer-seat guards for
    /// the next turns.
    /// </summary>
    public void myTurnValue()
    {
        CancelInvoke("OpponentTurn2");
        CancelInvoke("OpponentTurn1");

        MeOnline.spriteName = "Green light_on";

        // Rebuilt from PlayerMe's children, so tiles played earlier drop out of the list.
        playerA.Clear();
        for (int i = 0; i < PlayerMe.transform.childCount; i++)
        {
            playerA.Add(PlayerMe.transform.GetChild(i).gameObject);
        }
        GetMyNextPose();
        shutOpponentPoses1();
        shutOpponentPoses2();

        selected1 = false;
        selected2 = false;

        turn1 = false;
        moveoppoposesDC1 = false;
        filloppoposesDC1 = false;

        turn2 = false;
        moveoppoposesDC2 = false;
        filloppoposesDC2 = false;
    }

    /// <summary>
    /// Opponent 1's turn on this client: its light on, the other timers stopped, its timer started
    /// and the other hands shut.
    /// </summary>
    public void opponentTurnValue1()
    {
        OppoOnline1.spriteName = "Green light_on";

        CancelInvoke("MyTurnOn");
        CancelInvoke("OpponentTurn2");
        OpponentTurn1();
        shutMyPoses();
        shutOpponentPoses2();
    }

    /// <summary>
    /// Opponent 2's turn: the same steps with OpponentTurn2 and opponent 1's hand shut.
    /// </summary>
    public void opponentTurnValue2()
    {
        OppoOnline2.spriteName = "Green light_on";
        CancelInvoke("MyTurnOn");
        CancelInvoke("OpponentTurn1");
        OpponentTurn2();
        shutMyPoses();
        shutOpponentPoses1();
    }

    /// <summary>
    /// Runs on every client after a turn change: resets the three timers and lights, stops every
    /// pending timer and starts the seat in _turnValue, seen from this client's seat with the same
    /// offset rule as FilledPosition.
    /// </summary>
    [RPC]
    private void PassingTurn()
    {
        myTimer.value = 0;
        opponentTimer1.value = 0;
        opponentTimer2.value = 0;
        MeOnline.spriteName = "Green light_off";
        OppoOnline1.spriteName = "Green light_off";
        OppoOnline2.spriteName = "Green light_off";
        Indicate.Clear();

        CancelInvoke("MyTurnOn");
        CancelInvoke("OpponentTurn1");
        CancelInvoke("OpponentTurn2");
        if (_myPlace == Position.North)
        {
            if (_turnValue == 0)
            {
                myTurnValue();
            }
            else if (_turnValue == 1)
            {
                opponentTurnValue1();
            }
            else if (_turnValue == 2)
            {
                opponentTurnValue2();
            }
        }
        else if (_myPlace == Position.East)
        {
            if (_turnValue == 1)
            {
                myTurnValue();
            }
            else if (_turnValue == 2)
            {
                opponentTurnValue1();
            }
            else if (_turnValue == 0)
            {
                opponentTurnValue2();
            }
        }
        else if (_myPlace == Position.South)
        {
            if (_turnValue == 2)
            {
                myTurnValue();
            }
            else if (_turnValue == 0)
            {
                opponentTurnValue1();
            }
            else if (_turnValue == 1)
            {
                opponentTurnValue2();
            }
        }
    }

    /// <summary>
    /// First turn of a round dealt by DistributeTwo: on the starting client only the double at
    /// index placement becomes clickable, while the other clients start the timer of the matching
    /// opponent.
    /// </summary>
    [RPC]
    private void PlayerTurns(int placement)
    {
        Testinglabel.text = "Whose Turn now " + _turnValue + "My Placement" + _myPlace;
        if (_turnValue == (int)_myPlace)
        {
            MeOnline.spriteName = "Green light_on";
            UnityEngine.MonoBehaviour.print("My Trun");
            Testinglabel.text = "My turn" + placement;
            MyTurnOn();
            // The index is checked against this client's hand; an index outside it starts the turn
            // without enabling a tile.
            if (placement >= 0 && placement < playerA.Count)
            {
                playerA[placement].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(playerA[placement]).onClick = PoseGotClicked;

                // The double is added only when nothing else is in Indicate.
                if (Indicate.Count == 0)
                    Indicate.Add(playerA[placement]);
            }

            IndicateThePoses();
            shutOpponentPoses1();
            shutOpponentPoses2();
            selected1 = false;
            selected2 = false;
        }
        else
        {
            // Maps the turn to an opponent: value is this seat with South counted as -1, so
            // value+1 is the next seat and value+2 the one after. Example: South gives -1, so turn
            // 0 is opponent 1 and turn 1 opponent 2; East gives 1, so turn 2 is opponent 1, and
            // turn 0, caught by value+2 == 3, is opponent 2.
            int value = (int)_myPlace;
            if (value == 2)
                value = -1;

            if (_turnValue == value + 1)
            {
                OpponentTurn1();
                OppoOnline1.spriteName = "Green light_on";
                UnityEngine.Debug.Log("Opponent1 Turn");
                shutMyPoses();
            }
            else if((_turnValue == value + 2) || ((value + 2 == 3) && (_turnValue == 0)))
            {
                OpponentTurn2();
                OppoOnline2.spriteName = "Green light_on";
                UnityEngine.Debug.Log("Opponent2 Turn");
                shutMyPoses();
            }
        }
    }

    /// <summary>
    /// True when name parses as an int inside the local deck's index range.
    /// </summary>
    private bool IsPoseIndex(string name)
    {
        int index;
        return int.TryParse(name, out index) && index >= 0 && index < arrayList.Count;
    }

    /// <summary>
    /// Rebuilds one deal position on a non-master client from the master's three tile names, each
    /// an index into this client's own deck. The seat comes from how many players have lower IDs,
    /// and the names go to the local hand and the two opponent hands in seat order.
    /// </summary>
    [RPC]
    private void OpponentPosesRecieved(string name1, string name2, string name3)
    {
        // A triple with any name outside the deck is dropped whole.
        if (!IsPoseIndex(name1) || !IsPoseIndex(name2) || !IsPoseIndex(name3))
            return;

        // Seats come from the order of Photon player IDs, which need not be consecutive: the master
        // holds the lowest, the next ID sits East and the highest South. For example, with IDs 1, 3
        // and 4, player 3 sits East and player 4 sits South, as the master's opponents list them.
        if (PhotonNetwork.otherPlayers.Count(p => p.ID < PhotonNetwork.player.ID) == 1)
        {
            // One lower ID: this client is East. Its hand is the master's B (name2), opponent 1 is
            // South (name3) and opponent 2 is North (name1).
            _myPlace = Position.East;

            int id1 = int.Parse(name2);
            arrayList[id1].transform.parent = PlayerMe.transform;
            playerA.Add(arrayList[id1].gameObject);
            UnityEngine.Debug.Log(arrayList[id1]);
            arrayList[id1].transform.localScale = new Vector3(70f, 70f, 70f);
            // Layout: own tiles at x = -180 + 65 per earlier triple, opponent 1 at y = -100 + 40,
            // opponent 2 at x = -150 + 50; the fourth triple lands at 15, 20 and 0.
            arrayList[id1].transform.localPosition = new Vector2((-180) + oppoCount * 65, -190f);

            int id2 = int.Parse(name3);
            arrayList[id2].transform.parent = opponentPoses1.transform;
            GameObject pose1 = arrayList[id2].gameObject;
            playerB.Add(arrayList[id2].gameObject);
            pose1.transform.localScale = new Vector3(50f, 50f, 50f);
            pose1.transform.localRotation = Quaternion.Euler(0, 0, 90);
            pose1.transform.localPosition = new Vector2(360f, (-100 + oppoCount * 40));
            oppoPosesSprite1.Add(pose1.GetComponent<SpriteRenderer>().sprite);
            if (Application.loadedLevelName == "Facebook3Random" && PlayerPrefs.GetInt("DominosColor") == 1)
            {
                pose1.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else
            {
                pose1.GetComponent<SpriteRenderer>().sprite = blackPose;
            }

            int id3 = int.Parse(name1);
            arrayList[id3].transform.parent = opponentPoses2.transform;
            GameObject pose2 = arrayList[id3].gameObject;
            playerC.Add(arrayList[id3].gameObject);
            pose2.transform.localScale = new Vector3(50f, 50f, 50f);
            pose2.transform.localPosition = new Vector2((-150) + oppoCount * 50, 220f);
            oppoPosesSprite2.Add(pose2.GetComponent<SpriteRenderer>().sprite);
            if (Application.loadedLevelName == "Facebook3Random" && PlayerPrefs.GetInt("DominosColor") == 1)
            {
                pose2.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else
            {
                pose2.GetComponent<SpriteRenderer>().sprite = blackPose;
            }

            // Tells every client a deal position has arrived; Update uses the flag at round start.
            Photonview.RPC("distributeBool", PhotonTargets.AllBuffered);
        }

        if (PhotonNetwork.otherPlayers.Count(p => p.ID < PhotonNetwork.player.ID) == 2)
        {
            // Two lower IDs: this client is South. Its hand is the master's C (name3), opponent 1
            // is North (name1) and opponent 2 is East (name2).
            _myPlace = Position.South;

            int id1 = int.Parse(name3);

            arrayList[id1].transform.parent = PlayerMe.transform;
            playerA.Add(arrayList[id1].gameObject);
            UnityEngine.Debug.Log(arrayList[id1]);
            arrayList[id1].transform.localScale = new Vector3(70f, 70f, 70f);
            arrayList[id1].transform.localPosition = new Vector2((-180) + oppoCount * 65, -190f);

            int id2 = int.Parse(name1);
            arrayList[id2].transform.parent = opponentPoses1.transform;
            GameObject pose1 = arrayList[id2].gameObject;
            playerB.Add(arrayList[id2].gameObject);
            UnityEngine.Debug.Log(arrayList[id2]);
            pose1.transform.localScale = new Vector3(50f, 50f, 50f);
            pose1.transform.localRotation = Quaternion.Euler(0, 0, 90);
            pose1.transform.localPosition = new Vector2(360f, (-100 + oppoCount * 40));
            oppoPosesSprite1.Add(pose1.GetComponent<SpriteRenderer>().sprite);
            if (Application.loadedLevelName == "Facebook3Random" && PlayerPrefs.GetInt("DominosColor") == 1)
            {
                pose1.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else
            {
                pose1.GetComponent<SpriteRenderer>().sprite = blackPose;
            }

            int id3 = int.Parse(name2);
            arrayList[id3].transform.parent = opponentPoses2.transform;
            GameObject pose2 = arrayList[id3].gameObject;
            playerC.Add(arrayList[id3].gameObject);
            UnityEngine.Debug.Log(arrayList[id3]);
            pose2.transform.localScale = new Vector3(50f, 50f, 50f);
            pose2.transform.localPosition = new Vector2((-150) + oppoCount * 50, 220f);
            oppoPosesSprite2.Add(pose2.GetComponent<SpriteRenderer>().sprite);
            if (Application.loadedLevelName == "Facebook3Random" && PlayerPrefs.GetInt("DominosColor") == 1)
            {
                pose2.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else
            {
                pose2.GetComponent<SpriteRenderer>().sprite = blackPose;
            }

            Photonview.RPC("distributeBool", PhotonTargets.AllBuffered);
        }
        // Counts triples for the layout; the RPC goes to the other clients, so this counter
        // advances only on the non-master clients.
        oppoCount++;
    }

    /// <summary>
    /// Scores a round that ended with an empty hand, with the same comparison as SetMyPassing, run
    /// on every client from its own tile counts. The last count arrives through opponentNumber,
    /// which PlaceHereClicked sends before this RPC; ClearTheGame follows as a separate RPC.
    /// </summary>
    [RPC]
    private void displayScore()
    {
        UnityEngine.Debug.Log("gameComplete");
        if ((myWin < opponentWin1) && (myWin < opponentWin2))
        {
            Debug.Log("I win");
            player1Counter++;
            roundCounter1++;
            Debug.Log("I win" + player1Counter);
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            if (_myPlace == Position.North)
            {
                meWon = true;
                oppoWon1 = false;
                oppoWon2 = false;
            }
            else if (_myPlace == Position.East)
            {
                oppoWon1 = true;
                oppoWon2 = false;
                meWon = false;
            }
            else if (_myPlace == Position.South)
            {
                oppoWon1 = false;
                oppoWon2 = true;
                meWon = false;
            }
        }
        else if ((myWin > opponentWin1) && (myWin < opponentWin2))
        {
            Debug.Log("Player 2 win");
            player2Counter++;
            roundCounter2++;
            Debug.Log("Player 2 win" + player2Counter);
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            if (_myPlace == Position.North)
            {
                meWon = false;
                oppoWon1 = true;
                oppoWon2 = false;
            }
            else if (_myPlace == Position.East)
            {
                oppoWon1 = false;
                oppoWon2 = true;
                meWon = false;
            }
            else if (_myPlace == Position.South)
            {
                oppoWon1 = false;
                oppoWon2 = false;
                meWon = true;
            }
        }
        else if ((myWin < opponentWin1) && (myWin > opponentWin2))
        {
            Debug.Log("Player 3 win");
            player3Counter++;
            roundCounter3++;
            Debug.Log("Player 3 win" + player2Counter);
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            if (_myPlace == Position.North)
            {
                meWon = false;
                oppoWon1 = false;
                oppoWon2 = true;
            }
            else if (_myPlace == Position.East)
            {
                oppoWon1 = false;
                oppoWon2 = false;
                meWon = true;
            }
            else if (_myPlace == Position.South)
            {
                oppoWon1 = true;
                oppoWon2 = false;
                meWon = false;
            }
        }
        else if ((myWin < opponentWin1) && (myWin == opponentWin2))
        {
            player1Counter++;
            player3Counter++;

            roundCounter1++;
            roundCounter3++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
        }
        else if ((myWin == opponentWin1) && (myWin < opponentWin2))
        {
            player1Counter++;
            player2Counter++;

            roundCounter1++;
            roundCounter2++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
        }
        else if ((opponentWin1 < myWin) && (opponentWin1 < opponentWin2))
        {
            player2Counter++;
            roundCounter2++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            if (_myPlace == Position.North)
            {
                meWon = false;
                oppoWon1 = true;
                oppoWon2 = false;
            }
            else if (_myPlace == Position.East)
            {
                oppoWon1 = false;
                oppoWon2 = true;
                meWon = false;
            }
            else if (_myPlace == Position.South)
            {
                oppoWon1 = false;
                oppoWon2 = false;
                meWon = true;
            }
        }
        else if ((opponentWin1 > myWin) && (opponentWin1 < opponentWin2))
        {
            player1Counter++;
            roundCounter1++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            if (_myPlace == Position.North)
            {
                meWon = true;
                oppoWon1 = false;
                oppoWon2 = false;
            }
            else if (_myPlace == Position.East)
            {
                oppoWon1 = true;
                oppoWon2 = false;
                meWon = false;
            }
            else if (_myPlace == Position.South)
            {
                oppoWon1 = false;
                oppoWon2 = true;
                meWon = false;
            }
        }
        else if ((opponentWin1 < myWin) && (opponentWin1 > opponentWin2))
        {
            player3Counter++;
            roundCounter3++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            if (_myPlace == Position.North)
            {
                meWon = false;
                oppoWon1 = false;
                oppoWon2 = true;
            }
            else if (_myPlace == Position.East)
            {
                oppoWon1 = false;
                oppoWon2 = false;
                meWon = true;
            }
            else if (_myPlace == Position.South)
            {
                oppoWon1 = true;
                oppoWon2 = false;
                meWon = false;
            }
        }
        else if ((opponentWin1 < myWin) && (opponentWin1 == opponentWin2))
        {
            player2Counter++;
            player3Counter++;

            roundCounter2++;
            roundCounter3++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
        }
        else if ((opponentWin1 == myWin) && (opponentWin1 < opponentWin2))
        {
            player1Counter++;
            player2Counter++;

            roundCounter1++;
            roundCounter2++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
        }
        else if ((opponentWin2 < myWin) && (opponentWin2 < opponentWin1))
        {
            player3Counter++;
            roundCounter3++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            if (_myPlace == Position.North)
            {
                meWon = false;
                oppoWon1 = false;
                oppoWon2 = true;
            }
            else if (_myPlace == Position.East)
            {
                oppoWon1 = false;
                oppoWon2 = false;
                meWon = true;
            }
            else if (_myPlace == Position.South)
            {
                oppoWon1 = true;
                oppoWon2 = false;
                meWon = false;
            }
        }
        else if ((opponentWin2 > myWin) && (opponentWin2 < opponentWin1))
        {
            player1Counter++;
            roundCounter1++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            if (_myPlace == Position.North)
            {
                meWon = false;
                oppoWon1 = true;
                oppoWon2 = false;
            }
            else if (_myPlace == Position.East)
            {
                oppoWon1 = false;
                oppoWon2 = false;
                meWon = true;
            }
            else if (_myPlace == Position.South)
            {
                oppoWon1 = false;
                oppoWon2 = true;
                meWon = false;
            }
        }
        else if ((opponentWin2 < myWin) && (opponentWin2 > opponentWin1))
        {
            player2Counter++;
            roundCounter2++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
            if (_myPlace == Position.North)
            {
                meWon = true;
                oppoWon1 = false;
                oppoWon2 = false;
            }
            else if (_myPlace == Position.East)
            {
                oppoWon1 = true;
                oppoWon2 = false;
                meWon = false;
            }
            else if (_myPlace == Position.South)
            {
                oppoWon1 = false;
                oppoWon2 = true;
                meWon = false;
            }
        }
        else if ((opponentWin2 < myWin) && (opponentWin2 == opponentWin1))
        {
            player2Counter++;
            player3Counter++;

            roundCounter2++;
            roundCounter3++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
        }
        else if ((opponentWin2 == myWin) && (opponentWin2 < opponentWin1))
        {
            player1Counter++;
            player3Counter++;

            roundCounter1++;
            roundCounter3++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
        }
        else if ((opponentWin1 == myWin) && (opponentWin1 == opponentWin2))
        {
            UnityEngine.MonoBehaviour.print("Game Draw");
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
        }
        else
        {
            UnityEngine.MonoBehaviour.print("Condition Not Defined: ");
            UnityEngine.MonoBehaviour.print("Player 1 remaining: " + player1Counter);
            UnityEngine.MonoBehaviour.print("Player 2 remaining: " + player2Counter);
            UnityEngine.MonoBehaviour.print("player 3 remaining: " + player3Counter);
        }
    }
    #endregion

    #region Missed Turns And Inactive

    /// <summary>
    /// Runs every frame from Update: handles drops, missed turns and the offline fallback, then
    /// refreshes the three score labels.
    /// </summary>
    public void missedTurns()
    {
        // A check for confirming the player has left the lobby
        if(singlePlayer && !PhotonNetwork.offlineMode)
        {
            // During offline play the popup shows if Photon has gone back to online mode.
            dropedpopup.SetActive(true);
        }

        if (showendUI)
        {
            passBtn.SetActive(false);
        }
        //For checking the missed turn 3 times
        if (myMissedTurn == 3 && inactive && !PhotonNetwork.offlineMode)
        {
            // Three timeouts in a row while inactive: this client leaves the game.
            PhotonNetwork.Disconnect();
            missedturnpopup.SetActive(true);
        }

        if (Application.loadedLevelName == "Facebook3Random")
        {
            // In the Facebook3Random scene the game ends for everyone left once fewer than two
            // opponents remain.
            if (PhotonNetwork.otherPlayers.Count() <= 1)
            {
                PhotonNetwork.Disconnect();
                otherPlayerDisconnected.SetActive(true);
            }
        }
        else
        {
            /////OFFLINE ALL
            if (PhotonNetwork.otherPlayers.Count() <= 1)
            {
                // Elsewhere the master keeps playing offline against two computer seats, set up
                // once through callOnce, while a non-master client leaves.
                if (master)
                {
                    if (!callOnce)
                    {
                        PhotonNetwork.Disconnect();
                        // Offline mode goes on before SingleMyTurn; from then on Update calls
                        // SinglePlayer each frame, which runs the turns.
                        PhotonNetwork.offlineMode = true;
                        SingleMyTurn();
                        player2name.text = "Computer 1";
                        player3name.text = "Computer 2";
                        callOnce = true;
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

        // Score labels are refreshed every frame.
        changeRoman(player1Counter, myScore);
        changeRoman(player2Counter, oppoScore1);
        changeRoman(player3Counter, oppoScore2);
    }


    /// <summary>
    /// Writes score as a digit from 0 to 6; any other value leaves the label as it is.
    /// </summary>
    public void changeRoman(int score, UILabel showScore)
    {
        if (score == 0)
            showScore.text = "0";
        else if (score == 1)
            showScore.text = "1";
        else if (score == 2)
            showScore.text = "2";
        else if (score == 3)
            showScore.text = "3";
        else if (score == 4)
            showScore.text = "4";
        else if (score == 5)
            showScore.text = "5";
        else if (score == 6)
            showScore.text = "6";
    }

    #endregion

    /// <summary>
    /// Photon callback for a player leaving. The master leaving ends the game for this client; an
    /// opponent leaving turns that seat into a computer seat.
    /// </summary>
    public void OnPhotonPlayerDisconnected(PhotonPlayer player)
    {
        dcID = player.ID;

        if (dcID == masterID)
        {
            PhotonNetwork.Disconnect();
        }
        else if (player.ID == oppoID1 && dcID != masterID)
        {
            disconnectText.text = player2name.text + " disconnected";
            // East for opponent 1 and South for opponent 2 are the master's view of its two
            // opponents, and the master is the client that chooses the computer seat's moves.
            placeDC = Position.East;
            opponentdc1 = true;
            player2name.text = "Computer";
        }

        else if (player.ID == oppoID2 && dcID != masterID)
        {
            disconnectText.text = player3name.text + " disconnected";
            placeDC = Position.South;
            opponentdc2 = true;
            player3name.text = "Computer";
        }
    }

    /// <summary>
    /// Every frame: drop and score checks, offline turns, the screen kept awake and, at round
    /// start, the opening of the previous winner's hand on a non-master client.
    /// </summary>
    void Update()
    {
        missedTurns();
        if (PhotonNetwork.offlineMode)
        {
            SinglePlayer();
            singlePlayer = true;
        }

        // -1 keeps the screen from sleeping during play.
        Screen.sleepTimeout = -1;


        // Only before the first tile of a new round: if East (turn 1) or South (turn 2) won the
        // last round alone and the deal has arrived, selectAll opens the hand. selectAll checks
        // the turn against this client's seat, so only the winner's client enables tiles.
        if (!PhotonNetwork.isMasterClient && UsedPosed.transform.childCount == 0)
        {
            if (distributeNext == true && newRound == true && _turnValue == 1 && oppoWon1 == true && oppoWon2 == false && meWon == false)
            {
                distributeNext = false;
                newRound = false;
                selectAll();
                oppoWon1 = false;
                oppoWon2 = false;
                meWon = false;
            }
            else if (distributeNext == true && newRound == true && _turnValue == 2 && oppoWon2 == true && oppoWon1 == false && meWon == false)
            {
                distributeNext = false;
                newRound = false;
                selectAll();
                oppoWon2 = false;
                oppoWon1 = false;
                meWon = false;
            }
        }
    }

    #region SINGLEPLAYER
    /// <summary>
    /// Offline turn loop, called every frame: advances the active seat's timer and, for a computer
    /// seat, also runs its move. A full local timer counts a pass and hands over to computer 1,
    /// computer 1 hands over to computer 2 and computer 2 back to the local player.
    /// </summary>
    public void SinglePlayer()
    {
        if (PhotonNetwork.otherPlayers.Count() == 0)
        {
            if (getmytime)
            {
                CancelInvoke("OpponentTurn1");
                CancelInvoke("OpponentTurn2");
                CancelInvoke("MyTurnOn");

                getoppotime1 = false;
                getoppotime2 = false;

                // 0.001 per frame, so a full turn takes 1000 frames.
                myTimer.value += 0.001f;
                if (myTimer.value == 1)
                {
                    //Positions indicated by selected
                    Indicate.Clear();
                    mypassing++;
                    SingleOpponentTurn1();
                    getUsedPoses();
                    resetUsedPoses();
                    UnityEngine.MonoBehaviour.print("Opponent Turn 1");
                    getmytime = false;
                }
                // The pass button follows the playable list on each frame.
                if (Indicate.Count == 0)
                {
                    showSinglePass();
                }
                else
                {
                    hideSinglePass();
                }
            }
            else if (getoppotime1)
            {
                CancelInvoke("OpponentTurn1");
                CancelInvoke("OpponentTurn2");
                CancelInvoke("MyTurnOn");

                getmytime = false;
                getoppotime2 = false;

                computertimer1.value += 0.001f;

                hideSinglePass();
                // Runs computer 1's move in stages as its timer passes 0.2, 0.3 and 0.6.
                SingleOppoPoses1();

                if (computertimer1.value == 1)
                {
                    //Positions indicated by selected
                    Indicate.Clear();
                    opponentpassing1++;
                    SingleOpponentTurn2();
                    getUsedPoses();
                    resetUsedPoses();
                    UnityEngine.MonoBehaviour.print("Opponent Turn 2");
                    getoppotime1 = false;
                }
            }
            else if (getoppotime2)
            {
                CancelInvoke("OpponentTurn1");
                CancelInvoke("OpponentTurn2");
                CancelInvoke("MyTurnOn");
                getmytime = false;
                getoppotime1 = false;
                computertimer2.value += 0.001f;
                hideSinglePass();
                SingleOppoPoses2();
                if (computertimer2.value == 1)
                {
                    //Positions indicated by selected
                    Indicate.Clear();
                    opponentpassing2++;
                    SingleMyTurn();
                    getUsedPoses();
                    resetUsedPoses();
                    UnityEngine.MonoBehaviour.print("My Turn");
                    getoppotime2 = false;

                }
            }
        }

    }

      /// <summary>
      /// Offline local turn: rebuilds all three hand lists, records the computers' tile counts,
      /// resets the computer timers, starts the local timer, shows the playable tiles and checks
      /// whether the round is over.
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

        playerC.Clear();
        for (int i = 0; i < Player3.transform.childCount; i++)
        {
            playerC.Add(Player3.transform.GetChild(i).gameObject);
        }

        // Marks the local turn, so a slot click goes to SingleMovePoses.
        singleTurn = 1;
        // Offline no opponentNumber call counts the computers' tiles, so each hand is counted after its move.
        opponentWin1 = playerB.Count;
        opponentWin2 = playerC.Count;
        domimoPlaces.place.closeSpace();
        computertimer1.value = 0;
        computertimer2.value = 0;
        opponentTimer1.value = 0;
        opponentTimer2.value = 0;

        getmytime = true;

        SingleMyPoses();
        // winConditions runs after SingleMyPoses has updated myWin, so a finished round is scored
        // with current counts.
        winConditions();
        selected1 = false;
        selected2 = false;

        // usedPoses is rebuilt from the board and set back to white.
        usedPoses.Clear();
        if (usedPoses.Count == 0)
        {
            getUsedPoses();
        }

        resetUsedPoses();

        MeOnline.spriteName = "Green light_on";
        OppoOnline1.spriteName = "Green light_off";
        OppoOnline2.spriteName = "Green light_off";
    }
    /// <summary>
    /// Offline start of computer 1's turn: rebuilds the hands, records the local tile count, zeroes
    /// the other timers, shuts the local hand and checks for the end of the round. SinglePlayer
    /// then runs the move.
    /// </summary>
    public void SingleOpponentTurn1()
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

        playerC.Clear();
        for (int i = 0; i < Player3.transform.childCount; i++)
        {
            playerC.Add(Player3.transform.GetChild(i).gameObject);
        }

        singleTurn = 2;
        myWin = playerA.Count;
        myTimer.value = 0;
        computertimer2.value = 0;
        opponentTimer2.value = 0;

        getoppotime1 = true;


        shutMyPoses();
        winConditions();

        //Create a new list and add used pose in it for display
        usedPoses.Clear();
        if(usedPoses.Count == 0)
        {
            getUsedPoses();
        }

       resetUsedPoses();

        MeOnline.spriteName = "Green light_off";
        OppoOnline1.spriteName = "Green light_on";
        OppoOnline2.spriteName = "Green light_off";
    }
    /// <summary>
    /// Offline start of computer 2's turn: the same steps, recording computer 1's count.
    /// </summary>
    public void SingleOpponentTurn2()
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

        playerC.Clear();
        for (int i = 0; i < Player3.transform.childCount; i++)
        {
            playerC.Add(Player3.transform.GetChild(i).gameObject);
        }

        singleTurn = 3;
        opponentWin1 = playerB.Count;
        myTimer.value = 0;
        computertimer1.value = 0;
        opponentTimer1.value = 0;

        getoppotime2 = true;

        shutMyPoses();
        winConditions();

        usedPoses.Clear();
        if (usedPoses.Count == 0)
        {
            getUsedPoses();
        }
        resetUsedPoses();
        MeOnline.spriteName = "Green light_off";
        OppoOnline1.spriteName = "Green light_off";
        OppoOnline2.spriteName = "Green light_on";
    }
    /// <summary>
    /// Offline version of GetMyNextPose: clears the computer guards, records and sends the hand
    /// size, then enables and tints the playable tiles.
    /// </summary>
    public void SingleMyPoses()
    {

        turn1 = false;
        turn2 = false;
        selected1 = false;
        selected2 = false;

        fillopponentDC1 = false;
        fillopponentDC2 = false;

        myWin = playerA.Count;
        // In offline mode Photon runs the RPC locally, so opponentNumber stores myWin on this
        // client.
        Photonview.RPC("opponentNumber", PhotonTargets.AllBuffered, myWin, myID);

        for (int i = 0; i < playerA.Count; i++)
        {
            playerA[i].GetComponent<BoxCollider>().enabled = false;
        }

        for (int i = 0; i < playerA.Count; i++)
        {
            if ((int)(playerA[i].GetComponent<PoseRankScript>().LeftRank) == _lastUp || (int)(playerA[i].GetComponent<PoseRankScript>().LeftRank) == _lastDown ||
                (int)(playerA[i].GetComponent<PoseRankScript>().RightRank) == _lastUp || (int)(playerA[i].GetComponent<PoseRankScript>().RightRank) == _lastDown)
            {
                playerA[i].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(playerA[i]).onClick = PoseGotClicked;
                Indicate.Add(playerA[i]);
            }
        }
        IndicateThePoses();
    }

    /// <summary>
    /// Seat after the dropped one, in the order North, East, South.
    /// </summary>
    private void turnValueDC()
    {
        if (placeDC == Position.North)
        {
            _turnValue = (int)Position.East;
        }
        else if (placeDC == Position.East)
        {
            _turnValue = (int)Position.South;
        }
        else if (placeDC == Position.South)
        {
            _turnValue = (int)Position.North;
        }
        else
        {
            Debug.Log("error");
        }
    }
    //Change the counter to once again use the single one again
    public void SingleOppoPoses1()
    {
        // Plays computer 1's turn in stages as its timer fills; called every frame offline and on
        // every timer tick online for a dropped seat. Below 0.2 the hands are re-read, from 0.3
        // the free slots are shown and from 0.6 the first playable tile is picked and played.
        turn2 = false;

        moveoppoposesDC2 = false;
        filloppoposesDC2 = false;
        fillopponentDC2 = false;
        if (computertimer1.value < 0.2f || opponentTimer1.value < 0.2f)
        {
            //Positions indicated by selected
            Indicate.Clear();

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

            playerC.Clear();
            for (int i = 0; i < Player3.transform.childCount; i++)
            {
                playerC.Add(Player3.transform.GetChild(i).gameObject);
            }

            side = null;
        }
        // && binds tighter than ||, so fillopponentDC1 only gates the online timer's test.
        if (computertimer1.value >= 0.3f || opponentTimer1.value >= 0.3f && !fillopponentDC1)
        {
            domimoPlaces.place.FillSpaceSingle(fillspace);
            fillopponentDC1 = true;
        }
        if (computertimer1.value >= 0.6f || opponentTimer1.value >= 0.6f)
        {
            for (int i = 0; i < playerA.Count; i++)
            {
                playerA[i].GetComponent<BoxCollider>().enabled = false;
                MakeItNormalPose(playerA[i]);
            }
            for (int i = 0; i < playerB.Count; i++)
            {
                if ((int)(playerB[i].GetComponent<PoseRankScript>().LeftRank) == _lastUp || (int)(playerB[i].GetComponent<PoseRankScript>().LeftRank) == _lastDown ||
                    (int)(playerB[i].GetComponent<PoseRankScript>().RightRank) == _lastUp || (int)(playerB[i].GetComponent<PoseRankScript>().RightRank) == _lastDown)
                {
                    // The first playable tile found is the pick; selected1 keeps later matches out
                    // of Indicate.
                    if (!selected1)
                    {
                        Indicate.Add(playerB[i]);
                        selected1 = true;
                    }
                }
            }
            if (selected1 && Indicate.Count != 0)
            {
                // Online only the master picks, once per turn, and sends the choice:
                // getopponentposesDC to all, then the move for this seat as opponent 1 on the
                // master and as opponent 2 on the other clients.
                if (!PhotonNetwork.offlineMode)
                {
                    if (!turn1)
                    {
                        turn1 = true;
                        if (PhotonNetwork.isMasterClient)
                        {
                            selectPose = UnityEngine.Random.Range(0, Indicate.Count);
                            Photonview.RPC("getopponentposesDC", PhotonTargets.AllBuffered, selectPose);
                            Photonview.RPC("MoveOpponentPoses1", PhotonTargets.MasterClient);
                            Photonview.RPC("FillOpponentPoses1", PhotonTargets.MasterClient, oppoTile.name, opponentCurrentPos.name, Indicate[selectPose].transform.rotation);
                            // The master's opponent 1 (East) is opponent 2 on the remaining South
                            // client, so the other clients run the opponent-2 methods.
                            Photonview.RPC("MoveOpponentPoses2", PhotonTargets.OthersBuffered);
                            Photonview.RPC("FillOpponentPoses2", PhotonTargets.OthersBuffered, oppoTile.name, opponentCurrentPos.name, Indicate[selectPose].transform.rotation);
                        }
                    }
                }
                else
                {
                    // Offline the pick and the move happen at once, and computer 2's routine is
                    // called right after.
                    selectPose = UnityEngine.Random.Range(0, Indicate.Count);
                    print("SelectPose: " + selectPose);
                    opponentCurrentPos = Indicate[selectPose];
                    MakeItNormalPose(opponentCurrentPos);
                    currentUp = (int)(Indicate[selectPose].GetComponent<PoseRankScript>().LeftRank);
                    currentDown = (int)(Indicate[selectPose].GetComponent<PoseRankScript>().RightRank);
                    MoveOpponentPoses1();
                    FillOpponentPoses1(oppoTile.name, opponentCurrentPos.name, Indicate[selectPose].transform.rotation);
                    getoppotime1 = false;
                    SingleOppoPoses2();
                }
            }
        }
    }
    #region RPC
    //Get the Selected random number so that both Client have same transform
    [RPC]
    private void getopponentposesDC(int randpose)
    {
        // An index outside this client's Indicate list is ignored.
        if (randpose < 0 || randpose >= Indicate.Count)
            return;
        opponentCurrentPos = Indicate[randpose];
        MakeItNormalPose(opponentCurrentPos);
        currentUp = (int)(opponentCurrentPos.GetComponent<PoseRankScript>().LeftRank);
        currentDown = (int)(opponentCurrentPos.GetComponent<PoseRankScript>().RightRank);
    }
    //Calculate active places
    [RPC]
    private void getactivePlacesDC(GameObject leftactive, GameObject rightactive)
    {
        foreach (GameObject e in domimoPlaces.place.arrayList)
        {
            if (e.activeSelf)
            {
                if (int.Parse(e.name) % 2 == 0)
                {
                    leftactive = e;
                }
                else if (int.Parse(e.name) % 2 == 1)
                {
                    rightactive = e;
                }
            }
        }
    }
    //update side value of the sides for accurate calculations of result
    [RPC]
    private void sideupdateDC()
    {
        // Counts the computer's tile on the arm this client's side names; side is set by this
        // client's own MoveOpponentPoses call.
        if (side == "left")
        {
            _leftSide++;
        }
        else if (side == "right")
        {
            _rightSide++;
        }
    }
    #endregion
    /// <summary>
    /// Computer 2's turn in stages, the mirror of SingleOppoPoses1 with computertimer2,
    /// opponentTimer2, playerC and selected2.
    /// </summary>
    [RPC]
    public void SingleOppoPoses2()
    {
        turn1 = false;
        moveoppoposesDC1 = false;
        filloppoposesDC1 = false;
        fillopponentDC1 = false;
        if (computertimer2.value < 0.2f || opponentTimer2.value < 0.2f)
        {
            //Positions indicated by selected
            Indicate.Clear();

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

            playerC.Clear();
            for (int i = 0; i < Player3.transform.childCount; i++)
            {
                playerC.Add(Player3.transform.GetChild(i).gameObject);
            }

            side = null;
        }
        if (computertimer2.value >= 0.3f || opponentTimer2.value >= 0.3f && !fillopponentDC2)
        {
            domimoPlaces.place.FillSpaceSingle(fillspace);
            fillopponentDC2 = true;
        }
        if (computertimer2.value >= 0.6f || opponentTimer2.value >= 0.6f)
        {
            for (int i = 0; i < playerA.Count; i++)
            {
                playerA[i].GetComponent<BoxCollider>().enabled = false;
                MakeItNormalPose(playerA[i]);
            }
            for (int i = 0; i < playerC.Count; i++)
            {
                if ((int)(playerC[i].GetComponent<PoseRankScript>().LeftRank) == _lastUp || (int)(playerC[i].GetComponent<PoseRankScript>().LeftRank) == _lastDown ||
                    (int)(playerC[i].GetComponent<PoseRankScript>().RightRank) == _lastUp || (int)(playerC[i].GetComponent<PoseRankScript>().RightRank) == _lastDown)
                {
                    if (!selected2)
                    {
                        Indicate.Add(playerC[i]);
                        selected2 = true;
                    }
                }
            }
            if (selected2 && Indicate.Count != 0)
            {
                if (!PhotonNetwork.offlineMode)
                {
                    if (!turn2)
                    {
                        turn2 = true;
                        if (PhotonNetwork.isMasterClient)
                        {
                            selectPose = UnityEngine.Random.Range(0, Indicate.Count);
                            Photonview.RPC("getopponentposesDC", PhotonTargets.AllBuffered, selectPose);
                            Photonview.RPC("MoveOpponentPoses2", PhotonTargets.MasterClient);
                            Photonview.RPC("FillOpponentPoses2", PhotonTargets.MasterClient, oppoTile.name, opponentCurrentPos.name, Indicate[selectPose].transform.rotation);
                            // The master's opponent 2 (South) is opponent 1 on the remaining East
                            // client.
                            Photonview.RPC("MoveOpponentPoses1", PhotonTargets.OthersBuffered);
                            Photonview.RPC("FillOpponentPoses1", PhotonTargets.OthersBuffered, oppoTile.name, opponentCurrentPos.name, Indicate[selectPose].transform.rotation);
                        }
                    }
                }
                else
                {
                    selectPose = UnityEngine.Random.Range(0, Indicate.Count);
                    print("SelectPose: " + selectPose);
                    opponentCurrentPos = Indicate[selectPose];
                    MakeItNormalPose(opponentCurrentPos);
                    currentUp = (int)(Indicate[selectPose].GetComponent<PoseRankScript>().LeftRank);
                    currentDown = (int)(Indicate[selectPose].GetComponent<PoseRankScript>().RightRank);
                    MoveOpponentPoses2();
                    FillOpponentPoses2(oppoTile.name, opponentCurrentPos.name, Indicate[selectPose].transform.rotation);
                    getoppotime2 = false;
                }
            }
        }
    }


    /// <summary>
    /// Offline move of a local tile: marks the slot, moves the tile under UsedPosed with the given
    /// rotation, resets the local pass count and starts computer 1's turn.
    /// </summary>
    public void SingleMovePoses(string tileNumber, string poseNumber, Quaternion _rotation)
    {
        _poseCounterForOpponent1 = 0;
        _poseCounterForOpponent2 = 0;
        Transform holdTile = _places.transform.FindChild(tileNumber);
        holdTile.gameObject.tag = "filled";
        holdTile.GetComponent<BoxCollider>().enabled = false;

        // In offline mode Photon reports this client as master, so this branch runs in offline
        // play.
        if (PhotonNetwork.isMasterClient)
        {
            Transform holdPose = PlayerMe.transform.FindChild(poseNumber);
            holdPose.GetComponent<BoxCollider>().enabled = false;

            holdPose.parent = UsedPosed.transform;

            holdPose.localRotation = _rotation;
            iTween.MoveTo(holdPose.gameObject, iTween.Hash("x", holdTile.localPosition.x, "y", holdTile.localPosition.y, "time", .5f, "islocal", true));
            iTween.ScaleTo(holdPose.gameObject, iTween.Hash("x", holdTile.localScale.x, "y", holdTile.localScale.y, "time", .5f, "islocal", true));

            MakeItNormalPose(holdPose.gameObject);
            mypassing = 0;
            getmytime = false;
            SingleOpponentTurn1();
        }
    }

    #region RPC
    //Move by Opponent 1
    [RPC]
    public void MoveOpponentPoses1()
    {
        //For single Play
        if (PhotonNetwork.offlineMode)
        {
            //Get the active left and right tile so that we can determine where to add
            foreach (GameObject e in domimoPlaces.place.arrayList)
            {
                // Finds where computer 1's tile goes: the scan keeps the last active even slot as
                // activeLeft and the last active odd slot as activeRight, and the tile's ranks are
                // then matched against the open ends.
                if (e.activeSelf)
                {
                    if (int.Parse(e.name) % 2 == 0)
                    {
                        activeLeft = e;
                    }
                    else if (int.Parse(e.name) % 2 == 1)
                    {
                        activeRight = e;
                    }
                }
            }
            //if selected pose up is equal to the last place up then place to left (because 3 domimo ka ulta)
            if (UsedPosed.transform.childCount == 0) _lastUp = _lastDown = currentUp;
            // With nothing on the board both ends take the tile's left rank, so the first test
            // matches and the tile goes to the left slot. The tests run left end before right end,
            // left rank before right rank; example: ends 4 and 1, tile (1,6): the third test
            // matches, the tile goes right as Up and RotatePoses makes 6 the new right end.
            if (currentUp == _lastUp)
            {
                _matchWith = MATCH.Up;
                opponentCurrentPos.transform.position = activeLeft.transform.position;
                opponentCurrentPos.transform.localScale = new Vector3(40f, 40f, 40f);
                side = "left";
                oppoTile = activeLeft.transform;
                RotatePoses();
            }
            else if (currentDown == _lastUp)
            {
                _matchWith = MATCH.Down;
                opponentCurrentPos.transform.position = activeLeft.transform.position;
                opponentCurrentPos.transform.localScale = new Vector3(40f, 40f, 40f);
                side = "left";
                oppoTile = activeLeft.transform;
                RotatePoses();
            }
            else if (currentUp == _lastDown)
            {
                _matchWith = MATCH.Up;
                opponentCurrentPos.transform.position = activeRight.transform.position;
                opponentCurrentPos.transform.localScale = new Vector3(40f, 40f, 40f);
                side = "right";
                oppoTile = activeRight.transform;
                RotatePoses();
            }
            else if (currentDown == _lastDown)
            {
                _matchWith = MATCH.Down;
                opponentCurrentPos.transform.position = activeRight.transform.position;
                opponentCurrentPos.transform.localScale = new Vector3(40f, 40f, 40f);
                side = "right";
                oppoTile = activeRight.transform;
                RotatePoses();
            }
            else
            {
                // No rank meets either end: computer 1 counts a pass.
                opponentpassing1++;
            }
        }
            //If it is multiplayer
            //To not encounter glitches 
        else if (!moveoppoposesDC1)
        {
            // Online: runs once per turn, and only slots tagged "empty" count as active.
            moveoppoposesDC1 = true;
            domimoPlaces.place.FillSpaceSingle(fillspace);
            //Get the active left and right tile so that we can determine where to add
            foreach (GameObject e in domimoPlaces.place.arrayList)
            {
                if (e.activeSelf && e.tag == "empty")
                {
                    if (int.Parse(e.name) % 2 == 0)
                    {
                        activeLeft = e;
                    }
                    else if (int.Parse(e.name) % 2 == 1)
                    {
                        activeRight = e;
                    }
                }
            }
            if (currentUp == _lastUp)
            {
                side = "left";
                if (PhotonNetwork.isMasterClient)
                {
                    // Only the master sends the arm count, so it rises once on each client.
                    Photonview.RPC("sideupdateDC", PhotonTargets.AllBuffered);
                }
                _matchWith = MATCH.Up;
                opponentCurrentPos.transform.position = activeLeft.transform.position;
                opponentCurrentPos.transform.localScale = new Vector3(40f, 40f, 40f);
                oppoTile = activeLeft.transform;
                RotatePosesDC();
            }
            else if (currentDown == _lastUp)
            {
                side = "left";
                if (PhotonNetwork.isMasterClient)
                {
                    Photonview.RPC("sideupdateDC", PhotonTargets.AllBuffered);
                }
                _matchWith = MATCH.Down;
                opponentCurrentPos.transform.position = activeLeft.transform.position;
                opponentCurrentPos.transform.localScale = new Vector3(40f, 40f, 40f);
                oppoTile = activeLeft.transform;
                RotatePosesDC();
            }
            else if (currentUp == _lastDown)
            {
                side = "right";
                if (PhotonNetwork.isMasterClient)
                {
                    Photonview.RPC("sideupdateDC", PhotonTargets.AllBuffered);
                }
                _matchWith = MATCH.Up;
                opponentCurrentPos.transform.position = activeRight.transform.position;
                opponentCurrentPos.transform.localScale = new Vector3(40f, 40f, 40f);
                oppoTile = activeRight.transform;
                RotatePosesDC();
            }
            else if (currentDown == _lastDown)
            {
                side = "right";
                if (PhotonNetwork.isMasterClient)
                {
                    Photonview.RPC("sideupdateDC", PhotonTargets.AllBuffered);
                }
                _matchWith = MATCH.Down;
                opponentCurrentPos.transform.position = activeRight.transform.position;
                opponentCurrentPos.transform.localScale = new Vector3(40f, 40f, 40f);
                oppoTile = activeRight.transform;
                RotatePosesDC();
            }
            else
            {
                opponentpassing1++;
            }
        }
    }

    /// <summary>
    /// Same as MoveOpponentPoses1 for computer 2, with opponentpassing2 and moveoppoposesDC2.
    /// </summary>
    [RPC]
    public void MoveOpponentPoses2()
    {
        if (PhotonNetwork.offlineMode)
        {
            //Get the active left and right tile so that we can determine where to add
            foreach (GameObject e in domimoPlaces.place.arrayList)
            {
                if (e.activeSelf)
                {
                    if (int.Parse(e.name) % 2 == 0)
                    {
                        activeLeft = e;
                    }
                    else if (int.Parse(e.name) % 2 == 1)
                    {
                        activeRight = e;
                    }
                }
            }
            if (UsedPosed.transform.childCount == 0) _lastUp = _lastDown = currentUp;
            if (currentUp == _lastUp)
            {
                _matchWith = MATCH.Up;
                opponentCurrentPos.transform.position = activeLeft.transform.position;
                opponentCurrentPos.transform.localScale = new Vector3(40f, 40f, 40f);
                side = "left";
                oppoTile = activeLeft.transform;
                RotatePoses();
            }
            else if (currentDown == _lastUp)
            {
                _matchWith = MATCH.Down;
                opponentCurrentPos.transform.position = activeLeft.transform.position;
                opponentCurrentPos.transform.localScale = new Vector3(40f, 40f, 40f);
                side = "left";
                oppoTile = activeLeft.transform;
                RotatePoses();
            }
            else if (currentUp == _lastDown)
            {
                _matchWith = MATCH.Up;
                opponentCurrentPos.transform.position = activeRight.transform.position;
                opponentCurrentPos.transform.localScale = new Vector3(40f, 40f, 40f);
                side = "right";
                oppoTile = activeRight.transform;
                RotatePoses();
            }
            else if (currentDown == _lastDown)
            {
                _matchWith = MATCH.Down;
                opponentCurrentPos.transform.position = activeRight.transform.position;
                opponentCurrentPos.transform.localScale = new Vector3(40f, 40f, 40f);
                side = "right";
                oppoTile = activeRight.transform;
                RotatePoses();
            }
            else
            {
                opponentpassing2++;
            }
        }
            //For multiplayer offline
        else if (!moveoppoposesDC2)
        {
            moveoppoposesDC2 = true;
            domimoPlaces.place.FillSpaceSingle(fillspace);
            //Get the active left and right tile so that we can determine where to add
            foreach (GameObject e in domimoPlaces.place.arrayList)
            {
                if (e.activeSelf)
                {
                    if (int.Parse(e.name) % 2 == 0 && e.tag == "empty")
                    {
                        activeLeft = e;
                    }
                    else if (int.Parse(e.name) % 2 == 1 && e.tag == "empty")
                    {
                        activeRight = e;
                    }
                }
            }
            if (currentUp == _lastUp)
            {
                side = "left";
                if (PhotonNetwork.isMasterClient)
                {
                    Photonview.RPC("sideupdateDC", PhotonTargets.AllBuffered);
                }
                _matchWith = MATCH.Up;
                opponentCurrentPos.transform.position = activeLeft.transform.position;
                opponentCurrentPos.transform.localScale = new Vector3(40f, 40f, 40f);
                oppoTile = activeLeft.transform;
                RotatePosesDC();
            }
            else if (currentDown == _lastUp)
            {
                side = "left";
                if (PhotonNetwork.isMasterClient)
                {
                    Photonview.RPC("sideupdateDC", PhotonTargets.AllBuffered);
                }
                _matchWith = MATCH.Down;
                opponentCurrentPos.transform.position = activeLeft.transform.position;
                opponentCurrentPos.transform.localScale = new Vector3(40f, 40f, 40f);
                oppoTile = activeLeft.transform;
                RotatePosesDC();
            }
            else if (currentUp == _lastDown)
            {
                side = "right";
                if (PhotonNetwork.isMasterClient)
                {
                    Photonview.RPC("sideupdateDC", PhotonTargets.AllBuffered);
                }
                _matchWith = MATCH.Up;
                opponentCurrentPos.transform.position = activeRight.transform.position;
                opponentCurrentPos.transform.localScale = new Vector3(40f, 40f, 40f);
                oppoTile = activeRight.transform;
                RotatePosesDC();
            }
            else if (currentDown == _lastDown)
            {
                side = "right";
                if (PhotonNetwork.isMasterClient)
                {
                    Photonview.RPC("sideupdateDC", PhotonTargets.AllBuffered);
                }
                _matchWith = MATCH.Down;
                opponentCurrentPos.transform.position = activeRight.transform.position;
                opponentCurrentPos.transform.localScale = new Vector3(40f, 40f, 40f);
                oppoTile = activeRight.transform;
                RotatePosesDC();
            }
            else
            {
                opponentpassing2++;
            }
        }
    }
    /// <summary>
    /// Offline rotation and new end for the computer's tile, by arm, match case and double, with
    /// the same angles as PlaceHereClicked. The arm count rises first, except for the round's first
    /// tile, while rotateMultiple is chosen from the count before that.
    /// </summary>
    [RPC]
    public void RotatePoses()
    {
        int rotateMultiple = 1;
        if (side == "left")
        {
            if (_leftSide >= 5 && _leftSide < 7)
            {
                rotateMultiple = -2;
            }
            else
                rotateMultiple = 1;

            if (PhotonNetwork.offlineMode && UsedPosed.transform.childCount != 0)
            {
                _leftSide++;
            }
            if (_matchWith == MATCH.Down)
            {
                if ((currentUp == currentDown) && (_leftSide != 4 && _leftSide != 7 && _leftSide != 15))
                {
                    // Indicate[selectPose] is the tile stored in opponentCurrentPos, so a double
                    // is rotated here.
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                else if (_leftSide >= 5 && _leftSide < 7)
                {
                    opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                else if (_leftSide >= 7)
                    opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, -90);
                else
                    opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 90);

                // Down on the left: the tile's left rank becomes the new left end; Up below uses
                // the right rank.
                _lastUp = currentUp;
            }
            else if (_matchWith == MATCH.Up)
            {
                if ((currentUp == currentDown) && (_leftSide != 4 && _leftSide != 7 && _leftSide != 15))
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 180);
                }
                else if (_leftSide >= 5 && _leftSide < 7)
                {
                    opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 180);
                }
                else if (_leftSide >= 7)
                    opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 90);
                else
                    opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, -90 * rotateMultiple);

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
                rotateMultiple = 1;

            if (PhotonNetwork.offlineMode && UsedPosed.transform.childCount != 0)
            {
                _rightSide++;
            }
            if (_matchWith == MATCH.Down)
            {
                if ((currentUp == currentDown) && (_rightSide != 4 && _rightSide != 7 && _rightSide != 15))
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 180);
                }
                else if (_rightSide >= 5 && _rightSide < 7)
                {
                    opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 180);
                }

                else if (_rightSide >= 7)
                    opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 90);
                else
                    opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, -90 * rotateMultiple);

                // Down on the right: the left rank becomes the new right end; Up below uses the
                // right rank.
                _lastDown = currentUp;
            }
            else if (_matchWith == MATCH.Up)
            {
                if ((currentUp == currentDown) && (_rightSide != 4 && _rightSide != 7 && _rightSide != 15))
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                else if (_rightSide >= 5 && _rightSide < 7)
                {
                    opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                else if (_rightSide >= 7)
                    opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, -90);
                else
                    opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 90 * rotateMultiple);

                _lastDown = currentDown;
            }
        }
    }

    /// <summary>
    /// Online rotation for a computer-played seat. The tile is not counted on the arm here,
    /// sideupdateDC does that; the master uses the same angles as RotatePoses.
    /// </summary>
    public void RotatePosesDC()
    {
        if (PhotonNetwork.isMasterClient)
        {
            int rotateMultiple = 1;
            if (side == "left")
            {
                if (_leftSide >= 5 && _leftSide < 7)
                {
                    rotateMultiple = -2;
                }
                else
                    rotateMultiple = 1;

                if (_matchWith == MATCH.Down)
                {
                    if ((currentUp == currentDown) && (_leftSide != 4 && _leftSide != 7 && _leftSide != 15))
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 0);
                    }
                    else if (_leftSide >= 5 && _leftSide < 7)
                    {
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 0);
                    }
                    else if (_leftSide >= 7)
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, -90);
                    else
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 90);

                    _lastUp = currentUp;
                }
                else if (_matchWith == MATCH.Up)
                {
                    if ((currentUp == currentDown) && (_leftSide != 4 && _leftSide != 7 && _leftSide != 15))
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 180);
                    }
                    else if (_leftSide >= 5 && _leftSide < 7)
                    {
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 180);
                    }
                    else if (_leftSide >= 7)
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 90);
                    else
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, -90 * rotateMultiple);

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
                    rotateMultiple = 1;

                if (_matchWith == MATCH.Down)
                {
                    if ((currentUp == currentDown) && (_rightSide != 4 && _rightSide != 7 && _rightSide != 15))
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 180);
                    }
                    else if (_rightSide >= 5 && _rightSide < 7)
                    {
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 180);
                    }

                    else if (_rightSide >= 7)
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 90);
                    else
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, -90 * rotateMultiple);

                    _lastDown = currentUp;
                }
                else if (_matchWith == MATCH.Up)
                {
                    if ((currentUp == currentDown) && (_rightSide != 4 && _rightSide != 7 && _rightSide != 15))
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 0);
                    }
                    else if (_rightSide >= 5 && _rightSide < 7)
                    {
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 0);
                    }
                    else if (_rightSide >= 7)
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, -90);
                    else
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 90 * rotateMultiple);

                    _lastDown = currentDown;
                }
            }
        }
        else
        {
            // On the other clients each match case takes the angles the master gives the other
            // case, while the new open end is set as on the master: from the right rank for Up and
            // from the left rank for Down.
            int rotateMultiple = 1;
            if (side == "left")
            {
                if (_leftSide >= 5 && _leftSide < 7)
                {
                    rotateMultiple = -2;
                }
                else
                    rotateMultiple = 1;
                if (_matchWith == MATCH.Up)
                {
                    if ((currentUp == currentDown) && (_leftSide != 4 && _leftSide != 7 && _leftSide != 15))
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 0);
                    }
                    else if (_leftSide >= 5 && _leftSide < 7)
                    {
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 0);
                    }
                    else if (_leftSide >= 7)
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, -90);
                    else
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 90);

                    _lastUp = currentDown;
                }
                else if (_matchWith == MATCH.Down)
                {
                    if ((currentUp == currentDown) && (_leftSide != 4 && _leftSide != 7 && _leftSide != 15))
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 180);
                    }
                    else if (_leftSide >= 5 && _leftSide < 7)
                    {
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 180);
                    }
                    else if (_leftSide >= 7)
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 90);
                    else
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, -90 * rotateMultiple);

                    _lastUp = currentUp;
                }
            }
            else if (side == "right")
            {
                if (_rightSide >= 5 && _rightSide < 7)
                {
                    rotateMultiple = 2;
                }
                else
                    rotateMultiple = 1;
                if (_matchWith == MATCH.Up)
                {
                    if ((currentUp == currentDown) && (_rightSide != 4 && _rightSide != 7 && _rightSide != 15))
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 180);
                    }
                    else if (_rightSide >= 5 && _rightSide < 7)
                    {
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 180);
                    }

                    else if (_rightSide >= 7)
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 90);
                    else
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, -90 * rotateMultiple);

                    _lastDown = currentDown;
                }
                else if (_matchWith == MATCH.Down)
                {
                    if ((currentUp == currentDown) && (_rightSide != 4 && _rightSide != 7 && _rightSide != 15))
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0, 0, 0);
                    }
                    else if (_rightSide >= 5 && _rightSide < 7)
                    {
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 0);
                    }
                    else if (_rightSide >= 7)
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, -90);
                    else
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0, 0, 90 * rotateMultiple);

                    _lastDown = currentUp;
                }
            }
        }
    }
    /// <summary>
    /// Finishes computer 1's move: marks the chosen slot filled, turns the tile face up from
    /// oppoPosesSprite1 and puts it under UsedPosed. The slot comes from side and the tile from
    /// opponentCurrentPos, as MoveOpponentPoses1 set them; offline the turn goes to computer 2,
    /// online the master passes the turn.
    /// </summary>
    [RPC]
    public void FillOpponentPoses1(string tileNumber, string poseNumber, Quaternion _rotation)
    {
        if (PhotonNetwork.offlineMode)
        {
            opponentpassing1 = 0;
            opponentused1 = true;

            int spriteIndex = 0;
            _poseCounterForOpponent1 = 0;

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
            Transform holdPose = opponentCurrentPos.transform;
            // Same index rule as DrawFromPlayerB: the tile's position among the hand's children is
            // its sprite index.
            foreach (Transform child in opponentPoses1.transform)
            {
                if (child.name == holdPose.name)
                {
                    spriteIndex = _poseCounterForOpponent1;
                    UnityEngine.Debug.Log("This is the value" + spriteIndex);
                    holdPose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite1[spriteIndex];
                    oppoPosesSprite1.RemoveAt(spriteIndex);
                }
                _poseCounterForOpponent1++;
            }
            // Assigning parent keeps the world position MoveOpponentPoses1 gave the tile.
            holdPose.parent = UsedPosed.transform;
            Indicate.Clear();
            getoppotime1 = false;
            // Offline the turn moves on to computer 2 at once.
            SingleOpponentTurn2();
            MakeItNormalPose(holdPose.gameObject);
        }
        else if (!filloppoposesDC1)
        {
            UnityEngine.MonoBehaviour.print("FilledPoses 1 Called");
            // Online the body runs once per turn; filloppoposesDC1 is cleared by myTurnValue and
            // by SingleOppoPoses2.
            filloppoposesDC1 = true;
            opponentpassing1 = 0;
            opponentused1 = true;

            int spriteIndex = 0;
            _poseCounterForOpponent1 = 0;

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
            Transform holdPose = opponentCurrentPos.transform;
            foreach (Transform child in opponentPoses1.transform)
            {
                if (child.name == holdPose.name)
                {
                    spriteIndex = _poseCounterForOpponent1;
                    UnityEngine.Debug.Log("This is the value of PoseSprite: " + spriteIndex);
                    holdPose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite1[spriteIndex];
                    oppoPosesSprite1.RemoveAt(spriteIndex);
                }
                _poseCounterForOpponent1++;
            }
            holdPose.parent = UsedPosed.transform;
            Indicate.Clear();
            getoppotime1 = false;
            MakeItNormalPose(holdPose.gameObject);
            // Stops the computer seat's timer and, on the master, passes the turn.
            CancelInvoke("OpponentTurn1");
            domimoPlaces.place.ColliderDC();
            if (PhotonNetwork.isMasterClient)
                PassTheTurn();
        }
    }
    /// <summary>
    /// Mirror of FillOpponentPoses1 for computer 2; offline the turn goes back to the local player.
    /// </summary>
    [RPC]
    public void FillOpponentPoses2(string tileNumber, string poseNumber, Quaternion _rotation)
    {
        if (PhotonNetwork.offlineMode)
        {
            opponentpassing2 = 0;
            opponentused2 = true;

            int spriteIndex = 0;
            _poseCounterForOpponent2 = 0;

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
            Transform holdPose = opponentCurrentPos.transform;
            foreach (Transform child in opponentPoses2.transform)
            {
                if (child.name == holdPose.name)
                {
                    spriteIndex = _poseCounterForOpponent2;
                    UnityEngine.Debug.Log("This is the value" + spriteIndex);
                    holdPose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite2[spriteIndex];
                    oppoPosesSprite2.RemoveAt(spriteIndex);
                }
                _poseCounterForOpponent2++;
            }
            holdPose.parent = UsedPosed.transform;
            Indicate.Clear();
            getoppotime2 = false;
            SingleMyTurn();
            MakeItNormalPose(holdPose.gameObject);
        }
        else if (!filloppoposesDC2)
        {
            UnityEngine.MonoBehaviour.print("FilledPoses 2 Called");
            filloppoposesDC2 = true;
            opponentpassing2 = 0;
            opponentused2 = true;

            int spriteIndex = 0;
            _poseCounterForOpponent2 = 0;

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
            Transform holdPose = opponentCurrentPos.transform;
            foreach (Transform child in opponentPoses2.transform)
            {
                if (child.name == holdPose.name)
                {
                    spriteIndex = _poseCounterForOpponent2;
                    UnityEngine.Debug.Log("This is the value PoseSprite: " + spriteIndex);
                    holdPose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite2[spriteIndex];
                    oppoPosesSprite2.RemoveAt(spriteIndex);
                }
                _poseCounterForOpponent2++;
            }
            holdPose.parent = UsedPosed.transform;
            Indicate.Clear();
            getoppotime2 = false;
            MakeItNormalPose(holdPose.gameObject);
            CancelInvoke("OpponentTurn2");
            domimoPlaces.place.ColliderDC();
            if (PhotonNetwork.isMasterClient)
                PassTheTurn();
        }
    }
    #endregion
    /// <summary>
    /// Offline end-of-round test, run at each turn start: a hand is empty while tiles are on the
    /// board, or all three seats have passed at least 3 times. Either way the round is scored and
    /// cleared.
    /// </summary>
    public void winConditions()
    {
        //Win
        if (UsedPosed.transform.childCount != 0 && ((PlayerMe.transform.childCount == 0) || Player2.transform.childCount == 0 || Player3.transform.childCount == 0))
        {
            UnityEngine.MonoBehaviour.print("Game Over");
            displayScore();
            ClearTheGame();
        }
        //Tie
        else if ((opponentpassing1 >= 3) && (mypassing >= 3) && (opponentpassing2 >= 3))
        {
            UnityEngine.MonoBehaviour.print("Game Over");
            displayScore();
            ClearTheGame();
        }

    }

    /// <summary>
    /// Shows the offline pass button unless over is set.
    /// </summary>
    public void showSinglePass()
    {
        if (!over)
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
    /// Offline pass: counts it, hides the button and starts computer 1's turn. Online this click
    /// does nothing here.
    /// </summary>
    public void OnPassDown()
    {
        if (PhotonNetwork.offlineMode)
        {
            mypassing++;
            hideSinglePass();
            getmytime = false;
            SingleOpponentTurn1();
        }
    }

    public void resetOver()
    {
        over = false;
    }

    /// <summary>
    /// Appends every board tile; the callers clear usedPoses first.
    /// </summary>
    public void getUsedPoses()
    {
        for (int i = 0; i < UsedPosed.transform.childCount; i++)
        {
            usedPoses.Add(UsedPosed.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Sets board tiles back to white, ending any leftover highlight.
    /// </summary>
    public void resetUsedPoses()
    {
        if (usedPoses.Count != 0)
        {
            foreach (GameObject e in usedPoses)
            {
                e.GetComponent<SpriteRenderer>().color = Color.white;
            }
        }
    }

    /// <summary>
    /// Chooses the result panel from the round counters of the round just scored: a single highest
    /// counter shows that player's name and picture, two equal highest show two names, and all
    /// equal shows the draw panel and marks the next round as a draw. None of these apply once
    /// someone has six wins; when the local player has six, SetWon runs here and SetLost goes to
    /// the others.
    /// </summary>
    public void EndGameUI()
    {
        showendUI = true;
        // Example: only opponent 1 had the fewest tiles, so the counters are 0, 1 and 0, and the
        // second branch shows player2name with oppoPic1.
        if ((roundCounter1 > roundCounter2) && (roundCounter1 > roundCounter3) && player1Counter != 6 && player2Counter != 6 && player3Counter != 6)
        {
            RoundCompletePanel.SetActive(true);
            gamedrawPanel.SetActive(false);
            roundwinnerName1.gameObject.SetActive(false);
            roundwinnerName2.gameObject.SetActive(false);
            roundwinnerName.gameObject.SetActive(true);
            roundwinnerName.text = myName.text;
            wonroundPic.mainTexture = ingamePic.mainTexture;
        }
        else if ((roundCounter1 < roundCounter2) && (roundCounter2 > roundCounter3) && player1Counter != 6 && player2Counter != 6 && player3Counter != 6)
        {
            RoundCompletePanel.SetActive(true);
            gamedrawPanel.SetActive(false);
            roundwinnerName1.gameObject.SetActive(false);
            roundwinnerName2.gameObject.SetActive(false);
            roundwinnerName.gameObject.SetActive(true);
            roundwinnerName.text = player2name.text;
            wonroundPic.mainTexture = oppoPic1.mainTexture;
        }
        else if ((roundCounter1 < roundCounter3) && (roundCounter2 < roundCounter3) && player1Counter != 6 && player2Counter != 6 && player3Counter != 6)
        {
            RoundCompletePanel.SetActive(true);
            gamedrawPanel.SetActive(false);
            roundwinnerName1.gameObject.SetActive(false);
            roundwinnerName2.gameObject.SetActive(false);
            roundwinnerName.gameObject.SetActive(true);
            roundwinnerName.text = player3name.text;
            wonroundPic.mainTexture = oppoPic2.mainTexture;
        }
        else if ((roundCounter1 > roundCounter3) && (roundCounter1 == roundCounter2) && player1Counter != 6 && player2Counter != 6 && player3Counter != 6)
        {
            RoundCompletePanel.SetActive(true);
            gamedrawPanel.SetActive(false);
            roundwinnerName1.gameObject.SetActive(true);
            roundwinnerName2.gameObject.SetActive(true);
            roundwinnerName.gameObject.SetActive(false);
            roundwinnerName1.text = myName.text;
            roundwinnerName2.text = player2name.text;
            wonroundPic.mainTexture = ingamePic.mainTexture;
        }

        else if ((roundCounter1 > roundCounter2) && (roundCounter1 == roundCounter3) && player1Counter != 6 && player2Counter != 6 && player3Counter != 6)
        {
            RoundCompletePanel.SetActive(true);
            gamedrawPanel.SetActive(false);
            roundwinnerName1.gameObject.SetActive(true);
            roundwinnerName2.gameObject.SetActive(true);
            roundwinnerName.gameObject.SetActive(false);
            roundwinnerName1.text = myName.text;
            roundwinnerName2.text = player3name.text;
            wonroundPic.mainTexture = ingamePic.mainTexture;
        }
        else if ((roundCounter2 > roundCounter1) && (roundCounter2 == roundCounter3) && player1Counter != 6 && player2Counter != 6 && player3Counter != 6)
        {
            RoundCompletePanel.SetActive(true);
            gamedrawPanel.SetActive(false);
            roundwinnerName1.gameObject.SetActive(true);
            roundwinnerName2.gameObject.SetActive(true);
            roundwinnerName.gameObject.SetActive(false);
            roundwinnerName1.text = player2name.text;
            roundwinnerName2.text = player3name.text;
            wonroundPic.mainTexture = oppoPic1.mainTexture;
        }
        else if ((roundCounter2 > roundCounter3) && (roundCounter2 == roundCounter1 ) && player1Counter != 6 && player2Counter != 6 && player3Counter != 6)
        {
            RoundCompletePanel.SetActive(true);
            gamedrawPanel.SetActive(false);
            roundwinnerName1.gameObject.SetActive(true);
            roundwinnerName2.gameObject.SetActive(true);
            roundwinnerName.gameObject.SetActive(false);
            roundwinnerName1.text = myName.text;
            roundwinnerName2.text = player2name.text;
            wonroundPic.mainTexture = ingamePic.mainTexture;
        }
        else if ((roundCounter3 > roundCounter1) && (roundCounter2 == roundCounter3) && player1Counter != 6 && player2Counter != 6 && player3Counter != 6)
        {
            RoundCompletePanel.SetActive(true);
            gamedrawPanel.SetActive(false);
            roundwinnerName1.gameObject.SetActive(true);
            roundwinnerName2.gameObject.SetActive(true);
            roundwinnerName.gameObject.SetActive(false);
            roundwinnerName1.text = player2name.text;
            roundwinnerName2.text = player3name.text;
            wonroundPic.mainTexture = oppoPic1.mainTexture;
        }
        else if ((roundCounter3 > roundCounter2) && (roundCounter3 == roundCounter1) && player1Counter != 6 && player2Counter != 6 && player3Counter != 6)
        {
            RoundCompletePanel.SetActive(true);
            gamedrawPanel.SetActive(false);
            roundwinnerName1.gameObject.SetActive(true);
            roundwinnerName2.gameObject.SetActive(true);
            roundwinnerName.gameObject.SetActive(false);
            roundwinnerName1.text = myName.text;
            roundwinnerName2.text = player3name.text;
            wonroundPic.mainTexture = ingamePic.mainTexture;
        }
        else if ((roundCounter1 == roundCounter2) && (roundCounter2 == roundCounter3) && player1Counter != 6 && player2Counter != 6 && player3Counter != 6)
        {
            // All equal, as with all 0 after a round without a winner: the draw panel shows, and
            // draw makes NewRound deal through DistributeTwo.
            gamedrawPanel.SetActive(true);
            RoundCompletePanel.SetActive(false);
            draw = true;
            player1.text = myName.text;
            player2.text = player2name.text;
            player3.text = player3name.text;
            drawPic1.mainTexture = ingamePic.mainTexture;
            drawPic2.mainTexture = oppoPic1.mainTexture;
            drawPic3.mainTexture = oppoPic2.mainTexture;
        }
        else if ((player1Counter == 6) && (player2Counter < 6) && (player3Counter < 6))
        {
            // Only a local sixth win is handled: SetWon here and SetLost on the other clients.
            SetWon();
            Photonview.RPC("SetLost", PhotonTargets.OthersBuffered);
        }
    }

    /// <summary>
    /// Match won: shows the three names on the won panel.
    /// </summary>
    [RPC]
    void SetWon()
    {
        gamesetwonPanel.SetActive(true);
        gamesetlostPanel.SetActive(false);
        wonPlayer1.text = myName.text;
        wonPlayer2.text = player2name.text;
        wonPlayer3.text = player3name.text;
    }

    /// <summary>
    /// Match lost: shows the names, the receiving client's own win counts and the local picture on
    /// the lost panel.
    /// </summary>
    [RPC]
    void SetLost()
    {
        gamesetlostPanel.SetActive(true);
        gamesetwonPanel.SetActive(false);
        lostPlayer1.text = myName.text;
        lostPlayer2.text = player2name.text;
        lostPlayer3.text = player3name.text;
        lostPlayer1score.text = player1Counter.ToString();
        lostPlayer2score.text = player2Counter.ToString();
        lostPlayer3score.text = player3Counter.ToString();
        lostsetPic.mainTexture = ingamePic.mainTexture;
    }
    #endregion

}
