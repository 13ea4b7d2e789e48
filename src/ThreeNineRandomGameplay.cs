/*
 * Runs a three-seat dominoes round over Photon. The master client builds the deck, deals nine
 * tiles to each seat and tells the other clients by buffered RPC which tiles went where. From then
 * on every client replays each move through the same RPCs, so seats, open ends and tile counts
 * stay in step. A turn starts in PlayerTurns or PassingTurn, which compare _turnValue with
 * _myPlace to pick this seat or one of the two opponent slots. It runs through the highlight of
 * fitting tiles and the click pair PoseGotClicked then PlaceHereClicked, and ends in PassTheTurn,
 * which moves _turnValue on and restarts the cycle on every client. When a seat drops out, the
 * master plays it through the ...DC flags, or switches to Photon's offline mode, where the
 * Single... methods play computer seats frame by frame from Update.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// Needs a PhotonView on the same object. Start stores it in Photonview, and every [RPC] method
/// below is reached through it on this client and on the others, so RPC method names and parameter
/// lists must match on all clients.
/// </summary>
public class ThreeNineRandomGameplay : Photon.MonoBehaviour
{
    
	/// <summary>
	/// Scratch labels that PassTheTurn, UpdateTurns, DistributeTwo, PlayerTurns and the draw
	/// methods fill with turn, seat and pose values. Nothing reads them back, so no logic depends
	/// on their text.
	/// </summary>
	public UILabel Testinglabel;
    public UILabel testingLabel2;
    public UILabel testingLabel3;
    /// <summary>
    /// The real face sprites of opponent slot 1's and slot 2's tiles, kept in the same order as the
    /// tiles under opponentPoses1 and opponentPoses2 while those tiles show a back sprite. The draw
    /// and fill methods look a face up by the tile's child index and then remove it, so the list
    /// and the child order must stay aligned.
    /// </summary>
    public List<Sprite> oppoPosesSprite1 = new List<Sprite>();
    public List<Sprite> oppoPosesSprite2 = new List<Sprite>();
    /// <summary>
    /// Turn bars. OpponentTurn1, OpponentTurn2 and MyTurnOn each add about one thirtieth per
    /// one-second tick. A full own bar passes the turn, and a full bar for a disconnected seat lets
    /// the master pass on its behalf. PassingTurn sets all three back to 0.
    /// </summary>
    public UIProgressBar myTimer;
    public UIProgressBar opponentTimer1;
    public UIProgressBar opponentTimer2;
    private int myturn = -1;

    /// <summary>
    /// Seat whose turn it is, as a Position number: 0 North, 1 East, 2 South. It is -1 until
    /// StartGameTurn or UpdateTurns first sets it. Every client changes it only through those RPCs,
    /// PassTheTurn and turnValueDC.
    /// </summary>
    private int _turnValue = -1;

    private PhotonView Photonview;
    public GameObject PlayerMe;
    public GameObject Player2;
    public GameObject Player3;
    public GameObject UsedPosed;
    public GameObject _places;
    public GameObject passBtn;
    /// <summary>
    /// Count of seats in a row that had no tile to play. IndicateThePoses raises this client's
    /// value by one and broadcasts it, or broadcasts 0, and SetMyPassing stores whatever arrives.
    /// Each seat therefore continues the count left by the seat before it.
    /// </summary>
    private int passingNumber = 0;
    private int dummy;
    public GameObject RoundCompletePanel;
    public GameObject opponentPoses1, opponentPoses2;
    /// <summary>
    /// Open ends of the chain. _lastUp is the value a tile must meet on the left arm (even-named
    /// places) and _lastDown on the right arm (odd-named places). Moves set them locally, and
    /// UpdateUpAndDown copies them to every client.
    /// </summary>
    private int _lastUp, _lastDown;
    /// <summary>
    /// Tiles left in each hand: this client's, then opponent slot 1's and slot 2's. Fewer is better
    /// when a round is scored. opponentNumber keeps them current online and the Single... methods
    /// offline. ClearTheGame sets all three to 7 between rounds.
    /// </summary>
    private int myWin = 9, opponentWin1 = 9, opponentWin2 = 9;
    public bool opponentused1 = true;
    public bool opponentused2 = true;
    public UISprite MeOnline, OppoOnline1, OppoOnline2;
    /// <summary>
    /// Tile picked by PoseGotClicked. PlaceHereClicked reads its ranks first thing, so a tile must
    /// have been clicked before any place is.
    /// </summary>
    private GameObject _currentPose;
    public UILabel myWinText, OppoWinText1, OppoWinText2;
    public Sprite blackPose, whitePose;
    /// <summary>
    /// _leftSide and _rightSide count tiles laid on each arm after the first, and their values
    /// choose the angle bands. player1Counter is this client's own score, and player2Counter and
    /// player3Counter are its slot 1 and slot 2 opponents' scores. Each client therefore holds the
    /// score table as seen from its own seat.
    /// </summary>
    private int _leftSide = 0, _rightSide = 0, player1Counter = 0, player2Counter = 0, player3Counter = 0;
    public UILabel player2name, player3name;
    /// <summary>
    /// midCount tags which Middle case PoseGotClicked found: 1, 2, 10, or 100 for none.
    /// myMissedTurn counts own turns that timed out since this seat last placed a tile, and
    /// missedTurns disconnects when it reaches 2.
    /// </summary>
    public int midCount = 0, myMissedTurn, oppoMissedTurn1, oppoMissedTurn2;
    public bool inactive = false;


    /// <summary>
    /// Offline turn bars for the two computer seats. SinglePlayer raises them by 0.001 per frame,
    /// and the Single... turn methods reset them.
    /// </summary>
    public UISlider computertimer1;
    public UISlider computertimer2;

    /// <summary>
    /// Offline turn state. SinglePlayer advances whichever of these is true and clears the other
    /// two, so one seat runs at a time. SingleMyTurn, SingleOpponentTurn1 and SingleOpponentTurn2
    /// set them.
    /// </summary>
    public bool getmytime;
    public bool getoppotime1;
    public bool getoppotime2;
    /// <summary>
    /// Set once the master has switched to offline play, so missedTurns, which runs every frame,
    /// does the switch only once.
    /// </summary>
    public bool callOnce;

    /// <summary>
    /// Set when a computer seat has found its first playable tile this turn, so SingleOppoPoses1
    /// and SingleOppoPoses2 add only that one tile to Indicate.
    /// </summary>
    public bool selected1, selected2;

    public int selectPose;
    public bool moveoppoPose;
    GameObject fillspace;
    /// <summary>
    /// Last active even-named and odd-named places found by MoveOpponentPoses1 and
    /// MoveOpponentPoses2. A computer tile moves onto one of them.
    /// </summary>
    public GameObject activeLeft, activeRight;
    /// <summary>
    /// Ranks of the tile chosen for a computer or disconnected seat, read from opponentCurrentPos.
    /// </summary>
    public int currentUp, currentDown;
    /// <summary>
    /// Tile and target place of the current computer or disconnected-seat move, shared between the
    /// move, rotate and fill methods.
    /// </summary>
    public GameObject opponentCurrentPos;
    /// <summary>
    /// "left" or "right" once a computer move has chosen an arm, and null after the hands are
    /// rebuilt. The rotate, fill and sideupdateDC methods branch on it.
    /// </summary>
    public string side;
    /// <summary>
    /// Offline seat in play: 1 for this player, 2 and 3 for the computers. PlaceHereClicked moves a
    /// tile offline only when it is 1.
    /// </summary>
    public int singleTurn;
    public Transform oppoTile;
    /// <summary>
    /// Offline pass counts per seat. winConditions ends the round once all three reach 3, and a
    /// computer's successful move sets its own count back to 0.
    /// </summary>
    public int mypassing = 0, opponentpassing1 = 0, opponentpassing2 = 0;
    public bool over;
    /// <summary>
    /// Which rank of the placed tile meets the open end: Down for its right rank, Up for its left
    /// rank, and Middle for doubles and for tiles that fit both ends.
    /// </summary>
    private MATCH _matchWith;
    private int random;

    /// <summary>
    /// opponentdc1 and opponentdc2 mark an opponent slot as left by its player, after which the
    /// master plays it. placeDC is the seat that passes are counted from on that seat's behalf.
    /// _myPlace is this client's seat, North by default.
    /// </summary>
    public bool opponentdc1, opponentdc2;
    private Position _myPlace, placeDC;
    public GameObject gamedrawPanel;

    /// <summary>
    /// Panel labels for round winners, the draw panel and the set-won and set-lost panels, filled
    /// by EndGameUI, SetWon and SetLost.
    /// </summary>
    public UILabel roundwinnerName,roundwinnerName1,roundwinnerName2;
    public UILabel player1, player2, player3;
    public GameObject gamesetwonPanel;
    public UILabel wonPlayer1, wonPlayer2, wonPlayer3;
    public GameObject gamesetlostPanel;
    public UILabel lostPlayer1,lostPlayer2,lostPlayer3;
    public UILabel lostPlayer1score, lostPlayer2score, lostPlayer3score;
    /// <summary>
    /// North, East and South are 0, 1 and 2, the same numbers that _turnValue and StartGameTurn
    /// carry, which is why the code casts between Position and int.
    /// </summary>
    private enum Position
    {
        North, East, South, West
    }
    private enum MATCH { Down, Up, Middle }

    private GameObject allPoses;
    /// <summary>
    /// Whose timer ran last on this client: 0 for this seat, 1 or 2 for an opponent slot.
    /// PassTheTurn reads it to decide whether to count the next seat from _myPlace or from placeDC.
    /// </summary>
    public int turn = 0;
    public bool turn1, turn2;

    /// <summary>
    /// Photon player IDs of this client and of its two opponent slots, filled in Start.
    /// opponentNumber and senID route incoming data by comparing against them.
    /// </summary>
    private int myID, oppoID1, oppoID2;
    public UILabel myScore, oppoScore1, oppoScore2;
    /// <summary>
    /// Round wins counted since NewRound reset them, in the same order as player1Counter,
    /// player2Counter and player3Counter. EndGameUI compares them to choose the round panel.
    /// </summary>
    public int roundCounter1;
    public int roundCounter2;
    public int roundCounter3;

    public int randpose;
    /// <summary>
    /// Once-per-turn guards for a disconnected seat played by the master. fillopponentDC1 and
    /// fillopponentDC2 guard the FillSpaceSingle call, and the moveoppoposes and filloppoposes
    /// pairs guard the move and fill RPCs. The other slot's entry method and myTurnValue clear them
    /// for the next turn.
    /// </summary>
    public bool fillopponentDC1;
    public bool fillopponentDC2;
    public bool moveoppoposesDC1;
    public bool moveoppoposesDC2;
    public bool filloppoposesDC1;
    public bool filloppoposesDC2;
    /// <summary>
    /// Master's Photon ID, captured in Start when the table is full. OnPhotonPlayerDisconnected
    /// compares the leaver's ID with it.
    /// </summary>
    public int masterID;
    public int dcID;
    /// <summary>
    /// Set by the distributeBool RPC each time OpponentPosesRecieved places a dealt tile. Update
    /// waits for it before giving a winning non-master seat a free opening.
    /// </summary>
    public bool distributeNext = false;
    /// <summary>
    /// Set by NewRound and cleared by Update once the free opening has been granted.
    /// </summary>
    public bool newRound;
    /// <summary>
    /// Cleared by GameBreak on the master's path and by Update on the others' path, once the
    /// winner's free opening is set up.
    /// </summary>
    public bool meWon, oppoWon1, oppoWon2;
    public UITexture oppoPic1;
    public string oppoFBid1, oppourl1;
    public int oppopos1;
    public UITexture oppoPic2;
    public string oppoFBid2, oppourl2;
    public int oppopos2;
    public string myFBid;
    public UILabel myName;
    /// <summary>
    /// Holds the menu, chat and option panels that hideChat closes at each new round.
    /// </summary>
    public RandomGamePlay gameplayScript;
    public GameObject otherPlayerDisconnected;
    public Text disconnectText;
    /// <summary>
    /// showendUI is raised by EndGameUI and cleared by ClearTheGame right after; while it is true,
    /// missedTurns keeps the pass button hidden. master is copied from isMasterClient in Start.
    /// </summary>
    public bool showendUI,master;
    public GameObject missedturnpopup;
    public GameObject dropedpopup;
    /// <summary>
    /// Set by EndGameUI when all three round counters are equal. The master's NewRound then deals
    /// with DistributeTwo, the highest-double opening, instead of DistributeNextRound, and clears
    /// it.
    /// </summary>
    public bool draw;
    /// <summary>
    /// Set every frame of offline play by Update. missedTurns shows the dropped popup while it is
    /// true and Photon is not in offline mode.
    /// </summary>
    public bool singlePlayer = false;
    /// <summary>
    /// Static, so the values are shared by every instance and outlive this component.
    /// </summary>
    public static string opponentID1;
    public static string opponentID2;
    public string myuserID;
    public UITexture lostsetPic, wonroundPic, ingamePic,drawPic1,drawPic2,drawPic3;
    /// <summary>
    /// Reads this client's Photon ID and stored user ID, sorts the two other players into seat
    /// order, fills in names, closes the room once three players are in, and builds the deck.
    /// Opponent IDs and masterID are only set when exactly two other players are present.
    /// </summary>
    void Start()
    {
       
        myID = PhotonNetwork.player.ID;
        myuserID = PlayerPrefs.GetString("userID");
        if (FB.IsLoggedIn)
        {
            myFBid = FB.UserId;
        
        }
       
        // Opponent IDs are taken in seat order: the seat after this one first (seats follow the
        // IDs up from the master's, see OpponentPosesRecieved), so opponent 1 is the hand in
        // opponentPoses1.
        PhotonPlayer[] others = PhotonNetwork.otherPlayers.OrderBy(p => p.ID < myID).ThenBy(p => p.ID).ToArray();
        // Example for the sort above: with IDs 1, 3 and 4 and myID 3, the key p.ID < myID is false
        // for 4 and true for 1, and false sorts first, so others is [4, 1]. Opponent 1 is then
        // player 4 (South) and opponent 2 is player 1 (North).
        if (PhotonNetwork.otherPlayers.Count() == 2)
        {
            oppoID1 = others[0].ID;
            oppoID2 = others[1].ID;
            masterID = PhotonNetwork.masterClient.ID;
        }
        print("This is my ID" + myID +"******"+PhotonNetwork.player.ID);
        Photonview = GetComponent<PhotonView>();
        if (PhotonNetwork.inRoom && PhotonNetwork.otherPlayers.Count() == 2)
        {
            // In the Facebook39 scene the opponent names arrive later through senID, so only this
            // player's own name is set here. In other scenes the Photon player names are used.
            if (Application.loadedLevelName == "Facebook39")
            {
                myName.text = PlayerPrefs.GetString("name");
            }
            else
            {
                player2name.text = others[0].name;
                player3name.text = others[1].name;
            }
           

        }



        // Only with a full table of three: the room is closed to further players and SendID is
        // scheduled.
        if (PhotonNetwork.playerList.Count() == 3)
        {
            
            PhotonNetwork.room.open = false;
            // A second later, so that the others, who open the game in the same moment, have started.
            Invoke("SendID", 1f);
        }


       
        // master is read here once.
        if (PhotonNetwork.isMasterClient) {
            master = true;
        
        }
      // Every client builds its own copy of the deck here; only the master goes on to deal it.
      StartGame();
      
    }
    /// <summary>
    /// Loads the profile picture for the Facebook ID in oppoFBid1 through Facebook's Graph API. It
    /// applies the texture only when it is wider than 8 pixels; otherwise the texture already on
    /// pic stays. senID sets oppoFBid1 before starting this.
    /// </summary>
    IEnumerator LoadOpponentPicture1(UITexture pic)
    {
        string picurl = "https://graph.facebook.com/" + oppoFBid1 + "/picture?type=large&return_ssl_resources=1";

        WWW loader = new WWW(picurl);
        yield return loader;

        if (loader.texture.width > 8)
        {

            pic.mainTexture = loader.texture;
        }

    }
    /// <summary>
    /// Same download as LoadOpponentPicture1, for oppoFBid2 and opponent slot 2.
    /// </summary>
    IEnumerator LoadOpponentPicture2(UITexture pic)
    {
        string picurl = "https://graph.facebook.com/" + oppoFBid2 + "/picture?type=large&return_ssl_resources=1";

        WWW loader = new WWW(picurl);
        yield return loader;

        if (loader.texture.width > 8)
        {

            pic.mainTexture = loader.texture;
        }

    }
    /// <summary>
    /// Same download for this client's own Facebook ID. myFBid is only set when FB.IsLoggedIn at
    /// Start.
    /// </summary>
    IEnumerator LoadMyPicture(UITexture pic)
    {
        string picurl = "https://graph.facebook.com/" + myFBid + "/picture?type=large&return_ssl_resources=1";


        WWW loader = new WWW(picurl);
        yield return loader;
        if (loader.texture.width > 8)
        {

            pic.mainTexture = loader.texture;
        }
    }

    /// <summary>
    /// Broadcasts this client's Facebook ID, stored name, user ID and Photon ID to every client
    /// through senID. It runs once, a second after Start, and only when the room holds three
    /// players.
    /// </summary>
    void SendID()
    {
        Photonview.RPC("senID", PhotonTargets.All, myFBid, PlayerPrefs.GetString("name"), myuserID, myID);
    }

    /// <summary>
    /// Files one player's identity into opponent slot 1 or 2 by matching the Photon ID against
    /// oppoID1 and oppoID2, sets that slot's name label and starts its picture download. The
    /// sender's own copy of this All-targeted RPC matches neither slot and changes nothing.
    /// </summary>
    [RPC]
    void senID(string fbid, string username,string userid, int id) {

        if (id == oppoID1) {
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
    /// Starts the next round, scheduled by ClearTheGame. It rebuilds this client's deck the same
    /// way StartGame does. On the master it also deals the deck and resets the master's seat to
    /// North.
    /// </summary>
    void NewRound()
    {
        newRound = true;
        RoundCompletePanel.SetActive(false);
        gamedrawPanel.SetActive(false);
        // Round counters only cover one round, so EndGameUI at the end of this round sees only
        // this round's result.
        roundCounter1 = roundCounter2 = roundCounter3 = 0;

        // The deck prefab depends on the DominosColor and SpotStyle preferences, but only in the
        // Facebook39 scene. Every other case, including other preference values, falls back to the
        // default prefab.
        if (Application.loadedLevelName == "Facebook39" && PlayerPrefs.GetInt("DominosColor") == 1 && PlayerPrefs.GetInt("SpotStyle") == 0)
        {
            allPoses = Instantiate(Resources.Load("Poses99 White New")) as GameObject;
        }
        else if (Application.loadedLevelName == "Facebook39" && PlayerPrefs.GetInt("DominosColor") == 0 && PlayerPrefs.GetInt("SpotStyle") == 0)
        {
            allPoses = Instantiate(Resources.Load("Poses99 New")) as GameObject;
        }
        else if (Application.loadedLevelName == "Facebook39" && PlayerPrefs.GetInt("DominosColor") == 1 && PlayerPrefs.GetInt("SpotStyle") == 1)
        {
            allPoses = Instantiate(Resources.Load("Poses99 White Colored New")) as GameObject;
        }
        else if (Application.loadedLevelName == "Facebook39" && PlayerPrefs.GetInt("DominosColor") == 0 && PlayerPrefs.GetInt("SpotStyle") == 1)
        {
            allPoses = Instantiate(Resources.Load("Poses99 Colored New")) as GameObject;
        }
        else {

            allPoses = Instantiate(Resources.Load("Poses99 New")) as GameObject;
        }

        allPoses.transform.parent = transform;
        allPoses.transform.localScale = new Vector3(1f, 1f, 1f);

        // Each tile is renamed to its child index. Tile names are the only tile identity sent over
        // the network. On non-master clients arrayList is never drawn from, so a received name is
        // also the tile's index in arrayList there.
        for (int i = 0; i < allPoses.transform.childCount; i++)
        {
            arrayList.Add(allPoses.transform.GetChild(i).gameObject);
            allPoses.transform.GetChild(i).name = i.ToString();
        }
        if (PhotonNetwork.isMasterClient)
        {
            // draw was set by EndGameUI when the last round ended with equal counters, so the
            // follow-up round opens like the first one, by highest double.
            if (draw)
            {
                DistributeTwo();
                draw = false;
            }
            else
            {
                DistributeNextRound();

            }
            // The master always sits North. The other clients set East or South in
            // OpponentPosesRecieved.
            _myPlace = Position.North;

        }

        hideChat();
      
    }
    /// <summary>
    /// Closes the menu, chat and option panels held by gameplayScript.
    /// </summary>
    void hideChat()
    {
        gameplayScript.menuBG.SetActive(false);
        gameplayScript.chatBoxPanel.SetActive(false);
        gameplayScript.optionPanel.SetActive(false);



    }
    /// <summary>
    /// Builds this client's copy of the deck for the first round, and on the master also schedules
    /// the first deal. OpponentPosesRecieved on the other clients finds dealt tiles by index in
    /// arrayList, so their decks must exist before the deal's RPCs arrive.
    /// </summary>
    void StartGame()
    {
        if (Application.loadedLevelName == "Facebook39" && PlayerPrefs.GetInt("DominosColor") == 1 && PlayerPrefs.GetInt("SpotStyle") == 0)
        {
            allPoses = Instantiate(Resources.Load("Poses99 White New")) as GameObject;
        }
        else if (Application.loadedLevelName == "Facebook39" && PlayerPrefs.GetInt("DominosColor") == 0 && PlayerPrefs.GetInt("SpotStyle") == 0)
        {
            allPoses = Instantiate(Resources.Load("Poses99 New")) as GameObject;
        }
        else if (Application.loadedLevelName == "Facebook39" && PlayerPrefs.GetInt("DominosColor") == 1 && PlayerPrefs.GetInt("SpotStyle") == 1)
        {
            allPoses = Instantiate(Resources.Load("Poses99 White Colored New")) as GameObject;
        }
        else if (Application.loadedLevelName == "Facebook39" && PlayerPrefs.GetInt("DominosColor") == 0 && PlayerPrefs.GetInt("SpotStyle") == 1)
        {
            allPoses = Instantiate(Resources.Load("Poses99 Colored New")) as GameObject;
        }
        else
        {

            allPoses = Instantiate(Resources.Load("Poses99 New")) as GameObject;
        }
        allPoses.transform.parent = transform;
        allPoses.transform.localScale = new Vector3(1f, 1f, 1f);

        // Same naming as in NewRound: tile i is named "i".
        for (int i = 0; i < allPoses.transform.childCount; i++)
        {
            arrayList.Add(allPoses.transform.GetChild(i).gameObject);
            allPoses.transform.GetChild(i).name = i.ToString();
        }

        if (PhotonNetwork.isMasterClient)
        {
            // A second later, so that the others, who open the game in the same moment, have built their decks.
            Invoke("DistributeTwo", 1f);
        }
    }

    /// <summary>
    /// Sets a tile back to plain white. A tile that is still in Indicate is recolored by the next
    /// OnColorUpdated call.
    /// </summary>
    void MakeItNormalPose(GameObject pose)
    {
        pose.GetComponent<SpriteRenderer>().color = Color.white;
    }

    /// <summary>
    /// True when index is a valid position in list. The RPC handlers use it to ignore indexes that
    /// would fall outside their lists.
    /// </summary>
    private static bool IsIndexIn<T>(List<T> list, int index)
    {
        return index >= 0 && index < list.Count;
    }
    /// <summary>
    /// One-second tick of opponent slot 1's turn bar, rescheduled by Invoke until the bar fills.
    /// While that seat is disconnected, each tick also lets SingleOppoPoses1 play for it, and on a
    /// full bar the master passes the turn on its behalf. Offline it only sets turn.
    /// </summary>
    void OpponentTurn1()
    {
        // turn = 1 tells PassTheTurn that a pass made now is for placeDC, not for this seat.
        turn = 1;
        if (!PhotonNetwork.offlineMode)
        {
            // About one thirtieth per tick, so a full bar takes about thirty ticks, which is about
            // thirty seconds.
            opponentTimer1.value = opponentTimer1.value + 0.033333335f;
            if (opponentdc1)
            {
                SingleOppoPoses1();
            }

            // A connected opponent's timeout needs nothing here: that player's own MyTurnOn passes
            // the turn, and the result reaches this client as RPCs.
            if (opponentTimer1.value == 1)
            {
                Indicate.Clear();
                if (passBtn.activeSelf)
                {
                    passBtn.GetComponent<UISpriteAnimation>().enabled = false;
                    passBtn.GetComponent<BoxCollider>().enabled = false;
                    passBtn.SetActive(false);
                }
                // Only the master passes for the disconnected seat. PassTheTurn sees turn 1 and
                // counts the next seat from placeDC.
                if (opponentdc1 && !PhotonNetwork.offlineMode)
                {
                    fillopponentDC1 = false;
                    domimoPlaces.place.ColliderDC();
                    if (PhotonNetwork.isMasterClient)
                    {
                        PassTheTurn();
                    }
                }

            }
            else
            {
                // For a disconnected seat only the master keeps ticking, and only while the turn
                // is still that seat's. Once PassTheTurn has moved _turnValue on, the tick is
                // cancelled and the cycle stops.
                if (opponentdc1 && PhotonNetwork.isMasterClient)
                {
                    if (placeDC == (Position)_turnValue)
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
                    Invoke("OpponentTurn1", 1f);
                }
            }
        }
    }

    /// <summary>
    /// Same cycle as OpponentTurn1 for opponent slot 2, using opponentTimer2, opponentdc2 and
    /// SingleOppoPoses2.
    /// </summary>
    void OpponentTurn2()
    {
        turn = 2;
        if (!PhotonNetwork.offlineMode)
        {
            opponentTimer2.value = opponentTimer2.value + 0.033333335f;

            if (opponentdc2)
            {
                SingleOppoPoses2();
            }
            if (opponentTimer2.value == 1)
            {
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
                    {
                        PassTheTurn();
                    }
                }
            }

            else
            {
                if (opponentdc2 && PhotonNetwork.isMasterClient)
                {
                    if (placeDC == (Position)_turnValue)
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
    }
    /// <summary>
    /// One-second tick of this seat's own bar, rescheduled while _turnValue still names this seat.
    /// A full bar counts a missed turn, marks the player inactive and passes the turn for them. Two
    /// misses without a placement in between make missedTurns disconnect.
    /// </summary>
    void MyTurnOn()
    {
        turn = 0;

        if (!PhotonNetwork.offlineMode)
        {
            myTimer.value = myTimer.value + 0.033333335f;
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
                // Stops rescheduling once the turn has left this seat, for example after
                // PlaceHereClicked passed it.
                if ((Position)_turnValue == _myPlace)
                {
                    Invoke("MyTurnOn", 1f);
                }
            }
        }

    }
    /// <summary>
    /// Click handler for a board place, run after PoseGotClicked has chosen _currentPose. Place 0
    /// starts the chain, other even-named places extend the left arm and odd-named ones the right
    /// arm. It checks the tile against that arm's open end, picks the tile's angle from _matchWith,
    /// midCount and the arm's length, and updates the open end. It then sends the move to all
    /// clients, checks for an empty hand and passes the turn. A tile that fits neither value of the
    /// arm's end makes it return at once, with nothing sent.
    /// </summary>
    public void PlaceHereClicked(GameObject go)
    {
        // rotateMultiple scales the -90 or 90 degree fallback angle: -2 on the left arm and 2 on
        // the right inside the 5–6 and 16–17 band, and 1 elsewhere.
        int rotateMultiple = 1;
        Quaternion _rotation = Quaternion.Euler(0f, 0f, 0f);
        // LeftRank is used as a tile's up value and RightRank as its down value throughout this
        // class.
        int _valueUp = (int)_currentPose.GetComponent<PoseRankScript>().LeftRank;
        int _valueDown = (int)_currentPose.GetComponent<PoseRankScript>().RightRank;

        MakeItNormalPose(_currentPose);
        // Place names must parse as integers, and the parity of the name chooses the arm.
        int _tileNumber = int.Parse(go.name);

        if (_tileNumber != 0)
        {
            if (_tileNumber % 2 == 0)
            {
                if (_lastUp == _valueUp || _lastUp == _valueDown)
                {
                    // PUN runs an All-targeted RPC on the sending client straight away, so
                    // _leftSide already includes this tile when it is read below. The buffered
                    // copy goes to the other clients.
                    if (!PhotonNetwork.offlineMode)
                    {
                        Photonview.RPC("UpdateLeftSide", PhotonTargets.AllBuffered);
                    }
                    else
                    {
                        _leftSide = _leftSide + 1;
                    }
                    print("Its on Left Side" + _leftSide + "matching with" + _matchWith);
                    print("Left side " +_leftSide);
                    // Bands by arm length: 5–6 and 16–17 form one band (angles 0 or 180), 7–15
                    // another, and every other count the default band. For example, the third left
                    // tile, not a double, matching Down, gets 90 degrees; the eighth gets -90.
                    if ((_leftSide >= 5 && _leftSide < 7) ||_leftSide == 16 ||_leftSide == 17)
                    {
                        rotateMultiple = -2;
                    }
                    else
                    {
                        rotateMultiple = 1;
                    }


                    if (_matchWith == MATCH.Down)
                    {
                        // A double keeps 0 degrees, except at arm counts 4, 7, 15 and 18, where it
                        // falls through to the band angles like any other tile.
                        if ((_valueUp == _valueDown) && (_leftSide != 4) && (_leftSide != 7) && (_leftSide != 15) && (_leftSide != 18))
                        {
                            _rotation = Quaternion.Euler(0f, 0f, 0f);
                        }
                        else
                        {
                            if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
                            {
                                _rotation = Quaternion.Euler(0f, 0f, 0f);
                            }
                            else if (_leftSide >= 7 && _leftSide < 16)
                            {
                                _rotation = Quaternion.Euler(0f, 0f, -90f);
                            }
                            else
                            {
                                _rotation = Quaternion.Euler(0f, 0f, 90f);
                            }
                            print("The down middle" + _rotation);
                        }
                        // Worked example: left end 4, tile up 2 down 4. PoseGotClicked chose Down
                        // because the down rank 4 meets the end, so the new left end is the tile's
                        // other rank, 2.
                        _lastUp = _valueUp;
                    }
                    else if (_matchWith == MATCH.Middle)
                    {
                        // midCount 1: the tile's up equals the right end and its down equals the
                        // left end. Placed on the left, it is laid like a Down match and its up
                        // rank becomes the new left end.
                        if (midCount == 1)
                        {
                            if ((_valueUp == _valueDown) && (_leftSide != 4) && (_leftSide != 7) && (_leftSide != 15) && (_leftSide != 18))
                            {
                                _rotation = Quaternion.Euler(0f, 0f, 0f);
                            }
                            else
                            {
                                if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
                                {
                                    _rotation = Quaternion.Euler(0f, 0f, 0f);
                                }
                                else if (_leftSide >= 7 && _leftSide < 16)
                                {
                                    _rotation = Quaternion.Euler(0f, 0f, -90f);
                                }
                                else
                                {
                                    _rotation = Quaternion.Euler(0f, 0f, 90f);
                                }
                                print("The down middle" + _rotation);
                            }
                            _lastUp = _valueUp;
                        }
                        else if (midCount == 2)
                        {
                            // midCount 2: up equals the left end and down equals the right end. On
                            // the left it is laid like an Up match, and its down rank becomes the
                            // new left end.
                            if ((_valueUp == _valueDown) && (_leftSide != 4) && (_leftSide != 7) && (_leftSide != 15) && (_leftSide != 18))
                            {
                                _rotation = Quaternion.Euler(0f, 0f, 180f);
                            }
                            else
                            {
                                if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
                                {
                                    _rotation = Quaternion.Euler(0f, 0f, 180f);
                                }
                                else if (_leftSide >= 7 && _leftSide < 16)
                                {
                                    _rotation = Quaternion.Euler(0f, 0f, 90f);
                                }
                                else
                                {
                                    // rotateMultiple is -2 only in the 5–6 and 16–17 range, and that range is
                                    // taken by the branch above. Here rotateMultiple is always 1, which gives
                                    // -90°.
                                    _rotation = Quaternion.Euler(0f, 0f, -90 * rotateMultiple);
                                }
                                print("The match Up middle");
                            }
                            _lastUp = _valueDown;
                        }
                        else if (midCount == 10)
                        {
                            // midCount 10: a double, so either rank serves as the new end.
                            if ((_valueUp == _valueDown) && (_leftSide != 4) && (_leftSide != 7) && (_leftSide != 15) && (_leftSide != 18))
                            {
                                _rotation = Quaternion.Euler(0f, 0f, 0f);
                            }
                            else
                            {
                                if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
                                {
                                    _rotation = Quaternion.Euler(0f, 0f, 0f);
                                }
                                else if (_leftSide >= 7 && _leftSide < 16)
                                {
                                    _rotation = Quaternion.Euler(0f, 0f, -90f);
                                }
                                else
                                {
                                    _rotation = Quaternion.Euler(0f, 0f, 90f);
                                }
                                print("The down middle" + _rotation);
                            }
                            _lastUp = _valueUp;
                        }
                    }
                    else if (_matchWith == MATCH.Up)
                    {
                        // Up: the tile's up rank meets the left end, so the tile is turned half a
                        // turn from the Down angles and its down rank becomes the new left end.
                        if ((_valueUp == _valueDown) && (_leftSide != 4) && (_leftSide != 7) && (_leftSide != 15) && (_leftSide != 18))
                        {
                            _rotation = Quaternion.Euler(0f, 0f, 180f);
                        }
                        else
                        {
                            if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
                            {
                                _rotation = Quaternion.Euler(0f, 0f, 180f);
                            }
                            else if (_leftSide >= 7 && _leftSide < 16)
                            {
                                _rotation = Quaternion.Euler(0f, 0f, 90f);
                            }
                            else
                            {
                                _rotation = Quaternion.Euler(0f, 0f, -90 * rotateMultiple);
                            }
                            print("The match Up middle");
                        }
                        _lastUp = _valueDown;
                    }
                }
                else
                {
                    // Neither rank meets the left end: nothing is sent, the tile stays selected
                    // and the turn is not passed.
                    return;
                }
            }
            else
            {
                // Right arm: the same tests against _lastDown, with the angles mirrored and
                // rotateMultiple 2 instead of -2 in the 5–6 and 16–17 band.
                if (_lastDown == _valueUp || _lastDown == _valueDown)
                {
                    if (!PhotonNetwork.offlineMode)
                    {
                        Photonview.RPC("UpdateRightSide", PhotonTargets.AllBuffered);
                        print("its on right side" + _rightSide);
                    }
                    else
                    {
                        _rightSide = _rightSide + 1;
                    }

                    if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
                    {
                        rotateMultiple = 2;
                    }
                    else
                    {
                        rotateMultiple = 1;
                    }

                    // Down on the right: the tile's down rank meets the right end, so its up rank
                    // becomes the new right end.
                    if (_matchWith == MATCH.Down)
                    {
                        if ((_valueUp == _valueDown) && (_rightSide != 4) && (_rightSide != 7) && (_rightSide != 15) && (_rightSide != 18))
                        {
                            _rotation = Quaternion.Euler(0f, 0f, 180f);
                        }
                        else
                        {
                            if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
                            {
                                _rotation = Quaternion.Euler(0f, 0f, 180f);
                            }
                            else if (_rightSide >= 7 && _rightSide < 16)
                            {
                                _rotation = Quaternion.Euler(0f, 0f, 90f);
                            }
                            else
                            {
                                _rotation = Quaternion.Euler(0f, 0f, -90 * rotateMultiple);
                            }
                            print("The down middle");
                        }

                        _lastDown = _valueUp;
                    }
                    else if (_matchWith == MATCH.Middle)
                    {
                        // On the right, midCount 1 is laid like an Up match, so the down rank
                        // becomes the end. midCount 2 and 10 are laid like a Down match, so the up
                        // rank becomes the end. This is the reverse of the left arm.
                        if (midCount == 1)
                        {
                            if ((_valueUp == _valueDown) && (_rightSide != 4) && (_rightSide != 7) && (_rightSide != 15) && (_rightSide != 18))
                            {
                                _rotation = Quaternion.Euler(0f, 0f, 0f);
                            }
                            else
                            {
                                if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
                                {
                                    _rotation = Quaternion.Euler(0f, 0f, 0f);
                                }
                                else if (_rightSide >= 7 && _rightSide < 16)
                                {
                                    _rotation = Quaternion.Euler(0f, 0f, -90f);
                                }
                                else
                                {
                                    _rotation = Quaternion.Euler(0f, 0f, 90 * rotateMultiple);
                                }
                                print("The match Up middle");
                            }
                            _lastDown = _valueDown;
                        }
                        else if (midCount == 2)
                        {
                            if ((_valueUp == _valueDown) && (_rightSide != 4) && (_rightSide != 7) && (_rightSide != 15) && (_rightSide != 18))
                            {
                                _rotation = Quaternion.Euler(0f, 0f, 180f);
                            }
                            else
                            {
                                if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
                                {
                                    _rotation = Quaternion.Euler(0f, 0f, 180f);
                                }
                                else if (_rightSide >= 7 && _rightSide < 16)
                                {
                                    _rotation = Quaternion.Euler(0f, 0f, 90f);
                                }
                                else
                                {
                                    _rotation = Quaternion.Euler(0f, 0f, -90 * rotateMultiple);
                                }
                                print("The down middle");
                            }
                            _lastDown = _valueUp;
                        }
                        else if (midCount == 10)
                        {
                            if ((_valueUp == _valueDown) && (_rightSide != 4) && (_rightSide != 7) && (_rightSide != 15) && (_rightSide != 18))
                            {
                                _rotation = Quaternion.Euler(0f, 0f, 180f);
                            }
                            else
                            {
                                if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
                                {
                                    _rotation = Quaternion.Euler(0f, 0f, 180f);
                                }
                                else if (_rightSide >= 7 && _rightSide < 16)
                                {
                                    _rotation = Quaternion.Euler(0f, 0f, 90f);
                                }
                                else
                                {
                                    _rotation = Quaternion.Euler(0f, 0f, -90 * rotateMultiple);
                                }
                                print("The down middle");
                            }
                            _lastDown = _valueUp;
                        }
                    }
                    else if (_matchWith == MATCH.Up)
                    {
                        // Up on the right: the up rank meets the right end, so the down rank
                        // becomes the new right end.
                        if ((_valueUp == _valueDown) && (_rightSide != 4) && (_rightSide != 7) && (_rightSide != 15) && (_rightSide != 18))
                        {
                            _rotation = Quaternion.Euler(0f, 0f, 0f);
                        }
                        else
                        {
                            if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
                            {
                                _rotation = Quaternion.Euler(0f, 0f, 0f);
                            }
                            else if (_rightSide >= 7 && _rightSide < 16)
                            {
                                _rotation = Quaternion.Euler(0f, 0f, -90f);
                            }
                            else
                            {
                                _rotation = Quaternion.Euler(0f, 0f, 90 * rotateMultiple);
                            }
                            print("The match Up middle");
                        }
                        _lastDown = _valueDown;
                    }
                }
                else
                {
                    // No match on the right arm: return with nothing changed, as on the left.
                    return;
                }
            }

        }
        else
        {
            // First tile: a double is laid at 0 degrees, any other tile takes the place's own
            // rotation, and both open ends take the tile's ranks.
            if (_valueUp == _valueDown)
            {
                _rotation = Quaternion.Euler(0f, 0f, 0f);
            }
            else
            {
                _rotation = go.transform.localRotation;
            }
            print("The Position");
            _lastUp = _valueUp;
            _lastDown = _valueDown;

        }
        // Online, every client applies the move through these buffered RPCs, the sender included.
        // Offline, only this player's own move (singleTurn 1) is applied here, by direct calls.
        if (!PhotonNetwork.offlineMode)
        {
            Photonview.RPC("UpdateUpAndDown", PhotonTargets.AllBuffered, _lastUp, _lastDown);
            // FilledPosition finds the place and the tile by name on each client, and takes the
            // tile from whichever hand _turnValue points to there.
            Photonview.RPC("FilledPosition", PhotonTargets.AllBuffered, go.name, _currentPose.name, _rotation);
            // The hand's new count, as the round can end before this player's next turn sends it.
            Photonview.RPC("opponentNumber", PhotonTargets.AllBuffered, PlayerMe.transform.childCount, myID);
        }
        else {
            if (singleTurn == 1)
            {
                UpdateUpAndDown(_lastUp, _lastDown);
                SingleMovePoses(go.name, _currentPose.name, _rotation);
                print("Single Turn is Called");
            }
        
        }
        // PlayerMe has already lost this tile, because FilledPosition ran locally above. Any empty
        // hand ends the round: every client scores it with displayScore and resets with
        // ClearTheGame, and the turn is not passed.
        if (PlayerMe.transform.childCount == 0 || Player2.transform.childCount == 0 || Player3.transform.childCount == 0)
        {
            print("Game Over");
            Photonview.RPC("displayScore", PhotonTargets.AllBuffered);
            Photonview.RPC("ClearTheGame", PhotonTargets.AllBuffered);
            return;
        }

        // While a seat is disconnected online, the places get ColliderDC instead of ColliderOff.
        if (!PhotonNetwork.offlineMode)
        {
            if (!opponentdc1 && !opponentdc2)
            {
                domimoPlaces.place.ColliderOff();
            }
            else
            {
                domimoPlaces.place.ColliderDC();
            }
        }
        else
        {
            domimoPlaces.place.ColliderOff();
        }
        // Locks this hand and drops the highlight until the next turn enables fitting tiles again.
        for (int i = 0; i < playerA.Count; i++)
        {
            playerA[i].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerA[i]);
        }
        Indicate.Clear();
        // A tile placed during this seat's own turn clears the inactivity marks that MyTurnOn set;
        // the three checks cover the three seats. A timeout pass goes through MyTurnOn instead and
        // does not clear them.
        if (_myPlace == Position.North)
        {
            if (_turnValue == 0)
            {
                inactive = false;
                myMissedTurn = 0;
                print("I clicked");
            }
        }
        if (_myPlace == Position.East)
        {
            if (_turnValue == 1)
            {
                inactive = false;
                myMissedTurn = 0;
                print("I clicked");
            }
        }
        if (_myPlace == Position.South)
        {
            if (_turnValue == 2)
            {
                inactive = false;
                myMissedTurn = 0; print("I clicked");
            }
        }
        // Passing comes last, so the move and the open ends are broadcast before the turn change.
        PassTheTurn();
    }

    /// <summary>
    /// Starts opponent slot 1's timer, locks this seat's and slot 2's tiles, and enables and
    /// highlights the tiles in slot 1's hand (playerB) that carry either open-end value.
    /// </summary>
    void GetOpponentNextPose1()
    {
        OpponentTurn1();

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
            // A tile is playable when its up or down rank equals either open end. Example: ends 3
            // and 5 accept (5,2) and (1,3) but not (2,6).
            if ((int)playerB[i].GetComponent<PoseRankScript>().LeftRank == _lastUp || (int)playerB[i].GetComponent<PoseRankScript>().LeftRank == _lastDown || (int)playerB[i].GetComponent<PoseRankScript>().RightRank == _lastUp || (int)playerB[i].GetComponent<PoseRankScript>().RightRank == _lastDown)
            {
                playerB[i].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(playerB[i]).onClick = PoseGotClicked;
                Indicate.Add(playerB[i]);

            }
        }
        IndicateThePoses();
    }

    /// <summary>
    /// Same as GetOpponentNextPose1 for slot 2's hand, playerC, with slot 1's tiles locked instead.
    /// </summary>
    void GetOpponentNextPose2()
    {
        OpponentTurn2();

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
            if ((int)playerC[i].GetComponent<PoseRankScript>().LeftRank == _lastUp || (int)playerC[i].GetComponent<PoseRankScript>().LeftRank == _lastDown || (int)playerC[i].GetComponent<PoseRankScript>().RightRank == _lastUp || (int)playerC[i].GetComponent<PoseRankScript>().RightRank == _lastDown)
            {
                playerC[i].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(playerC[i]).onClick = PoseGotClicked;
                Indicate.Add(playerC[i]);

            }
        }
        IndicateThePoses();

    }
    /// <summary>
    /// Starts this seat's turn: stops both opponent ticks, starts its own bar, reports the hand
    /// size to every client and highlights the tiles that fit an open end.
    /// </summary>
    void GetMyNextPose()
    {
        CancelInvoke("OpponentTurn1");
        CancelInvoke("OpponentTurn2");
        MyTurnOn();
        Indicate.Clear();
        // The count is sent at every turn start, so that scoring on any client compares current
        // hand sizes.
        myWin = playerA.Count;
        Photonview.RPC("opponentNumber", PhotonTargets.AllBuffered, myWin, myID);
        for (int i = 0; i < playerA.Count; i++)
        {
            playerA[i].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerA[i]);
        }

        for (int i = 0; i < playerA.Count; i++)
        {
            if ((int)playerA[i].GetComponent<PoseRankScript>().LeftRank == _lastUp || (int)playerA[i].GetComponent<PoseRankScript>().LeftRank == _lastDown || (int)playerA[i].GetComponent<PoseRankScript>().RightRank == _lastUp || (int)playerA[i].GetComponent<PoseRankScript>().RightRank == _lastDown)
            {
                playerA[i].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(playerA[i]).onClick = PoseGotClicked;
                Indicate.Add(playerA[i]);

            }
        }
        IndicateThePoses();
    }

    /// <summary>
    /// If nothing is playable, shows the pass button and adds one to the consecutive-pass count on
    /// all clients; otherwise resets that count to 0 everywhere. It then starts a white-to-yellow
    /// ping-pong tween whose updates tint every tile in Indicate.
    /// </summary>
    void IndicateThePoses()
    {
        if (Indicate.Count == 0)
        {
            passBtn.SetActive(true);
            passBtn.GetComponent<BoxCollider>().enabled = true;
            passBtn.GetComponent<UISpriteAnimation>().enabled = true;
            // Example: the previous seat passed, so passingNumber arrived as 1. This seat also has
            // nothing and sends 2. If the next seat sends 3, SetMyPassing scores the round on
            // every client.
            passingNumber = passingNumber + 1;
            Photonview.RPC("SetMyPassing", PhotonTargets.AllBuffered, passingNumber);
        }
        else
        {
            // Any playable tile breaks the run of passes for all clients.
            Photonview.RPC("SetMyPassing", PhotonTargets.AllBuffered, 0);
        }

        // The onupdate entry names OnColorUpdated, which iTween calls on this object with each
        // interpolated color.
        Hashtable h = new Hashtable();
        h.Add("from", Color.white);
        h.Add("to", Color.yellow);
        h.Add("time", 0.3f);
        h.Add("looptype", "pingpong");
        h.Add("onupdate", "OnColorUpdated");

        // One tween is started per indicated tile, all on this object, and each tween's update
        // recolors the whole Indicate list.
        for (int i = 0; i < Indicate.Count; i++)
        {
            iTween.ValueTo(gameObject, h);
        }
    }
    /// <summary>
    /// iTween update callback: applies the current color to every tile in Indicate.
    /// </summary>
    private void OnColorUpdated(Color color)
    {
        for (int i = 0; i < Indicate.Count; i++)
        {
            Indicate[i].GetComponent<SpriteRenderer>().color = color;
        }
    }

    /// <summary>
    /// Click handler for a tile in this seat's hand. It stores the tile as _currentPose, passes it
    /// to domimoPlaces.place.FillSpace, and works out how its ranks meet the open ends, storing the
    /// result in _matchWith and midCount for PlaceHereClicked. The first test that matches wins.
    /// </summary>
    public void PoseGotClicked(GameObject go)
    {
        _currentPose = go;
        int _valueUp = (int)_currentPose.GetComponent<PoseRankScript>().LeftRank;
        int _valueDown = (int)_currentPose.GetComponent<PoseRankScript>().RightRank;

        domimoPlaces.place.FillSpace(go);
        print("_last up" + _lastUp + "down" + _lastDown + " Current up" + _valueUp + "now down" + _valueDown);

        // Test order: a down rank meeting both ends, an up rank meeting both, a double, a rank
        // meeting only the right end, one meeting only the left end, then the two crossing cases.
        // Example: ends 4 (left) and 6 (right), tile up 2 down 4. Only the down rank meets the
        // left end, so the sixth test picks Down.
        if (_valueDown == _lastDown && _valueDown == _lastUp)
        {
            print("place anywhere");
            _matchWith = MATCH.Down;
        }
        else if (_valueUp == _lastDown && _valueUp == _lastUp)
        {
            print("place anywhere");
            _matchWith = MATCH.Up;
        }
        else if (_valueUp == _valueDown)
        {
            // Any double is treated as Middle with midCount 10, unless one of its ranks already
            // met both ends above.
            _matchWith = MATCH.Middle;
            midCount = 10;
        }
        else if (_valueUp == _lastDown && _valueDown != _lastDown && _valueUp != _lastUp && _valueDown != _lastUp)
        {
            print("Place At Right");
            _matchWith = MATCH.Up;

        }
        else if (_valueUp != _lastDown && _valueDown == _lastDown && _valueUp != _lastUp && _valueDown != _lastUp)
        {
            print("Place At Right");
            _matchWith = MATCH.Down;
        }

        else if (_valueUp != _lastDown && _valueDown != _lastDown && _valueUp != _lastUp && _valueDown == _lastUp)
        {
            print("Place anywhere");
            _matchWith = MATCH.Down;
        }
        else if (_valueUp != _lastDown && _valueDown != _lastDown && _valueUp == _lastUp && _valueDown != _lastUp)
        {
            print("Inverse it");
            _matchWith = MATCH.Up;
            print("Place anywhere");
        }
        else if (_valueUp == _lastDown && _valueUp != _lastUp && _valueDown == _lastUp && _valueDown != _lastDown)
        {
            print("Check Error");
            // Crossing fit: up meets the right end and down meets the left end. PlaceHereClicked
            // lays it differently on each arm.
            _matchWith = MATCH.Middle;
            midCount = 1;
        }
        else if (_valueUp == _lastUp && _valueUp != _lastDown && _valueDown == _lastDown && _valueDown != _lastUp)
        {
            print("Check Error 2");
            _matchWith = MATCH.Middle;
            midCount = 2;
        }
        else
        {
            print("invalid move");
            // Reached only when no rank meets either end. On any place but 0, PlaceHereClicked
            // then returns, because its own end check fails.
            _matchWith = MATCH.Middle;
            midCount = 100;
        }
    }



    /// <summary>
    /// Undealt tiles of the current deck. On the master GetCard removes tiles from it while
    /// dealing. On other clients it stays whole, so there a list index equals the tile's name.
    /// </summary>
    private List<GameObject> arrayList = new List<GameObject>();

    /// <summary>
    /// Hands as seen from this client: playerA is its own, playerB opponent slot 1 and playerC slot
    /// 2. Online they are filled at the deal; the Single... methods rebuild them from the hand
    /// objects' children.
    /// </summary>
    public List<GameObject> playerA = new List<GameObject>();
    public List<GameObject> playerB = new List<GameObject>();
    public List<GameObject> playerC = new List<GameObject>();

    /// <summary>
    /// Tiles that are playable or highlighted right now. The tween tints these, and the computer
    /// moves pick from them.
    /// </summary>
    public List<GameObject> Indicate = new List<GameObject>();
    /// <summary>
    /// Tiles already on the board, gathered by getUsedPoses so that resetUsedPoses can clear their
    /// tint.
    /// </summary>
    public List<GameObject> usedPoses = new List<GameObject>();
    /// <summary>
    /// Master-only deal for rounds after a round that was not drawn. It gives nine random tiles to
    /// each hand, lays them out and sends them tile by tile to the other clients, then continues
    /// the turn from the current _turnValue. If the master won the last round alone, its whole hand
    /// becomes playable and GameBreak clears the win flags on every client.
    /// </summary>
    void DistributeNextRound()
    {
        // 27 tiles are drawn in all, one per hand in each of nine passes, so the pool must hold at
        // least 27 tiles.
        for (int i = 0; i < 9; i++)
        {
            playerA.Add(GetCard());
            playerB.Add(GetCard());
            playerC.Add(GetCard());
        }

        PhotonView _pv = GetComponent<PhotonView>();
        for (int i = 0; i < 9; i++)
        {
            playerA[i].transform.parent = PlayerMe.transform;
            playerB[i].transform.parent = opponentPoses1.transform;
            playerC[i].transform.parent = opponentPoses2.transform;



            if (PhotonNetwork.isMasterClient)
            {
                ShowOpponentPoses1(playerB[i]);
                ShowOpponentPoses2(playerC[i]);

                MasterPoses(playerA[i]);
                // OthersBuffered: each receiving client places the three named tiles in its own
                // hands according to its seat.
                _pv.RPC("OpponentPosesRecieved", PhotonTargets.OthersBuffered, playerA[i].name, playerB[i].name, playerC[i].name);

            }
        }
        // No StartGameTurn is sent here, so the turn starts from whatever _turnValue the last
        // round left.
        _pv.RPC("PassingTurn", PhotonTargets.AllBuffered);

        // Only the master's own sole win from last round triggers a free opening here; Update
        // handles the same case for East and South.
        if (meWon && !oppoWon1 && !oppoWon2)
        {
           selectAll();
            oppoWon1 = false;
            oppoWon2 = false;
            meWon = true;
            _pv.RPC("GameBreak", PhotonTargets.AllBuffered);
            
            
        }
    }

    /// <summary>
    /// Sent by OpponentPosesRecieved on East and South for each tile placed. It sets distributeNext
    /// on every client, which Update needs before granting a free opening.
    /// </summary>
    [RPC]
    void distributeBool()
    {
        distributeNext = true;
    }

    /// <summary>
    /// Clears all three win flags on every client once the master has granted its free opening.
    /// </summary>
    [RPC]
    void GameBreak()
    {
        meWon = oppoWon1 = oppoWon2 = false;
    }

    /// <summary>
    /// Makes this seat's whole hand playable when it is this seat's turn, which gives last round's
    /// winner a free opening. Every tile in Indicate gets its collider and click handler turned on;
    /// when the seat test fails, only tiles already in Indicate are enabled.
    /// </summary>
    public void selectAll()
    {
        if (_myPlace == Position.North && _turnValue == 0)
        {
            for (int i = 0; i < PlayerMe.transform.childCount; i++) {
                Indicate.Add(PlayerMe.transform.GetChild(i).gameObject);

            }
        }
        else if (_myPlace == Position.East && _turnValue == 1)
        {
               
                for (int i = 0; i < PlayerMe.transform.childCount; i++)
                {
                    Indicate.Add(PlayerMe.transform.GetChild(i).gameObject);

                }
        }
        else if (_myPlace == Position.South && _turnValue == 2)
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
    /// <summary>
    /// Master-only deal for the first round and after a drawn round. It deals nine tiles to each
    /// hand, finds the highest double across all three hands, and gives the seat holding it the
    /// opening with just that tile. If no hand holds a double, it redeals from the refilled pool.
    /// </summary>
    public void DistributeTwo()
    {
        RoundCompletePanel.SetActive(false);
        gamedrawPanel.SetActive(false);
        int _max = -1;
        int _value = -1;
        int _tilePos = -1;
        Position _placePosition = Position.North;
        for (int i = 0; i < 9; i++)
        {
            playerA.Add(GetCard());
            playerB.Add(GetCard());
            playerC.Add(GetCard());
        }
        for (int i = 0; i < 9; i++)
        {
            // Scans index by index, hand A then B then C. Only a strictly higher double replaces
            // the current pick. Example: doubles 3-3 in A and 5-5 in C make C (South) open with
            // 5-5, with both open ends 5.
            if ((int)playerA[i].GetComponent<PoseRankScript>().LeftRank == (int)playerA[i].GetComponent<PoseRankScript>().RightRank)
            {
                // _max starts at -1, so even a double blank qualifies.
                if (_max < (int)playerA[i].GetComponent<PoseRankScript>().LeftRank)
                {
                    _max = (int)playerA[i].GetComponent<PoseRankScript>().LeftRank;
                    _value = 0;
                    _tilePos = i;
                    _lastUp = (int)playerA[i].GetComponent<PoseRankScript>().LeftRank;
                    _lastDown = (int)playerA[i].GetComponent<PoseRankScript>().RightRank;
                    _placePosition = Position.North;
                }

            }
            if ((int)playerB[i].GetComponent<PoseRankScript>().LeftRank == (int)playerB[i].GetComponent<PoseRankScript>().RightRank)
            {
                if (_max < (int)playerB[i].GetComponent<PoseRankScript>().LeftRank)
                {
                    _max = (int)playerB[i].GetComponent<PoseRankScript>().LeftRank;
                    _value = 1;
                    _tilePos = i;
                    _lastUp = (int)playerB[i].GetComponent<PoseRankScript>().LeftRank;
                    _lastDown = (int)playerB[i].GetComponent<PoseRankScript>().RightRank;
                    _placePosition = Position.East;
                }
            }
            if ((int)playerC[i].GetComponent<PoseRankScript>().LeftRank == (int)playerC[i].GetComponent<PoseRankScript>().RightRank)
            {
                if (_max < (int)playerC[i].GetComponent<PoseRankScript>().LeftRank)
                {
                    _max = (int)playerC[i].GetComponent<PoseRankScript>().LeftRank;
                    _value = 2;
                    _tilePos = i;
                    _lastUp = (int)playerC[i].GetComponent<PoseRankScript>().LeftRank;
                    _lastDown = (int)playerC[i].GetComponent<PoseRankScript>().RightRank;
                    _placePosition = Position.South;
                }
            }
        }
        print("Placement" + _tilePos);
        // _max is still -1 only when no hand holds a double. In that case the tiles go back to
        // the pool, the hands are emptied and the deal is retried.
        if (_max == -1)
        {
            // AddRange puts the 27 dealt tiles back at the end of the pool; their order there does
            // not matter, because GetCard picks a random index.
            arrayList.AddRange(playerA);
            arrayList.AddRange(playerB);
            arrayList.AddRange(playerC);
            playerA.Clear();
            playerB.Clear();
            playerC.Clear();

            DistributeTwo();
        }
        else
        {

            PhotonView _pv = GetComponent<PhotonView>();
            // Hand lists keep the deal order, so index _tilePos in the opening seat's list names
            // the same tile on every client. East and South fill playerA from the same positions
            // in the sequence of OpponentPosesRecieved calls.
            for (int i = 0; i < 9; i++)
            {
                playerA[i].transform.parent = PlayerMe.transform;
                playerB[i].transform.parent = opponentPoses1.transform;
                playerC[i].transform.parent = opponentPoses2.transform;
                ShowOpponentPoses1(playerB[i]);
                ShowOpponentPoses2(playerC[i]);

                MasterPoses(playerA[i]);
                _pv.RPC("OpponentPosesRecieved", PhotonTargets.OthersBuffered, playerA[i].name, playerB[i].name, playerC[i].name);
            }
            

            // Sets _turnValue to the opening seat everywhere before PlayerTurns reads it. Both
            // RPCs are buffered and sent in this order.
            _pv.RPC("StartGameTurn", PhotonTargets.AllBuffered, (int)_placePosition);

            Testinglabel.text = "Whose Position" + _placePosition;

            // _tilePos is the opening double's index in its holder's hand. Only the seat holding
            // it enables that one tile.
            _pv.RPC("PlayerTurns", PhotonTargets.AllBuffered, _tilePos);

        }

    }



    /// <summary>
    /// Draws a random tile from arrayList and removes it. Example: Random.value 0.5 gives 22730,
    /// and with 28 tiles left 22730 % 28 is 22, so the tile at index 22 is taken. The pool must not
    /// be empty, as the modulo by 0 throws.
    /// </summary>
    GameObject GetCard()
    {
        random = (int)(UnityEngine.Random.value * 45461) % arrayList.Count;
        GameObject holdPose = arrayList[random];
        arrayList.RemoveAt(random);
        return holdPose;
    }

    /// <summary>
    /// Layout counters: oppoCount for tiles placed by OpponentPosesRecieved, and oppoCount1 and
    /// oppoCount2 for the master's two opponent hands. ClearTheGame resets all three.
    /// </summary>
    int oppoCount = 0, oppoCount1 = 0, oppoCount2 = 0;
    /// <summary>
    /// Puts a master-dealt tile into opponent slot 1's hand, turned 90 degrees, in a column
    /// starting at y -100 with 30-unit steps. It saves the tile's face in oppoPosesSprite1 and
    /// shows a back sprite instead: white in the Facebook39 scene with DominosColor 1, black
    /// otherwise.
    /// </summary>
    private void ShowOpponentPoses1(GameObject pose)
    {
        pose.transform.parent = opponentPoses1.transform;
        pose.transform.localScale = new Vector3(40f, 40f, 40f);
        pose.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
        pose.transform.localPosition = new Vector2(360f, -100 + (oppoCount1 * 30));
        oppoPosesSprite1.Add(pose.GetComponent<SpriteRenderer>().sprite);
        if (Application.loadedLevelName == "Facebook39" && PlayerPrefs.GetInt("DominosColor") == 1)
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
    /// Same for slot 2, laid unrotated in a row starting at x -160 with 30-unit steps, with faces
    /// saved in oppoPosesSprite2.
    /// </summary>
    private void ShowOpponentPoses2(GameObject pose)
    {
        pose.transform.parent = opponentPoses2.transform;
        pose.transform.localScale = new Vector3(40f, 40f, 40f);
        pose.transform.localPosition = new Vector2(-160 + (oppoCount2 * 30), 220f);
        oppoPosesSprite2.Add(pose.GetComponent<SpriteRenderer>().sprite);
        if (Application.loadedLevelName == "Facebook39" && PlayerPrefs.GetInt("DominosColor") == 1)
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
    /// Slot counter for the master's own hand layout; ClearTheGame resets it.
    /// </summary>
    int counter = 0;

    /// <summary>
    /// Places a tile in the master's own hand at scale 50, in a row starting at x -180 with 40-unit
    /// steps. Example: the fourth tile (counter 3) sits at x -60.
    /// </summary>
    private void MasterPoses(GameObject pose)
    {
        print("I am The master");
        pose.transform.parent = PlayerMe.transform;
        pose.transform.localScale = new Vector3(50f, 50f, 50f);
        pose.transform.localPosition = new Vector2(-180 + (counter * 40), -190f);
        counter++;
    }

    void DecideWinner()
    {

    }

    /// <summary>
    /// Turns off this seat's tile colliders and highlight, and calls ColliderOff on the places, or
    /// ColliderDC while a seat is disconnected online. shutOpponentPoses1 and shutOpponentPoses2 do
    /// the same for the two opponent hands.
    /// </summary>
    public void shutMyPoses()
    {
        if (!PhotonNetwork.offlineMode)
        {
            if (!opponentdc1 && !opponentdc2)
            {
                domimoPlaces.place.ColliderOff();
            }
            else
            {
                domimoPlaces.place.ColliderDC();
            }
        }
        else{
            domimoPlaces.place.ColliderOff();
        }
        for (int i = 0; i < playerA.Count; i++)
        {
            playerA[i].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerA[i]);
        }
    }
    public void shutOpponentPoses1()
    {
        if (!PhotonNetwork.offlineMode)
        {
            if (!opponentdc1 && !opponentdc2)
            {
                domimoPlaces.place.ColliderOff();
            }
            else
            {
                domimoPlaces.place.ColliderDC();
            }
        }
        else
        {
            domimoPlaces.place.ColliderOff();
        }
        for (int i = 0; i < playerB.Count; i++)
        {
            playerB[i].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerB[i]);
        }
    }
    public void shutOpponentPoses2()
    {
        if (!PhotonNetwork.offlineMode)
        {

            if (!opponentdc1 && !opponentdc2)
            {
                domimoPlaces.place.ColliderOff();
            }
            else
            {
                domimoPlaces.place.ColliderDC();
            }
        }
        else
        {
            domimoPlaces.place.ColliderOff();
        }
        for (int i = 0; i < playerC.Count; i++)
        {
            playerC[i].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerC[i]);
        }
    }
    /// <summary>
    /// Online only: ends the current turn on all clients. It hides the pass button, broadcasts the
    /// open ends, works out the next seat, and sends UpdateTurns followed by PassingTurn, which
    /// starts that seat's turn everywhere. Offline it does nothing; the Single... methods move the
    /// turn there.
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
            // The open ends go out first, so that the next seat's tiles are matched against the
            // result of this move.
            Photonview.RPC("UpdateUpAndDown", PhotonTargets.AllBuffered, _lastUp, _lastDown);

            Testinglabel.text = "Postion and turn Value " + _turnValue + _myPlace;
            testingLabel3.text = "Dummy Value: " + dummy;
            Testinglabel.text = turn.ToString();

            // Seats run North, East, South, then back to North. Example: _myPlace East with turn 0
            // gives _turnValue 2.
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
                    _turnValue = 0;
                }
                else
                {
                    Debug.Log("error");
                }
            }
            else
            {
                // turn 1 or 2 means the pass is made for the disconnected seat in placeDC, so the
                // next seat is counted from there. Example: placeDC East gives _turnValue 2.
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
                    _turnValue = 0;
                }
                else
                {
                    Debug.Log("error");
                }
            }
            testingLabel3.text = "t v: "+ _turnValue;
            Indicate.Clear();
            // UpdateTurns is sent first, so every client already has the new _turnValue when
            // PassingTurn routes the turn.
            Photonview.RPC("UpdateTurns", PhotonTargets.AllBuffered, _turnValue);
            Photonview.RPC("PassingTurn", PhotonTargets.AllBuffered);
        }
    }
    /// <summary>
    /// Stores a hand size in the slot whose Photon ID matches: this client, opponent 1 or opponent
    /// 2. An ID that matches none of them is ignored.
    /// </summary>
    [RPC]

    void opponentNumber(int no, int id)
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
    /// Stores the broadcast pass count. At exactly 3 the round is over, and each client scores it
    /// from its own counts. The hand with fewest tiles gains a point, two hands tied for fewest
    /// both gain one, and three equal hands gain nothing. Only a sole winner sets a win flag for
    /// the next round's free opening.
    /// </summary>
    [RPC]
    void SetMyPassing(int pass)
    {
        print("Hello" + passingNumber);
        passingNumber = pass;
        if (passingNumber == 3)
        {
            Debug.Log("Round Complete");

            // Example: myWin 3, opponentWin1 5, opponentWin2 4, so this client scores itself. With
            // 2, 2 and 5 the first two tie, and the fifth branch credits both.
            if (myWin < opponentWin1 && myWin < opponentWin2)
            {
                Debug.Log("I win");
                player1Counter = player1Counter + 1;
                roundCounter1++;
                Debug.Log("I win" + player1Counter);
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
                // meWon and oppoWon1/2 are stored by absolute seat: meWon for North, oppoWon1 for
                // East and oppoWon2 for South. They are not relative to this client, which is why
                // each seat maps the winner differently. opponentWin1 and 2 follow the seats after
                // this one: for East they are South and North, for South North and East.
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
            else if (myWin > opponentWin1 && myWin < opponentWin2)
            {
                Debug.Log("Player 2 win");
                player2Counter = player2Counter + 1;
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
            else if (myWin < opponentWin1 && myWin > opponentWin2)
            {
                Debug.Log("Player 3 win");
                player3Counter = player3Counter + 1;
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
            else if (myWin < opponentWin1 && myWin == opponentWin2)
            {
                // A tie for fewest credits both seats but sets no win flag, so the next round
                // opens in the usual turn order without a free opening.
                player1Counter = player1Counter + 1;
                player3Counter = player3Counter + 1;
                roundCounter1++;
                roundCounter3++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
            }
            else if (myWin == opponentWin1 && myWin < opponentWin2)
            {
                player1Counter = player1Counter + 1;
                player2Counter = player2Counter + 1;
                roundCounter2++;
                roundCounter1++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
            }
            //Oppo1 win
            else if (opponentWin1 < myWin && opponentWin1 < opponentWin2)
            {
                player2Counter = player2Counter + 1;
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

            else if (opponentWin1 > myWin && opponentWin1 < opponentWin2)
            {
                player1Counter = player1Counter + 1;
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
            else if (opponentWin1 < myWin && opponentWin1 > opponentWin2)
            {
                player3Counter = player3Counter + 1;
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
            else if (opponentWin1 < myWin && opponentWin1 == opponentWin2)
            {
                player2Counter = player2Counter + 1;
                player3Counter = player3Counter + 1;
                roundCounter2++;
                roundCounter3++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
            }
            else if (opponentWin1 == myWin && opponentWin1 < opponentWin2)
            {
                player1Counter = player1Counter + 1;
                player2Counter = player2Counter + 1;
                roundCounter1++;
                roundCounter2++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
            }


            //Oppo2 win
            else if (opponentWin2 < myWin && opponentWin2 < opponentWin1)
            {
                player3Counter = player3Counter + 1;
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

            else if (opponentWin2 > myWin && opponentWin2 < opponentWin1)
            {
                player1Counter = player1Counter + 1;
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
            else if (opponentWin2 < myWin && opponentWin2 > opponentWin1)
            {
                player2Counter = player2Counter + 1;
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
            else if (opponentWin2 < myWin && opponentWin2 == opponentWin1)
            {
                player2Counter = player2Counter + 1;
                player3Counter = player3Counter + 1;
                roundCounter2++;
                roundCounter3++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
            }
            else if (opponentWin2 == myWin && opponentWin2 < opponentWin1)
            {
                player1Counter = player1Counter + 1;
                player3Counter = player3Counter + 1;
                roundCounter1++;
                roundCounter3++;
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
            }

            //Final Equal
            else if (opponentWin1 == myWin && opponentWin1 == opponentWin2)
            {
                // All three equal: nobody scores, and EndGameUI then sees equal round counters and
                // marks the round as drawn.
                print("Game Draw");
                myWinText.text = player1Counter.ToString();
                OppoWinText1.text = player2Counter.ToString();
                OppoWinText2.text = player3Counter.ToString();
            }
            else
            {
                // A count combination not matched above is only logged.
                print("Condition Not Defined: ");
                print("Player 1 remaining: " + player1Counter);
                print("Player 2 remaining: " + player2Counter);
                print("player 3 remaining: " + player3Counter);
            }
            // After scoring, every client resets its own board once, as every client runs this RPC.
            ClearTheGame();
        }
    }
    /// <summary>
    /// Ends a round on this client. It first shows the round panel through EndGameUI while the
    /// counters still describe this round. It then destroys the deck and every tile, empties the
    /// lists, resets the places and counters, cancels every pending Invoke and, unless a score has
    /// reached six, schedules NewRound.
    /// </summary>
    [RPC]
    void ClearTheGame()
    {
        // Must run before the state below is reset, because EndGameUI reads the round counters and
        // picture textures.
        EndGameUI();
        showendUI = false;
        oppoCount = 0;
        oppoCount1 = 0;
        oppoCount2 = 0;
        passBtn.SetActive(false);
        // All three counts are set to 7 here, so they stay equal until opponentNumber reports real
        // sizes.
        myWin = opponentWin1 = opponentWin2 = 7;
        mypassing = opponentpassing1 = opponentpassing2 = 0;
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
        // Destroy takes effect at the end of the frame, so each child list is walked in full
        // before any tile disappears.
        foreach (Transform child in PlayerMe.transform)
            Destroy(child.gameObject);

        foreach (Transform child in opponentPoses1.transform)
            Destroy(child.gameObject);
        foreach (Transform child in opponentPoses2.transform)
            Destroy(child.gameObject);
        foreach (Transform child in UsedPosed.transform)
            Destroy(child.gameObject);
        // Every place goes back to the empty tag with its collider on and is hidden, ready for the
        // next round.
        foreach (Transform child in _places.transform)
        {
            child.tag = "empty";
            child.GetComponent<BoxCollider>().enabled = true;
            child.gameObject.SetActive(false);
        }
        passBtn.GetComponent<UISpriteAnimation>().enabled = false;
        passBtn.GetComponent<BoxCollider>().enabled = false;
        // Stops every pending tick and scheduled call on this component, the turn timers included.
        CancelInvoke();
        if (player1Counter < 6 && player2Counter < 6 && player3Counter < 6) {
            // The master deals a second later, once the others have built their new decks.
            Invoke("NewRound", PhotonNetwork.isMasterClient ? 3 : 2);
        }
    }
    /// <summary>
    /// Counts one more tile on the left arm on every client; PlaceHereClicked sends it.
    /// </summary>
    [RPC]
    void UpdateLeftSide()
    {
        _leftSide++;
    }
    /// <summary>
    /// Counts one more tile on the right arm on every client; PlaceHereClicked sends it.
    /// </summary>
    [RPC]
    void UpdateRightSide()
    {
        _rightSide++;
    }

    /// <summary>
    /// Sets the opening seat from the number DistributeTwo sent. A value outside 0–2 is only
    /// logged, and _turnValue keeps its old value.
    /// </summary>
    [RPC]
    void StartGameTurn(int _startHere)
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
    /// Sets whose turn it is on every client; PassTheTurn sends it just before PassingTurn.
    /// </summary>
    [RPC]
    void UpdateTurns(int turn)
    {
        _turnValue = turn;

        testingLabel2.text = "Turn Update: " + turn;
    }
    /// <summary>
    /// Copies the sender's open ends to every client, so the next matching checks use the same
    /// values everywhere.
    /// </summary>
    [RPC]
    void UpdateUpAndDown(int upVal, int downVal)
    {
        _lastUp = upVal;
        _lastDown = downVal;
    }
    /// <summary>
    /// Moves a tile from this seat's hand onto a place. It disables the tile's click, reparents it
    /// under UsedPosed, applies the angle, and tweens position and scale to the place's values over
    /// half a second. If the tile is not in the hand, the lookup throws, and the same steps run on
    /// a tile looked up under allPoses.
    /// </summary>
    private void DrawFromPlayerA(string poseNumber, Quaternion _rotation, Transform tile)
    {
        Testinglabel.text = "MY turn";
        Transform _pose;

        try
        {
            _pose = PlayerMe.transform.FindChild(poseNumber);
            _pose.GetComponent<BoxCollider>().enabled = false;
            _pose.parent = UsedPosed.transform;
            _pose.localRotation = _rotation;
            iTween.MoveTo(_pose.gameObject, iTween.Hash("x", tile.localPosition.x, "y", tile.localPosition.y, "time", 0.5f, "islocal", true));
            iTween.ScaleTo(_pose.gameObject, iTween.Hash("x", tile.localScale.x, "y", tile.localScale.y, "time", 0.5f, "islocal", true));
        }
        catch (Exception)
        {
            Testinglabel.text = "MY Exception Caught " + poseNumber;
            _pose = allPoses.transform.FindChild(poseNumber);
            _pose.GetComponent<BoxCollider>().enabled = false;
            _pose.parent = UsedPosed.transform;
            _pose.localRotation = _rotation;
            iTween.MoveTo(_pose.gameObject, iTween.Hash("x", tile.localPosition.x, "y", tile.localPosition.y, "time", 0.5f, "islocal", true));
            iTween.ScaleTo(_pose.gameObject, iTween.Hash("x", tile.localScale.x, "y", tile.localScale.y, "time", 0.5f, "islocal", true));
        }
    }
    /// <summary>
    /// Child-index counters for the face lookup in the draw and fill methods; each move starts them
    /// at 0.
    /// </summary>
    int _poseCounterForOpponent1 = 0, _poseCounterForOpponent2 = 0;
    /// <summary>
    /// Moves opponent slot 1's tile onto a place and turns its back sprite into its real face,
    /// found by the tile's child index. Example: children a, b, c with faces A, B, C. Playing b
    /// matches when the counter is 1, so B is restored and A, C remain, which lines up with the
    /// children a, c once b leaves the hand.
    /// </summary>
    void DrawFromPlayerB(string poseNumber, Quaternion _rotation, Transform tile)
    {
        try
        {
            int spriteIndex = 0;


            Testinglabel.text = "Opponent B turn";
            Transform _pose = opponentPoses1.transform.FindChild(poseNumber);
            foreach (Transform child in opponentPoses1.transform)
            {
                if (child.name == _pose.name)
                {
                    // The counter keeps counting after the match, so it has to start at 0 for each
                    // move; FilledPosition resets it.
                    spriteIndex = _poseCounterForOpponent1;
                    _pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite1[spriteIndex];
                    oppoPosesSprite1.RemoveAt(spriteIndex);
                }
                _poseCounterForOpponent1++;
            }
            _pose.GetComponent<BoxCollider>().enabled = false;
            _pose.parent = UsedPosed.transform;
            _pose.localRotation = _rotation;
            iTween.MoveTo(_pose.gameObject, iTween.Hash("x", tile.localPosition.x, "y", tile.localPosition.y, "time", 0.5f, "islocal", true));
            iTween.ScaleTo(_pose.gameObject, iTween.Hash("x", tile.localScale.x, "y", tile.localScale.y, "time", 0.5f, "islocal", true));
           
        }
        catch (Exception)
        {
            // If the tile is not in slot 1's hand, it is looked up under allPoses and moved
            // without changing its sprite.
            Testinglabel.text = "PlayerB Exception Caught " + poseNumber;
            Transform _pose = allPoses.transform.FindChild(poseNumber);
            _pose.GetComponent<BoxCollider>().enabled = false;
            _pose.parent = UsedPosed.transform;
            _pose.localRotation = _rotation;
            iTween.MoveTo(_pose.gameObject, iTween.Hash("x", tile.localPosition.x, "y", tile.localPosition.y, "time", 0.5f, "islocal", true));
            iTween.ScaleTo(_pose.gameObject, iTween.Hash("x", tile.localScale.x, "y", tile.localScale.y, "time", 0.5f, "islocal", true));
        }
    }
    /// <summary>
    /// Same as DrawFromPlayerB for slot 2's hand, using oppoPosesSprite2 and
    /// _poseCounterForOpponent2.
    /// </summary>
    void DrawFromPlayerC(string poseNumber, Quaternion _rotation, Transform tile)

    {
        try
        {
            int spriteIndex = 0;
            Testinglabel.text = "Opponent C turn";
            Transform _pose = opponentPoses2.transform.FindChild(poseNumber);
            foreach (Transform child in opponentPoses2.transform)
            {
                if (child.name == _pose.name)
                {
                    spriteIndex = _poseCounterForOpponent2;
                    Debug.Log("This is the value" + spriteIndex);
                    _pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite2[spriteIndex];
                    oppoPosesSprite2.RemoveAt(spriteIndex);
                }
                _poseCounterForOpponent2++;
            }

            _pose.GetComponent<BoxCollider>().enabled = false;
            _pose.parent = UsedPosed.transform;
            _pose.localRotation = _rotation;
            iTween.MoveTo(_pose.gameObject, iTween.Hash("x", tile.localPosition.x, "y", tile.localPosition.y, "time", 0.5f, "islocal", true));
            iTween.ScaleTo(_pose.gameObject, iTween.Hash("x", tile.localScale.x, "y", tile.localScale.y, "time", 0.5f, "islocal", true));
           
        }
        catch (Exception)
        {
            Testinglabel.text = "PlayerC Exception Caught " + poseNumber;
            Transform _pose = allPoses.transform.FindChild(poseNumber);
            _pose.GetComponent<BoxCollider>().enabled = false;
            _pose.parent = UsedPosed.transform;
            _pose.localRotation = _rotation;
            iTween.MoveTo(_pose.gameObject, iTween.Hash("x", tile.localPosition.x, "y", tile.localPosition.y, "time", 0.5f, "islocal", true));
            iTween.ScaleTo(_pose.gameObject, iTween.Hash("x", tile.localScale.x, "y", tile.localScale.y, "time", 0.5f, "islocal", true));
        }
    }
    /// <summary>
    /// Applies a placement on this client. It marks the named place as filled, then takes the tile
    /// from the hand that the current seat corresponds to here. Example: on South, _turnValue 0
    /// (North) is opponent slot 1, so the tile comes from opponentPoses1. If the place name is not
    /// found, nothing happens.
    /// </summary>
    [RPC]
    void FilledPosition(string tileNumber, string poseNumber, Quaternion _rotation)

    {
        _poseCounterForOpponent1 = 0;
        _poseCounterForOpponent2 = 0;
        Transform tile = _places.transform.FindChild(tileNumber);
        if (tile == null)
        {
            return;
        }
        tile.gameObject.tag = "filled";
        tile.GetComponent<BoxCollider>().enabled = false;
        if (_myPlace == Position.North)
        {
            if (_turnValue == 0)
            {
                DrawFromPlayerA(poseNumber, _rotation, tile);

            }
            else if (_turnValue == 1)
            {
                DrawFromPlayerB(poseNumber, _rotation, tile);

            }
            else if (_turnValue == 2)
            {

                DrawFromPlayerC(poseNumber, _rotation, tile);
            }
        }
        else if (_myPlace == Position.East)
        {
            if (_turnValue == 1)
            {
                DrawFromPlayerA(poseNumber, _rotation, tile);

            }
            else if (_turnValue == 2)
            {
                DrawFromPlayerB(poseNumber, _rotation, tile);

            }
            else if (_turnValue == 0)
            {

                DrawFromPlayerC(poseNumber, _rotation, tile);
            }
        }
        else if (_myPlace == Position.South)
        {

            if (_turnValue == 2)
            {
                DrawFromPlayerA(poseNumber, _rotation, tile);

            }
            else if (_turnValue == 0)
            {
                DrawFromPlayerB(poseNumber, _rotation, tile);

            }
            else if (_turnValue == 1)
            {

                DrawFromPlayerC(poseNumber, _rotation, tile);
            }
        }
    }
    /// <summary>
    /// Starts this seat's turn on this client. It stops the opponent ticks, lights this seat's
    /// marker, rebuilds playerA from the hand's children, enables the fitting tiles, locks the
    /// opponent hands, and clears the once-per-turn flags of both disconnected-seat paths.
    /// </summary>
    public void myTurnValue()
    {
        CancelInvoke("OpponentTurn2");
        CancelInvoke("OpponentTurn1");
        MeOnline.spriteName = "Green light_on";
        playerA.Clear();

        for (int i = 0; i < PlayerMe.transform.childCount; i++)
        {
            playerA.Add(PlayerMe.transform.GetChild(i).gameObject);

        }
        GetMyNextPose();
        shutOpponentPoses1();
        shutOpponentPoses2();
        // Both disconnected-seat paths start fresh at each of this seat's turns.
        selected1 = false;
        selected2 = false;
        turn1 = false;
        moveoppoposesDC1 = false;
        filloppoposesDC1 = false;
        turn2 = false; moveoppoposesDC2 = false; filloppoposesDC2 = false;
    }

    /// <summary>
    /// Starts opponent slot 1's turn on this client: lights its marker, stops the other ticks,
    /// starts slot 1's timer and locks the other hands.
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
    /// Same as opponentTurnValue1 for slot 2.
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
    /// Runs on every client after UpdateTurns. It resets all bars and markers, cancels the three
    /// ticks, and then routes _turnValue through this client's seat to myTurnValue or to one of the
    /// two opponent slots.
    /// </summary>
    [RPC]
    void PassingTurn()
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
        // Routing: North treats seats 1 and 2 as slots 1 and 2, East treats 2 and 0 that way, and
        // South treats 0 and 1.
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
    /// Starts the opening turn after DistributeTwo. The opening seat gets its timer and exactly one
    /// playable tile, the highest double at index placement, unless Indicate already held a tile.
    /// The other clients start the timer of the matching opponent slot.
    /// </summary>
    [RPC]
    void PlayerTurns(int placement)
    {
        Testinglabel.text = "Whose Turn now " + _turnValue + "My Placement" + _myPlace;
        if (_turnValue == (int)_myPlace)
        {
            MeOnline.spriteName = "Green light_on";
            print("My Trun");
            Testinglabel.text = "My turn" + placement;
            MyTurnOn();

            // The tile is enabled only if placement is a valid index in playerA.
            if (IsIndexIn(playerA, placement))
            {
                playerA[placement].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(playerA[placement]).onClick = PoseGotClicked;
                if (Indicate.Count == 0)
                {
                    Indicate.Add(playerA[placement]);
                }
            }
            IndicateThePoses();
            shutOpponentPoses1();
            shutOpponentPoses2();
            selected1 = false;
            selected2 = false;
        }
        else
        {
            // Seat arithmetic: for South, _pos becomes -1, so its next seats are 0 and 1. For
            // North, slot 1 is seat 1 and slot 2 is seat 2.
            int _pos = (int)_myPlace;
            if (_pos == 2)
            {
                _pos = -1;
            }
            // Example: East with _turnValue 2 starts slot 1 (South). With _turnValue 0, _pos + 2
            // is 3, so the wrap test starts slot 2 (North).
            if (_turnValue == _pos + 1)
            {
                OpponentTurn1();
                OppoOnline1.spriteName = "Green light_on";
                Debug.Log("Opponent1 Turn");
                shutMyPoses();
            }
            else if (_turnValue == _pos + 2 || ((_pos + 2) == 3 && _turnValue == 0))
            {
                OpponentTurn2();
                OppoOnline2.spriteName = "Green light_on";
                Debug.Log("Opponent2 Turn");
    
                shutMyPoses();
            }
        }
    }
    /// <summary>
    /// Places one dealt tile of each hand on a non-master client; the master calls it once per deal
    /// index. The arguments are the names of the master's hand A (North), B (East) and C (South)
    /// tiles. A name that does not parse or falls outside arrayList drops the whole call. East and
    /// South each keep their own tile and put the other two in their opponent slots.
    /// </summary>
    [RPC]
    void OpponentPosesRecieved(string name1, string name2, string name3)
    {
        int _index1, _index2, _index3;
        // Tiles are found by index in this client's full deck, so the deck from StartGame or
        // NewRound must already exist.
        if (!int.TryParse(name1, out _index1) || !int.TryParse(name2, out _index2) || !int.TryParse(name3, out _index3)
            || !IsIndexIn(arrayList, _index1) || !IsIndexIn(arrayList, _index2) || !IsIndexIn(arrayList, _index3))
        {
            return;
        }
        // Seats come from the order of Photon player IDs, which need not be consecutive: the master
        // holds the lowest, the next ID sits East and the highest South. For example, with IDs 1, 3
        // and 4, player 3 sits East and player 4 sits South, as the master's opponents list them.
        if (PhotonNetwork.otherPlayers.Count(p => p.ID < PhotonNetwork.player.ID) == 1)
        {
            // East keeps name2, puts South's name3 in slot 1 and North's name1 in slot 2.
            _myPlace = Position.East;
            int _mainPose = int.Parse(name2);
            arrayList[_mainPose].transform.parent = PlayerMe.transform;
            playerA.Add(arrayList[_mainPose]);
            Debug.Log(arrayList[_mainPose]);
            arrayList[_mainPose].transform.localScale = new Vector3(50f, 50f, 50f);
            // oppoCount counts calls, so tile k (counting from 0) lands at x -180 + 40k, the same
            // row that MasterPoses uses on the master.
            arrayList[_mainPose].transform.localPosition = new Vector2(-180 + (oppoCount * 40), -190f);


            int _opponentPose1 = int.Parse(name3);

            arrayList[_opponentPose1].transform.parent = opponentPoses1.transform;
            GameObject pose1 = arrayList[_opponentPose1].gameObject;
            playerB.Add(arrayList[_opponentPose1]);
            pose1.transform.localScale = new Vector3(40f, 40f, 40f);
            pose1.transform.localRotation = Quaternion.Euler(0f, 0f, 90f);
            pose1.transform.localPosition = new Vector2(360f, -100 + (oppoCount * 30));
            // The face is saved in oppoPosesSprite1 before the back sprite is shown, keeping the
            // list in child order.
            oppoPosesSprite1.Add(pose1.GetComponent<SpriteRenderer>().sprite);
            if (Application.loadedLevelName == "Facebook39" && PlayerPrefs.GetInt("DominosColor") == 1)
            {
                pose1.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else
            {
                pose1.GetComponent<SpriteRenderer>().sprite = blackPose;
            }
           

            int _opponentPose2 = int.Parse(name1);
            arrayList[_opponentPose2].transform.parent = opponentPoses2.transform;
            GameObject pose2 = arrayList[_opponentPose2].gameObject;
            playerC.Add(arrayList[_opponentPose2]);
            pose2.transform.localScale = new Vector3(40f, 40f, 40f);

            pose2.transform.localPosition = new Vector2(-150 + (oppoCount * 30), 220f);
            oppoPosesSprite2.Add(pose2.GetComponent<SpriteRenderer>().sprite);
            if (Application.loadedLevelName == "Facebook39" && PlayerPrefs.GetInt("DominosColor") == 1)
            {
                pose2.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else
            {
                pose2.GetComponent<SpriteRenderer>().sprite = blackPose;
            }

            // Sent once per tile, so each deal sends it nine times from East and nine times from
            // South.
            Photonview.RPC("distributeBool", PhotonTargets.AllBuffered);

        }
        if (PhotonNetwork.otherPlayers.Count(p => p.ID < PhotonNetwork.player.ID) == 2)
        {
            // South keeps name3, puts North's name1 in slot 1 and East's name2 in slot 2.
            _myPlace = Position.South;
            int _mainPose = int.Parse(name3);
            arrayList[_mainPose].transform.parent = PlayerMe.transform;
            playerA.Add(arrayList[_mainPose]);
            UnityEngine.Debug.Log(arrayList[_mainPose]);
            arrayList[_mainPose].transform.localScale = new Vector3(50f, 50f, 50f);
            arrayList[_mainPose].transform.localPosition = new Vector2(-180 + (oppoCount * 40), -190f);


            int _opponentPose1 = int.Parse(name1);

            arrayList[_opponentPose1].transform.parent = opponentPoses1.transform;

            GameObject pose1 = arrayList[_opponentPose1].gameObject;
            playerB.Add(arrayList[_opponentPose1]);
            UnityEngine.Debug.Log(arrayList[_opponentPose1]);
            pose1.transform.localScale = new Vector3(40f, 40f, 40f);
            pose1.transform.localRotation = Quaternion.Euler(0f, 0f, 90f);
            pose1.transform.localPosition = new Vector2(360f, -100 + (oppoCount * 30));
            oppoPosesSprite1.Add(pose1.GetComponent<SpriteRenderer>().sprite);
            if (Application.loadedLevelName == "Facebook39" && PlayerPrefs.GetInt("DominosColor") == 1)
            {
                pose1.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else
            {
                pose1.GetComponent<SpriteRenderer>().sprite = blackPose;
            }

            int _opponentPose2 = int.Parse(name2);
            arrayList[_opponentPose2].transform.parent = opponentPoses2.transform;
            GameObject pose2 = arrayList[_opponentPose2].gameObject;
            playerC.Add(arrayList[_opponentPose2]);
            UnityEngine.Debug.Log(arrayList[_opponentPose2]);
            pose2.transform.localScale = new Vector3(40f, 40f, 40f);

            pose2.transform.localPosition = new Vector2(-150 + (oppoCount * 30), 220f);
            oppoPosesSprite2.Add(pose2.GetComponent<SpriteRenderer>().sprite);
            if (Application.loadedLevelName == "Facebook39" && PlayerPrefs.GetInt("DominosColor") == 1)
            {
                pose2.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else
            {
                pose2.GetComponent<SpriteRenderer>().sprite = blackPose;
            }

            Photonview.RPC("distributeBool", PhotonTargets.AllBuffered);

        }
        // Incremented on every call, whatever the seat, so it follows the deal index.
        oppoCount++;


    }


    /// <summary>
    /// Scores a round that ended with an empty hand, using the same table as SetMyPassing. It
    /// changes only scores, round counters and win flags; the callers, PlaceHereClicked and
    /// winConditions, run ClearTheGame after it.
    /// </summary>
    [RPC]
    void displayScore()
    {
        Debug.Log("gameComplete");

        // The counts compared here are the last ones opponentNumber delivered. PlaceHereClicked
        // sends the placing hand's new count before these RPCs, so an emptied hand is compared as
        // 0.
        if (myWin < opponentWin1 && myWin < opponentWin2)
        {
            Debug.Log("I win");
            player1Counter = player1Counter + 1;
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
        else if (myWin > opponentWin1 && myWin < opponentWin2)
        {
            Debug.Log("Player 2 win");
            player2Counter = player2Counter + 1;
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
        else if (myWin < opponentWin1 && myWin > opponentWin2)
        {
            Debug.Log("Player 3 win");
            player3Counter = player3Counter + 1;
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
        else if (myWin < opponentWin1 && myWin == opponentWin2)
        {
            player1Counter = player1Counter + 1;
            player3Counter = player3Counter + 1;
            roundCounter1++;
            roundCounter3++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
        }
        else if (myWin == opponentWin1 && myWin < opponentWin2)
        {
            player1Counter = player1Counter + 1;
            player2Counter = player2Counter + 1;
            roundCounter2++;
            roundCounter1++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
        }
        //Oppo1 win
        else if (opponentWin1 < myWin && opponentWin1 < opponentWin2)
        {
            player2Counter = player2Counter + 1; roundCounter2++;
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

        else if (opponentWin1 > myWin && opponentWin1 < opponentWin2)
        {
            player1Counter = player1Counter + 1;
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
        else if (opponentWin1 < myWin && opponentWin1 > opponentWin2)
        {
            player3Counter = player3Counter + 1; roundCounter3++;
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
        else if (opponentWin1 < myWin && opponentWin1 == opponentWin2)
        {
            player2Counter = player2Counter + 1;
            player3Counter = player3Counter + 1;
            roundCounter2++;
            roundCounter3++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
        }
        else if (opponentWin1 == myWin && opponentWin1 < opponentWin2)
        {
            player1Counter = player1Counter + 1;
            player2Counter = player2Counter + 1;
            roundCounter1++;
            roundCounter2++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
        }


        //Oppo2 win
        else if (opponentWin2 < myWin && opponentWin2 < opponentWin1)
        {
            player3Counter = player3Counter + 1; roundCounter3++;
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

        else if (opponentWin2 > myWin && opponentWin2 < opponentWin1)
        {
            player1Counter = player1Counter + 1;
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
        else if (opponentWin2 < myWin && opponentWin2 > opponentWin1)
        {
            player2Counter = player2Counter + 1; roundCounter2++;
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
        else if (opponentWin2 < myWin && opponentWin2 == opponentWin1)
        {
            player2Counter = player2Counter + 1;
            player3Counter = player3Counter + 1;
            roundCounter2++; roundCounter3++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
        }
        else if (opponentWin2 == myWin && opponentWin2 < opponentWin1)
        {
            player1Counter = player1Counter + 1;
            player3Counter = player3Counter + 1;
            roundCounter1++; roundCounter3++;
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
        }

        //Final Equal
        else if (opponentWin1 == myWin && opponentWin1 == opponentWin2)
        {
            print("Game Draw");
            myWinText.text = player1Counter.ToString();
            OppoWinText1.text = player2Counter.ToString();
            OppoWinText2.text = player3Counter.ToString();
        }
        else
        {
            print("Condition Not Defined: ");
            print("Player 1 remaining: " + player1Counter);
            print("Player 2 remaining: " + player2Counter);
            print("player 3 remaining: " + player3Counter);
        }
    }
    public GameObject otherPlayerWon;
    /// <summary>
    /// Runs every frame. On non-master clients it grants last round's winner a free opening once
    /// the deal has arrived and no tile is on the board yet. It also keeps the screen awake, checks
    /// for missed turns and dropped players, and in offline mode runs the computer turns.
    /// </summary>
    void Update()
    {
        if (!PhotonNetwork.isMasterClient && UsedPosed.transform.childCount == 0)
        {
            // East's opening: it is seat 1's turn, and oppoWon1, which stands for East, is the
            // only win flag set. The branch below tests seat 2 and oppoWon2 for South.
            if (distributeNext && newRound && _turnValue == 1 && oppoWon1 && !oppoWon2 && !meWon)
            {

                distributeNext = false;
                newRound = false;
                selectAll();

                oppoWon1 = false;
                oppoWon2 = false;
                meWon = false;
            }
            else if (distributeNext && newRound && _turnValue == 2 && oppoWon2 && !oppoWon1 && !meWon)
            {

                distributeNext = false;

                newRound = false;

                selectAll();

                oppoWon2 = false;
                oppoWon1 = false;
                meWon = false;
            }
        }
        // Set every frame so that the device does not dim or lock during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        missedTurns();
        if (PhotonNetwork.offlineMode)
        {
            SinglePlayer();
            singlePlayer = true;
        }
    }

    /// <summary>
    /// Offline state machine, called every frame while there are no other players. Whichever of
    /// getmytime, getoppotime1 or getoppotime2 is set has its bar raised by 0.001 per frame. A full
    /// bar counts a pass for that seat and hands the turn on. The computer seats also try a move on
    /// each frame through SingleOppoPoses1 and SingleOppoPoses2.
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

                // Per frame, not per second, so a full bar takes about a thousand frames.
                myTimer.value = myTimer.value + (0.001f);
                if (myTimer.value == 1)
                {
                    Indicate.Clear();
                    mypassing++;
                    SingleOpponentTurn1();
                    getUsedPoses();
                    resetUsedPoses();
                    print("Opponent Turn 1");
                    getmytime = false;
                }
                // The pass button shows whenever this seat has no playable tile.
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
                computertimer1.value = computertimer1.value + (0.001f);
                hideSinglePass();

                SingleOppoPoses1();
                if (computertimer1.value == 1)
                {
                    Indicate.Clear();
                    opponentpassing1++;
                    SingleOpponentTurn2();
                    getUsedPoses();
                    resetUsedPoses();
                    print("Opponent Turn 2");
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
                computertimer2.value = computertimer2.value + (0.001f);
                hideSinglePass();
                SingleOppoPoses2();
                if (computertimer2.value == 1)
                {
                    Indicate.Clear();
                    opponentpassing2++;
                    SingleMyTurn();
                    getUsedPoses();
                    resetUsedPoses();
                    print("My Turn");
                    getoppotime2 = false;
                }
            }
        }
    }

    /// <summary>
    /// Starts this seat's offline turn. It rebuilds all three hands from the hand objects, records
    /// the computers' hand sizes, resets the bars, enables the fitting tiles, checks for the end of
    /// the round and clears the tint on played tiles.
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
        // winConditions may end the round here, before the player acts.
        winConditions();
        selected1 = false;
        selected2 = false;
        // usedPoses is emptied and then refilled from UsedPosed, so it lists exactly the tiles on
        // the board now.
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
    /// Hands the offline turn to computer 1. It rebuilds the hands, records this seat's size,
    /// resets the other bars, locks this seat's tiles and checks for the end of the round.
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



        usedPoses.Clear();
        if (usedPoses.Count == 0)
        {
            getUsedPoses();
        }
        resetUsedPoses();
        MeOnline.spriteName = "Green light_off";
        OppoOnline1.spriteName = "Green light_on";
        OppoOnline2.spriteName = "Green light_off";
    }
    /// <summary>
    /// Same as SingleOpponentTurn1 for computer 2, recording computer 1's hand size.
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
    /// Enables this seat's tiles that fit an open end and highlights them. In PUN's offline mode
    /// the opponentNumber RPC runs on this client only.
    /// </summary>
    public void SingleMyPoses()      // for my turns
    {
        turn1 = false;
        turn2 = false;
        selected1 = false;
        selected2 = false;
        fillopponentDC1 = false;
        fillopponentDC2 = false;
        myWin = playerA.Count;
        Photonview.RPC("opponentNumber", PhotonTargets.AllBuffered, myWin, myID);
        for (int i = 0; i < playerA.Count; i++)
        {
            playerA[i].GetComponent<BoxCollider>().enabled = false;
        }

        for (int i = 0; i < playerA.Count; i++)
        {
            if ((int)playerA[i].GetComponent<PoseRankScript>().LeftRank == _lastUp || (int)playerA[i].GetComponent<PoseRankScript>().LeftRank == _lastDown || (int)playerA[i].GetComponent<PoseRankScript>().RightRank == _lastUp || (int)playerA[i].GetComponent<PoseRankScript>().RightRank == _lastDown)
            {
                playerA[i].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(playerA[i]).onClick = PoseGotClicked;
                Indicate.Add(playerA[i]);

            }
        }
        IndicateThePoses();

    }
    /// <summary>
    /// Sets _turnValue to the seat after placeDC, in the same order that PassTheTurn uses.
    /// </summary>
    void turnValueDC()
    {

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
            _turnValue = 0;
        }
        else
        {
            Debug.Log("error");
        }

    }
    /// <summary>
    /// Plays opponent slot 1 as a computer, offline or for a disconnected seat, in phases set by
    /// its bar. Below 0.2 it rebuilds the hands and clears side, from 0.3 it calls FillSpaceSingle,
    /// and from 0.6 it picks the first playable tile. Offline it makes that move at once and runs
    /// computer 2's logic; online only the master sends the move, by RPC.
    /// </summary>
    public void SingleOppoPoses1()   // for opponents
    {
        // Clears slot 2's once-per-turn flags so that its next turn can run; SingleOppoPoses2
        // clears slot 1's in the same way.
        turn2 = false; moveoppoposesDC2 = false; filloppoposesDC2 = false;
        fillopponentDC2 = false;
        // Offline, opponentTimer1 is zeroed by SingleMyTurn and SingleOpponentTurn2 and raised
        // only by OpponentTurn1, which does nothing offline. This test therefore holds on every
        // offline call, and the lists are rebuilt on every frame.
        if (computertimer1.value < 0.2f || opponentTimer1.value < 0.2f)
        {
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
        // && binds tighter than ||, so fillopponentDC1 only guards the opponentTimer1 test. Once
        // computertimer1 passes 0.3 offline, FillSpaceSingle runs on every call.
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
                if ((int)playerB[i].GetComponent<PoseRankScript>().LeftRank == _lastUp || (int)playerB[i].GetComponent<PoseRankScript>().LeftRank == _lastDown || (int)playerB[i].GetComponent<PoseRankScript>().RightRank == _lastUp || (int)playerB[i].GetComponent<PoseRankScript>().RightRank == _lastDown)
                {

                    // This pass adds at most one tile. Offline, Indicate was cleared above, so it
                    // then holds that single tile and Random.Range(0, 1) below returns 0.
                    if (!selected1)
                    {
                        Indicate.Add(playerB[i]);
                        selected1 = true;
                    }
                }
            }

            if (selected1)
            {
                if (Indicate.Count != 0)
                {
                    if (!PhotonNetwork.offlineMode)
                    {
                        if (!turn1)
                        {
                            turn1 = true;
                            // Only the master drives a disconnected seat. It sets the chosen index
                            // on all clients, then applies the move as slot 1 on itself and as
                            // slot 2 on the others. The master's slot 1 is East, and on South, the
                            // remaining other client, East is slot 2.
                            if (PhotonNetwork.isMasterClient)
                            {
                                selectPose = UnityEngine.Random.Range(0, Indicate.Count);
                                Photonview.RPC("getopponentposesDC", PhotonTargets.AllBuffered, selectPose);
                                Photonview.RPC("MoveOpponentPoses1", PhotonTargets.MasterClient);
                                Photonview.RPC("FillOpponentPoses1", PhotonTargets.MasterClient, oppoTile.name, opponentCurrentPos.name, Indicate[selectPose].transform.rotation);

                                Photonview.RPC("MoveOpponentPoses2", PhotonTargets.OthersBuffered);
                                Photonview.RPC("FillOpponentPoses2", PhotonTargets.OthersBuffered, oppoTile.name, opponentCurrentPos.name, Indicate[selectPose].transform.rotation);
                            }

                        }
                    }
                    else
                    {
                        selectPose = UnityEngine.Random.Range(0, Indicate.Count);
                        print("SelectPose: " + selectPose);
                        // Offline, the chosen tile and its ranks are set directly here rather than
                        // through getopponentposesDC.
                        opponentCurrentPos = Indicate[selectPose];
                        MakeItNormalPose(opponentCurrentPos);
                        currentUp = (int)Indicate[selectPose].GetComponent<PoseRankScript>().LeftRank;
                        currentDown = (int)Indicate[selectPose].GetComponent<PoseRankScript>().RightRank;
                        MoveOpponentPoses1();
                        FillOpponentPoses1(oppoTile.name, opponentCurrentPos.name, Indicate[selectPose].transform.rotation);
                        getoppotime1 = false;
                        // After computer 1's move, computer 2's logic runs at once in the same
                        // call.
                        SingleOppoPoses2();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Takes the tile a disconnected seat will play from this client's own Indicate, at the index
    /// the master chose, and reads its ranks. An index outside this client's Indicate leaves the
    /// previous choice in place.
    /// </summary>
    [RPC]
    void getopponentposesDC(int randpose)
    {
        if (!IsIndexIn(Indicate, randpose))
        {
            return;
        }
        opponentCurrentPos = Indicate[randpose];
        MakeItNormalPose(opponentCurrentPos);
        currentUp = (int)opponentCurrentPos.GetComponent<PoseRankScript>().LeftRank;
        currentDown = (int)opponentCurrentPos.GetComponent<PoseRankScript>().RightRank;
    }
    [RPC]
    void getactivePlacesDC(GameObject leftactive, GameObject rightactive)
    {
        foreach (GameObject tile in domimoPlaces.place.arrayList)
        {
            if (tile.activeSelf)
            {
                if (int.Parse(tile.name) % 2 == 0)
                {
                    leftactive = tile;
                }
                else if (int.Parse(tile.name) % 2 == 1)
                {
                    rightactive = tile;

                }
            }
        }
    }
    /// <summary>
    /// Counts one more tile on the arm named by this client's own side field; the master sends it
    /// when a disconnected seat plays.
    /// </summary>
    [RPC]
    void sideupdateDC()
    {
        if (side == "left")
        {
            _leftSide = _leftSide + 1;
        }
        else if (side == "right")
        {
            _rightSide = _rightSide + 1;
        }
    }
    /// <summary>
    /// Computer play for opponent slot 2, with the same phases and picking as SingleOppoPoses1 but
    /// using computertimer2, playerC and selected2. Offline it stops after the move, because
    /// FillOpponentPoses2 hands the turn back to this seat.
    /// </summary>
    [RPC]
    public void SingleOppoPoses2() // for 2nd oppo
    {
        turn1 = false;
        moveoppoposesDC1 = false;
        filloppoposesDC1 = false;
        fillopponentDC1 = false;
        if (computertimer2.value < 0.2f || opponentTimer2.value < 0.2f)
        {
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
                if ((int)playerC[i].GetComponent<PoseRankScript>().LeftRank == _lastUp || (int)playerC[i].GetComponent<PoseRankScript>().LeftRank == _lastDown || (int)playerC[i].GetComponent<PoseRankScript>().RightRank == _lastUp || (int)playerC[i].GetComponent<PoseRankScript>().RightRank == _lastDown)
                {
                    if (!selected2)
                    {
                        Indicate.Add(playerC[i]);
                        selected2 = true;
                    }
                }
            }
            if (selected2)
            {
                if (Indicate.Count != 0)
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
                        currentUp = (int)Indicate[selectPose].GetComponent<PoseRankScript>().LeftRank;
                        currentDown = (int)Indicate[selectPose].GetComponent<PoseRankScript>().RightRank;
                        MoveOpponentPoses2();
                        FillOpponentPoses2(oppoTile.name, opponentCurrentPos.name, Indicate[selectPose].transform.rotation);
                        getoppotime2 = false;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Applies this seat's own offline move. It marks the place filled, moves the tile from
    /// PlayerMe onto it as DrawFromPlayerA does, resets this seat's pass count and hands the turn
    /// to computer 1. PUN's offline mode reports this client as master, so the guard holds offline.
    /// </summary>
    public void SingleMovePoses(string tileNumber, string poseNumber, Quaternion _rotation)
    {
        _poseCounterForOpponent1 = 0;
        _poseCounterForOpponent2 = 0;
        Transform tile = _places.transform.FindChild(tileNumber);
        tile.gameObject.tag = "filled";
        tile.GetComponent<BoxCollider>().enabled = false;
        if (PhotonNetwork.isMasterClient)
        {
            Transform _pose1;

            _pose1 = PlayerMe.transform.FindChild(poseNumber);
            _pose1.GetComponent<BoxCollider>().enabled = false;
            _pose1.parent = UsedPosed.transform;
            _pose1.localRotation = _rotation;
            iTween.MoveTo(_pose1.gameObject, iTween.Hash("x", tile.localPosition.x, "y", tile.localPosition.y, "time", 0.5f, "islocal", true));
            iTween.ScaleTo(_pose1.gameObject, iTween.Hash("x", tile.localScale.x, "y", tile.localScale.y, "time", 0.5f, "islocal", true));

            MakeItNormalPose(_pose1.gameObject);


            mypassing = 0;

            getmytime = false;

            SingleOpponentTurn1();

        }
    }

    /// <summary>
    /// Works out where a computer tile goes. The last active even-named place becomes the left slot
    /// and the last active odd-named one the right slot. It tests the up then the down rank against
    /// the left end, then the up then the down rank against the right end, moves the tile to the
    /// first fitting slot and sets its angle. No fit counts a pass for slot 1. Online it runs once
    /// per turn and considers only places tagged empty.
    /// </summary>
    [RPC]
    public void MoveOpponentPoses1()
    {
        if (PhotonNetwork.offlineMode)
        {
            foreach (GameObject tile in domimoPlaces.place.arrayList)
            {
                if (tile.activeSelf)
                {
                    if (int.Parse(tile.name) % 2 == 0)
                    {
                        activeLeft = tile;
                    }
                    else if (int.Parse(tile.name) % 2 == 1)
                    {
                        activeRight = tile;

                    }
                }
            }
            // Before the first tile, both ends are set to the tile's own up rank, so the first
            // test always fits.
            if (UsedPosed.transform.childCount == 0) _lastUp = _lastDown = currentUp;
            // Example: left end 3, right end 6, tile up 2 down 6. The two left tests fail, up 2 is
            // not 6, and down 6 meets the right end, so the tile goes right as Down and
            // RotatePoses makes 2 the new right end.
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
                opponentpassing1++;
            }
        }
        else
        {
            // Online, this part runs once per turn; myTurnValue and SingleOppoPoses2 clear the
            // guard.
            if (!moveoppoposesDC1) { 


            moveoppoposesDC1 = true;

            domimoPlaces.place.FillSpaceSingle(fillspace);

            foreach (GameObject tile in domimoPlaces.place.arrayList)
            {
                if (tile.activeSelf && tile.tag == "empty")
                {
                    if (int.Parse(tile.name) % 2 == 0)
                    {
                        activeLeft = tile;
                    }
                    else if (int.Parse(tile.name) % 2 == 1)
                    {
                        activeRight = tile;

                    }
                }
            }
            if (currentUp == _lastUp)
            {
                side = "left";
                // The master tells every client to count the arm; see sideupdateDC.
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
                opponentpassing1++;
            }
        }
        }
    }
    /// <summary>
    /// Same as MoveOpponentPoses1 for slot 2; a failed fit is counted in opponentpassing2, and
    /// online the guard is moveoppoposesDC2.
    /// </summary>
    [RPC]
    public void MoveOpponentPoses2()
    {
        if (PhotonNetwork.offlineMode)
        {

            foreach (GameObject tile in domimoPlaces.place.arrayList)
            {
                if (tile.activeSelf)
                {
                    if (int.Parse(tile.name) % 2 == 0)
                    {
                        activeLeft = tile;
                    }
                    else if (int.Parse(tile.name) % 2 == 1)
                    {
                        activeRight = tile;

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
        else
        {
            if (!moveoppoposesDC2)
            {
                moveoppoposesDC2 = true;
                domimoPlaces.place.FillSpaceSingle(fillspace);

                foreach (GameObject tile in domimoPlaces.place.arrayList)
                {
                    if (tile.activeSelf)
                    {
                        if (int.Parse(tile.name) % 2 == 0 && tile.tag == "empty")
                        {
                            activeLeft = tile;
                        }
                        else if (int.Parse(tile.name) % 2 == 1 && tile.tag == "empty")
                        {
                            activeRight = tile;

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
    }
    /// <summary>
    /// Sets a computer tile's angle and the new open end from side, _matchWith and the arm count,
    /// using the same bands as PlaceHereClicked. Offline it first counts the arm, except for the
    /// very first tile. Doubles outside counts 4, 7, 15 and 18 are turned through
    /// Indicate[selectPose], which is the same tile as opponentCurrentPos on the offline path.
    /// </summary>
    [RPC]
    public void RotatePoses()
    {
        int rotateMultiple = 1;
        if (side == "left")
        {
            if (PhotonNetwork.offlineMode)
            {
                if (UsedPosed.transform.childCount != 0)
                {
                    _leftSide = _leftSide + 1;
                }
            }
            if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
            {
                rotateMultiple = -2;
            }
            else
            {
                rotateMultiple = 1;
            }

            if (_matchWith == MATCH.Down)
            {
                if ((currentUp == currentDown) && (_leftSide != 4) && (_leftSide != 7) && (_leftSide != 15) && (_leftSide != 18))
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                }
                else
                {
                    if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
                    {
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                    }
                    else if (_leftSide >= 7 && _leftSide < 16)
                    {
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, -90f);
                    }
                    else
                    {
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
                    }
                }
                // Left Down: the tile's down rank met the left end, so its up rank becomes the new
                // left end; Up uses the down rank instead.
                _lastUp = currentUp;
            }
            else if (_matchWith == MATCH.Up)
            {
                if ((currentUp == currentDown) && (_leftSide != 4) && (_leftSide != 7) && (_leftSide != 15) && (_leftSide != 18))
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 180f);
                }
                else
                {
                    if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
                    {
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
                    }
                    else if (_leftSide >= 7 && _leftSide < 16)
                    {
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
                    }
                    else
                    {
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, -90 * rotateMultiple);
                    }
                }
                _lastUp = currentDown;
            }

        }
        else if (side == "right")
        {

            if (PhotonNetwork.offlineMode)
            {
                if (UsedPosed.transform.childCount != 0)
                {
                    _rightSide = _rightSide + 1;
                }

            }
            // Right arm: the angles mirror the left arm's. The new right end is the up rank for
            // Down and the down rank for Up.
            if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
            {
                rotateMultiple = 2;
            }
            else
            {
                rotateMultiple = 1;
            }

            if (_matchWith == MATCH.Down)
            {
                if ((currentUp == currentDown) && (_rightSide != 4) && (_rightSide != 7) && (_rightSide != 15) && (_rightSide != 18))
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 180f);
                }
                else
                {
                    if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
                    {
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
                    }
                    else if (_rightSide >= 7 && _rightSide < 16)
                    {
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
                    }
                    else
                    {
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, -90 * rotateMultiple);
                    }
                }

                _lastDown = currentUp;
            }
            else if (_matchWith == MATCH.Up)
            {
                if ((currentUp == currentDown) && (_rightSide != 4) && (_rightSide != 7) && (_rightSide != 15) && (_rightSide != 18))
                {
                    Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                }
                else
                {
                    if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
                    {
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                    }
                    else if (_rightSide >= 7 && _rightSide < 16)
                    {
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, -90f);
                    }
                    else
                    {
                        opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 90 * rotateMultiple);
                    }
                }
                _lastDown = currentDown;
            }
        }
    }
        /// <summary>
        /// Angle and open end for a disconnected seat's tile. The master uses the same table as
        /// RotatePoses. On the other clients the Up and Down angle sets are swapped, but each case
        /// still takes the new end from the same rank as on the master. No arm count is added here;
        /// sideupdateDC does that.
        /// </summary>
        public void RotatePosesDC()
    {
        if (PhotonNetwork.isMasterClient)
        {
            int rotateMultiple = 1;
            if (side == "left")
            {
                if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
                {
                    rotateMultiple = -2;
                }
                else
                {
                    rotateMultiple = 1;
                }

                if (_matchWith == MATCH.Down)
                {
                    if ((currentUp == currentDown) && (_leftSide != 4) && (_leftSide != 7) && (_leftSide != 15) && (_leftSide != 18))
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                    }
                    else
                    {
                        if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                        }
                        else if (_leftSide >= 7 && _leftSide < 16)
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, -90f);
                        }
                        else
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
                        }
                    }
                    _lastUp = currentUp;
                }
                else if (_matchWith == MATCH.Up)
                {
                    if ((currentUp == currentDown) && (_leftSide != 4) && (_leftSide != 7) && (_leftSide != 15) && (_leftSide != 18))
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 180f);
                    }
                    else
                    {
                        if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
                        }
                        else if (_leftSide >= 7 && _leftSide < 16)
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
                        }
                        else
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, -90 * rotateMultiple);
                        }
                    }
                    _lastUp = currentDown;
                }
            }
            else if (side == "right")
            {
                if ((_rightSide >= 5 && _rightSide < 7) && _rightSide == 16 && _rightSide == 17)
                {
                    rotateMultiple = 2;
                }
                else
                {
                    rotateMultiple = 1;
                }

                if (_matchWith == MATCH.Down)
                {
                    if ((currentUp == currentDown) && (_rightSide != 4) && (_rightSide != 7) && (_rightSide != 15) && (_rightSide != 18))
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 180f);
                    }
                    else
                    {
                        if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
                        }
                        else if (_rightSide >= 7 && _rightSide < 16)
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
                        }
                        else
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, -90 * rotateMultiple);
                        }
                    }

                    _lastDown = currentUp;
                }
                else if (_matchWith == MATCH.Up)
                {
                    if ((currentUp == currentDown) && (_rightSide != 4) && (_rightSide != 7) && (_rightSide != 15) && (_rightSide != 18))
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                    }
                    else
                    {
                        if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                        }
                        else if (_rightSide >= 7 && _rightSide < 16)
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, -90f);
                        }
                        else
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 90 * rotateMultiple);
                        }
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
                if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
                {
                    rotateMultiple = -2;
                }
                else
                {
                    rotateMultiple = 1;
                }

                if (_matchWith == MATCH.Up)
                {
                    if ((currentUp == currentDown) && (_leftSide != 4) && (_leftSide != 7) && (_leftSide != 15) && (_leftSide != 18))
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                    }
                    else
                    {
                        if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                        }
                        else if (_leftSide >= 7 && _leftSide < 16)
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, -90f);
                        }
                        else
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
                        }
                    }
                    _lastUp = currentDown;
                }
                else if (_matchWith == MATCH.Down)
                {
                    if ((currentUp == currentDown) && (_leftSide != 4) && (_leftSide != 7) && (_leftSide != 15) && (_leftSide != 18))
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 180f);
                    }
                    else
                    {
                        if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
                        }
                        else if (_leftSide >= 7 && _leftSide < 16)
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
                        }
                        else
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, -90 * rotateMultiple);
                        }
                    }
                    _lastUp = currentUp;
                }
            }
            else if (side == "right")
            {
                if ((_rightSide >= 5 && _rightSide < 7) && _rightSide == 16 && _rightSide == 17)
                {
                    rotateMultiple = 2;
                }
                else
                {
                    rotateMultiple = 1;
                }

                if (_matchWith == MATCH.Up)
                {
                    if ((currentUp == currentDown) && (_rightSide != 4) && (_rightSide != 7) && (_rightSide != 15) && (_rightSide != 18))
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 180f);
                    }
                    else
                    {
                        if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
                        }
                        else if (_rightSide >= 7 && _rightSide < 16)
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
                        }
                        else
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, -90 * rotateMultiple);
                        }
                    }

                    _lastDown = currentDown;
                }
                else if (_matchWith == MATCH.Down)
                {
                    if ((currentUp == currentDown) && (_rightSide != 4) && (_rightSide != 7) && (_rightSide != 15) && (_rightSide != 18))
                    {
                        Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                    }
                    else
                    {
                        if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                        }
                        else if (_rightSide >= 7 && _rightSide < 16)
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, -90f);
                        }
                        else
                        {
                            opponentCurrentPos.transform.rotation = Quaternion.Euler(0f, 0f, 90 * rotateMultiple);
                        }
                    }
                    _lastDown = currentUp;
                }
            }
        }
    }

    /// <summary>
    /// Finishes a computer or disconnected-seat move for slot 1. It marks the chosen slot filled,
    /// restores the tile's face by child index as DrawFromPlayerB does, moves the tile under
    /// UsedPosed and clears slot 1's pass count. The slot and tile come from side, activeLeft,
    /// activeRight and opponentCurrentPos, set by MoveOpponentPoses1.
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
            Transform _pose = opponentCurrentPos.transform;

            foreach (Transform child in opponentPoses1.transform)
            {
                if (child.name == _pose.name)
                {
                    spriteIndex = _poseCounterForOpponent1;
                    UnityEngine.Debug.Log("This is the value" + spriteIndex);
                    _pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite1[spriteIndex];

                    oppoPosesSprite1.RemoveAt(spriteIndex);
                }
                _poseCounterForOpponent1++;
            }

            // The tile is reparented only after the loop, so the face index comes from the child
            // order before the move.
            _pose.parent = UsedPosed.transform;
            Indicate.Clear();
            getoppotime1 = false;
            // Offline, computer 2's turn starts here, before the tile's tint is cleared.
            SingleOpponentTurn2();
            MakeItNormalPose(_pose.gameObject);

        }
        else
        {
            // Online, this runs once per turn; myTurnValue and SingleOppoPoses2 clear
            // filloppoposesDC1.
            if (!filloppoposesDC1)
            {
                print("FilledPoses 1 Called");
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
                Transform _pose = opponentCurrentPos.transform;

                foreach (Transform child in opponentPoses1.transform)
                {
                    if (child.name == _pose.name)
                    {
                        spriteIndex = _poseCounterForOpponent1;
                        UnityEngine.Debug.Log("This is the value of PoseSprite: " + spriteIndex);
                        _pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite1[spriteIndex];

                        oppoPosesSprite1.RemoveAt(spriteIndex);
                    }
                    _poseCounterForOpponent1++;
                }

                _pose.parent = UsedPosed.transform;
                Indicate.Clear();
                getoppotime1 = false;
                MakeItNormalPose(_pose.gameObject);

                // The seat's move is done, so its tick stops, and the master, which drives the
                // seat, passes the turn. PassTheTurn counts from placeDC, because turn is 1.
                CancelInvoke("OpponentTurn1");
                domimoPlaces.place.ColliderDC();
                if (PhotonNetwork.isMasterClient)
                {
                    PassTheTurn();
                }
            }
        }

    }
    /// <summary>
    /// Same as FillOpponentPoses1 for slot 2; offline it returns the turn to this seat through
    /// SingleMyTurn.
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
            Transform _pose = opponentCurrentPos.transform;

            foreach (Transform child in opponentPoses2.transform)
            {
                if (child.name == _pose.name)
                {
                    spriteIndex = _poseCounterForOpponent2;
                    UnityEngine.Debug.Log("This is the value" + spriteIndex);
                    _pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite2[spriteIndex];

                    oppoPosesSprite2.RemoveAt(spriteIndex);
                }
                _poseCounterForOpponent2++;
            }

            _pose.parent = UsedPosed.transform;
            Indicate.Clear();
            getoppotime2 = false;
            SingleMyTurn();
            MakeItNormalPose(_pose.gameObject);

        }
        else
        {
            if (!filloppoposesDC2)
            {
                print("FilledPoses 2 Called");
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
                Transform _pose = opponentCurrentPos.transform;

                foreach (Transform child in opponentPoses2.transform)
                {
                    if (child.name == _pose.name)
                    {
                        spriteIndex = _poseCounterForOpponent2;
                        UnityEngine.Debug.Log("This is the value PoseSprite: " + spriteIndex);
                        _pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite2[spriteIndex];

                        oppoPosesSprite2.RemoveAt(spriteIndex);
                    }
                    _poseCounterForOpponent2++;
                }

                _pose.parent = UsedPosed.transform;
                Indicate.Clear();
                getoppotime2 = false;
                MakeItNormalPose(_pose.gameObject);

                CancelInvoke("OpponentTurn2");
                domimoPlaces.place.ColliderDC();
                if (PhotonNetwork.isMasterClient)
                {
                    PassTheTurn();
                }
            }
        }
    }

    /// <summary>
    /// Offline end-of-round test, run at each turn start. The round ends when a hand is empty after
    /// at least one tile has been played, or when every seat has three or more passes. Either way
    /// the round is scored and cleared on this client.
    /// </summary>
    public void winConditions()
    {
        if (UsedPosed.transform.childCount != 0 && (PlayerMe.transform.childCount == 0 || Player2.transform.childCount == 0 || Player3.transform.childCount == 0))
        {
            print("Game Over");
            displayScore();
            ClearTheGame();
        }
        else if (opponentpassing1 >= 3 && mypassing >= 3 && opponentpassing2 >= 3)
        {
            print("Game Over");
            displayScore();
            ClearTheGame();
        }

    }

    /// <summary>
    /// Shows the pass button unless over is set; resetOver clears over.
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
    /// Pass button handler. Offline it counts a pass for this seat and hands the turn to computer
    /// 1; online it does nothing.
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
    /// Adds every tile on the board to usedPoses; the callers clear the list first.
    /// </summary>
    public void getUsedPoses()
    {
        for (int i = 0; i < UsedPosed.transform.childCount; i++)
        {
            usedPoses.Add(UsedPosed.transform.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Sets every tile in usedPoses back to plain white.
    /// </summary>
    public void resetUsedPoses()
    {
        if (usedPoses.Count != 0)
        {
            foreach (GameObject go in usedPoses)
            {
                go.GetComponent<SpriteRenderer>().color = Color.white;
            }
        }
    }

    /// <summary>
    /// Chooses the end-of-round panel from this round's counters, which hold 0 or 1 each after a
    /// single scoring. One leader shows that player's name and picture, two leaders show both
    /// names, and all equal shows the draw panel and sets draw for the next deal. When this
    /// client's own score is 6 and the others are below 6, it shows the won panel here and the lost
    /// panel on the others.
    /// </summary>
    public void EndGameUI()
    {
       showendUI = true;
        // Example: this client won alone, so the counters are 1, 0, 0 and the first branch shows
        // its own name and picture. With 1, 1, 0 (shared with slot 1) the fourth branch shows both
        // names.
        if (roundCounter1 > roundCounter2 && roundCounter1 > roundCounter3 && player1Counter != 6 && player2Counter != 6 && player3Counter != 6)
        {
            RoundCompletePanel.SetActive(true);
            gamedrawPanel.SetActive(false);
            roundwinnerName1.gameObject.SetActive(false);
            roundwinnerName2.gameObject.SetActive(false);
            roundwinnerName.gameObject.SetActive(true);
            roundwinnerName.text = myName.text;
            wonroundPic.mainTexture = ingamePic.mainTexture;
                   }
        else if (roundCounter1 < roundCounter2 && roundCounter2 > roundCounter3 && player1Counter != 6 && player2Counter != 6 && player3Counter != 6)
        {
            RoundCompletePanel.SetActive(true);
            gamedrawPanel.SetActive(false);
            roundwinnerName1.gameObject.SetActive(false);
            roundwinnerName2.gameObject.SetActive(false);
            roundwinnerName.gameObject.SetActive(true);
            roundwinnerName.text = player2name.text;
            wonroundPic.mainTexture = oppoPic1.mainTexture;
        }
        else if (roundCounter1 < roundCounter3 && roundCounter2 < roundCounter3 && player1Counter != 6 && player2Counter != 6 && player3Counter != 6)
        {
            RoundCompletePanel.SetActive(true);
            gamedrawPanel.SetActive(false);
            roundwinnerName1.gameObject.SetActive(false);
            roundwinnerName2.gameObject.SetActive(false);
            roundwinnerName.gameObject.SetActive(true);
            roundwinnerName.text = player3name.text;
            wonroundPic.mainTexture = oppoPic2.mainTexture;
        }
        else if (roundCounter1 > roundCounter3 && roundCounter1 == roundCounter2 && player1Counter != 6 && player2Counter != 6 && player3Counter != 6)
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

        else if (roundCounter1 > roundCounter2 && roundCounter1 == roundCounter3 && player1Counter != 6 && player2Counter != 6 && player3Counter != 6)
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
        else if (roundCounter2 > roundCounter1 && roundCounter2 == roundCounter3 && player1Counter != 6 && player2Counter != 6 && player3Counter != 6)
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
        else if (roundCounter2 > roundCounter3 && roundCounter2 == roundCounter1 && player1Counter != 6 && player2Counter != 6 && player3Counter != 6)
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
                else if (roundCounter3 > roundCounter1 && roundCounter2 == roundCounter3 && player1Counter != 6 && player2Counter != 6 && player3Counter != 6)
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
        else if (roundCounter3 > roundCounter2 && roundCounter3 == roundCounter1 && player1Counter != 6 && player2Counter != 6 && player3Counter != 6)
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
        else if (roundCounter1 == roundCounter2 && roundCounter2 == roundCounter3 && player1Counter != 6 && player2Counter != 6 && player3Counter != 6)
        {
            // All three counters are equal here, which after one scoring means 0, 0, 0 from a
            // three-way tie in tile counts.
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
        else if (player1Counter == 6 && player2Counter < 6 && player3Counter < 6)
        {
            // player1Counter is this client's own score, so the client that reached 6 announces
            // the result to the others.
            SetWon();
            Photonview.RPC("SetLost", PhotonTargets.OthersBuffered);
        }

    }
    /// <summary>
    /// Shows the set-won panel with the three names as this client sees them.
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
    /// Shows the set-lost panel with the three names and scores as this client sees them, and this
    /// client's own picture.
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
    /// <summary>
    /// Called every frame by Update. It disconnects after two timed-out turns, handles a table that
    /// has fallen below three players, and refreshes the three score labels.
    /// </summary>
    public void missedTurns()
    {
        // singlePlayer stays true once offline play has run, so this popup appears if Photon is
        // later out of offline mode.
        if (singlePlayer && !PhotonNetwork.offlineMode) {
            dropedpopup.SetActive(true);
        }
        if (showendUI)
        {
            passBtn.SetActive(false);
        }
        // Two missed turns without a placement in between: MyTurnOn counted them, and a placement
        // in PlaceHereClicked would have reset them.
        if (myMissedTurn == 2 && inactive && !PhotonNetwork.offlineMode)
        {
            PhotonNetwork.Disconnect();
            missedturnpopup.SetActive(true);
        }


            // In the Facebook39 scene, fewer than two other players disconnects this client.
            if (Application.loadedLevelName == "Facebook39")
        {
            if (PhotonNetwork.otherPlayers.Count() <= 1)
            {
                PhotonNetwork.Disconnect();
                otherPlayerDisconnected.SetActive(true);
            }

        }
        else
        {
            if (PhotonNetwork.otherPlayers.Count() <= 1)
            {
                // In other scenes the master carries on with two computer seats: it leaves Photon,
                // turns offline mode on and starts its own offline turn, and callOnce stops this
                // from repeating each frame. Other clients just disconnect.
                if (master)
                {
                    if (!callOnce)
                    {


                        PhotonNetwork.Disconnect();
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

        // Refreshed every frame from the three score counters.
        changeRoman(player1Counter, myScore);
        changeRoman(player2Counter, oppoScore1);
        changeRoman(player3Counter, oppoScore2);
    }
    /// <summary>
    /// Writes score as its digit string for 0 to 6; any other value leaves the label unchanged.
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
    /// Photon callback for a player who left. If it was the master, this client disconnects too.
    /// Otherwise the leaver's slot is marked disconnected and renamed, and placeDC is set to East
    /// for slot 1 or South for slot 2. On the master those are the leavers' actual seats, because
    /// its slots are East then South.
    /// </summary>
    public void OnPhotonPlayerDisconnected(PhotonPlayer player)
    {
        dcID = player.ID;


            // If Master quits
            if (dcID == masterID)
        {
            
            PhotonNetwork.Disconnect();
        }
        else if (player.ID == oppoID1 && dcID != masterID)
        {
            disconnectText.text = player2name.text + " disconnected";

            placeDC = Position.East;

            // From now on, OpponentTurn1 plays this seat through SingleOppoPoses1.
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
}
