/*
 * Runs a three-seat dominoes game over Photon, or offline against two computer hands. The master
 * loads a tile set, deals seven tiles per seat and sends each tile's index by RPC, which every
 * client maps onto its own copy of the set; seats North, East and South follow Photon ID order and
 * equal turn values 0, 1 and 2. PassingTurn gives each turn to a handler that highlights playable
 * tiles; PoseGotClicked and PlaceHereClicked place one, FilledPosition shows it everywhere and
 * PassTheTurn moves on. An empty hand or three straight passes ends a round, the fewest tiles
 * scores, and ClearTheGame and NewRound repeat until six wins.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

/// <summary>
/// Needs a PhotonView on the same GameObject: Start fetches it into Photonview and every RPC goes
/// through it. The board itself is reached through the static domimoPlaces.place, whose spot list
/// and collider calls several methods here depend on.
/// </summary>
public class ThreeDrawPackGameplay : MonoBehaviour {

	/// <summary>
	/// Status labels that many methods overwrite with turn, seat and exception text as play goes
	/// on; no logic reads them back.
	/// </summary>
	public UILabel Testinglabel,testingLabel2, testingLabel3;

	/// <summary>
	/// Turn bars. MyTurnOn, OpponentTurn1 and OpponentTurn2 each add one thirtieth per one-second
	/// tick, so a bar fills after about thirty ticks and that ends the turn; PassingTurn sets all
	/// three back to zero whenever a new turn starts.
	/// </summary>
	public UIProgressBar myTimer,opponentTimer1,opponentTimer2;

	/// <summary>
	/// Parent of this client's own hand. Its child count is the hand size that the end-of-round
	/// check reads, and myTurnValue rebuilds playerA from its children at the start of each own
	/// turn.
	/// </summary>
	public GameObject PlayerMe;

	/// <summary>
	/// Parents whose children sendopponent1, sendopponent2 and the single-player methods read as
	/// the first and second opponent's hands when rebuilding playerB and playerC.
	/// </summary>
	public GameObject Player2;

	public GameObject Player3;

	/// <summary>
	/// Parent of every tile on the board. The fill methods reparent played tiles here, ClearTheGame
	/// destroys its children, and Update treats it being empty as a round in which no tile has been
	/// played yet.
	/// </summary>
	public GameObject UsedPosed;

	/// <summary>
	/// Board spots named by number: 0 is the opening spot, even numbers extend the left end and odd
	/// numbers the right end. FilledPosition tags a used spot "filled"; ClearTheGame tags all of
	/// them "empty", re-enables their colliders and hides them.
	/// </summary>
	public GameObject _places;

	public GameObject passBtn;

	public GameObject RoundCompletePanel;

	/// <summary>
	/// Parents of the first opponent's hand (the seat after this one) and the second opponent's
	/// hand, both laid out face down.
	/// </summary>
	public GameObject opponentPoses1;

	public GameObject opponentPoses2;

	/// <summary>
	/// Face-down sprites: whitePose in the Facebook3Draw scene when DominosColor is 1, blackPose in
	/// every other case. The real faces are kept in oppoPosesSprite1 and oppoPosesSprite2 until a
	/// tile is played.
	/// </summary>
	public Sprite blackPose;

	public Sprite whitePose;

	/// <summary>
	/// Seats in a row that could neither play nor draw. IndicateThePoses raises it and broadcasts
	/// it, a seat with a playable tile broadcasts 0, and SetMyPassing scores the round when it
	/// reaches 3.
	/// </summary>
	private int passingNumber;
	/// <summary>
	/// Seat to move: 0 North, 1 East, 2 South. It stays -1 until StartGameTurn or UpdateTurns sets
	/// it, so no seat matches it before the first deal.
	/// </summary>
	private int _turnValue = -1;
	/// <summary>
	/// The two open ends of the line: _lastUp is the left arm's end and _lastDown the right arm's.
	/// Each play overwrites the end it covered with the tile's other pip, and UpdateUpAndDown
	/// copies both to every client.
	/// </summary>
	private int _lastUp , _lastDown;
	private int myturn = -1;
	/// <summary>
	/// Tiles left in each hand from this client's view: myWin is this client, opponentWin1 the
	/// first opponent, opponentWin2 the second. 7 matches a fresh deal, and the lowest count wins a
	/// finished or blocked round.
	/// </summary>
	private int myWin = 7 ;
	private int opponentWin1 = 7 ;
	private int opponentWin2 = 7 ;

	public UISprite MeOnline, OppoOnline1, OppoOnline2;

	/// <summary>
	/// Tile chosen by PoseGotClicked; PlaceHereClicked reads it, so a spot click must follow a tile
	/// click.
	/// </summary>
	private GameObject _currentPose;
	public UILabel myWinText;
	public UILabel OppoWinText1;
	public UILabel OppoWinText2;
	
	/// <summary>
	/// Tiles placed on each arm, counted including the one being placed. PlaceHereClicked and the
	/// rotate methods pick orientation from this count, so it must be the same on every client;
	/// UpdateLeftSide and UpdateRightSide raise it everywhere.
	/// </summary>
	private int _leftSide;

	private int _rightSide;
	/// <summary>
	/// Round wins from this client's view: player1 is this client, player2 the first opponent,
	/// player3 the second. Any of them reaching 6 ends the set in ClearTheGame and EndGameUI.
	/// </summary>
	private int player1Counter;
	private int player2Counter;
	private int player3Counter;
	
	public UILabel player2name , player3name;
	
	/// <summary>
	/// Sub-case of MATCH.Middle set by PoseGotClicked: 1 when the tile's left pip equals the right
	/// end and its right pip the left end, 2 when each pip equals the end on its own side, 10 for a
	/// double not caught earlier, 100 when no pip matches.
	/// </summary>
	public int midCount;

	/// <summary>
	/// Own timed-out turns. MyTurnOn raises it when the bar fills, a placed tile on this seat's
	/// turn clears it, and missedTurns disconnects once it is 2 with inactive set.
	/// </summary>
	public int myMissedTurn, oppoMissedTurn1, oppoMissedTurn2;

	public bool inactive ;


	/// <summary>
	/// Offline turn bars for the two computer hands. SinglePlayer adds 0.001 per frame to the
	/// active one, so a bar takes about 1000 frames to fill.
	/// </summary>
	public UISlider computertimer1,computertimer2;

	/// <summary>
	/// Offline phase flags read each frame by SinglePlayer. It runs the first one that is set and
	/// clears the other two, so only one seat's bar grows at a time.
	/// </summary>
	public bool getmytime, getoppotime1, getoppotime2;

	public bool opponentused1 = true, opponentused2 = true;

	/// <summary>
	/// Lets the master disconnect and show its notice only once when too few players remain; other
	/// clients have no such guard.
	/// </summary>
	public bool callOnce;
	
	//DC variables
	public bool selected1, selected2;
	/// <summary>
	/// Let the computer take just the first playable tile it finds per turn; myTurnValue,
	/// SingleMyTurn and SingleMyPoses clear them again.
	/// </summary>
	public int selectPose;
	public bool moveoppoPose;
	private GameObject fillspace;
	/// <summary>
	/// Board spots the computer plays into, found by MoveOpponentPoses as the last active
	/// even-named and odd-named spot in the board's list.
	/// </summary>
	public GameObject activeLeft , activeRight;
	/// <summary>
	/// Pips of the computer's chosen tile, read by MoveOpponentPoses and the rotate methods.
	/// PoseGotClicked and PlaceHereClicked use locals of the same names instead, so these fields
	/// only concern computer moves.
	/// </summary>
	public int currentUp, currentDown;
	public GameObject opponentCurrentPos;
	/// <summary>
	/// "left" or "right" for the computer's pending move; reset to null while the bar is below 0.2.
	/// FillOpponentPoses and sideupdateDC pick the spot and the arm counter from it.
	/// </summary>
	public string side;
	/// <summary>
	/// Offline seat to move: 1 this player, 2 the first computer, 3 the second. PlaceHereClicked
	/// only makes an offline move while it is 1.
	/// </summary>
	public int singleTurn;
	/// <summary>
	/// Spot the computer fills. MoveOpponentPoses sets it and FillOpponentPoses resolves it again
	/// from side.
	/// </summary>
	public Transform oppoTile;
	
	/// <summary>
	/// Offline pass counts per seat. A seat's own play resets its count, and winConditions ends the
	/// round once all three are at least 3.
	/// </summary>
	public int mypassing;

	public int opponentpassing1, opponentpassing2;

	/// <summary>
	/// When set, showSinglePass leaves the buttons alone; resetOver clears it.
	/// </summary>
	public bool over;


	/// <summary>
	/// Set by OnPhotonPlayerDisconnected for whichever opponent left. That seat's turns then run
	/// the computer logic inside OpponentTurn1 or OpponentTurn2, and the board colliders use
	/// ColliderDC instead of ColliderOff.
	/// </summary>
	public bool opponentdc1 ,opponentdc2;

	public GameObject gamedrawPanel;

	public UILabel roundwinnerName;
	public UILabel roundwinnerName1;
	public UILabel roundwinnerName2;
	public UILabel player1;
	public UILabel player2;
	public UILabel player3;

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
	/// Whose timer ran last: 0 own, 1 first opponent, 2 second. PassTheTurn reads it to decide
	/// which seat the turn moves on from.
	/// </summary>
	public int turn;
	/// <summary>
	/// Guard so that, for a departed seat, the master sends the computer's move only once per turn.
	/// </summary>
	public bool turn1 , turn2;
	/// <summary>
	/// Once-per-turn guards for MoveOpponentPoses and FillOpponentPoses in online play, so repeated
	/// ticks do not place the same tile twice; myTurnValue and the other computer turn clear them.
	/// </summary>
	public bool moveoppoposesDC1, moveoppoposesDC2 ;
	public bool filloppoposesDC1, filloppoposesDC2 ;

	/// <summary>
	/// Seats in turn order. Casts to and from _turnValue use 0 North, 1 East and 2 South; the turn
	/// code only ever uses these three.
	/// </summary>
	public enum Position{
		North,
		East,
		South,
		West
	}
	
	/// <summary>
	/// This client's seat. The master sets North when dealing, and OpponentPosesRecieved sets East
	/// or South from how many players have lower IDs.
	/// </summary>
	public Position _myPlace;
	
	/// <summary>
	/// Seat taken as the departed one; PassTheTurn and turnValueDC move the turn on from it when an
	/// opponent's timer ran last.
	/// </summary>
	private Position placeDC,originalPlace;

	
	/// <summary>
	/// How the chosen tile meets the open end; PoseGotClicked and MoveOpponentPoses set it and the
	/// rotation code reads it.
	/// </summary>
	private MATCH _matchWith;

	private int random;

	private PhotonView Photonview;

	/// <summary>
	/// Tiles of the loaded set in child order. On the master GetCard removes dealt tiles from it;
	/// on the other clients it stays whole, so an index received by RPC picks the same tile as on
	/// the master.
	/// </summary>
	private List<GameObject> arrayList = new List<GameObject>();

	/// <summary>
	/// Hands from this client's view: playerA own, playerB first opponent, playerC second. Many
	/// methods rebuild them from their parent objects before use, so the parents are what counts.
	/// </summary>
	public List<GameObject> playerA = new List<GameObject>();

	public List<GameObject> playerB = new List<GameObject>();

	public List<GameObject> playerC = new List<GameObject>();

	/// <summary>
	/// Tiles currently playable and highlighted. IndicateThePoses decides between draw, pass and
	/// highlight from its count, and OnColorUpdated tints whatever it holds.
	/// </summary>
	public List<GameObject> Indicate = new List<GameObject>();

	/// <summary>
	/// Tiles on the board, collected from UsedPosed by getUsedPoses. Update and sideupdateDC use a
	/// non-empty list as the sign that a tile has already been played this round.
	/// </summary>
	public List<GameObject> usedPoses = new List<GameObject>();

	/// <summary>
	/// The boneyard: tiles of allPoses not yet dealt or drawn. Draw indices sent between clients
	/// refer to positions in this list.
	/// </summary>
	public List<GameObject> drawPoses = new List<GameObject>();

	/// <summary>
	/// The instantiated tile set. Dealt and drawn tiles are reparented out of it, so its remaining
	/// children are exactly the undealt tiles.
	/// </summary>
	private GameObject allPoses;

	/// <summary>
	/// Down when the tile's right pip meets the end, so its left pip becomes the new end; Up when
	/// its left pip meets it, so its right pip becomes the new end; Middle for the cases that
	/// midCount splits further.
	/// </summary>
	private enum MATCH
	{
		Down,
		Up,
		Middle
	}

	public UILabel myScore;
	public UILabel oppoScore1;
	public UILabel oppoScore2;


	/// <summary>
	/// Raised together with the player counters on each round win; EndGameUI compares these to
	/// choose which panel to show.
	/// </summary>
	public int roundCounter1,roundCounter2,roundCounter3;

	public bool fillopponentDC1 ,fillopponentDC2;


	/// <summary>
	/// Photon IDs: masterID of the master, myID of this client, oppoID1 of the seat after this one,
	/// oppoID2 of the seat after that, dcID of the last player who left.
	/// </summary>
	public int masterID;
	public int myID ;
	public int oppoID1 ;
	public int oppoID2 ;
	public int dcID;
	
	/// <summary>
	/// Shown when no tile fits and the boneyard still has tiles; OndrawPack is its draw action in
	/// online play.
	/// </summary>
	public GameObject drawButton;

	/// <summary>
	/// Last drawn tile, and the hand tile it was positioned next to.
	/// </summary>
	public GameObject posedrawn;

	public GameObject lastpose;

	public GameObject opponentlastpose;

	public GameObject otherPoses;

	public bool aidraw, aidrawn;



	/// <summary>
	/// Set on every client by distributeBool once a dealt hand arrives; Update clears it with
	/// newRound after opening the winner's hand.
	/// </summary>
	public bool distributeNext;

	/// <summary>
	/// Set by NewRound; together with distributeNext it lets Update open the round winner's whole
	/// hand once.
	/// </summary>
	public bool newRound;

	/// <summary>
	/// Winner of the last round by absolute seat. DistributeNextRound and Update read them to let
	/// that seat lead with any tile, and GameBreak clears them on every client.
	/// </summary>
	public bool meWon, oppoWon1 , oppoWon2;

	/// <summary>
	/// First opponent's picture, Facebook id and related fields, filled by senID; the second
	/// opponent's set follows.
	/// </summary>
	public UITexture oppoPic1;
	public string oppoFBid1;
	public string oppourl1;
	public int oppopos1;

	public UITexture oppoPic2;
	public string oppoFBid2;
	public string oppourl2;
	public int oppopos2;


	string myFBid;


	public UILabel myName;

	/// <summary>
	/// Holds the menu, chat and option panels that hideChat closes at each new round.
	/// </summary>
	public RandomGamePlay gameplayScript;

	public GameObject otherPlayerDisconnected;


	public UnityEngine.UI.Text disconnectText;

	/// <summary>
	/// Downloads the first opponent's profile picture with WWW and, after the request finishes,
	/// puts it on the given texture.
	/// </summary>
	private IEnumerator LoadOpponentPicture1(UITexture pic)
	{
		
		// oppoFBid1 must already be set; senID assigns it just before starting this coroutine.
		string picurl = "https://graph.facebook.com/" + oppoFBid1 + "/picture?type=large&return_ssl_resources=1";

		WWW loader = new WWW(picurl);
		// The coroutine resumes here only when the download has finished.
		yield return loader;
		// Uses the picture only if it is wider than 8 pixels; anything smaller leaves the default
		// texture and is destroyed.
		Texture2D picture = loader.texture;
		if(picture.width > 8)
		{
			pic.mainTexture = picture;
			
		}
		else
		{
			Destroy(picture);
		}
		loader.Dispose();
		
	}

	/// <summary>
	/// Same download for the second opponent's picture, using oppoFBid2 set by senID.
	/// </summary>
	private IEnumerator LoadOpponentPicture2(UITexture pic)
	{
		
		string picurl = "https://graph.facebook.com/" + oppoFBid2 + "/picture?type=large&return_ssl_resources=1";
		
		WWW loader = new WWW(picurl);
		yield return loader;
		Texture2D picture = loader.texture;
		if(picture.width > 8)
		{
			pic.mainTexture = picture;
		}
		else
		{
			Destroy(picture);
		}
		loader.Dispose();
		
	}



	/// <summary>
	/// Sent by each client from Start to all; each receiver files the sender's Facebook id, display
	/// name and user id under the matching opponent slot and loads that opponent's picture.
	/// </summary>
	[RPC]
	void senID(string fbid, string username, string userid,int id)
	{
		// Matches the sender's Photon ID to one of the two opponent slots, taken here as in Start
		// because this can arrive before Start has run. A message with this client's own ID
		// updates nothing.
		PhotonPlayer[] others = PhotonNetwork.otherPlayers.OrderBy(p => p.ID < PhotonNetwork.player.ID).ThenBy(p => p.ID).ToArray();
		// Indexing others[1] needs two other players in the room; with fewer it throws before any
		// slot is filled.
		oppoID1 = others [0].ID;
		oppoID2 = others [1].ID;
		if(id == oppoID1) {

			oppoFBid1=fbid;
			opponentID1 =userid;
			player2name.text = username;
			StartCoroutine(LoadOpponentPicture1(oppoPic1));
		} else if (id == oppoID2) {
			oppoFBid2 = fbid;
			opponentID2 = userid;
			player3name.text = username;
			StartCoroutine(LoadOpponentPicture2(oppoPic2));
		}
	}


	/// <summary>
	/// Set by EndGameUI; ClearTheGame clears it right after calling EndGameUI. While set,
	/// missedTurns hides the pass and draw buttons.
	/// </summary>
	public bool showendUI;

	public bool master;

	public GameObject missedturnpopup , dropedpopup;


	//For displaying score on game end
	public bool draw;

	//For single player game
	public bool singlePlayer;

	/// <summary>
	/// User ids of the two opponents as received by senID; static, so they are shared across
	/// instances of this class.
	/// </summary>
	public static string opponentID1;

	public static string opponentID2;

	public string myuserID;

	public UITexture lostsetPic;
	public UITexture wonroundPic;
	public UITexture ingamePic;
	public UITexture drawPic1;
	public UITexture drawPic2;
	public UITexture drawPic3;

	/// <summary>
	/// Starts the next round after ClearTheGame: loads a fresh tile set, names its tiles by index,
	/// lets the master deal and rebuilds the boneyard. The master deals by highest double when the
	/// last EndGameUI set draw, otherwise it deals at random.
	/// </summary>
	private void NewRound()
	{
		// Read by Update with distributeNext to open the winner's hand once in this round.
		newRound = true;

			RoundCompletePanel.SetActive (false);

			gamedrawPanel.SetActive(false);
		
		// The scene and the DominosColor and SpotStyle preferences choose one of four tile sets;
		// any other combination, and every other scene, loads Poses New. Dealt tiles are matched
		// across clients by child index, so every set must list its tiles in the same order.
		if(Application.loadedLevelName == "Facebook3Draw" && PlayerPrefs.GetInt("DominosColor") ==1 && PlayerPrefs.GetInt("SpotStyle") == 0)
		{
			allPoses = Instantiate(Resources.Load("Poses White New")) as GameObject;
			
		}
		else if(Application.loadedLevelName == "Facebook3Draw" && PlayerPrefs.GetInt("DominosColor") == 0 && PlayerPrefs.GetInt("SpotStyle") == 0)
		{
			allPoses = Instantiate(Resources.Load("Poses New")) as GameObject;
			
		}
		else if(Application.loadedLevelName == "Facebook3Draw" && PlayerPrefs.GetInt("DominosColor") ==1 && PlayerPrefs.GetInt("SpotStyle") == 1)
		{
			allPoses = Instantiate(Resources.Load("Poses White Colored New")) as GameObject;
			
		}
		else if(Application.loadedLevelName == "Facebook3Draw" && PlayerPrefs.GetInt("DominosColor") ==0 && PlayerPrefs.GetInt("SpotStyle") == 1)
		{
			allPoses = Instantiate(Resources.Load("Poses Colored New")) as GameObject;
			
		}
		else
		{
			allPoses = Instantiate(Resources.Load("Poses New")) as GameObject;
		}

		
		// Parenting under this object and a unit local scale place the set in this object's space
		// before any tile is moved out of it.
		allPoses.transform.parent = transform;
		
		
		usedPoses.Clear();
		
		allPoses.transform.localScale = new Vector3(1f,1f,1f);
		
		// Names each tile by its index, so a name is both the index sent in RPCs and the key
		// FindChild uses to locate the tile later.
		for(int loop = 0; loop<allPoses.transform.childCount ; loop++)
		{
			arrayList.Add (allPoses.transform.GetChild(loop).gameObject);
			
			allPoses.transform.GetChild(loop).name = loop.ToString();
		}

		// Only the master deals; the others build their hands from the OpponentPosesRecieved RPCs
		// it sends.
		if(PhotonNetwork.isMasterClient)
		{
			if(draw)
			{
				DistributeTwo();
				draw = false;
			}

			else
			{

				DistributeNextRound();
			}
			// The master always sits North, the seat with turn value 0.
			_myPlace = Position.North;

		}
		
	
		// Whatever is still under allPoses after the deal is the boneyard.
		getotherPoses();

		hideChat();
	}

	/// <summary>
	/// Closes the menu, chat and option panels so a new round starts with a clear screen.
	/// </summary>
	private void hideChat()
	{
		gameplayScript.menuBG.SetActive(false);
		gameplayScript.chatBoxPanel.SetActive(false);
		gameplayScript.optionPanel.SetActive(false);
	}

	
	// Use this for initialization
	void Start () 
	{

		// Identity comes first: this client's Photon ID, the saved user id and, when logged in,
		// the Facebook id that senID sends to the others.
		myID = PhotonNetwork.player.ID;

		myuserID = PlayerPrefs.GetString ("userID");
		// Without a Facebook login myFBid stays unset and senID sends it that way.
		if(FB.IsLoggedIn)
		{
			myFBid = FB.UserId;
		}

		// Opponent IDs are taken in seat order, only when exactly two others are present: the seat
		// after this one first (seats follow the IDs up from the master's, see
		// OpponentPosesRecieved), so opponent 1 is the hand in opponentPoses1.
		if(PhotonNetwork.otherPlayers.Count() == 2)
		{
			PhotonPlayer[] others = PhotonNetwork.otherPlayers.OrderBy(p => p.ID < myID).ThenBy(p => p.ID).ToArray();
			oppoID1 = others [0].ID;
			oppoID2 = others [1].ID;
			
			masterID = PhotonNetwork.masterClient.ID;
		}
		
		print ("This is my ID" + myID + "******" + PhotonNetwork.player.ID);
		
		Photonview = GetComponent<PhotonView>();
		
		// Only with both opponents present does this client show its own saved name.
		if(PhotonNetwork.inRoom && PhotonNetwork.otherPlayers.Count() == 2)
		{

			if(Application.loadedLevelName == "Facebook3Draw")
			{

				myName.text = PlayerPrefs.GetString("name");
			
			}
			else
			{
				// Outside Facebook3Draw the opponent labels keep whatever text they already hold
				// until senID replaces it.
				player2name.text = player2name.text;
				player3name.text = player3name.text;
			}
	
			
		}
		
		//Break down

		if(PhotonNetwork.playerList.Count() == 3)
		{

			// With all three seated the room is closed to newcomers and each client announces its
			// identity to everyone.
			PhotonNetwork.room.open = false;

			Photonview.RPC("senID",PhotonTargets.All , myFBid , PlayerPrefs.GetString("name"),myuserID,myID);
			
		}
		
		
		// master is a copy of the master flag taken at start; missedTurns reads it later even if
		// the master role moves.
		if(PhotonNetwork.isMasterClient)
		{

			master = true;

		}
		
		// The master deals a second later, so that the others have run Start when its deal arrives.
		Invoke("StartGame",PhotonNetwork.isMasterClient ? 1 : 0);

	}

	//First game setup
	
	private void StartGame()
	{
		// First round setup: the same tile set choice as NewRound, then only the master deals,
		// always by highest double, and every client collects the undealt tiles.
		if(Application.loadedLevelName == "Facebook3Draw" && PlayerPrefs.GetInt("DominosColor") ==1 && PlayerPrefs.GetInt("SpotStyle") == 0)
		{
			allPoses = Instantiate(Resources.Load("Poses White New")) as GameObject;
		}
		else if(Application.loadedLevelName == "Facebook3Draw" && PlayerPrefs.GetInt("DominosColor") == 0 && PlayerPrefs.GetInt("SpotStyle") == 0)
		{
			allPoses = Instantiate(Resources.Load("Poses New")) as GameObject;
		}
		else if(Application.loadedLevelName == "Facebook3Draw" && PlayerPrefs.GetInt("DominosColor") ==1 && PlayerPrefs.GetInt("SpotStyle") == 1)
		{
			allPoses = Instantiate(Resources.Load("Poses White Colored New")) as GameObject;
		}
		else if(Application.loadedLevelName == "Facebook3Draw" && PlayerPrefs.GetInt("DominosColor") ==0 && PlayerPrefs.GetInt("SpotStyle") == 1)
		{
			allPoses = Instantiate(Resources.Load("Poses Colored New")) as GameObject;
		}
		else
		{
			allPoses = Instantiate(Resources.Load("Poses New")) as GameObject;
		}

		// Parenting and unit scale place the set in this object's space before tiles are dealt out
		// of it.
		allPoses.transform.parent = transform;

		allPoses.transform.localScale = new Vector3(1f,1f,1f);

		for(int loop = 0; loop<allPoses.transform.childCount ; loop++)
		{
			arrayList.Add (allPoses.transform.GetChild(loop).gameObject);

			allPoses.transform.GetChild(loop).name = loop.ToString();
		}

		// DistributeTwo also picks the opening seat and tile, so the first round always opens with
		// the highest double dealt.
		if(PhotonNetwork.isMasterClient)
		{
			DistributeTwo();
		}

		// Runs on every client, including those still waiting for the master's deal.
		getotherPoses();
	}
	
	//Next Round Randomly
	
	void DistributeNextRound()
	{

		// Deals seven tiles to each hand in turn from the pool (own, first, second opponent), then
		// lays them out and sends each triple of names to the others.
		for(int size = 0; size <7 ; size++)
		{
			playerA.Add(GetCard());
			
			playerB.Add(GetCard());
			
			playerC.Add(GetCard());
		}

		
		PhotonView Photonview = GetComponent<PhotonView>();
		
		for(int size = 0; size <7 ; size++)
		{
			playerA[size].transform.parent = PlayerMe.transform;
			
			playerB[size].transform.parent = opponentPoses1.transform;
			
			playerC[size].transform.parent = opponentPoses2.transform;
			
			//MasterPoses
			
			if(PhotonNetwork.isMasterClient)
			{
				

				ShowOpponentPoses1(playerB[size]);

				ShowOpponentPoses2(playerC[size]);

				MasterPoses(playerA[size]);

				// Each RPC carries one tile per seat in master seat order North, East, South;
				// OpponentPosesRecieved rotates them to the receiver's seat. Buffered RPCs are
				// also delivered to clients that join later.
				Photonview.RPC("OpponentPosesRecieved",PhotonTargets.OthersBuffered,playerA[size].name,
				               playerB[size].name,playerC[size].name);
			}
		}
		
		// Starts the turn on every client from the _turnValue left over from the last round.
		Photonview.RPC("PassingTurn",PhotonTargets.AllBuffered);



		// If the master's seat won the last round, its whole hand is opened for the lead and every
		// client's win flags are cleared.
		if (meWon && !oppoWon1 && !oppoWon2) {

				selectAll();
				oppoWon1 = false;
				oppoWon2 = false ;
				meWon = true;
				Photonview.RPC("GameBreak",PhotonTargets.AllBuffered);
		}


	}
	
	
	/// <summary>
	/// Marks on every client that a dealt hand has arrived; Update waits for this before opening a
	/// non-master winner's hand.
	/// </summary>
	[RPC]
	void distributeBool()
	{
		distributeNext = true;
	}
	/// <summary>
	/// Clears the round-winner flags on every client once the winner's hand has been opened.
	/// </summary>
	[RPC]
	void GameBreak(){
		meWon = oppoWon1 = oppoWon2 = false;
	}

	/// <summary>
	/// Opens this client's whole hand, used when the last round's winner leads a new round. Tiles
	/// are only added when this client's seat holds the turn.
	/// </summary>
	public void selectAll()
	{
				if (_myPlace == Position.North && _turnValue == 0) {
						for (int loop = 0; loop<PlayerMe.transform.childCount; loop++) {
								Indicate.Add (PlayerMe.transform.GetChild (loop).gameObject);
						}
				} else if (_myPlace == Position.East && _turnValue == 1) {
						for (int loop = 0; loop<PlayerMe.transform.childCount; loop++) {
								Indicate.Add (PlayerMe.transform.GetChild (loop).gameObject);
						}
				} else if (_myPlace == Position.South && _turnValue == 2) {
						for (int loop = 0; loop<PlayerMe.transform.childCount; loop++) {
								Indicate.Add (PlayerMe.transform.GetChild (loop).gameObject);
						}
				}
				// Removing the handler before adding it keeps exactly one subscription per tile
				// however often this runs.
				for (int loop = 0; loop<Indicate.Count ; loop++) {
						Indicate [loop].GetComponent<BoxCollider> ().enabled = true;
						UIEventListener.Get (Indicate [loop]).onClick -= PoseGotClicked;
						UIEventListener.Get (Indicate [loop]).onClick += PoseGotClicked;
				}
		}

	//First game distribution based on double anything 6-6.....0-0
	
	public void DistributeTwo()
	{

		// Deals so that the highest double opens: deals, finds who holds the highest double, then
		// sends the hands, the starting seat and that tile's index to every client.
		RoundCompletePanel.SetActive (false);
		gamedrawPanel.SetActive(false);
		
		// maximum is -1 until a double is found; positionA and placeHere record the holder's hand
		// and the index within it.
		int maximum = -1;
		
		int positionA = -1;
		
		int placeHere = -1;
		
		Position pickPosition = Position.North;
		
		for(int size = 0; size <7 ; size++)
		{
			playerA.Add(GetCard());
			
			playerB.Add(GetCard());
			
			playerC.Add(GetCard());
		}
		
		//Searching Max Double
		
		for(int number = 0; number <7 ; number++)
		{
			// At each index the hands are checked North, East, South, and a double replaces the
			// best only when strictly higher, so the result is the highest double dealt. Example:
			// North holds 3-3 and East 5-5, South none: maximum ends at 5, pickPosition is East
			// and placeHere is East's index of 5-5.
			if((int)playerA[number].GetComponent<PoseRankScript>().LeftRank == (int)playerA[number].GetComponent<PoseRankScript>().RightRank && 
			   maximum < (int)playerA[number].GetComponent<PoseRankScript>().LeftRank)
			{
				maximum =(int)playerA[number].GetComponent<PoseRankScript>().LeftRank;
				positionA = 0;
				placeHere = number;
				_lastUp = (int)playerA[number].GetComponent<PoseRankScript>().LeftRank;
				_lastDown = (int)playerA[number].GetComponent<PoseRankScript>().RightRank;
				pickPosition = Position.North;
				
				
			}
			if((int)playerB[number].GetComponent<PoseRankScript>().LeftRank == (int)playerB[number].GetComponent<PoseRankScript>().RightRank && 
			   maximum < (int)playerB[number].GetComponent<PoseRankScript>().LeftRank)
			   {
				maximum =(int)playerB[number].GetComponent<PoseRankScript>().LeftRank;
				positionA = 1;
				placeHere = number;
				_lastUp = (int)playerB[number].GetComponent<PoseRankScript>().LeftRank;
				_lastDown = (int)playerB[number].GetComponent<PoseRankScript>().RightRank;
				pickPosition = Position.East;
				   
				   
			   }
			if((int)playerC[number].GetComponent<PoseRankScript>().LeftRank == (int)playerC[number].GetComponent<PoseRankScript>().RightRank && 
			   maximum < (int)playerC[number].GetComponent<PoseRankScript>().LeftRank)
			   {
				maximum =(int)playerC[number].GetComponent<PoseRankScript>().LeftRank;
				positionA = 2;
				placeHere = number;
				_lastUp = (int)playerC[number].GetComponent<PoseRankScript>().LeftRank;
				_lastDown = (int)playerC[number].GetComponent<PoseRankScript>().RightRank;
				pickPosition = Position.South;
				   
				   
			   }
			
		}
		
		
		
		print("Placement" + placeHere);

		if (maximum == -1) {

						arrayList.AddRange (playerA);
						arrayList.AddRange (playerB);
						arrayList.AddRange (playerC);

						playerA.Clear ();

						playerB.Clear ();

						playerC.Clear ();
						
						// No one holds a double, so the tiles go back to the pool, the hands are
						// cleared and dealt again.
						DistributeTwo ();
				} else {
						PhotonView Photonview = GetComponent<PhotonView> ();
						
						for (int size = 0; size < 7; size++)
						{
								playerA [size].transform.parent = PlayerMe.transform;
			
								playerB [size].transform.parent = opponentPoses1.transform;
			
								playerC [size].transform.parent = opponentPoses2.transform;
			
								ShowOpponentPoses1 (playerB [size]);
			
								ShowOpponentPoses2 (playerC [size]);
			
								MasterPoses (playerA [size]);
				
								// Every client adds its hand tiles in this order, so placeHere is
								// also valid in the opening seat's own playerA.
								Photonview.RPC ("OpponentPosesRecieved", PhotonTargets.OthersBuffered, playerA [size].name,
				                playerB [size].name, playerC [size].name); 
						}

			

						// StartGameTurn goes out before PlayerTurns, so every client already holds
						// the opening seat when PlayerTurns decides who moves.
						Photonview.RPC ("StartGameTurn", PhotonTargets.AllBuffered, (int)pickPosition);

						Testinglabel.text = "Whose Position" + pickPosition;
			
						// The index lets the opening seat's client enable only the highest double
						// for its first move.
						Photonview.RPC ("PlayerTurns", PhotonTargets.AllBuffered, placeHere);
				}
	}

	//Opponent Poses Card
	
	private GameObject GetCard(){
		// Scales Random.value, truncates and takes the remainder by the pool size, so the index is
		// always inside the pool; the tile is then removed so it cannot be dealt twice. Example:
		// with 25 tiles left and Random.value 0.5, 22730 % 25 gives index 5. An empty pool makes
		// the remainder throw.
		random = (int)(Random.value * 45461f) % arrayList.Count;
		GameObject pose = arrayList[random];
		arrayList.RemoveAt(random);
		return pose;
	}

	/// <summary>
	/// Per-tile layout offsets: oppoCount for hands built by OpponentPosesRecieved, oppoCount1 and
	/// oppoCount2 for the master's opponent hands. ClearTheGame zeroes all three.
	/// </summary>
	int oppoCount =0, oppoCount1 = 0, oppoCount2 = 0;

	/// <summary>
	/// Running child index while searching an opponent's hand for a played tile. At the matching
	/// child it equals that tile's slot in oppoPosesSprite1 or 2, because faces are recorded in the
	/// same order the tiles join the hand.
	/// </summary>
	private int _poseCounterForOpponent1;

	private int _poseCounterForOpponent2;


	/// <summary>
	/// Lays a tile in the first opponent's hand on the master: a rotated column at x 360 rising 30
	/// per tile, its face recorded in oppoPosesSprite1 and then hidden. Example: the fourth tile
	/// (oppoCount1 3) sits at y -100 + 90 = -10.
	/// </summary>
	private void ShowOpponentPoses1(GameObject pose)
	{
		pose.transform.parent = opponentPoses1.transform;
		pose.transform.localScale = new Vector3(40f,40f,40f);
		pose.transform.rotation = Quaternion.Euler(0f,0f,90f);
		pose.transform.localPosition = new Vector2 (360,-100+(oppoCount1 * 30));
		oppoPosesSprite1.Add(pose.GetComponent<SpriteRenderer>().sprite);
		
		if(Application.loadedLevelName == "Facebook3Draw" && PlayerPrefs.GetInt("DominosColor") == 1)
		{
			pose.GetComponent<SpriteRenderer>().sprite = whitePose;
			
		}
		else
		{
			
			pose.GetComponent<SpriteRenderer>().sprite = blackPose;
		}
		

		oppoCount1 ++;

	}

	/// <summary>
	/// Lays a tile in the second opponent's hand on the master: a row at y 220 from x -190, 30
	/// apart, face recorded in oppoPosesSprite2 then hidden.
	/// </summary>
	private void ShowOpponentPoses2(GameObject pose)
	{
		pose.transform.parent = opponentPoses2.transform;
		pose.transform.localScale = new Vector3(40f,40f,40f);
		pose.transform.localPosition = new Vector2 (-190+(oppoCount2 * 30),220);
		oppoPosesSprite2.Add(pose.GetComponent<SpriteRenderer>().sprite);
		
		if(Application.loadedLevelName == "Facebook3Draw" && PlayerPrefs.GetInt("DominosColor") == 1)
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
	/// Lays the master's own tile in a row at y -190, 30 apart by counter; ClearTheGame resets
	/// counter for the next deal.
	/// </summary>
	private void MasterPoses (GameObject pose)
	{
		print("I am The master");
		pose.transform.parent = PlayerMe.transform;
		pose.transform.localScale = new Vector3(40f,40f,40f);
		pose.transform.localPosition = new Vector2 (-190+(counter * 30),-190);
		counter ++;
	}

	void DecideWinner()
	{


	}
	
	
	//Turn Calls
	
	public void shutMyPoses()
	{

		// Closes this client's tiles and restores their colour while another seat moves. The board
		// colliders go to ColliderDC instead of ColliderOff once either opponent has left.
		if(!PhotonNetwork.offlineMode)
		{

			if(!opponentdc1 && !opponentdc2)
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


		
		for(int loop = 0;loop<playerA.Count;loop++)
		{
			playerA[loop].GetComponent<BoxCollider>().enabled = false;
			
			MakeItNormalPose(playerA[loop]);
		}
		
		
		
	}
	
	/// <summary>
	/// Closes the first opponent's tiles the same way, with the same collider choice for the board.
	/// </summary>
	public void shutOpponentPoses1()
	{

		if(!PhotonNetwork.offlineMode)
		{
			if(!opponentdc1 && !opponentdc2)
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
		
		for(int loop = 0;loop<playerB.Count;loop++)
		{
			playerB[loop].GetComponent<BoxCollider>().enabled = false;
			
			
			MakeItNormalPose(playerB[loop]);
		}
		
		
	}
	
	/// <summary>
	/// Closes the second opponent's tiles the same way.
	/// </summary>
	public void shutOpponentPoses2()
	{

		if(!PhotonNetwork.offlineMode)
		{
			if(!opponentdc1 && !opponentdc2)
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
		
		for(int loop = 0;loop<playerC.Count;loop++)
		{
			playerC[loop].GetComponent<BoxCollider>().enabled = false;
			
			
			MakeItNormalPose(playerC[loop]);
		}
		
		
	}


	//To make the poses normal once we fill it in place
	
	void MakeItNormalPose(GameObject pose)
		{
			// White clears the highlight tint that OnColorUpdated applies to playable tiles.
			pose.GetComponent<SpriteRenderer>().color = Color.white;
		}
	//To bring the other poses which ahsnt been given

	public void getotherPoses()
	{

		// Rebuilds the boneyard from scratch rather than adding to it, so calling it again after a
		// deal or a draw never lists a tile twice.
		drawPoses.Clear();
		// The undealt tiles are the deck loaded for this round, whichever tile set it came from.
		otherPoses = allPoses;
		for(int loop = 0; loop<otherPoses.transform.childCount ; loop++)
		{
			drawPoses.Add(otherPoses.transform.GetChild(loop).gameObject);
		}
		
		
		
	}


	/// <summary>
	/// Sent by the master before it draws so the others rebuild their boneyards from the same
	/// remaining tiles; it reads otherPoses, which getotherPoses must have set first on this
	/// client.
	/// </summary>
	[RPC]
	public void getotherposesClient()
	{
		
		drawPoses.Clear();
	
		
		for(int loop = 0; loop<otherPoses.transform.childCount ; loop++)
		{
			drawPoses.Add(otherPoses.transform.GetChild(loop).gameObject);
		}

	}

	/// <summary>
	/// Draw action in online play: refreshes the boneyard, takes a random tile into this hand,
	/// tells the others its index, and either makes it playable or leaves drawing open.
	/// </summary>
	public void OndrawPack(int drawnPose)
	{

			if(!PhotonNetwork.offlineMode)
			{
				
				getotherPoses();
				
				if(PhotonNetwork.isMasterClient)
				{
					Photonview.RPC("getotherposesClient",PhotonTargets.OthersBuffered);
					
				}
				
				
				
				// The argument is replaced by a random index; Random.Range with int bounds
				// excludes the upper bound, so it always lands inside the boneyard, and the draw
				// button is only offered while the boneyard has tiles.
				drawnPose = (Random.Range(0,drawPoses.Count));
				
				
				
				drawPoses[drawnPose].transform.parent = PlayerMe.transform;
				
				
				posedrawn = drawPoses[drawnPose].gameObject;
				
				// The drawn tile takes the scale of the last tile in hand and sits 0.12 units to
				// its right, which needs a non-empty hand.
				lastpose = playerA[playerA.Count - 1];
				
				playerA.Add(posedrawn);
				
				drawPoses.RemoveAt(drawnPose);
				
				posedrawn.transform.localScale = lastpose.transform.localScale;
				
				posedrawn.GetComponent<SpriteRenderer>().color = Color.white;
				
				posedrawn.transform.position = new Vector3(lastpose.transform.position.x+0.12f,lastpose.transform.position.y,lastpose.transform.position.z);
				
				posedrawn.GetComponent<PoseRankScript>().player = GameEnum.PLAYER_TYPE.MyPlayer;
				
				// Sent before the playability check so every other client moves the same index out
				// of its own boneyard into this seat's hand.
				Photonview.RPC("sendopponentDraw",PhotonTargets.OthersBuffered,drawnPose);
				
				//Draw for my pose

				
				if((int)posedrawn.GetComponent<PoseRankScript>().LeftRank == _lastUp || 
				   (int)posedrawn.GetComponent<PoseRankScript>().LeftRank == _lastDown || 
				   (int)posedrawn.GetComponent<PoseRankScript>().RightRank == _lastUp ||
				   (int)posedrawn.GetComponent<PoseRankScript>().RightRank ==  _lastDown)
				{
					
					
					// A drawn tile that matches either open end is highlighted, made clickable and
					// ends the drawing by hiding the draw button.
					Indicate.Add(posedrawn);
					
					posedrawn.GetComponent<BoxCollider>().enabled = true;
					
					UIEventListener.Get(posedrawn).onClick += PoseGotClicked;
					
					drawButton.SetActive(false);
					
					
					
				}
				
				else
				{
					
					// Otherwise the draw button's colour tween is switched on to prompt another
					// draw.
					drawButton.GetComponent<TweenColor>().enabled = true;
					// With the boneyard now empty, the pass button takes the place of the draw button.
					if(drawPoses.Count == 0)
						showSinglePass();
					
					
					
				}
				

				
			}
	
	}

	//Opponent draw method

	public void sendopponent1(int oppodraw)
	{
		//Get Opponents Right Side Poses
		
		playerB.Clear();
		// Mirrors a draw by the first opponent: playerB is rebuilt from Player2's children, the
		// tile at the sent boneyard index joins it 0.1 units above the last one with the same
		// rotation, and its face is recorded then hidden like a dealt tile.
		for(int loop = 0; loop<Player2.transform.childCount ; loop++)
		{
			
			playerB.Add(Player2.transform.GetChild(loop).gameObject);
			
		}
		
		
		//Draw from opponents
		drawPoses[oppodraw].transform.parent = Player2.transform;
		
		posedrawn = drawPoses[oppodraw].gameObject;
		
		
		
		// The new tile is positioned relative to the last one, so the hand must not be empty.
		opponentlastpose = playerB[playerB.Count - 1];
		
		playerB.Add(posedrawn);
		
		drawPoses.RemoveAt(oppodraw);
		
		posedrawn.transform.localScale = opponentlastpose.transform.localScale;
		
		posedrawn.GetComponent<SpriteRenderer>().color = Color.white;
		
		posedrawn.transform.position = new Vector3(opponentlastpose.transform.position.x,
		                                           opponentlastpose.transform.position.y+0.1f,
		                                           opponentlastpose.transform.position.z);
		posedrawn.transform.rotation = opponentlastpose.transform.rotation;
		
		
		oppoPosesSprite1.Add(posedrawn.GetComponent<SpriteRenderer>().sprite);
		
		if(Application.loadedLevelName == "Facebook3Draw" && PlayerPrefs.GetInt("DominosColor") == 1)
		{
			posedrawn.GetComponent<SpriteRenderer>().sprite = whitePose;
			
		}
		else
		{
			
			posedrawn.GetComponent<SpriteRenderer>().sprite = blackPose;
		}
		
	}


	//Opponent draw method
	public void sendopponent2(int oppodraw)
	{
		//Get Opponents Right Side Poses
		
		playerC.Clear();
		// Same mirroring for a draw by the second opponent, placed 0.1 units to the right of the
		// last tile in Player3's hand.
		for(int loop = 0; loop<Player3.transform.childCount ; loop++)
		{
			
			playerC.Add(Player3.transform.GetChild(loop).gameObject);
			
		}
		
		
		//Draw from opponents
		drawPoses[oppodraw].transform.parent = Player3.transform;
		
		posedrawn = drawPoses[oppodraw].gameObject;
		
		opponentlastpose = playerC[playerC.Count - 1];
		
		playerC.Add(posedrawn);
		
		drawPoses.RemoveAt(oppodraw);
		
		posedrawn.transform.localScale = opponentlastpose.transform.localScale;
		
		posedrawn.GetComponent<SpriteRenderer>().color = Color.white;
		
		
		posedrawn.transform.position = new Vector3(opponentlastpose.transform.position.x + 0.1f , 
		                                           opponentlastpose.transform.position.y ,
		                                           opponentlastpose.transform.position.z);
		
		
		posedrawn.transform.rotation = opponentlastpose.transform.rotation;
		
		oppoPosesSprite2.Add(posedrawn.GetComponent<SpriteRenderer>().sprite);
		
		if(Application.loadedLevelName == "Facebook3Draw" && PlayerPrefs.GetInt("DominosColor") == 1)
		{
			posedrawn.GetComponent<SpriteRenderer>().sprite = whitePose;
			
		}
		else
		{
			
			posedrawn.GetComponent<SpriteRenderer>().sprite = blackPose;
		}
		
	}

	/// <summary>
	/// Routes another seat's draw to the right hand. The drawer is the seat holding the turn: the
	/// first opponent if it is the seat after this one, the second otherwise. Example: with East to
	/// move, North handles it as its first opponent and South as its second.
	/// </summary>
	[RPC]
	public void sendopponentDraw(int oppodraw) 
	{
		// An index outside this client's boneyard is dropped instead of indexing past the list.
		if(oppodraw < 0 || oppodraw >= drawPoses.Count)
		{
			return;
		}
		
		if(_turnValue == 0)
		{
			
			
			if(_myPlace == Position.East)
			{
				sendopponent2(oppodraw);
				
			}
			
			
			else if(_myPlace == Position.South)
			{
				sendopponent1(oppodraw);
			}
			
		}
		
		else if(_turnValue == 1)
		{
			
			if(_myPlace == Position.South)
			{
				sendopponent2(oppodraw);
				
			}
			
			else if(_myPlace == Position.North)
			{
				sendopponent1(oppodraw);
			}
		}
		
		else if(_turnValue == 2)
		{
			if(_myPlace == Position.East)
			{
				sendopponent1(oppodraw);
				
			}
			
			else if(_myPlace == Position.North)
			{
				sendopponent2(oppodraw);
			}
		}
	}

	/// <summary>
	/// One-second tick of the first opponent's turn: raises its bar, runs the computer for that
	/// seat if it has left, and at a full bar ends the turn; otherwise it schedules itself again.
	/// </summary>
	void OpponentTurn1()
	{
		
		turn = 1;
		if(!PhotonNetwork.offlineMode)
		{
		// One thirtieth per tick, so a full bar takes about thirty ticks.
		opponentTimer1.value = opponentTimer1.value + 0.033333335f;
		
		if(opponentdc1)
		{
			
			SingleOppoPoses1();
		}

			if(opponentTimer1.value == 1)
			{

				Indicate.Clear();
				
				if(passBtn.activeSelf)
				{
					passBtn.GetComponent<UISpriteAnimation>().enabled = false;
					passBtn.GetComponent<BoxCollider>().enabled = false;
					passBtn.SetActive(false);
				}


				
				// For a departed first opponent the master passes the turn on when the bar fills,
				// because no client will play that seat.
				if(opponentdc1 && !PhotonNetwork.offlineMode)
				{
					fillopponentDC1 = false;
					
					domimoPlaces.place.ColliderDC();
					
					if(PhotonNetwork.isMasterClient)
					{
						PassTheTurn();
					}
				}
				
				
				
			}
			
			else
			{
				
				if(opponentdc1 && PhotonNetwork.isMasterClient)
				{
					
					// For a departed seat the master keeps ticking only while placeDC is still the
					// seat to move, so its tick stops once the computer's move has passed the
					// turn.
					if((int)placeDC == _turnValue)
					{
						Invoke("OpponentTurn1",1f);
						
					}
					
					else{
						
						CancelInvoke("OpponentTurn1");
					} 
					
				}
				
				
				else
				{
					
					Invoke("OpponentTurn1",1f);
					
					
				}

			}
			
		}
	}
	
	/// <summary>
	/// Same one-second tick for the second opponent's turn, with the computer running through
	/// SingleOppoPoses2 when that seat has left.
	/// </summary>
	void OpponentTurn2()
	{
		
		turn = 2;
		
		if(!PhotonNetwork.offlineMode)
		{
			opponentTimer2.value = opponentTimer2.value + 0.033333335f;
			
			if(opponentdc2)
			{
				
				SingleOppoPoses2();
			}
			


			if(opponentTimer2.value == 1)
			{
				Indicate.Clear();
				
				if(passBtn.activeSelf)
				{
					passBtn.GetComponent<UISpriteAnimation>().enabled = false;
					passBtn.GetComponent<BoxCollider>().enabled = false;
					passBtn.SetActive(false);
				}

				if(opponentdc2 && !PhotonNetwork.offlineMode)
				{

					fillopponentDC2 = false;
					
					domimoPlaces.place.ColliderDC();
					
					
					if(PhotonNetwork.isMasterClient)
					{
						PassTheTurn();
					}
				}
			}
			
			else
			{
				
				if(opponentdc2 && PhotonNetwork.isMasterClient)
				{
					
					if((int)placeDC == _turnValue)
					{
						Invoke("OpponentTurn2",1f);
					}
					else{
						
						CancelInvoke("OpponentTurn2");
						
					}
					
				}
				
				
				else
				{
					
					
					Invoke("OpponentTurn2",1f);
					
					
				}
				
				
				
			}
		
		}
	}
	
	/// <summary>
	/// One-second tick of this client's own turn. Offline it does nothing; online a full bar counts
	/// as a missed turn and passes it, otherwise it reschedules while the turn is still this
	/// seat's.
	/// </summary>
	void MyTurnOn()
	{
		turn = 0;

		if(!PhotonNetwork.offlineMode)
		{
		myTimer.value = myTimer.value + 0.033333335f;
		
		// A full bar means no tile was placed in time: inactive is set, the miss is counted for
		// missedTurns, and the turn passes.
		if(myTimer.value == 1)
		{
			Indicate.Clear();
			myMissedTurn ++;
			inactive = true;
			PassTheTurn();
			
			if(passBtn.activeSelf)
			{
					passBtn.GetComponent<UISpriteAnimation>().enabled = false;
					passBtn.GetComponent<BoxCollider>().enabled = false;
				passBtn.SetActive(false);
		    }
			
		}

			
		
		else
		{
			// Rescheduling stops as soon as the turn has moved to another seat.
			if(_myPlace == (Position)_turnValue)
			{

				Invoke("MyTurnOn",1f);

			}
			
		}
		}
	}
	
	//To play on click of particular tile
	
	public void PlaceHereClicked(GameObject go)
	{
		// Handler for a board spot after PoseGotClicked chose _currentPose: checks the tile fits
		// that spot's end, advances the arm's count, picks a rotation from the match kind and the
		// count, updates the ends, broadcasts the move, then ends the round or passes the turn.
		int rotateMultiple = 1;

		
		Quaternion nextPosition = Quaternion.Euler(0,0,0);
		
		int currentUp = (int)_currentPose.GetComponent<PoseRankScript>().LeftRank;
		
		int currentDown = (int)_currentPose.GetComponent<PoseRankScript>().RightRank;
		
		
		{
			
			MakeItNormalPose(_currentPose);
			
			// The spot's name is its number; int.Parse throws for a spot whose name is not a whole
			// number.
			int placementID = int.Parse(go.name);
			
			//Check Remaining Left Space First logic
			if(placementID != 0 && placementID % 2 == 0)
			{
				
				// Even-numbered spots extend the left end, so the tile must carry _lastUp;
				// otherwise the click is ignored and the tile stays in hand. Example: ends 3 and
				// 5, tile 6-3: 3 equals _lastUp, so the left spot accepts it.
				if(_lastUp != currentUp && _lastUp != currentDown)
				{
					return ;
				}
				
				if(!PhotonNetwork.offlineMode)
				{
					// The count is raised on every client so both arms' counts stay equal
					// everywhere; offline only this instance exists, so it is raised directly.
					Photonview.RPC("UpdateLeftSide",PhotonTargets.AllBuffered);
				}

				else
				{
					_leftSide++;
				}
				
				
				print("Its on Left Side"+ _leftSide + "matching with" + _matchWith);
				
				print("Left side " + _leftSide);
				
				if((_leftSide >= 5 && _leftSide <7)||_leftSide == 16 || _leftSide == 17)
				{
					
					rotateMultiple = -2;
				}
				
				else
				{
					
					rotateMultiple = 1;
				}
				
				// Left arm, tile's right pip on the end: doubles lie at 0 except at counts 4, 7,
				// 15 and 18; other tiles take 0 at counts 5–6 and 16–17, -90 at 7–15 and 90
				// otherwise. Example: ends 3 and 5, tile 6-3 as the second left tile gets 90 and 6
				// becomes the left end.
				if(_matchWith == MATCH.Down)
				{
					
					if(currentUp == currentDown && _leftSide != 4 && _leftSide!=7 && _leftSide!=15 && _leftSide!=18)
					{
						
						nextPosition = Quaternion.Euler(0,0,0);
					}
					
					else
					{
						if((_leftSide >= 5 && _leftSide <7)||_leftSide == 16 || _leftSide == 17)
						{
							
							nextPosition = Quaternion.Euler(0,0,0);
						}
						else if(_leftSide >= 7 && _leftSide <16)
						{
							
							nextPosition = Quaternion.Euler(0,0,-90);
						}
						
						else 
						{
							
							nextPosition = Quaternion.Euler(0,0,90);
						}
						
						print("The down middle"+nextPosition);
					}
					
					
					_lastUp = currentUp;
					
					
				}
				
				else if(_matchWith == MATCH.Middle)
				{
					// midCount 1 and 10 follow the Down rotations and midCount 2 the Up ones on
					// this arm. Any other value, such as 100, matches no case, leaving the
					// rotation at zero and the ends unchanged.
					if(midCount == 1)
					{
						if(currentUp == currentDown && _leftSide != 4 && _leftSide!=7 && _leftSide!=15 && _leftSide!=18)
						{
							
							nextPosition = Quaternion.Euler(0,0,0);
						}
						
						else
						{
							if((_leftSide >= 5 && _leftSide <7)||_leftSide == 16 || _leftSide == 17)
							{
								
								nextPosition = Quaternion.Euler(0,0,0);
							}
							else if(_leftSide >= 7 && _leftSide <16)
							{
								
								nextPosition = Quaternion.Euler(0,0,-90);
							}
							
							else 
							{
								
								nextPosition = Quaternion.Euler(0,0,90);
							}
							
							print("The down middle"+nextPosition);
						}
						
						
						_lastUp = currentUp;
						
					}
					
					else if(midCount == 2)
					{
						
						if(currentUp == currentDown && _leftSide != 4 && _leftSide!=7 && _leftSide!=15 && _leftSide!=18)
						{
							
							nextPosition = Quaternion.Euler(0,0,180);
						}
						
						else
						{
							if((_leftSide >= 5 && _leftSide <7)||_leftSide == 16 || _leftSide == 17)
							{
								
								nextPosition = Quaternion.Euler(0,0,180);
							}
							else if(_leftSide >= 7 && _leftSide <16)
							{
								
								nextPosition = Quaternion.Euler(0,0,90);
							}
							
							else 
							{
								
								nextPosition = Quaternion.Euler(0,0,-90*rotateMultiple);
							}
							
							print("The match Up middle");
						}
						
						_lastUp = currentDown;
					}
					
					else if(midCount == 10)
					{
						
						if(currentUp == currentDown && _leftSide != 4 && _leftSide!=7 && _leftSide!=15 && _leftSide!=18)
						{
							
							nextPosition = Quaternion.Euler(0,0,0);
						}
						
						else
						{
							if((_leftSide >= 5 && _leftSide <7)||_leftSide == 16 || _leftSide == 17)
							{
								
								nextPosition = Quaternion.Euler(0,0,0);
							}
							else if(_leftSide >= 7 && _leftSide <16)
							{
								
								nextPosition = Quaternion.Euler(0,0,-90);
							}
							
							else 
							{
								
								nextPosition = Quaternion.Euler(0,0,90);
							}
							
							print("The down middle"+nextPosition);
						}
						
						
						_lastUp = currentUp;
					}
					
					
					
				}
				
				else if(_matchWith == MATCH.Up)
				{
					
					// Left arm, tile's left pip on the end: the Down set turned by 180 degrees
					// (180, 90, -90), and the right pip becomes the new left end.
					if(currentUp == currentDown && _leftSide != 4 && _leftSide!=7 && _leftSide!=15 && _leftSide!=18)
					{
						
						nextPosition = Quaternion.Euler(0,0,180);
					}
					
					else
					{
						if((_leftSide >= 5 && _leftSide <7)||_leftSide == 16 || _leftSide == 17)
						{
							
							nextPosition = Quaternion.Euler(0,0,180);
						}
						else if(_leftSide >= 7 && _leftSide <16)
						{
							
							nextPosition = Quaternion.Euler(0,0,90);
						}
						
						else 
						{
							
							nextPosition = Quaternion.Euler(0,0,-90*rotateMultiple);
						}
						
						print("The match Up middle");
					}
					
					_lastUp = currentDown;
					
					
					
				}
				
			}

			else if(placementID == 0)
				
			{
				
				// The opening spot: a double stands at 0, any other tile takes the spot's own
				// rotation, and both ends are taken from the tile.
				if(currentUp == currentDown)
				{
					nextPosition = Quaternion.Euler(0,0,0);
					
				}
				
				else{
					
					nextPosition = go.transform.localRotation;
					
				}
				
				print("The Position");
				
				
				_lastUp = currentUp;
				
				_lastDown = currentDown;
				
			}
			
			//For Right View Position
			else
			{
				// Odd-numbered spots extend the right end, so the tile must carry _lastDown or the
				// click is ignored.
				if(_lastDown != currentUp && _lastDown != currentDown)
				{
					return ;
				}


				if(!PhotonNetwork.offlineMode)
				{
					Photonview.RPC("UpdateRightSide",PhotonTargets.AllBuffered);
					
					print ("its on right side" + _rightSide);
				}
				else
				{
					_rightSide++;
				}
				
				
				
				
				if((_rightSide >= 5 && _rightSide <7)||_rightSide == 16 || _rightSide == 17)
					rotateMultiple = 2;
				
				
				else
					rotateMultiple = 1;
				
				
				// Right arm, tile's right pip on the end: 180 for doubles and at counts 5–6 and
				// 16–17, 90 at 7–15, -90 otherwise; the left pip becomes the new right end.
				if(_matchWith == MATCH.Down)
				{
					
					if(currentUp == currentDown && _rightSide != 4 && _rightSide!=7 && _rightSide!=15 && _rightSide!=18)
					{
						
						nextPosition = Quaternion.Euler(0,0,180);
					}
					
					else
					{
						
						if((_rightSide >= 5 && _rightSide <7)||_rightSide == 16 || _rightSide == 17)
						{
							
							nextPosition = Quaternion.Euler(0,0,180);
						}
						else if(_rightSide >= 7 && _rightSide <16)
						{
							
							nextPosition = Quaternion.Euler(0,0,90);
						}
						
						else 
						{
							
							nextPosition = Quaternion.Euler(0,0,-90*rotateMultiple);
						}
						
						print("The down middle");
					}
					
					_lastDown = currentUp;
				}
				
				else if(_matchWith == MATCH.Middle)
				{
					
					// On the right arm midCount 1 follows the Up rotations and midCount 2 and 10
					// the Down ones, so 1 and 2 swap compared with the left arm.
					if(midCount == 1)
					{
						
						if(currentUp == currentDown && _rightSide != 4 && _rightSide!=7 && _rightSide!=15 && _rightSide!=18)
						{
							
							nextPosition = Quaternion.Euler(0,0,0);
						}
						
						else
						{
							if((_rightSide >= 5 && _rightSide <7)||_rightSide == 16 || _rightSide == 17)
							{
								
								nextPosition = Quaternion.Euler(0,0,0);
							}
							else if(_rightSide >= 7 && _rightSide <16)
							{
								
								nextPosition = Quaternion.Euler(0,0,-90);
							}
							
							else 
							{
								
								nextPosition = Quaternion.Euler(0,0,90*rotateMultiple);
							}
							
							print("The match Up middle");
						}
						
						_lastDown = currentDown;
						
						
					}
					
					else if(midCount == 2)
					{
						
						if(currentUp == currentDown && _rightSide != 4 && _rightSide!=7 && _rightSide!=15 && _rightSide!=18)
						{
							
							nextPosition = Quaternion.Euler(0,0,180);
						}
						
						else
						{
							if((_rightSide >= 5 && _rightSide <7)||_rightSide == 16 || _rightSide == 17)
							{
								
								nextPosition = Quaternion.Euler(0,0,180);
							}
							else if(_rightSide >= 7 && _rightSide <16)
							{
								
								nextPosition = Quaternion.Euler(0,0,90);
							}
							
							else 
							{
								
								nextPosition = Quaternion.Euler(0,0,-90*rotateMultiple);
							}
							
							print("The down middle");
						}
						
						
						_lastDown = currentUp;
					}
					
					else if(midCount == 10)
					{
						
						if(currentUp == currentDown && _rightSide != 4 && _rightSide!=7 && _rightSide!=15 && _rightSide!=18)
						{
							
							nextPosition = Quaternion.Euler(0,0,180);
						}
						
						else
						{
							if((_rightSide >= 5 && _rightSide <7)||_rightSide == 16 || _rightSide == 17)
							{
								
								nextPosition = Quaternion.Euler(0,0,180);
							}
							else if(_rightSide >= 7 && _rightSide <16)
							{
								
								nextPosition = Quaternion.Euler(0,0,90);
							}
							
							else 
							{
								
								nextPosition = Quaternion.Euler(0,0,-90*rotateMultiple);
							}
							
							print("The down middle");
						}
						
						
						_lastDown = currentUp;
					}
					
					
					
				}
				
				else if(_matchWith == MATCH.Up)
				{
					
					if(currentUp == currentDown && _rightSide != 4 && _rightSide!=7 && _rightSide!=15 && _rightSide!=18)
					{
						
						nextPosition = Quaternion.Euler(0,0,0);
					}
					
					else
					{
						if((_rightSide >= 5 && _rightSide <7)||_rightSide == 16 || _rightSide == 17)
						{
							
							nextPosition = Quaternion.Euler(0,0,0);
						}
						else if(_rightSide >= 7 && _rightSide <16)
						{
							
							nextPosition = Quaternion.Euler(0,0,-90);
						}
						
						else 
						{
							
							nextPosition = Quaternion.Euler(0,0,90*rotateMultiple);
						}
						
						print("The match Up middle");
					}
					
					_lastDown = currentDown;
				}

			}
			
		}

		// Online, the new ends are sent first and FilledPosition then moves the tile on every
		// client; offline the move is made here only while singleTurn is 1, this player's turn.
		if(!PhotonNetwork.offlineMode)
		{
			Photonview.RPC("UpdateUpAndDown",PhotonTargets.AllBuffered,_lastUp,_lastDown);
		
			

			Photonview.RPC("FilledPosition",PhotonTargets.AllBuffered,go.name,
			               _currentPose.transform.name,nextPosition);

		}

		else
		{if(singleTurn == 1)
			{
			// Offline the ends are set directly and SingleMovePoses places the tile and hands the
			// turn to the first computer.
			UpdateUpAndDown(_lastUp,_lastDown);
			SingleMovePoses(go.name,_currentPose.transform.name,nextPosition);
			print("Single Turn is Called");
			}

		}
		
		//Condition to check if game is completed
		
		if((PlayerMe.transform.childCount == 0 || Player2.transform.childCount == 0 || Player3.transform.childCount == 0))
		{
			
			// Any empty hand ends the round: this client's count is broadcast, every client scores
			// the round in displayScore and clears its table, and returning skips passing the
			// turn.
			print("Game Over");
			Photonview.RPC("opponentNumber",PhotonTargets.AllBuffered,PlayerMe.transform.childCount,myID);
			Photonview.RPC("displayScore",PhotonTargets.AllBuffered);

			Photonview.RPC("ClearTheGame",PhotonTargets.AllBuffered);

			return;
		}
		
		else
		{

			if(!PhotonNetwork.offlineMode)
			{

			
				if(!opponentdc1 && !opponentdc2)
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
			
		}
		
		
		// All own tiles close and lose their highlight, so nothing can be clicked until this
		// seat's next turn.
		for(int loop = 0;loop<playerA.Count;loop++)
		{
			playerA[loop].GetComponent<BoxCollider>().enabled = false;
			
			
			MakeItNormalPose(playerA[loop]);
		}
		
		Indicate.Clear();
		
		// A real move on this seat's own turn clears inactive and the missed-turn count that
		// missedTurns acts on.
		if(_myPlace == Position.North)
		{

			if(_turnValue == 0)
			{

				inactive = false;

				myMissedTurn = 0;
				
				print("I clicked");
			}
		}

		else if(_myPlace == Position.East)
		{

			if(_turnValue == 1)
			{

				inactive = false;
				
				myMissedTurn = 0;
				
				print("I clicked");
			}

		}

		else if(_myPlace == Position.South)
		{

			if(_turnValue == 2)
			{

				inactive = false;
				
				myMissedTurn = 0;
				
				print("I clicked");
			}

		}
		
		// Online this moves the turn to the next seat on every client; offline SingleMovePoses has
		// already handed it over.
		PassTheTurn();
	}
	
	//After Opponent Next poses is moved
	
	void GetOpponentNextPose1()
	{
		
		
		// Starts the first opponent's timer, then closes this hand and the second opponent's and
		// highlights the first opponent's tiles that match an open end.
		OpponentTurn1();
		Indicate.Clear();
		
		for(int loop = 0;loop<playerA.Count;loop++)
		{
			playerA[loop].GetComponent<BoxCollider>().enabled = false;
			
			
			
			MakeItNormalPose(playerA[loop]);
		}
		
		for(int loop = 0;loop<playerC.Count;loop++)
		{
			playerC[loop].GetComponent<BoxCollider>().enabled = false;
			
			MakeItNormalPose(playerC[loop]);
		}
		
		for(int loop = 0; loop < playerB.Count;loop ++)
		{
			
			if((int)playerB[loop].GetComponent<PoseRankScript>().LeftRank == _lastUp || 
			   (int)playerB[loop].GetComponent<PoseRankScript>().LeftRank == _lastDown || 
			   (int)playerB[loop].GetComponent<PoseRankScript>().RightRank == _lastUp ||
			   (int)playerB[loop].GetComponent<PoseRankScript>().RightRank ==  _lastDown)
			{
				
				playerB[loop].GetComponent<BoxCollider>().enabled = true;
				
				UIEventListener.Get(playerB[loop]).onClick -= PoseGotClicked;
				UIEventListener.Get(playerB[loop]).onClick += PoseGotClicked;
				
				Indicate.Add(playerB[loop]);
				
				
			}
			
			
			
		}
		
		IndicateThePoses();
		
	}

	

	void GetOpponentNextPose2()
	{
		
		// Same for the second opponent: its timer starts and its matching tiles open while the
		// other two hands close.
		OpponentTurn2();
		
		Indicate.Clear();
		
		for(int loop = 0;loop<playerA.Count;loop++)
		{
			playerA[loop].GetComponent<BoxCollider>().enabled = false;
			MakeItNormalPose(playerA[loop]);
		}
		
		for(int loop = 0;loop<playerB.Count;loop++)
		{
			playerB[loop].GetComponent<BoxCollider>().enabled = false;
			MakeItNormalPose(playerB[loop]);
		}
		for(int loop = 0; loop < playerC.Count;loop ++)
		{
			
			if((int)playerC[loop].GetComponent<PoseRankScript>().LeftRank == _lastUp || 
			   (int)playerC[loop].GetComponent<PoseRankScript>().LeftRank == _lastDown || 
			   (int)playerC[loop].GetComponent<PoseRankScript>().RightRank == _lastUp ||
			   (int)playerC[loop].GetComponent<PoseRankScript>().RightRank ==  _lastDown)
			{
				playerC[loop].GetComponent<BoxCollider>().enabled = true;
				UIEventListener.Get(playerC[loop]).onClick -= PoseGotClicked;
				UIEventListener.Get(playerC[loop]).onClick += PoseGotClicked;
				
				Indicate.Add(playerC[loop]);
				
				
			}
			
		}
		
		IndicateThePoses();
		
	}
	
	
	void GetMyNextPose()
	{


		// Starts this client's turn: stops opponent ticks, starts its own, reports its hand size
		// to every client, then enables and highlights each tile that matches an open end.
		CancelInvoke("OpponentTurn1");
		CancelInvoke("OpponentTurn2");
		MyTurnOn();
		Indicate.Clear();
		// myWin becomes the live hand size, and opponentNumber lets the other clients store it as
		// their opponent count for scoring.
		myWin = playerA.Count;
		Photonview.RPC("opponentNumber", PhotonTargets.AllBuffered, myWin, myID);
		
		for(int loop = 0;loop<playerA.Count;loop++)
		{
			playerA[loop].GetComponent<BoxCollider>().enabled = false;
			
			
			
			MakeItNormalPose(playerA[loop]);
		}
		
		for(int loop = 0; loop < playerA.Count;loop ++)
		{
			
			if((int)playerA[loop].GetComponent<PoseRankScript>().LeftRank == _lastUp || 
			   (int)playerA[loop].GetComponent<PoseRankScript>().LeftRank == _lastDown || 
			   (int)playerA[loop].GetComponent<PoseRankScript>().RightRank == _lastUp ||
			   (int)playerA[loop].GetComponent<PoseRankScript>().RightRank ==  _lastDown)
			{
				
				playerA[loop].GetComponent<BoxCollider>().enabled = true;
				
				UIEventListener.Get(playerA[loop]).onClick -= PoseGotClicked;
				UIEventListener.Get(playerA[loop]).onClick += PoseGotClicked;
				
				Indicate.Add(playerA[loop]);
				
				
			}
			
		}
		
		IndicateThePoses();
	}
	
	void IndicateThePoses()
	{
		
		// Decides what this turn offers: the draw button when nothing fits and the boneyard has
		// tiles, the pass button when both are empty, otherwise a pulsing highlight on the
		// playable tiles.
		if(Indicate.Count == 0 && drawPoses.Count!= 0)
		{
			
			drawButton.SetActive(true);
			passBtn.SetActive(false);
			//Make A Draw btn to call ondraw pack method()
			
		}
		
		else if(Indicate.Count == 0 && drawPoses.Count == 0)
		{
			//Pass the btn its you'll miss the chance 

			passBtn.SetActive(true);
			passBtn.GetComponent<BoxCollider>().enabled = true;
			passBtn.GetComponent<UISpriteAnimation>().enabled = true;



			// A pass extends the streak everyone holds. Example: North and East have passed, so
			// South holds 2, raises it to 3 and SetMyPassing ends the round on every client.
			passingNumber++;

			Photonview.RPC("SetMyPassing",PhotonTargets.AllBuffered,passingNumber);
			
		} 
		
		else
		{

			// Having a playable tile breaks the streak for every client.
			Photonview.RPC("SetMyPassing",PhotonTargets.AllBuffered,0);

			// A ping-pong value tween from white to yellow over 0.3 s that keeps calling
			// OnColorUpdated on this object.
			Hashtable args = new Hashtable();
			
			args.Add ("from", Color.white);
			args.Add ("to",  Color.yellow);
			args.Add ("time", 0.3f);
			args.Add ("looptype", "pingpong");
			args.Add ("onupdate", "OnColorUpdated");
			
			for(int loop = 0 ; loop < Indicate.Count ; loop++)
			{
				
				iTween.ValueTo (gameObject, args);
				
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Tints every tile in Indicate with the tween's current colour, so clearing Indicate stops the
	/// tint even while the tween runs.
	/// </summary>
	void OnColorUpdated (Color color) 
	{
		
		for(int loop = 0 ; loop < Indicate.Count ; loop++)
		{
			Indicate[loop].GetComponent<SpriteRenderer>().color = color;
		}
		
	}
	
	
	//To get the right tiles where we can place
	public void PoseGotClicked(GameObject go)
	{
		
		// Click handler for a tile in hand: stores it, lets the board show spots for it, and
		// records in _matchWith and midCount how its pips meet the ends for PlaceHereClicked. The
		// tests run in order and the first true one decides.
		_currentPose = go;
		
		int currentUp = (int)_currentPose.GetComponent<PoseRankScript>().LeftRank;

		int currentDown = (int)_currentPose.GetComponent<PoseRankScript>().RightRank;


		// The board is asked to prepare spots for this tile before the match kind is worked out.
		domimoPlaces.place.FillSpace(go);
		

		print("_last up" + _lastUp +  "down" + _lastDown + " Current up" + currentUp + "now down" + currentDown) ;
		
		// When both ends show the same pip and the tile carries it, the tile fits either arm.
		if(currentDown == _lastDown && currentDown == _lastUp)
		{
			
			print("place anywhere");
			
			_matchWith = MATCH.Down;
			
		}
		
		else if(currentUp == _lastDown && currentUp == _lastUp)
		{
			print("place anywhere");
			
			_matchWith = MATCH.Up;
			
		}
		
		
		else if(currentUp == currentDown)
		{
			
			// A double not caught by the two cases above is Middle with midCount 10.
			_matchWith = MATCH.Middle;
			
			midCount = 10;
			
		}
		
		else if(currentUp == _lastDown && currentDown != _lastDown && currentUp != _lastUp && currentDown != _lastUp)
		{
			
			
			print("Place At Right");
			
			_matchWith = MATCH.Up;
			
		}
		
		else if(currentUp != _lastDown && currentDown == _lastDown && currentUp != _lastUp && currentDown != _lastUp)
		{
			
			print("Place At Right");
			
			_matchWith = MATCH.Down;
			
		}
		
		
		else if(currentUp != _lastDown && currentDown != _lastDown && currentUp != _lastUp && currentDown == _lastUp)
		{
			
			print("Place anywhere");
			
			_matchWith = MATCH.Down;
			
		}
		
		else if(currentUp != _lastDown && currentDown != _lastDown && currentUp==_lastUp && currentDown != _lastUp)
		{
			
			
			print("Inverse it");
			
			_matchWith = MATCH.Up;
			print("Place anywhere");
			
		}
		
		
		else if(currentUp == _lastDown && currentUp != _lastUp && currentDown == _lastUp && currentDown != _lastDown )
		{
			
			// Example: ends 3 and 5, tile 5-3 matches both ends crosswise, giving midCount 1.
			print("Check Error");
			_matchWith = MATCH.Middle;
			midCount = 1;
			
			
		} 
		
		
		else if(currentUp == _lastUp && currentUp != _lastDown && currentDown == _lastDown && currentDown != _lastUp )
		{
			
			// Example: ends 3 and 5, tile 3-5 matches each end on its own side, giving midCount 2.
			print("Check Error 2");
			_matchWith = MATCH.Middle;
			midCount = 2;
			
		}
		
		
		else
		{
			// No pip matches an end; PlaceHereClicked's side checks return early for such a tile.
			print("invalid move");
			_matchWith = MATCH.Middle;
			
			midCount = 100;
			
		} 
		
		
	}
	
	/// <summary>
	/// Layout offset for the master's own hand, used by MasterPoses.
	/// </summary>
	private int counter;
	
	public void PassTheTurn()
	{
		// Online only: hides the pass button, broadcasts the ends, works out the next seat, tells
		// every client and starts that turn everywhere. Seats follow North, East, South and back
		// to North.
		if(!PhotonNetwork.offlineMode)
		{

			if(passBtn.activeSelf)
			{
					passBtn.GetComponent<UISpriteAnimation>().enabled = false;
					passBtn.GetComponent<BoxCollider>().enabled = false;
				passBtn.SetActive(false);
		    }


			// Ends go out before the turn moves so the next seat checks its tiles against current
			// values.
			Photonview.RPC("UpdateUpAndDown",PhotonTargets.AllBuffered,_lastUp,_lastDown);

			Testinglabel.text = "Postion and turn Value " + _turnValue + _myPlace ;

			testingLabel3.text = "Dummy Value: " + dummy;

			Testinglabel.text = turn.ToString();

			// Should be master turn
			
			if(turn == 0)
			{

				// turn 0 means this client's own timer ran last, so the turn moves on from this
				// seat. Example: East gives turn value 2, South.
				testingLabel3.text = "master ";

			
				if(_myPlace == Position.North)
				{
					
					_turnValue = 1;
					
				}
				
				else if(_myPlace == Position.East)
				{
					_turnValue = 2;
					
				}
				
				else if(_myPlace == Position.South)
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

				
				// Otherwise an opponent's timer ran last, so the turn moves on from placeDC.
				testingLabel3.text = "DC ";
				
				
				if(placeDC == Position.North)
				{
					
					_turnValue = 1;
					
				}
				
				else if(placeDC == Position.East)
				{
					_turnValue = 2;
					
				}
				
				else if(placeDC == Position.South)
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


			// UpdateTurns must reach the clients before PassingTurn, which reads _turnValue to
			// start the turn.
			Photonview.RPC("UpdateTurns",PhotonTargets.AllBuffered,_turnValue);
			Photonview.RPC("PassingTurn",PhotonTargets.AllBuffered);

		}
	}

	[RPC]
	void sendTurnDC()
	{


	}

	/// <summary>
	/// Stores a reported hand size under this client's view: its own ID goes to myWin, the first
	/// opponent's to opponentWin1, the second's to opponentWin2; other IDs are ignored.
	/// </summary>
	[RPC]
	void opponentNumber(int no , int id)
	{

		if (myID == id) {

						myWin = no;
				}

		else if(oppoID1 == id)
		{
			
			opponentWin1 = no;
		}
		
		else if(oppoID2 == id)
		{
			
			opponentWin2 = no;
		}
	}
	/// <summary>
	/// Applies the pass streak sent by whoever just ended a turn; at 3 every seat has passed in
	/// turn, so the round is scored by tiles left.
	/// </summary>
	[RPC]
	void SetMyPassing(int pass)
	{
		print("Hello" + passingNumber);
		passingNumber = pass;
		// The streak only counts as complete at exactly 3; a playable tile anywhere sends it back
		// to 0.
		if(passingNumber == 3)
		{
			
			Debug.Log("Round Complete");
			
			// The tests run in order and the first true one scores: the lowest count gets a round
			// point, two tied lowest both get one, three equal gives none. Example: own 4, first
			// opponent 2, second 5 scores the first opponent through player2Counter.
			if(myWin<opponentWin1 && myWin<opponentWin2)
			{
				
				Debug.Log("I win");
				
				player1Counter++;

				roundCounter1++;
				Debug.Log("I win" + player1Counter);
				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();

				// The flags name absolute seats: meWon North, oppoWon1 East, oppoWon2 South.
				// Opponent 1 is the seat after this one: for East that is South, for South North.
				if(_myPlace == Position.North)
				{
					meWon = true;
					oppoWon1 = false;
					oppoWon2 = false ;

		
				}
				
				else if(_myPlace == Position.East)
				{
					oppoWon1 = true;
					oppoWon2 = false ;
					meWon = false;
		
				}
				
				else if(_myPlace == Position.South)
				{
					
					
					oppoWon1 = false;
					oppoWon2 = true ;
					meWon = false;
		
				}
				
			}

			else if(myWin>opponentWin1 && myWin<opponentWin2)
			{
				Debug.Log("Player 2 win");
				
				player2Counter ++;

				roundCounter2++;

				Debug.Log("Player 2 win" + player2Counter);

				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();

				if(_myPlace == Position.North)
				{
					meWon = false;
					oppoWon1 = true;
					oppoWon2 = false ;

					
				}
				
				else if(_myPlace == Position.East)
				{
					oppoWon1 = false;
					oppoWon2 = true ;
					meWon = false;

					
				}
				
				else if(_myPlace == Position.South)
				{
					
					
					oppoWon1 = false;
					oppoWon2 = false ;
					meWon = true;

					
				}
				
			}

			else if(myWin<opponentWin1 && myWin>opponentWin2)
			{
				Debug.Log("Player 3 win");
				
				player3Counter ++;
				
				roundCounter3++;

				Debug.Log("Player 3 win" + player2Counter);
				
				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();

				if(_myPlace == Position.North)
				{
					meWon = false;
					oppoWon1 = false;
					oppoWon2 = true ;

					
				}
				
				else if(_myPlace == Position.East)
				{
					oppoWon1 = false;
					oppoWon2 = false ;
					meWon = true;

					
				}
				
				else if(_myPlace == Position.South)
				{
					
					
					oppoWon1 = true;
					oppoWon2 = false ;
					meWon = false;

					
				}
				
			}
			
			else if(myWin<opponentWin1 && myWin==opponentWin2)
			{
				// A tie for lowest scores both tied seats and leaves the seat win flags as they
				// were.
				player1Counter ++;
				player3Counter ++;

				roundCounter1++;
				roundCounter3++;

				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();
				
			}

			else if(myWin==opponentWin1 && myWin<opponentWin2)
			{
				player1Counter ++;
				
				player2Counter ++;

				roundCounter1++;
				roundCounter2++;

				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();
				
			}


			else if(opponentWin1<myWin && opponentWin1 < opponentWin2)
			{
				
				player2Counter ++;

				roundCounter2++;

				myWinText.text =player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();

				if(_myPlace == Position.North)
				{
					meWon = false;
					oppoWon1 = true;
					oppoWon2 = false ;

					
				}
				
				else if(_myPlace == Position.East)
				{
					oppoWon1 = false;
					oppoWon2 = true ;
					meWon = false;
					
				}
				
				else if(_myPlace == Position.South)
				{
					
					
					oppoWon1 = false;
					oppoWon2 = false ;
					meWon = true;

					
				}
				
				
			}
			
			else if(opponentWin1> myWin && opponentWin1 < opponentWin2)
			{
				
				player1Counter ++;
				roundCounter1++;

				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();

				if(_myPlace == Position.North)
				{
					meWon = true;
					oppoWon1 = false;
					oppoWon2 = false ;

					
				}
				
				else if(_myPlace == Position.East)
				{
					oppoWon1 = true;
					oppoWon2 = false ;
					meWon = false;
					
				}
				
				else if(_myPlace == Position.South)
				{
					
					
					oppoWon1 = false;
					oppoWon2 = true ;
					meWon = false;
					
				}


			}

			else if(opponentWin1<myWin && opponentWin1 > opponentWin2)
			{
				
				player3Counter ++;

				roundCounter3++;

				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();

				if(_myPlace == Position.North)
				{
					meWon = false;
					oppoWon1 = false;
					oppoWon2 = true ;

					
				}
				
				else if(_myPlace == Position.East)
				{
					oppoWon1 = false;
					oppoWon2 = false ;
					meWon = true;
					
				}
				
				else if(_myPlace == Position.South)
				{
					
					
					oppoWon1 = true;
					oppoWon2 = false ;
					meWon = false;
					
				}
				
				
			}
			
			else if(opponentWin1<myWin && opponentWin1==opponentWin2)
			{
				
				player2Counter ++;
				
				player3Counter ++;

				roundCounter2++;
				roundCounter3++;

				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();
				
			}


			
			else if(opponentWin1 == myWin && opponentWin1 < opponentWin2)
			{
				
				player1Counter ++;
				
				player2Counter ++;

				roundCounter1++;
				roundCounter2++;

				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();
				
			}

			else if(opponentWin2<myWin && opponentWin2 < opponentWin1)
			{
				
				player3Counter ++;

				roundCounter3++;

				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();

				if(_myPlace == Position.North)
				{
					meWon = false;
					oppoWon1 = false;
					oppoWon2 = true ;

					
				}
				
				else if(_myPlace == Position.East)
				{
					oppoWon1 = false;
					oppoWon2 = false ;
					meWon = true;
					
				}
				
				else if(_myPlace == Position.South)
				{
					
					
					oppoWon1 = true;
					oppoWon2 = false ;
					meWon = false;
					
				}
				
				
			}
			
			else if(opponentWin2 > myWin && opponentWin2 < opponentWin1)
			{
				
				player1Counter ++;
				roundCounter1++;

				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();

				if(_myPlace == Position.North)
				{
					meWon = false;
					oppoWon1 = true;
					oppoWon2 = false ;

					
				}
				
				else if(_myPlace == Position.East)
				{
					oppoWon1 = false;
					oppoWon2 = false ;
					meWon = true;
					
				}
				
				else if(_myPlace == Position.South)
				{
					
					
					oppoWon1 = false;
					oppoWon2 = true ;
					meWon = false;
					
				}
				
				
			}
			
			else if(opponentWin2<myWin && opponentWin2 > opponentWin1)
			{
				
				player2Counter ++;
				roundCounter2++;

				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();

				if(_myPlace == Position.North)
				{
					meWon = true;
					oppoWon1 = false;
					oppoWon2 = false ;

					
				}
				
				else if(_myPlace == Position.East)
				{
					oppoWon1 = true;
					oppoWon2 = false ;
					meWon = false;
					
				}
				
				else if(_myPlace == Position.South)
				{
					
					
					oppoWon1 = false;
					oppoWon2 = true ;
					meWon = false;
					
				}
				
				
			}
			
			else if(opponentWin2<myWin && opponentWin2 == opponentWin1)
			{
				
				player2Counter ++;
				
				player3Counter ++;

				roundCounter2++;
				roundCounter3++;

				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();
				
			}
			
			else if(opponentWin2 == myWin && opponentWin2 < opponentWin1)
			{
				
				player1Counter ++;
				
				player3Counter ++;
				
				roundCounter1++;
				roundCounter3++;

				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();
				
			}

			else if(opponentWin1 == myWin && opponentWin1 == opponentWin2)
			{
				// All three counts equal: nobody scores and only the labels are refreshed.
				print("Game Draw");

				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();
			}
			
			else
			{
				print("Condition Not Defined: ");
				print("Player 1 remaining: " + player1Counter );
				print("Player 2 remaining: " + player2Counter );
				print("player 3 remaining: " + player3Counter );
			}




			// Every client runs this RPC, so each one clears its own table once.
			ClearTheGame();

		}
		
	}

	/// <summary>
	/// Ends a round on this client: shows the round or set result, empties every hand, list and
	/// counter, frees the board spots, stops all pending ticks and, unless someone has six wins,
	/// schedules the next round.
	/// </summary>
	[RPC]
	void ClearTheGame()
	{
		// EndGameUI runs before anything is reset because it reads the round tallies; showendUI is
		// cleared straight after it.
		EndGameUI();
		showendUI = false;

		oppoCount = 0;
		oppoCount1 = 0;
		oppoCount2 = 0;

		passBtn.SetActive(false);
		// Hand sizes go back to 7 so the next round's scoring starts from a fresh deal's count.
		myWin = 7 ; opponentWin1 = 7 ;opponentWin2 = 7 ;



		// Destroys the undealt tiles with the set; dealt and played tiles live under other parents
		// and are destroyed in the loops below.
		Destroy(allPoses);

		playerA.Clear();

		playerB.Clear();

		playerC.Clear();

		Indicate.Clear();

		arrayList.Clear();

				oppoPosesSprite1.Clear();

				oppoPosesSprite2.Clear();

				usedPoses.Clear();
				
				counter = 0;
				_leftSide = 0;
				_rightSide = 0;

				distributeNext = false;
				
			
				// Tiles in every hand and on the board are destroyed, so the next round starts
				// from a freshly loaded set.
				foreach (Transform child in PlayerMe.transform) {
						Destroy (child.gameObject);
				}
		
				foreach (Transform child in opponentPoses1.transform) {
			
			
						Destroy (child.gameObject);
			
				}
				
				foreach (Transform child in opponentPoses2.transform) {
			
			
						Destroy (child.gameObject);
			
				}
				
				foreach (Transform child in UsedPosed.transform) {
			
			
						Destroy (child.gameObject);
			
			}
				// Every spot becomes empty, clickable and hidden again for the next round.
				foreach (Transform child in _places.transform) {
						
						child.tag = "empty";
						
						child.GetComponent<BoxCollider> ().enabled = true;
						
						child.gameObject.SetActive (false);
						
			}
		passBtn.GetComponent<UISpriteAnimation>().enabled = false;
		passBtn.GetComponent<BoxCollider>().enabled = false;

		// Stops every pending Invoke on this component, turn ticks included; it comes before the
		// NewRound Invoke below so that one is not cancelled.
		CancelInvoke();

		// The next round is dealt after two seconds (three on the master, so that the others have
		// their new set before its deal arrives) unless someone has reached six round wins, which
		// ends the set.
		if(player1Counter <6 && player2Counter < 6 && player3Counter < 6)
		{
			Invoke("NewRound",PhotonNetwork.isMasterClient ? 3 : 2);
			

		}
				
	}
	
	/// <summary>
	/// Raises the left arm's count on every client through a buffered RPC so all pick the same
	/// rotations.
	/// </summary>
	[RPC]
	
	void UpdateLeftSide()
	{
		
		_leftSide ++;
	}
	
	
	/// <summary>
	/// Raises the right arm's count on every client the same way.
	/// </summary>
	[RPC]
	
	void UpdateRightSide()
	{
		
		_rightSide ++;
	}
	
	/// <summary>
	/// Sets the opening seat; a value other than 0, 1 or 2 is only logged and leaves _turnValue
	/// unchanged.
	/// </summary>
	[RPC]
	
	void StartGameTurn(int _startHere)
	{
		if(_startHere == 0)
		{
			_turnValue = 0;
			
		}
		
		else if(_startHere == 1)
		{
			_turnValue = 1;
			
		}
		
		else if(_startHere == 2)
		{
			_turnValue = 2;
			
		}
		
		else
		{
			Debug.Log("error");
		}
		
	}
	
	/// <summary>
	/// Sets the seat to move on every client; PassingTurn then starts that turn.
	/// </summary>
	[RPC]
	void UpdateTurns(int turn)
	{
		_turnValue = turn;


		
		testingLabel2.text = "Turn Update: " + turn;
	}

	/// <summary>
	/// Copies the mover's two open ends to every client.
	/// </summary>
	[RPC]
	
	void UpdateUpAndDown(int upVal, int downVal)
	{
		
		_lastUp = upVal;
		_lastDown = downVal;
	}
	
	/// <summary>
	/// Moves this client's own played tile onto the board: collider off, reparented under
	/// UsedPosed, rotated, and tweened over half a second to the spot's local position and scale.
	/// </summary>
	void DrawFromPlayerA(string poseNumber, Quaternion _rotation,Transform tile)
	{

		Testinglabel.text = "MY turn";
		
		try
		{
			
			// FindChild looks only at direct children of PlayerMe, by the tile's index name.
			Transform child = PlayerMe.transform.FindChild(poseNumber);
			
			child.GetComponent<BoxCollider>().enabled = false;
			
			child.parent = UsedPosed.transform;
			
			child.localRotation = _rotation;
			
			iTween.MoveTo(child.gameObject,iTween.Hash("x", tile.localPosition.x,"y", tile.localPosition.y, "time",0.5f,"islocal",true) );
			
			
			
			iTween.ScaleTo(child.gameObject,iTween.Hash("x", tile.localScale.x,"y", tile.localScale.y, "time",0.5f,"islocal",true) );
			
		} 
		catch(System.Exception e)
		{
			// When the tile is not under PlayerMe, FindChild returns null and the first access
			// throws, so the catch looks the tile up among allPoses' children instead.
			Testinglabel.text = "MY Exception Caught " + poseNumber;
			Transform child = allPoses.transform.FindChild(poseNumber);
			
			child.GetComponent<BoxCollider>().enabled = false;
			
			child.parent = UsedPosed.transform;
			
			child.localRotation = _rotation;
			
			iTween.MoveTo(child.gameObject,iTween.Hash("x", tile.localPosition.x,"y", tile.localPosition.y, "time",0.5f,"islocal",true) );
			
			
			
			iTween.ScaleTo(child.gameObject,iTween.Hash("x", tile.localScale.x,"y", tile.localScale.y, "time",0.5f,"islocal",true) );
			
		}
		
	}

	
	/// <summary>
	/// Moves the first opponent's face-down tile onto the board. The loop walks that hand in order;
	/// at the matching child the running index is its face's slot in oppoPosesSprite1, which is
	/// restored and removed so later slots still line up. Example: the third child uses slot 2.
	/// </summary>
	void DrawFromPlayerB(string poseNumber, Quaternion _rotation, Transform tile)
	{
		try
		{
			
			int spriteIndex = 0;
			
			Testinglabel.text = "Opponent B turn";
			
			// FindChild by the tile's index name, looking only at direct children of
			// opponentPoses1.
			Transform pose = opponentPoses1.transform.FindChild(poseNumber);
			
			foreach (Transform child in opponentPoses1.transform) {
				
				
				
				if(child.name == pose.name)
				{
					
					spriteIndex = _poseCounterForOpponent1;
					
					pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite1[spriteIndex];
					
					oppoPosesSprite1.RemoveAt(spriteIndex);
					
					
					
				}
				
				_poseCounterForOpponent1++;
				
			}
			
			pose.GetComponent<BoxCollider>().enabled = false;
			
			pose.parent = UsedPosed.transform;

			
			pose.localRotation = _rotation;
			
			iTween.MoveTo(pose.gameObject,iTween.Hash("x", tile.localPosition.x,"y", tile.localPosition.y, "time",0.5f,"islocal",true) );
			
			
			
			iTween.ScaleTo(pose.gameObject,iTween.Hash("x", tile.localScale.x,"y", tile.localScale.y, "time",0.5f,"islocal",true) );
			
		} 
		catch(System.Exception e)
		{
			
			// A tile not found in that hand makes the first access throw, and the catch takes it
			// from allPoses with its current sprite.
			Testinglabel.text = "PlayerB Exception Caught " + poseNumber;
			Transform child = allPoses.transform.FindChild(poseNumber);
			
			child.GetComponent<BoxCollider>().enabled = false;
			
			child.parent = UsedPosed.transform;
			
			child.localRotation = _rotation;
			
			iTween.MoveTo(child.gameObject,iTween.Hash("x", tile.localPosition.x,"y", tile.localPosition.y, "time",0.5f,"islocal",true) );
			
			
			
			iTween.ScaleTo(child.gameObject,iTween.Hash("x", tile.localScale.x,"y", tile.localScale.y, "time",0.5f,"islocal",true) );
			
		}
		
		
	}
	
	
	
	//Opponent 2
	
	void DrawFromPlayerC(string poseNumber, Quaternion _rotation, Transform tile)
	{

		// Same as DrawFromPlayerB for the second opponent's hand and oppoPosesSprite2.
		try
		{
			
			int spriteIndex = 0;
			
			Testinglabel.text = "Opponent C turn";
			
			Transform pose = opponentPoses2.transform.FindChild(poseNumber);
			
			foreach (Transform child in opponentPoses2.transform) {
				
				
				
				if(child.name == pose.name)
				{
					
					spriteIndex = _poseCounterForOpponent2;
					
					
					UnityEngine.Debug.Log("This is the value" + spriteIndex);
					
					pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite2[spriteIndex];
					
					
					oppoPosesSprite2.RemoveAt(spriteIndex);
					
					
					
				}
				
				
				
				_poseCounterForOpponent2++;
				
			}
			
			
			
			pose.GetComponent<BoxCollider>().enabled = false;
			
			pose.parent = UsedPosed.transform;

			
			pose.localRotation = _rotation;
			
			iTween.MoveTo(pose.gameObject,iTween.Hash("x", tile.localPosition.x,"y", tile.localPosition.y, "time",0.5f,"islocal",true) );

			
			iTween.ScaleTo(pose.gameObject,iTween.Hash("x", tile.localScale.x,"y", tile.localScale.y, "time",0.5f,"islocal",true) );
			
		} 
		catch(System.Exception e)
		{
			
			Testinglabel.text = "PlayerC Exception Caught " + poseNumber;
			
			Transform child = allPoses.transform.FindChild(poseNumber);
			
			child.GetComponent<BoxCollider>().enabled = false;
			
			child.parent = UsedPosed.transform;
			
			child.localRotation = _rotation;
			
			iTween.MoveTo(child.gameObject,iTween.Hash("x", tile.localPosition.x,"y", tile.localPosition.y, "time",0.5f,"islocal",true) );
			
			
			
			iTween.ScaleTo(child.gameObject,iTween.Hash("x", tile.localScale.x,"y", tile.localScale.y, "time",0.5f,"islocal",true) );
			
		}
		
	}


	//To fill the poses

	[RPC]
	
	void FilledPosition(string tileNumber, string poseNumber, Quaternion _rotation)
	{
		
		// Buffered RPC that shows a placed tile on every client: resets the sprite search
		// counters, marks the spot filled and closed, then takes the tile from the hand of the
		// seat holding the turn as this client sees it, own, first or second opponent, as in
		// PassingTurn.
		_poseCounterForOpponent1 = 0;
		
		_poseCounterForOpponent2 = 0;
		// A spot name that does not exist makes tile null and the next line throws.
		Transform tile = _places.transform.FindChild(tileNumber);
		
		tile.gameObject.tag = "filled";
		
		tile.GetComponent<BoxCollider>().enabled = false;
		
		if(_myPlace == Position.North)
		{
		    
			if(_turnValue == 0)
			{
				
				DrawFromPlayerA(poseNumber,_rotation, tile);
				
			}
		    
		    else if(_turnValue == 1)
		    {
		    	
		    	
		    	DrawFromPlayerB(poseNumber,_rotation, tile);
		    	
		    	
		    	
		    }
		    
		    else if(_turnValue == 2)
		    {
		    	
		    	DrawFromPlayerC(poseNumber,_rotation, tile);
		    	
		    	
		    }
		    
		}
		
		else if(_myPlace == Position.East)
		{
		    
			if(_turnValue == 1)
			{
				
				DrawFromPlayerA(poseNumber,_rotation, tile);
				
			}
		    
		    else if(_turnValue == 2)
		    {
		    	
		    	
		    	DrawFromPlayerB(poseNumber,_rotation, tile);
		    	
		    	
		    	
		    }
		    
		    else if(_turnValue == 0)
		    {
		    	
		    	DrawFromPlayerC(poseNumber,_rotation, tile);
		    }
		    
		          
		}
		
		else if(_myPlace == Position.South)
		{
		    
		    if(_turnValue == 2)
		    {
		    	
		    	DrawFromPlayerA(poseNumber,_rotation, tile);
		    	
		    }
		    
		    else if(_turnValue == 0)
		    {
		    	
		    	DrawFromPlayerB(poseNumber,_rotation, tile);
		    	
		    	
		    	
		    }
		    
		    else if(_turnValue == 1)
		    {
		    	
		    	
		    	DrawFromPlayerC(poseNumber, _rotation, tile);
		    	
		    	
		    }
			
		}
		
	}

	/// <summary>
	/// This seat's turn begins: opponent ticks stop, the light goes on, playerA is rebuilt from
	/// PlayerMe so drawn and played tiles are current, playable tiles open, both opponent hands
	/// close and the computer-move guards are cleared for the next departed-seat turn.
	/// </summary>
	public void myTurnValue()
	{
		CancelInvoke ("OpponentTurn2");
		
		CancelInvoke ("OpponentTurn1");
		
		
		MeOnline.spriteName = "Green light_on";
		// Rebuilding from the parent keeps playerA in step with draws and plays made since the
		// last turn.
		playerA.Clear();
		for(int loop = 0; loop<PlayerMe.transform.childCount ; loop++)
		{
			playerA.Add(PlayerMe.transform.GetChild(loop).gameObject);
			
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
		
		filloppoposesDC2= false;
		

	}

	/// <summary>
	/// The first opponent's turn begins here: its light goes on, the other ticks stop, its own tick
	/// starts and the other two hands close.
	/// </summary>
	public void opponentTurnValue1()
	{
		
		OppoOnline1.spriteName = "Green light_on";
		
		CancelInvoke ("MyTurnOn");

		CancelInvoke ("OpponentTurn2");

		OpponentTurn1();
		
		shutMyPoses();
		
		shutOpponentPoses2();
		
	}

	/// <summary>
	/// Same for the second opponent's turn.
	/// </summary>
	public void opponentTurnValue2()
	{
		OppoOnline2.spriteName = "Green light_on";
		
		CancelInvoke ("MyTurnOn");

		CancelInvoke ("OpponentTurn1");
		
		OpponentTurn2();
		
		shutMyPoses();
		
		shutOpponentPoses1();
	}



	/// <summary>
	/// Buffered RPC that starts the turn held in _turnValue on every client: bars and lights reset,
	/// every tick stops, and each client runs its own handler. Example: with East to move, North
	/// runs opponentTurnValue1, East myTurnValue and South opponentTurnValue2.
	/// </summary>
	[RPC]
	
	void PassingTurn()
	{

		myTimer.value  = 0;
		opponentTimer1.value  = 0;
		opponentTimer2.value  = 0;
		
		MeOnline.spriteName = "Green light_off";

		OppoOnline1.spriteName = "Green light_off";
		
		OppoOnline2.spriteName = "Green light_off";

		// All three ticks stop here so only the handler chosen below restarts one.
		CancelInvoke ("MyTurnOn");
		
		CancelInvoke ("OpponentTurn1");
		
		CancelInvoke ("OpponentTurn2");




		// The mover is this seat, the seat after it (first opponent) or the one after that
		// (second).
		if(_myPlace == Position.North)
		{
			if(_turnValue == 0)
			{

				myTurnValue();

				
			}
			
			else if(_turnValue == 1)
			{
				
				opponentTurnValue1();
			}
			
			else if(_turnValue == 2)
			{
				opponentTurnValue2();
			}
			
	
		}
		
		else if(_myPlace == Position.East)
		{
			if(_turnValue == 1)
			{
				
				myTurnValue();
				
				
			}
			
			else if(_turnValue == 2)
			{
				
				opponentTurnValue1();
			}
			
			else if(_turnValue == 0)
			{
				opponentTurnValue2();
			}
			
		}
		
		else if(_myPlace == Position.South)
		{
			if(_turnValue == 2)
			{

				myTurnValue();

				
			}
			
			else if(_turnValue == 0)
			{

				opponentTurnValue1();

			}
			
			else if(_turnValue == 1)
			{

				opponentTurnValue2();
			}
			
		}
		
		
	}
	
	/// <summary>
	/// Opens the first turn of a dealt round on every client: the opening seat enables only the
	/// tile at the sent hand index (the highest double); the others start that opponent's timer and
	/// close their own hand.
	/// </summary>
	[RPC]
	void PlayerTurns(int placement)
	{
		
		Testinglabel.text = "Whose Turn now "+ _turnValue + "My Placement" + _myPlace;

		// placeValue turns the seat into the one before the first opponent. Example: South (2)
		// becomes -1, so turn 0 (North) is its first opponent and turn 1 (East) its second; East's
		// second opponent, turn 3, is North's 0.
		int placeValue = (int)_myPlace;

		if(placeValue == 2)
		{
			placeValue = -1;
		}
		
		if(_turnValue == (int)_myPlace)
		{
			
			MeOnline.spriteName = "Green light_on";
			
			print("My Trun");
			
			Testinglabel.text = "My turn" + placement;
			
			MyTurnOn();
			
			
			// An index outside playerA enables nothing, though the timer and highlight still
			// start.
			bool validPlacement = placement >= 0 && placement < playerA.Count;

			if(validPlacement)
			{
				playerA[placement].GetComponent<BoxCollider>().enabled = true;
			}
			
			if(validPlacement)
			{
				UIEventListener.Get(playerA[placement]).onClick -= PoseGotClicked;
				UIEventListener.Get(playerA[placement]).onClick += PoseGotClicked;
			}

			// The opening tile is highlighted only if nothing else is already indicated.
			if(Indicate.Count == 0 && validPlacement)
			{
				Indicate.Add(playerA[placement]);
			}
			
			IndicateThePoses();
			
			
			
			shutOpponentPoses1();
			
			shutOpponentPoses2();


			selected1 = false;

			selected2 = false;
			
			
		}
		
		
		else if(_turnValue == placeValue +1  )
		{

			
			// The seat after this one opens the round, so its timer starts on this client.
			OpponentTurn1();
			
			OppoOnline1.spriteName = "Green light_on";
			
			Debug.Log("Opponent1 Turn");
			
			shutMyPoses();
			
		}
		
		else if(_turnValue == placeValue + 2 || (placeValue + 2== 3 && _turnValue == 0) )
		{
			
			OpponentTurn2();
			
			OppoOnline2.spriteName = "Green light_on";
			
			Debug.Log("Opponent2 Turn");
			
			shutMyPoses();
			
		}
		
	}
	
	//To get the poses of the Opponent1
	
	
	public List<Sprite> oppoPosesSprite1 = new List<Sprite>();

	/// <summary>
	/// Real faces of the opponents' face-down tiles, in the order they joined each hand; a tile's
	/// slot is its position among its hand's children, which the draw and fill methods depend on.
	/// </summary>
	public List<Sprite> oppoPosesSprite2 = new List<Sprite>();

	/// <summary>
	/// True only for a whole number from 0 up to below arrayList's size, so names received by RPC
	/// can index it.
	/// </summary>
	private bool IsPoseIndex(string poseName)
	{
		int index;
		return int.TryParse(poseName, out index) && index >= 0 && index < arrayList.Count;
	}

	/// <summary>
	/// Buffered RPC from the master with one dealt tile per seat in master seat order North, East,
	/// South. The receiver works out its seat from how many players have lower IDs and files the
	/// tiles as own, first opponent and second opponent.
	/// </summary>
	[RPC]
	
	void OpponentPosesRecieved(string name1 , string name2 , string name3)
	{
		// A triple with any name that is not a valid index is dropped whole, so the three hands
		// stay the same length.
		if(!IsPoseIndex(name1) || !IsPoseIndex(name2) || !IsPoseIndex(name3))
		{
			return;
		}
		
		// Seat is derived from the order of Photon player IDs, which need not be consecutive: the
		// master holds the lowest and is North, the next ID is East and the highest South. For
		// example, with IDs 1, 3 and 4, player 3 sits East and player 4 sits South.
		if(PhotonNetwork.otherPlayers.Count(p => p.ID < PhotonNetwork.player.ID) == 1)
		{

			// East keeps East's tile (name2), shows South's (name3) as its first opponent and
			// North's (name1) as its second.
			_myPlace = Position.East;

			int val2 = int.Parse(name2);
			
			
			arrayList[val2].transform.parent = PlayerMe.transform;
			
			playerA.Add(arrayList[val2]);
			
			Debug.Log(arrayList[val2]);
			
			arrayList[val2].transform.localScale = new Vector3(40f,40f,40f);
			
			arrayList[val2].transform.localPosition =new Vector2 (-190+(oppoCount * 30),-190);
			

			int val3 = int.Parse(name3);
			
			arrayList[val3].transform.parent = opponentPoses1.transform;
			
			GameObject opponent1Pose = arrayList[val3].gameObject;
			
			
			
			playerB.Add(arrayList[val3]);
			
			opponent1Pose.transform.localScale = new Vector3(40f,40f,40f);
			
			
			opponent1Pose.transform.localRotation = Quaternion.Euler(0,0,90);
			
			
			opponent1Pose.transform.localPosition =new Vector2 (360,-100+(oppoCount * 30));
			
			
			
			
			oppoPosesSprite1.Add(opponent1Pose.GetComponent<SpriteRenderer>().sprite);
			
			if(Application.loadedLevelName == "Facebook3Draw" && PlayerPrefs.GetInt("DominosColor") == 1)
			{
				opponent1Pose.GetComponent<SpriteRenderer>().sprite = whitePose;
				
			}
			else
			{
				
				opponent1Pose.GetComponent<SpriteRenderer>().sprite = blackPose;
			}
			
			
			int val1 = int.Parse(name1);
			
			
			arrayList[val1].transform.parent = opponentPoses2.transform;
			
			GameObject opponent2Pose = arrayList[val1].gameObject;
			
			playerC.Add(arrayList[val1]);
			
			opponent2Pose.transform.localScale = new Vector3(40f,40f,40f);
			
			
			opponent2Pose.transform.localPosition =new Vector2 (-190+(oppoCount * 30),220);
			
			
			//Getting Sprite of that child
			
			oppoPosesSprite2.Add(opponent2Pose.GetComponent<SpriteRenderer>().sprite);
			
			if(Application.loadedLevelName == "Facebook3Draw" && PlayerPrefs.GetInt("DominosColor") == 1)
			{
				opponent2Pose.GetComponent<SpriteRenderer>().sprite = whitePose;
				
			}
			else
			{
				
				opponent2Pose.GetComponent<SpriteRenderer>().sprite = blackPose;
			}
			
			
			// Each receiving client tells every client that a hand has arrived, setting
			// distributeNext everywhere.
			Photonview.RPC("distributeBool",PhotonTargets.AllBuffered);
		}
		
		
		
		else if(PhotonNetwork.otherPlayers.Count(p => p.ID < PhotonNetwork.player.ID) == 2)
		{
			// South keeps South's tile (name3), shows North's (name1) as its first opponent and
			// East's (name2) as its second.
			_myPlace = Position.South;
			
			int val3 = int.Parse(name3);
			
			
			arrayList[val3].transform.parent = PlayerMe.transform;
			
			playerA.Add(arrayList[val3]);
			
			Debug.Log(arrayList[val3]);
			
			arrayList[val3].transform.localScale = new Vector3(40f,40f,40f);
			
			arrayList[val3].transform.localPosition =new Vector2 (-190+(oppoCount * 30),-190);
			
			
			int val1 = int.Parse(name1);
			
			arrayList[val1].transform.parent = opponentPoses1.transform;
			
			GameObject opponent1Pose = arrayList[val1].gameObject;
			
			
			
			playerB.Add(arrayList[val1]);
			
			Debug.Log(arrayList[val1]);
			
			opponent1Pose.transform.localScale = new Vector3(40f,40f,40f);
			
			
			opponent1Pose.transform.localRotation = Quaternion.Euler(0,0,90);
			
			
			opponent1Pose.transform.localPosition =new Vector2 (360,-100+(oppoCount * 30));
			
			
			oppoPosesSprite1.Add(opponent1Pose.GetComponent<SpriteRenderer>().sprite);
			
			if(Application.loadedLevelName == "Facebook3Draw" && PlayerPrefs.GetInt("DominosColor") == 1)
			{
				opponent1Pose.GetComponent<SpriteRenderer>().sprite = whitePose;
				
			}
			else
			{
				
				opponent1Pose.GetComponent<SpriteRenderer>().sprite = blackPose;
			}

			
			int val2 = int.Parse(name2);
			
			//Player Instantiation
			
			arrayList[val2].transform.parent = opponentPoses2.transform;
			
			GameObject opponent2Pose = arrayList[val2].gameObject;
			
			playerC.Add(arrayList[val2]);
			
			Debug.Log(arrayList[val2]);
			
			opponent2Pose.transform.localScale = new Vector3(40f,40f,40f);
			
			
			opponent2Pose.transform.localPosition =new Vector2 (-190+(oppoCount * 30),220);
			
			
			oppoPosesSprite2.Add(opponent2Pose.GetComponent<SpriteRenderer>().sprite);
			
			if(Application.loadedLevelName == "Facebook3Draw" && PlayerPrefs.GetInt("DominosColor") == 1)
			{
				opponent2Pose.GetComponent<SpriteRenderer>().sprite = whitePose;
				
			}
			else
			{
				
				opponent2Pose.GetComponent<SpriteRenderer>().sprite = blackPose;
			}
			
			
			Photonview.RPC("distributeBool",PhotonTargets.AllBuffered);
		}
		
		
		// oppoCount advances once per triple, giving each tile the next 30-unit slot in its hand;
		// the boneyard is rebuilt from what is left.
		oppoCount ++;
		getotherPoses();
		
	}

	/// <summary>
	/// Buffered RPC sent when a hand empties: scores the round on every client with the same rules
	/// as the pass-streak end in SetMyPassing, each from its own view of whose counter is whose.
	/// </summary>
	[RPC]
	void displayScore()
	{
		

					Debug.Log("gameComplete");
			
			if(myWin<opponentWin1 && myWin<opponentWin2)
			{
				
				Debug.Log("I win");
				
				player1Counter++;


				roundCounter1++;
				Debug.Log("I win" + player1Counter);
				
				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();


				// The flags name absolute seats: meWon North, oppoWon1 East, oppoWon2 South.
				// Opponent 1 is the seat after this one: for East that is South, for South North.
				if(_myPlace == Position.North)
				{
					meWon = true;
					oppoWon1 = false;
					oppoWon2 = false ;

					
				}
				
				else if(_myPlace == Position.East)
				{
					oppoWon1 = true;
					oppoWon2 = false ;
					meWon = false;

					
				}
				
				else if(_myPlace == Position.South)
				{
					
					
					oppoWon1 = false;
					oppoWon2 = true ;
					meWon = false;

					
				}
				
			}


			
			else if(myWin>opponentWin1 && myWin<opponentWin2)
			{
				Debug.Log("Player 2 win");
				
				player2Counter ++;

				roundCounter2++;

				Debug.Log("Player 2 win" + player2Counter);

				
				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();


				if(_myPlace == Position.North)
				{
					meWon = false;
					oppoWon1 = true;
					oppoWon2 = false ;

					
				}
				
				else if(_myPlace == Position.East)
				{
					oppoWon1 = false;
					oppoWon2 = true ;
					meWon = false;

					
				}
				
				else if(_myPlace == Position.South)
				{
					
					
					oppoWon1 = false;
					oppoWon2 = false ;
					meWon = true;

					
				}

				
			}
			
			else if(myWin<opponentWin1 && myWin>opponentWin2)
			{
				Debug.Log("Player 3 win");
				
				player3Counter ++;

				roundCounter3++;

				Debug.Log("Player 3 win" + player2Counter);
				
				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();

				if(_myPlace == Position.North)
				{
					meWon = false;
					oppoWon1 = false;
					oppoWon2 = true ;

					
				}
				
				else if(_myPlace == Position.East)
				{
					oppoWon1 = false;
					oppoWon2 = false ;
					meWon = true;

					
				}
				
				else if(_myPlace == Position.South)
				{
					
					
					oppoWon1 = true;
					oppoWon2 = false ;
					meWon = false;

					
				}


				
			}
			
			else if(myWin<opponentWin1 && myWin==opponentWin2)
			{
				player1Counter ++;
				player3Counter ++;
				
				roundCounter1++;
				roundCounter3++;


				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();
				
			}
			
			else if(myWin==opponentWin1 && myWin<opponentWin2)
			{
				player1Counter ++;
				
				player2Counter ++;
				
				roundCounter1++;
				roundCounter2++;

				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();
				
			}
			
			
			else if(opponentWin1<myWin && opponentWin1 < opponentWin2)
			{
				
				player2Counter ++;

				roundCounter2++;

				myWinText.text =player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();

				if(_myPlace == Position.North)
				{
					meWon = false;
					oppoWon1 = true;
					oppoWon2 = false ;

					
				}
				
				else if(_myPlace == Position.East)
				{
					oppoWon1 = false;
					oppoWon2 = true ;
					meWon = false;
					
				}
				
				else if(_myPlace == Position.South)
				{
					
					
					oppoWon1 = false;
					oppoWon2 = false ;
					meWon = true;

					
				}
				
				
			}
			
			else if(opponentWin1> myWin && opponentWin1 < opponentWin2)
			{
				
				player1Counter ++;
				roundCounter1++;

				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();

				if(_myPlace == Position.North)
				{
					meWon = true;
					oppoWon1 = false;
					oppoWon2 = false ;

					
				}
				
				else if(_myPlace == Position.East)
				{
					oppoWon1 = true;
					oppoWon2 = false ;
					meWon = false;
					
				}
				
				else if(_myPlace == Position.South)
				{
					
					
					oppoWon1 = false;
					oppoWon2 = true ;
					meWon = false;
					
				}


			}
			
			else if(opponentWin1<myWin && opponentWin1 > opponentWin2)
			{
				
				player3Counter ++;

				roundCounter3++;

				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();

				if(_myPlace == Position.North)
				{
					meWon = false;
					oppoWon1 = false;
					oppoWon2 = true ;

					
				}
				
				else if(_myPlace == Position.East)
				{
					oppoWon1 = false;
					oppoWon2 = false ;
					meWon = true;
					
				}
				
				else if(_myPlace == Position.South)
				{
					
					
					oppoWon1 = true;
					oppoWon2 = false ;
					meWon = false;
					
				}
				
				
			}
			
			else if(opponentWin1<myWin && opponentWin1==opponentWin2)
			{
				
				player2Counter ++;
				
				player3Counter ++;

				roundCounter2++;
				roundCounter3++;

				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();
				
			}
			
			
			
			else if(opponentWin1 == myWin && opponentWin1 < opponentWin2)
			{
				
				player1Counter ++;
				
				player2Counter ++;

				roundCounter1++;
				roundCounter2++;

				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();
				
			}
			
			else if(opponentWin2<myWin && opponentWin2 < opponentWin1)
			{
				
				player3Counter ++;

				roundCounter3++;

				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();

				if(_myPlace == Position.North)
				{
					meWon = false;
					oppoWon1 = false;
					oppoWon2 = true ;

					
				}
				
				else if(_myPlace == Position.East)
				{
					oppoWon1 = false;
					oppoWon2 = false ;
					meWon = true;
					
				}
				
				else if(_myPlace == Position.South)
				{
					
					
					oppoWon1 = true;
					oppoWon2 = false ;
					meWon = false;
					
				}
				
				
			}
			
			else if(opponentWin2 > myWin && opponentWin2 < opponentWin1)
			{
				
				player1Counter ++;
				roundCounter1++;

				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();

				if(_myPlace == Position.North)
				{
					meWon = false;
					oppoWon1 = true;
					oppoWon2 = false ;

					
				}
				
				else if(_myPlace == Position.East)
				{
					oppoWon1 = false;
					oppoWon2 = false ;
					meWon = true;
					
				}
				
				else if(_myPlace == Position.South)
				{
					
					
					oppoWon1 = false;
					oppoWon2 = true ;
					meWon = false;
					
				}
				
				
			}
			
			else if(opponentWin2<myWin && opponentWin2 > opponentWin1)
			{
				
				player2Counter ++;
				roundCounter2++;

				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();

				if(_myPlace == Position.North)
				{
					meWon = true;
					oppoWon1 = false;
					oppoWon2 = false ;

					
				}
				
				else if(_myPlace == Position.East)
				{
					oppoWon1 = true;
					oppoWon2 = false ;
					meWon = false;
					
				}
				
				else if(_myPlace == Position.South)
				{
					
					
					oppoWon1 = false;
					oppoWon2 = true ;
					meWon = false;
					
				}
				
				
			}
			
			else if(opponentWin2<myWin && opponentWin2 == opponentWin1)
			{
				
				player2Counter ++;
				
				player3Counter ++;

				roundCounter2++;
				roundCounter3++;

				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();
				
			}
			
			else if(opponentWin2 == myWin && opponentWin2 < opponentWin1)
			{
				
				player1Counter ++;
				
				player3Counter ++;
				
				roundCounter1++;
				roundCounter3++;

				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();
				
			}
			
			else if(opponentWin1 == myWin && opponentWin1 == opponentWin2)
			{
				print("Game Draw");
				
				myWinText.text=player1Counter.ToString();
				OppoWinText1.text=player2Counter.ToString();
				OppoWinText2.text=player3Counter.ToString();
			}
			
			else
			{
				print("Condition Not Defined: ");
				print("Player 1 remaining: " + player1Counter );
				print("Player 2 remaining: " + player2Counter );
				print("player 3 remaining: " + player3Counter );
			}

	}

	//Turns Rotation

	void Update()
	{

		//To handle Old master and new master Distirbution

		if (!PhotonNetwork.isMasterClient && UsedPosed.transform.childCount == 0) {

						// Before any tile is played in a new round, every non-master client clears
						// the win flags once the hands have arrived and the flagged seat holds the
						// turn; selectAll opens the hand only on that seat's client.
						if (distributeNext && newRound && _turnValue == 1 && oppoWon1 && !oppoWon2 && !meWon) {
				
								distributeNext = false;
								newRound = false;
								selectAll ();
								oppoWon1 = false;
								oppoWon2 = false;
								meWon = false;
				
						} else if (distributeNext && newRound && _turnValue == 2 && oppoWon2 && !oppoWon1 && !meWon) {
				
								distributeNext = false;
								newRound = false;
								selectAll ();
								oppoWon2 = false;
								oppoWon1 = false;
								meWon = false;
						}

				}




		// Keeps the screen awake for the whole game.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
			


		// Disconnect, missed-turn and score-label checks run every frame.
		missedTurns ();

		// Offline play is driven every frame by SinglePlayer rather than by Invoke ticks.
		if(PhotonNetwork.offlineMode)
		{
			SinglePlayer();

			singlePlayer = true;
		}
		
		// Once a tile has been played, no tile fits and the boneyard is empty, the pass button
		// replaces the draw button; this is rechecked every frame.
		if(Indicate.Count == 0 && drawPoses.Count == 0 && usedPoses.Count!= 0)
		{
			//Pass the btn its you'll miss the chance 

			drawButton.SetActive(false);

			passBtn.SetActive(true);
			passBtn.GetComponent<BoxCollider>().enabled = true;
			passBtn.GetComponent<UISpriteAnimation>().enabled = true;
			
		} 
		
	}
	private int dummy;

	//For missed Turns
	
	public void missedTurns()
	{

			// Frame check for popups and disconnects; in offline mode singlePlayer is set, and the
			// dropped popup appears only if offline mode is later off.
			if(singlePlayer)
			{

				if(!PhotonNetwork.offlineMode)
				{
				dropedpopup.SetActive(true);
				}
			}


			// While the round result is on screen both buttons stay hidden.
			if(showendUI)
			{
				passBtn.SetActive(false);

				drawButton.SetActive(false);
			}
			
			// Two timed-out turns in a row while inactive disconnect this client and show the
			// missed-turn popup.
			if(myMissedTurn == 2 && inactive)
			{

				if(!PhotonNetwork.offlineMode)
				{
				PhotonNetwork.Disconnect();
					
				missedturnpopup.SetActive(true);

				}
				

				//Disconnect the Player
			}
			
//For Play on computer
			if(Application.loadedLevelName == "Facebook3Draw")
			{
				// In Facebook3Draw any client left with at most one other player disconnects and
				// shows the disconnected notice.
				if(PhotonNetwork.otherPlayers.Count() <= 1)
				{

					PhotonNetwork.Disconnect();
					
					otherPlayerDisconnected.SetActive(true);

				}

				
			}

			//For OutPlayer when opponent is missing
			
			else if(PhotonNetwork.otherPlayers.Count() <= 1)
			{
				
				// In other scenes the master disconnects and shows its notice once through
				// callOnce, while any other client disconnects and shows the dropped popup.
				if(master)
				{

				if(!callOnce)
				{
					callOnce = true;

					PhotonNetwork.Disconnect();

					otherPlayerDisconnected.SetActive(true);
				}
					
				}
				
				else
				{
					
					PhotonNetwork.Disconnect();
					
					dropedpopup.SetActive(true);
				}
				
				
			}

		// Score labels are rewritten from the round-win counters every frame.
		changeRoman(player1Counter,myScore);
		changeRoman(player2Counter,oppoScore1);
		changeRoman(player3Counter,oppoScore2);


	}

	/// <summary>
	/// Writes a score from 0 to 6 as its digit; any other value leaves the label's text as it was.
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
		
		else if(score == 2)
		{
			showScore.text = "2";
		}
		
		else if(score == 3)
		{
			showScore.text = "3";
		}
		else if(score == 4)
		{
			showScore.text = "4";
		}
		
		else if(score == 5)
		{
			showScore.text = "5";
		}
		
		else if(score == 6)
		{
			showScore.text = "6";
		}
	}

	/// <summary>
	/// Photon callback when another player leaves: records the ID, disconnects and loads scene
	/// index 1; the rest of this call still runs, marking the leaver's seat as computer-played and
	/// renaming it Computer.
	/// </summary>
	public void OnPhotonPlayerDisconnected (PhotonPlayer player)
	{

		// The leaver's ID is kept in dcID and compared with the stored master and opponent IDs
		// below.
		dcID = player.ID;
		PhotonNetwork.Disconnect();
		Application.LoadLevel (1);
		
		
		// A departing master only leads to another disconnect call; the seat branches below apply
		// to the other two seats.
		if(dcID == masterID)
		{

			
			PhotonNetwork.Disconnect();
			

		}
		
		else if(player.ID == oppoID1 && dcID != masterID)
		{

			
			disconnectText.text = player2name.text + " disconnected";

			//Disconnected Two Players who is left out
			
			placeDC = Position.East;
			
			opponentdc1 = true;
			
			
			player2name.text = "Computer";

		}
		
		else if(player.ID == oppoID2 && dcID != masterID)
		{

			disconnectText.text = player3name.text + " disconnected";
			//Disconnected hree Players who is left out
			
			placeDC = Position.South;
			
			opponentdc2 = true;
			
			player3name.text =  "Computer";

		}
		
		
	}

	//Single Player Game
	
	public void SinglePlayer()
	{
		
		// Offline turn engine, run every frame while no other players are present. The active
		// phase's bar grows 0.001 per frame, about 1000 frames to full, and Invoke-based ticks are
		// cancelled so only this drives timing.
		if(PhotonNetwork.otherPlayers.Count() == 0)
		{
			
			if(getmytime)
			{
				
				CancelInvoke("OpponentTurn1");
				
				CancelInvoke("OpponentTurn2");
				
				CancelInvoke("MyTurnOn");
				
				getoppotime1 = false;
				
				getoppotime2 = false;

				myTimer.value = myTimer.value + 0.001f;
				
				
				
				
				// A full own bar counts a pass for this player and hands the turn to the first
				// computer; the board tiles are collected and whitened.
				if(myTimer.value == 1)
				{
					
					Indicate.Clear();
					mypassing++;
					SingleOpponentTurn1();
					
					getUsedPoses();
					
					resetUsedPoses();
					
					
					print("Opponent Turn 1");
					
					getmytime = false;
					
					
				}
				
				// Draw is offered when nothing fits, the boneyard has tiles and a tile is already
				// on the board; with an empty boneyard the pass button shows instead.
				if(Indicate.Count == 0 && drawPoses.Count!= 0 && usedPoses.Count!=0)
				{


					drawButton.SetActive(true);
					passBtn.SetActive(false);
					
				}
				
				else if(Indicate.Count == 0 && drawPoses.Count == 0)
				{
					//Pass the btn its you'll miss the chance 
					
					showSinglePass();
					
				} 
				
				else
				{
					
					
					hideSinglePass();
					
				}
				
			}
			
			else if(getoppotime1)
			{
				
				CancelInvoke("OpponentTurn1");
				
				CancelInvoke("OpponentTurn2");
				
				CancelInvoke("MyTurnOn");
				
				
				getmytime = false;
				
				getoppotime2 = false;
				
				
				// The computer's move is made from SingleOppoPoses1, called every frame; a bar
				// that fills means it found nothing and passes to the second computer.
				computertimer1.value = computertimer1.value + 0.001f;
				
				hideSinglePass();
				
				SingleOppoPoses1();
				
				
				if(computertimer1.value == 1)
				{
					
					Indicate.Clear();
					
					opponentpassing1 ++;
					
					
					SingleOpponentTurn2();
					
					getUsedPoses();
					
					resetUsedPoses();
					
					
					print("Opponent Turn 2");
					
					getoppotime1 = false;
					
					
				}
				
				
			}
			
			else if(getoppotime2)
			{
				
				CancelInvoke("OpponentTurn1");
				
				CancelInvoke("OpponentTurn2");
				
				CancelInvoke("MyTurnOn");
				
				
				getmytime = false;
				
				getoppotime1 = false;
				
				
				computertimer2.value = computertimer2.value + 0.001f;
				
				hideSinglePass();
				
				SingleOppoPoses2();
				
				if(computertimer2.value == 1)
				{
					
					Indicate.Clear();
					
					opponentpassing2 ++;
					
					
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
	/// Offline hand-over to this player: rebuilds all three hands from their parents, sets
	/// singleTurn 1, resets the computers' bars, opens playable tiles, checks whether the round is
	/// over and whitens every tile on the board.
	/// </summary>
	public void SingleMyTurn()
	{
		
		playerA.Clear();
		
		
		for(int loop = 0; loop<PlayerMe.transform.childCount ; loop++)
		{
			playerA.Add(PlayerMe.transform.GetChild(loop).gameObject);
			
		}
		
		
		playerB.Clear();
		
		
		for(int loop = 0; loop<Player2.transform.childCount ; loop++)
		{
			playerB.Add(Player2.transform.GetChild(loop).gameObject);
			
		}
		
		playerC.Clear();
		
		
		for(int loop = 0; loop<Player3.transform.childCount ; loop++)
		{
			playerC.Add(Player3.transform.GetChild(loop).gameObject);
			
		}
		
		
		// singleTurn 1 lets PlaceHereClicked make an offline move.
		singleTurn = 1;
		
		domimoPlaces.place.closeSpace();
		
		
		computertimer1.value = 0f;
		
		computertimer2.value = 0f;

		opponentTimer1.value = 0f;
		
		opponentTimer2.value = 0f;


		
		getmytime = true;
		
		SingleMyPoses();
		
		//For synchronization and reinitialization
		
		winConditions();
		
		
		
		selected1 = false;

		selected2 = false;

		
		MeOnline.spriteName = "Green light_on";
		
		OppoOnline1.spriteName = "Green light_off";
		
		OppoOnline2.spriteName = "Green light_off";
		
		// usedPoses is rebuilt from UsedPosed so resetUsedPoses whitens every tile now on the
		// board.
		usedPoses.Clear();
		
		if(usedPoses.Count == 0)
		{
			getUsedPoses();
		}
		
		
		resetUsedPoses();
		
		
	}
	
	/// <summary>
	/// Offline hand-over to the first computer: rebuilds the hands, sets singleTurn 2, resets the
	/// other bars, closes this player's tiles, checks for a finished round and switches the seat
	/// lights.
	/// </summary>
	public void SingleOpponentTurn1()
	{
		
		
		playerA.Clear();
		
		
		for(int loop = 0; loop<PlayerMe.transform.childCount ; loop++)
		{
			playerA.Add(PlayerMe.transform.GetChild(loop).gameObject);
			
		}
		
		
		playerB.Clear();
		
		
		for(int loop = 0; loop<Player2.transform.childCount ; loop++)
		{
			playerB.Add(Player2.transform.GetChild(loop).gameObject);
			
		}
		
		playerC.Clear();
		
		
		for(int loop = 0; loop<Player3.transform.childCount ; loop++)
		{
			playerC.Add(Player3.transform.GetChild(loop).gameObject);
			
		}
		
		singleTurn = 2;
		
		
		myTimer.value = 0;
		
		computertimer2.value = 0;
		
		opponentTimer2.value = 0f;


		getoppotime1 = true;
		
		
		shutMyPoses();
		
		//For synchronization and reinitialization
		
		winConditions();
		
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
	/// Offline hand-over to the second computer, the same steps with singleTurn 3 and getoppotime2.
	/// </summary>
	public void SingleOpponentTurn2()
	{
		
		
		playerA.Clear();
		
		
		for(int loop = 0; loop<PlayerMe.transform.childCount ; loop++)
		{
			playerA.Add(PlayerMe.transform.GetChild(loop).gameObject);
			
		}
		
		
		playerB.Clear();
		
		
		for(int loop = 0; loop<Player2.transform.childCount ; loop++)
		{
			playerB.Add(Player2.transform.GetChild(loop).gameObject);
			
		}
		
		playerC.Clear();
		
		
		for(int loop = 0; loop<Player3.transform.childCount ; loop++)
		{
			playerC.Add(Player3.transform.GetChild(loop).gameObject);
			
		}
		
		singleTurn = 3;
		
		
		myTimer.value = 0;
		
		computertimer1.value = 0;


		opponentTimer1.value = 0f;

		getoppotime2 = true;
		
		
		shutMyPoses();
		
		//For synchronization and reinitialization
		
		winConditions();
		
		usedPoses.Clear();
		
		if(usedPoses.Count == 0)
		{
			getUsedPoses();
		}
		
		
		resetUsedPoses();
		
		
		MeOnline.spriteName = "Green light_off";
		
		OppoOnline1.spriteName = "Green light_off";
		
		OppoOnline2.spriteName = "Green light_on";
		
		
	}


	/// <summary>
	/// Clears the computer-turn flags, reports this hand's size to all clients, and opens and
	/// highlights this player's tiles that match an open end.
	/// </summary>
	public void SingleMyPoses()
	{
		turn1 = false;
		
		turn2 = false;

		selected1 = false;

		selected2 = false;

		fillopponentDC1 = false;

		fillopponentDC2 = false;

		// myWin becomes the live hand size before scoring can read it.
		myWin = playerA.Count;
		Photonview.RPC("opponentNumber", PhotonTargets.AllBuffered, myWin, myID);
		
		
		for(int loop = 0;loop<playerA.Count;loop++)
		{
			playerA[loop].GetComponent<BoxCollider>().enabled = false;
		}
		
		for(int loop = 0; loop < playerA.Count;loop ++)
		{
			
			if((int)playerA[loop].GetComponent<PoseRankScript>().LeftRank == _lastUp || 
			   (int)playerA[loop].GetComponent<PoseRankScript>().LeftRank == _lastDown || 
			   (int)playerA[loop].GetComponent<PoseRankScript>().RightRank == _lastUp ||
			   (int)playerA[loop].GetComponent<PoseRankScript>().RightRank ==  _lastDown)
			{
				
				playerA[loop].GetComponent<BoxCollider>().enabled = true;
				
				UIEventListener.Get(playerA[loop]).onClick -= PoseGotClicked;
				UIEventListener.Get(playerA[loop]).onClick += PoseGotClicked;
				
				Indicate.Add(playerA[loop]);
				
				
			}
			
			
		}
		
		IndicateThePoses();
		
		
	}

	/// <summary>
	/// Moves the turn to the seat after placeDC, North to East to South to North; other values are
	/// only logged.
	/// </summary>
	private void turnValueDC()
	{
		
		if(placeDC == Position.North)
		{
			
			_turnValue = 1;
			
		}
		
		else if(placeDC == Position.East)
		{
			_turnValue = 2;
			
		}
		
		else if(placeDC == Position.South)
		{
			_turnValue = 0;
			
		}
		
		else
		{
			Debug.Log("error");
		}

	}
	

	//For the multiplayer for both master and Dc player if someone dies close the coling than calling it back

	public void SingleOppoPoses1()
	{
		

		// Computer move for the first opponent, called each tick of its bar, in stages: below 0.2
		// hands are rebuilt and side reset, from 0.3 board spots are prepared, from 0.6 the first
		// tile matching an open end is picked and played. computertimer1 drives it offline,
		// opponentTimer1 for a departed online seat.
		turn2 = false;

		moveoppoposesDC2 = false;

		filloppoposesDC2 = false;

		fillopponentDC2 = false;
		
		// The early stage rebuilds every hand from its parent so the pick uses the table as it is
		// now.
		if(computertimer1.value<0.2f || opponentTimer1.value < 0.2f)
		{

			Indicate.Clear();

			playerA.Clear();
			
			
			for(int loop = 0; loop<PlayerMe.transform.childCount ; loop++)
			{
				playerA.Add(PlayerMe.transform.GetChild(loop).gameObject);
				
			}
			
			
			playerB.Clear();
			
			
			for(int loop = 0; loop<Player2.transform.childCount ; loop++)
			{
				playerB.Add(Player2.transform.GetChild(loop).gameObject);
				
			}
			
			playerC.Clear();
			
			
			for(int loop = 0; loop<Player3.transform.childCount ; loop++)
			{
				playerC.Add(Player3.transform.GetChild(loop).gameObject);
				
			}

			side = null;
			
			
		}
		
		
		if(computertimer1.value>= 0.3f || opponentTimer1.value >= 0.3f && !fillopponentDC1)
		{
			domimoPlaces.place.FillSpaceSingle(fillspace);

			fillopponentDC1 = true;
		}
		
		// From 0.6 this hand closes and the first opponent's hand is scanned for tiles matching
		// either end.
		if(computertimer1.value>= 0.6f || opponentTimer1.value >= 0.6f)
		{
			
			for(int loop = 0;loop<playerA.Count;loop++)
			{
				playerA[loop].GetComponent<BoxCollider>().enabled = false;
				
				MakeItNormalPose(playerA[loop]);
				
			}
			
			for(int loop = 0; loop < playerB.Count;loop ++)
			{
				
				if((int)playerB[loop].GetComponent<PoseRankScript>().LeftRank == _lastUp || 
				   (int)playerB[loop].GetComponent<PoseRankScript>().LeftRank == _lastDown || 
				   (int)playerB[loop].GetComponent<PoseRankScript>().RightRank == _lastUp ||
				   (int)playerB[loop].GetComponent<PoseRankScript>().RightRank ==  _lastDown)
				{
					
					// selected1 admits only the first matching tile found into Indicate.
					if(!selected1)
					{
						Indicate.Add(playerB[loop]);
						selected1 = true;
					}
					
				}
			}

			if(selected1 && Indicate.Count!=0)
			{
				if(!PhotonNetwork.offlineMode)
				{
					if(!turn1)
					{
						
						
						turn1 = true;
						
						// Online only the master picks: every client learns the index through
						// getopponentposesDC, then the master runs the seat as its first opponent
						// and the others as their second, which is how each of them sees that
						// seat.
						if(PhotonNetwork.isMasterClient)
						{
							
							selectPose = Random.Range(0,Indicate.Count);
							
							Photonview.RPC("getopponentposesDC",PhotonTargets.AllBuffered,selectPose);
							
							Photonview.RPC("MoveOpponentPoses1",PhotonTargets.MasterClient);
							
							Photonview.RPC("FillOpponentPoses1",PhotonTargets.MasterClient,oppoTile.name,
							               opponentCurrentPos.name,Indicate[selectPose].transform.rotation);
							
							Photonview.RPC("MoveOpponentPoses2",PhotonTargets.OthersBuffered);
							
							Photonview.RPC("FillOpponentPoses2",PhotonTargets.OthersBuffered,oppoTile.name,
							               opponentCurrentPos.name,Indicate[selectPose].transform.rotation);
							
							
						}
						
					}
				}
				
				else{

					// Offline the pick and the move happen here at once, and FillOpponentPoses1
					// hands the turn on to the second computer.
					selectPose = Random.Range(0,Indicate.Count);

					print("SelectPose: " + selectPose);
					
					
					opponentCurrentPos = Indicate[selectPose];
					
					MakeItNormalPose(opponentCurrentPos);
					

					
					currentUp = (int)Indicate[selectPose].GetComponent<PoseRankScript>().LeftRank;
					
					currentDown = (int)Indicate[selectPose].GetComponent<PoseRankScript>().RightRank;
					
					MoveOpponentPoses1();
					
					FillOpponentPoses1(oppoTile.name,opponentCurrentPos.name,Indicate[selectPose].transform.rotation);
					
					getoppotime1 = false;
					
					SingleOppoPoses2();
					
				}
			}

	}

	}
	/// <summary>
	/// Sets the computer's tile from the shared index on each client; an index outside this
	/// client's Indicate is ignored, so the clients' candidate lists must hold the same tiles in
	/// the same order.
	/// </summary>
	[RPC]
	void getopponentposesDC(int randpose)
	{
		// Out-of-range indices leave the previous choice in place.
		if(randpose < 0 || randpose >= Indicate.Count)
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
			
		foreach(GameObject child in domimoPlaces.place.arrayList)
		{
			
			if(child.activeSelf)
			{
				
				if(int.Parse(child.name) % 2 == 0)
				{
					
					leftactive = child;
				}
				
				else if(int.Parse(child.name) % 2 == 1)
				{
					
					rightactive = child;
				}
				
			}
			
		}
		

	}

	/// <summary>
	/// Raises the arm count for the computer's move on each client, using that client's own side as
	/// set by its MoveOpponentPoses call; nothing is counted while the board is empty.
	/// </summary>
	[RPC]
	void sideupdateDC()
	{
		
		if(side == "left" && usedPoses.Count != 0)
		{
			_leftSide ++;
		}
		
		else if(side == "right" && usedPoses.Count != 0)
		{
			
			_rightSide++;
			
		}
	}

	/// <summary>
	/// Computer move for the second opponent, the same stages as SingleOppoPoses1 using
	/// computertimer2 or opponentTimer2, playerC and selected2; offline it hands the turn back to
	/// this player.
	/// </summary>
	[RPC]
	public void SingleOppoPoses2()
	{

		turn1 = false;

		moveoppoposesDC1 = false;

		filloppoposesDC1 = false;

		fillopponentDC1 = false;
		
		if(computertimer2.value<0.2f || opponentTimer2.value < 0.2f)
		{
			Indicate.Clear();
			
			playerA.Clear();
			
			
			for(int loop = 0; loop<PlayerMe.transform.childCount ; loop++)
			{
				playerA.Add(PlayerMe.transform.GetChild(loop).gameObject);
				
			}
			
			
			playerB.Clear();
			
			
			for(int loop = 0; loop<Player2.transform.childCount ; loop++)
			{
				playerB.Add(Player2.transform.GetChild(loop).gameObject);
				
			}
			
			playerC.Clear();
			
			
			for(int loop = 0; loop<Player3.transform.childCount ; loop++)
			{
				playerC.Add(Player3.transform.GetChild(loop).gameObject);
				
			}
			
			
			
			side = null;
			
			
		}
		
		
		if(computertimer2.value>= 0.3f || opponentTimer2.value >= 0.3f && !fillopponentDC2)
		{
			domimoPlaces.place.FillSpaceSingle(fillspace);

			fillopponentDC2 = true;
		}
		
		if(computertimer2.value>= 0.6f || opponentTimer2.value >= 0.6f)
		{
			
			for(int loop = 0;loop<playerA.Count;loop++)
			{
				playerA[loop].GetComponent<BoxCollider>().enabled = false;
				
				MakeItNormalPose(playerA[loop]);
				
			}
			
			for(int loop = 0; loop < playerC.Count;loop ++)
			{
				
				if((int)playerC[loop].GetComponent<PoseRankScript>().LeftRank == _lastUp || 
				   (int)playerC[loop].GetComponent<PoseRankScript>().LeftRank == _lastDown || 
				   (int)playerC[loop].GetComponent<PoseRankScript>().RightRank == _lastUp ||
				   (int)playerC[loop].GetComponent<PoseRankScript>().RightRank ==  _lastDown)
				{
					
					if(!selected2)
					{
						Indicate.Add(playerC[loop]);
						selected2 = true;
					}
					
				}
			}

			if(selected2 && Indicate.Count!=0)
			{
				
				if(!PhotonNetwork.offlineMode)
				{
					if(!turn2)
					{
						
						turn2 = true;
						
						if(PhotonNetwork.isMasterClient)
						{
							
							selectPose = Random.Range(0,Indicate.Count);
							
							Photonview.RPC("getopponentposesDC",PhotonTargets.AllBuffered,selectPose);
							
							Photonview.RPC("MoveOpponentPoses2",PhotonTargets.MasterClient);
							
							Photonview.RPC("FillOpponentPoses2",PhotonTargets.MasterClient,oppoTile.name,
							               opponentCurrentPos.name,Indicate[selectPose].transform.rotation);
							
							Photonview.RPC("MoveOpponentPoses1",PhotonTargets.OthersBuffered);
							
							Photonview.RPC("FillOpponentPoses1",PhotonTargets.OthersBuffered,oppoTile.name,
							               opponentCurrentPos.name,Indicate[selectPose].transform.rotation);
							
							
						}
						
					}
				}
				
				else{
					
					selectPose  = Random.Range(0,Indicate.Count);

					
					print("SelectPose: " + selectPose);
					
					opponentCurrentPos = Indicate[selectPose];
					
					MakeItNormalPose(opponentCurrentPos);
					
					currentUp = (int)Indicate[selectPose].GetComponent<PoseRankScript>().LeftRank;
					
					currentDown = (int)Indicate[selectPose].GetComponent<PoseRankScript>().RightRank;
					
					MoveOpponentPoses2();
					
					FillOpponentPoses2(oppoTile.name,opponentCurrentPos.name,Indicate[selectPose].transform.rotation);
					
					getoppotime2 = false;
					
				    SingleMyTurn();
					
				}
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Offline move of this player's tile: marks the spot filled, moves the tile from PlayerMe to
	/// the board and tweens it into place, resets this player's pass count and starts the first
	/// computer's turn.
	/// </summary>
	public void SingleMovePoses(string tileNumber, string poseNumber, Quaternion _rotation)
	{
		
		_poseCounterForOpponent1 = 0;
		
		_poseCounterForOpponent2 = 0;
		Transform tile = _places.transform.FindChild(tileNumber);
		
		tile.gameObject.tag = "filled";
		
		tile.GetComponent<BoxCollider>().enabled = false;

		//do this only for the master if its dc turn shut if not clear


		if(PhotonNetwork.isMasterClient)
		{
			// The tile is looked up under PlayerMe by its index name.
			Transform child = PlayerMe.transform.FindChild(poseNumber);
			
			child.GetComponent<BoxCollider>().enabled = false;
			
			child.parent = UsedPosed.transform;
			
			child.localRotation = _rotation;
			
			iTween.MoveTo(child.gameObject,iTween.Hash("x", tile.localPosition.x,"y", tile.localPosition.y, "time",0.5f,"islocal",true) );


			
			iTween.ScaleTo(child.gameObject,iTween.Hash("x", tile.localScale.x,"y", tile.localScale.y, "time",0.5f,"islocal",true) );
			
			
			
			
			MakeItNormalPose(child.gameObject);
			
			
			mypassing = 0;
			
			getmytime = false;

			SingleOpponentTurn1();
		}
		
	}

	
	/// <summary>
	/// Places the computer's chosen tile. A pip equal to _lastUp sends it left, else one equal to
	/// _lastDown sends it right, and which pip matched gives Up or Down; no match only counts a
	/// pass. Offline spots are the last active even and odd ones; online it runs once per turn and
	/// uses the last active empty ones.
	/// </summary>
	[RPC]
	public void MoveOpponentPoses1()
	{

		if(PhotonNetwork.offlineMode)
		{
			
			
			// The loop keeps overwriting, so the last active spot of each parity in the board's
			// list wins.
			foreach(GameObject child in domimoPlaces.place.arrayList)
			{
				
				if(child.activeSelf)
				{
					if(int.Parse(child.name) % 2 == 0)
					{
						
						activeLeft = child;
					}
					
					else if(int.Parse(child.name) %2 == 1)
					{
						
						activeRight = child;
					}
					
				}
				
			}
			
			
			// Example: ends 3 and 5, tile 5-6: neither pip is 3 and its left pip is 5, so it goes
			// right as Up and RotatePoses makes 6 the new right end.
			if(currentUp == _lastUp)
			{
				_matchWith = MATCH.Up;
				
				opponentCurrentPos.transform.position = activeLeft.transform.position;
				
				opponentCurrentPos.transform.localScale = new Vector3(40f,40f,40f);
				
				side = "left";
				
				oppoTile = activeLeft.transform;
				
				
				RotatePoses();
			}
			
			else if(currentDown == _lastUp)
			{
				
				_matchWith = MATCH.Down;
				
				opponentCurrentPos.transform.position = activeLeft.transform.position;
				
				opponentCurrentPos.transform.localScale = new Vector3(40f,40f,40f);
				
				side = "left";
				
				oppoTile = activeLeft.transform;
				
				RotatePoses();
				
			}
			
			else if(currentUp == _lastDown)
			{
				
				_matchWith = MATCH.Up;
				
				opponentCurrentPos.transform.position = activeRight.transform.position;
				
				opponentCurrentPos.transform.localScale = new Vector3(40f,40f,40f);
				
				side = "right";
				
				oppoTile = activeRight.transform;
				
				RotatePoses();
			}
			
			else if(currentDown == _lastDown)
			{
				
				_matchWith = MATCH.Down;
				
				opponentCurrentPos.transform.position = activeRight.transform.position;
				
				opponentCurrentPos.transform.localScale = new Vector3(40f,40f,40f);
				
				side = "right";
				
				oppoTile = activeRight.transform;
				
				RotatePoses();
				
			}
			
			else
			{
				
				opponentpassing1 ++;
				
			}

		}

		else if(!moveoppoposesDC1)
		{
			// The guard is set first so later ticks in this turn skip the whole placement.
			moveoppoposesDC1 = true;
				domimoPlaces.place.FillSpaceSingle(fillspace);
				foreach(GameObject child in domimoPlaces.place.arrayList)
				{
					
					if(child.activeSelf && child.tag == "empty")
					{
						if(int.Parse(child.name) % 2 == 0)
						{
							
							activeLeft = child;
						}
						
						else if(int.Parse(child.name) %2 == 1)
						{
							
							activeRight = child;
						}
						
					}
					
				}
				
				
				if(currentUp == _lastUp)
				{
					
					side = "left";
					
					// Only the master broadcasts the arm count, so it is raised once on each
					// client.
					if(PhotonNetwork.isMasterClient)
					{
						Photonview.RPC("sideupdateDC",PhotonTargets.AllBuffered);
					}
					
					
					_matchWith = MATCH.Up;
					
					opponentCurrentPos.transform.position = activeLeft.transform.position;
					
					opponentCurrentPos.transform.localScale = new Vector3(40f,40f,40f);
					
					oppoTile = activeLeft.transform;

					RotatePosesDC();
				}
				
				else if(currentDown == _lastUp)
				{
					
					side = "left";
					
					if(PhotonNetwork.isMasterClient)
					{
						Photonview.RPC("sideupdateDC",PhotonTargets.AllBuffered);
					}
					
					_matchWith = MATCH.Down;
					
					opponentCurrentPos.transform.position = activeLeft.transform.position;
					
					opponentCurrentPos.transform.localScale = new Vector3(40f,40f,40f);
					
					oppoTile = activeLeft.transform;
					
					RotatePosesDC();
					
				}
				
				else if(currentUp == _lastDown)
				{
					
					side = "right";
					
					if(PhotonNetwork.isMasterClient)
					{
						Photonview.RPC("sideupdateDC",PhotonTargets.AllBuffered);
					}
					
					
					_matchWith = MATCH.Up;
					
					opponentCurrentPos.transform.position = activeRight.transform.position;
					
					opponentCurrentPos.transform.localScale = new Vector3(40f,40f,40f);
					
					oppoTile = activeRight.transform;

					RotatePosesDC();
				}
				
				else if(currentDown == _lastDown)
				{
					
					side = "right";
					
					if(PhotonNetwork.isMasterClient)
					{
						Photonview.RPC("sideupdateDC",PhotonTargets.AllBuffered);
					}
					
					_matchWith = MATCH.Down;
					
					opponentCurrentPos.transform.position = activeRight.transform.position;
					
					opponentCurrentPos.transform.localScale = new Vector3(40f,40f,40f);
					
					oppoTile = activeRight.transform;
					
					RotatePosesDC();
					
				}
				
				else
				{
					
					opponentpassing1 ++;
					
				}

		}
		

	}
	/// <summary>
	/// Same placement for the second computer's tile, counting a pass for it when nothing matches.
	/// </summary>
	[RPC]
	public void MoveOpponentPoses2()
	{

		if(PhotonNetwork.offlineMode)
		{
			foreach(GameObject child in domimoPlaces.place.arrayList)
			{
				
				if(child.activeSelf)
				{
					if(int.Parse(child.name) % 2 == 0)
					{
						
						activeLeft = child;
					}
					
					else if(int.Parse(child.name) %2 == 1)
					{
						
						activeRight = child;
					}
					
				}
				
			}
			
			
			if(currentUp == _lastUp)
			{
				_matchWith = MATCH.Up;
				
				opponentCurrentPos.transform.position = activeLeft.transform.position;
				
				opponentCurrentPos.transform.localScale = new Vector3(40f,40f,40f);
				
				side = "left";
				
				oppoTile = activeLeft.transform;
				
				
				RotatePoses();
			}
			
			else if(currentDown == _lastUp)
			{
				
				_matchWith = MATCH.Down;
				
				opponentCurrentPos.transform.position = activeLeft.transform.position;
				
				opponentCurrentPos.transform.localScale = new Vector3(40f,40f,40f);
				
				side = "left";
				
				oppoTile = activeLeft.transform;
				
				RotatePoses();
				
			}
			
			else if(currentUp == _lastDown)
			{
				
				_matchWith = MATCH.Up;
				
				opponentCurrentPos.transform.position = activeRight.transform.position;
				
				opponentCurrentPos.transform.localScale = new Vector3(40f,40f,40f);
				
				side = "right";
				
				oppoTile = activeRight.transform;
				
				RotatePoses();
			}
			
			else if(currentDown == _lastDown)
			{
				
				_matchWith = MATCH.Down;
				
				opponentCurrentPos.transform.position = activeRight.transform.position;
				
				opponentCurrentPos.transform.localScale = new Vector3(40f,40f,40f);
				
				side = "right";
				
				oppoTile = activeRight.transform;
				
				RotatePoses();
				
			}
			
			else
			{
				
				opponentpassing2 ++;
				
			}

		}

		else if(!moveoppoposesDC2)
		{
			
			// Online only empty spots are taken, so a spot filled earlier is never chosen again.
			domimoPlaces.place.FillSpaceSingle(fillspace);
			foreach(GameObject child in domimoPlaces.place.arrayList)
				
			{
				
				if(child.activeSelf)
				{
					if((int.Parse(child.name) % 2 == 0)  && child.tag =="empty")
					{
						
						activeLeft = child;
					}
					
					else if(int.Parse(child.name) %2 == 1 && child.tag =="empty")
					{
						
						activeRight = child;
					}
					
				}
				
			}
			
			
			moveoppoposesDC2 = true;
			
			
			if(currentUp == _lastUp)
			{
				side = "left";
				
				if(PhotonNetwork.isMasterClient)
				{
					Photonview.RPC("sideupdateDC",PhotonTargets.AllBuffered);
				}
				
				
				_matchWith = MATCH.Up;
				
				opponentCurrentPos.transform.position = activeLeft.transform.position;
				
				opponentCurrentPos.transform.localScale = new Vector3(40f,40f,40f);
				
				oppoTile = activeLeft.transform;
				
				RotatePosesDC();
			}
			
			else if(currentDown == _lastUp)
			{
				
				side = "left";
				
				if(PhotonNetwork.isMasterClient)
				{
					Photonview.RPC("sideupdateDC",PhotonTargets.AllBuffered);
				}
				
				_matchWith = MATCH.Down;
				
				opponentCurrentPos.transform.position = activeLeft.transform.position;
				
				opponentCurrentPos.transform.localScale = new Vector3(40f,40f,40f);
				
				oppoTile = activeLeft.transform;
				
				RotatePosesDC();
				
			}
			
			else if(currentUp == _lastDown)
			{
				
				side = "right";
				
				if(PhotonNetwork.isMasterClient)
				{
					Photonview.RPC("sideupdateDC",PhotonTargets.AllBuffered);
				}
				
				_matchWith = MATCH.Up;
				
				opponentCurrentPos.transform.position = activeRight.transform.position;
				
				opponentCurrentPos.transform.localScale = new Vector3(40f,40f,40f);
				
				oppoTile = activeRight.transform;
				
				RotatePosesDC();
			}
			
			else if(currentDown == _lastDown)
			{
				
				side = "right";
				
				if(PhotonNetwork.isMasterClient)
				{
					Photonview.RPC("sideupdateDC",PhotonTargets.AllBuffered);
				}
				
				_matchWith = MATCH.Down;
				
				opponentCurrentPos.transform.position = activeRight.transform.position;
				
				opponentCurrentPos.transform.localScale = new Vector3(40f,40f,40f);
				
				oppoTile = activeRight.transform;
				
				RotatePosesDC();
				
			}
			
			else
			{
				
				opponentpassing2 ++;
				
			}

		}


	}
	
	/// <summary>
	/// Orients the computer's tile for its arm and updates that end. Left arm: counts 5–6 give 0
	/// for Down or 180 for Up, 7 and above -90 or 90, lower counts 90 or -90; the right arm swaps
	/// the Down and Up sets. Down makes the left pip the new end, Up the right pip.
	/// </summary>
	[RPC]
	public void RotatePoses()
	{
		
		int rotateMultiple = 1;
		
		
		if(side == "left")
		{
			if(_leftSide >= 5 && _leftSide < 7)
				rotateMultiple = -2;
			
			else
				rotateMultiple = 1;

			// Offline the arm count is raised here, before the rotation is chosen, and only once a
			// tile is already on the board.
			if(PhotonNetwork.offlineMode)
			{
				if(usedPoses.Count != 0)
				{
					_leftSide++;
				}
			}
			
			
			if(_matchWith == MATCH.Down)
			{
				
				if((_leftSide >= 5 && _leftSide <7) )
				{
					opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,0);
				}
				else if(_leftSide >= 7 )
				{
					opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,-90);
				}
				
				else 
				{
					opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,90);
				}
				
				_lastUp = currentUp;
				
				
			}
			
			else if(_matchWith == MATCH.Up)
			{
				
				
				if(_leftSide >= 5 && _leftSide <7)
				{
					opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,180);
				}
				else if(_leftSide >= 7 )
				{
					opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,90);
				}
				
				else 
				{
					opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,-90*rotateMultiple);
				}
				
				
				_lastUp = currentDown;
				
			}
			
			
		}
		
		else if(side == "right")
		{
			
			if(_rightSide >= 5 && _rightSide < 7)
				rotateMultiple = 2;
			
			
			else
				rotateMultiple = 1;

			
			if(PhotonNetwork.offlineMode)
			{
				if(usedPoses.Count!= 0)
				{
					
					_rightSide++;
				}
			}

			
			if(_matchWith == MATCH.Down)
			{
				
				if((_rightSide >= 5 && _rightSide <7))
				{
					opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,180);
				}
				else if(_rightSide >= 7 )
				{
					opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,90);
				}
				
				else 
				{
					opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,-90*rotateMultiple);
				}
				
				
				_lastDown = currentUp;
			}
			
			else if(_matchWith == MATCH.Up)
			{
				
				if(_rightSide >= 5 && _rightSide <7)
				{
					opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,0);
				}
				else if(_rightSide >= 7 )
				{
					opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,-90);
				}
				
				else 
				{
					opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,90*rotateMultiple);
				}
				
				
				_lastDown = currentDown;
				
				
			}
			
		}
		
	}

	/// <summary>
	/// Online orientation without changing the count, which sideupdateDC does. The master applies
	/// the same rotations as RotatePoses; other clients apply the other match kind's rotation set,
	/// and both update the ends the same way.
	/// </summary>
	public void RotatePosesDC()
	{

		if(PhotonNetwork.isMasterClient)
		{
			
			int rotateMultiple = 1;
			
			
			if(side == "left")
			{
				if(_leftSide >= 5 && _leftSide < 7)
					rotateMultiple = -2;
				
				else
					rotateMultiple = 1;
				
				
				if(_matchWith == MATCH.Down)
				{
					
					if((_leftSide >= 5 && _leftSide <7) )
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,0);
					}
					else if(_leftSide >= 7 )
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,-90);
					}
					
					else 
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,90);
					}
					
					_lastUp = currentUp;
					
					
				}
				
				else if(_matchWith == MATCH.Up)
				{
					
					
					if(_leftSide >= 5 && _leftSide <7)
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,180);
					}
					else if(_leftSide >= 7 )
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,90);
					}
					
					else 
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,-90*rotateMultiple);
					}
					
					
					_lastUp = currentDown;
					
				}
				
				
			}
			
			else if(side == "right")
			{
				
				if(_rightSide >= 5 && _rightSide < 7)
					rotateMultiple = 2;
				
				
				else
					rotateMultiple = 1;
				
				
				
				if(_matchWith == MATCH.Down)
				{
					
					if((_rightSide >= 5 && _rightSide <7))
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,180);
					}
					else if(_rightSide >= 7 )
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,90);
					}
					
					else 
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,-90*rotateMultiple);
					}
					
					
					_lastDown = currentUp;
				}
				
				else if(_matchWith == MATCH.Up)
				{
					
					if(_rightSide >= 5 && _rightSide <7)
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,0);
					}
					else if(_rightSide >= 7 )
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,-90);
					}
					
					else 
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,90*rotateMultiple);
					}
					
					
					_lastDown = currentDown;
					
					
				}
				
			}
			
		}

		else
		{
			
			// Non-master clients apply the other match kind's rotation set from here on.
			int rotateMultiple = 1;
			
			
			if(side == "left")
			{
				if(_leftSide >= 5 && _leftSide < 7)
					rotateMultiple = -2;
				
				else
					rotateMultiple = 1;
				
				
				if(_matchWith == MATCH.Up)
				{
					
					
					if(_leftSide >= 5 && _leftSide <7)
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,0);
					}
					else if(_leftSide >= 7 )
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,-90);
					}
					
					else 
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,90);
					}
					
					
					_lastUp = currentDown;
					
				}
				
				else if(_matchWith == MATCH.Down)
				{

					if((_leftSide >= 5 && _leftSide <7) )
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,180);
					}
					else if(_leftSide >= 7 )
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,90);
					}
					
					else 
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,-90*rotateMultiple);
					}
					
					
					
					_lastUp = currentUp;
					
					
				}
				
				
			}
			
			else if(side == "right")
			{
				
				if(_rightSide >= 5 && _rightSide < 7)
					rotateMultiple = 2;
				
				
				else
					rotateMultiple = 1;
				
				
				if(_matchWith == MATCH.Up)
				{
					
					if(_rightSide >= 5 && _rightSide <7)
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,180);
					}
					else if(_rightSide >= 7 )
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,90);
					}
					
					else 
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,-90*rotateMultiple);
					}
					
					
					_lastDown = currentDown;
					
					
				}
				
				else if(_matchWith == MATCH.Down)
				{
					
					if((_rightSide >= 5 && _rightSide <7))
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,0);
					}
					else if(_rightSide >= 7 )
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,-90);
					}
					
					else 
					{
						opponentCurrentPos.transform.rotation = Quaternion.Euler(0,0,90*rotateMultiple);
					}
					
					
					
					_lastDown = currentUp;
					
					
				}
				
			}
			
		}

	}
	
	[RPC]
	
	
	//Fill opponent Poses
	public void FillOpponentPoses1(string tileNumber, string poseNumber, Quaternion _rotation)
	{
		

		// Completes the computer's move for the first opponent: resets its pass count, marks the
		// chosen spot filled, restores the tile's face from oppoPosesSprite1 by its position in
		// the hand, moves it under UsedPosed and ends the turn.
		if(PhotonNetwork.offlineMode)
		{
			
			opponentpassing1 = 0;
			
			opponentused1 = true;
			
			
			int spriteIndex = 0;
			
			_poseCounterForOpponent1 = 0;
			
			//Make my pose the normal
			
			if(side == "left")
			{
				oppoTile = activeLeft.transform;
				
			}
			else if(side == "right")
			{
				oppoTile = activeRight.transform;
				
			}
			
			oppoTile.gameObject.tag = "filled";
			
			oppoTile.GetComponent<BoxCollider>().enabled = false;
			
			
			
			// The face slot is the tile's child index in opponentPoses1, found the same way as in
			// DrawFromPlayerB.
			Transform pose = opponentCurrentPos.transform;
			foreach (Transform child in opponentPoses1.transform) {
				
				
				
				if(child.name == pose.name)
				{
					
					spriteIndex = _poseCounterForOpponent1;
					
					UnityEngine.Debug.Log("This is the value" + spriteIndex);
					
					pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite1[spriteIndex];
					
					oppoPosesSprite1.RemoveAt(spriteIndex);
					
					
					
				}
				
				
				
				_poseCounterForOpponent1++;
				
			}
			
			pose.parent = UsedPosed.transform;
			
			Indicate.Clear();
			
			// Offline the second computer takes over at once, and the tile is whitened after that.
			getoppotime1 = false;
			
			//Passing Turn For Next Player
			
			SingleOpponentTurn2();
			
			MakeItNormalPose(pose.gameObject);
		}

		else if(!filloppoposesDC1)
		{
			// Online the first call in a turn does the work; it then stops the seat's tick and
			// lets the master pass the turn on.
			print("FilledPoses 1 Called");
			filloppoposesDC1 = true;

			opponentpassing1 = 0;
			
			opponentused1 = true;
			int spriteIndex = 0;
			
			_poseCounterForOpponent1 = 0;
			
			//Make my pose the normal
			
			if(side == "left")
			{
				
				oppoTile = activeLeft.transform;
				
			}
			else if(side == "right")
			{
				
				oppoTile = activeRight.transform;
				
			}


			oppoTile.gameObject.tag = "filled";
			
			oppoTile.GetComponent<BoxCollider>().enabled = false;

			
			Transform pose = opponentCurrentPos.transform;
			foreach (Transform child in opponentPoses1.transform) {
				
				if(child.name == pose.name)
				{
					spriteIndex = _poseCounterForOpponent1;

					UnityEngine.Debug.Log("This is the value of PoseSprite: " + spriteIndex);

					
					pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite1[spriteIndex];

					oppoPosesSprite1.RemoveAt(spriteIndex);
					
				}
				
				
				
				_poseCounterForOpponent1 ++;
			}

			pose.parent = UsedPosed.transform;
			
			Indicate.Clear();
			
			getoppotime1 = false;
			
			MakeItNormalPose(pose.gameObject);

			// The tick stops here so the bar cannot also pass the turn after the move.
			CancelInvoke("OpponentTurn1");

			domimoPlaces.place.ColliderDC();
			

			// Only the master passes the turn, so it advances once.
			if(PhotonNetwork.isMasterClient)
			{
				PassTheTurn();
			}


		}
		
	} 
	
	
	[RPC]
	public void FillOpponentPoses2(string tileNumber, string poseNumber, Quaternion _rotation)
	{
		// Same completion for the second computer's tile, handing the turn back to this player
		// offline and to the next seat online.
		if(PhotonNetwork.offlineMode)
		{
			
			opponentpassing2 = 0;
			
			opponentused2 = true;
			
			
			
			int spriteIndex = 0;
			
			_poseCounterForOpponent2 = 0;
			
			
			
			if(side == "left")
			{
				oppoTile = activeLeft.transform;
				
			}
			else if(side == "right")
			{
				oppoTile = activeRight.transform;
				
			}

			
			oppoTile.gameObject.tag = "filled";
			
			oppoTile.GetComponent<BoxCollider>().enabled = false;
			//Make my pose the normal
			
			
			Transform pose = opponentCurrentPos.transform;
			foreach (Transform child in opponentPoses2.transform) {
				
				
				
				if(child.name == pose.name)
				{
					
					spriteIndex = _poseCounterForOpponent2;
					
					UnityEngine.Debug.Log("This is the value" + spriteIndex);
					
					pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite2[spriteIndex];
					
					oppoPosesSprite2.RemoveAt(spriteIndex);
					
					
					
				}
				
				
				
				_poseCounterForOpponent2++;
				
			}
			
			pose.parent = UsedPosed.transform;
			
			Indicate.Clear();
			
			getoppotime2 = false;
			
			//Passing Turn For Next Player
			
			SingleMyTurn();
			
			MakeItNormalPose(pose.gameObject);
			
		}

		else if(!filloppoposesDC2)
		{
			print("FilledPoses 2 Called");
			
			//Make my pose the normal
			filloppoposesDC2 = true;

			opponentpassing2 = 0;
			
			opponentused2 = true;
			int spriteIndex = 0;
			
			_poseCounterForOpponent2 = 0;
			
			if(side == "left")
			{
				
				oppoTile = activeLeft.transform;
				
			}
			else if(side == "right")
			{
				
				oppoTile = activeRight.transform;
				
			}
			
			oppoTile.gameObject.tag = "filled";
			
			oppoTile.GetComponent<BoxCollider>().enabled = false;
			
			
			Transform pose = opponentCurrentPos.transform;
			foreach (Transform child in opponentPoses2.transform) {
				
				if(child.name == pose.name)
				{
					
					spriteIndex = _poseCounterForOpponent2;

					UnityEngine.Debug.Log("This is the value PoseSprite: " + spriteIndex);

					
					
					pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite2[spriteIndex];
					
					oppoPosesSprite2.RemoveAt(spriteIndex);
					
					
					
				}
				
				
				
				_poseCounterForOpponent2++;
			}

				pose.parent = UsedPosed.transform;

				Indicate.Clear();
				
				
				getoppotime2 = false;

				MakeItNormalPose(pose.gameObject);
				
				CancelInvoke("OpponentTurn2");
				
				domimoPlaces.place.ColliderDC();
				
				
				if(PhotonNetwork.isMasterClient)
				{
					PassTheTurn();
				}

		}

	}

	/// <summary>
	/// Offline end check run at each hand-over: an empty hand, or all three seats having passed at
	/// least three times each, scores the round and clears the table.
	/// </summary>
	public void winConditions()
	{

		if((PlayerMe.transform.childCount == 0 || Player2.transform.childCount == 0 || Player3.transform.childCount == 0))
			
		{
			
			print("Game Over");
			displayScore();
	
			ClearTheGame();
			
		}
		
		else if(opponentpassing1 >= 3 && mypassing >= 3 && opponentpassing2 >= 3)
		{
			
			// Every seat passing at least three times since its last play counts as a blocked
			// round.
			print("Game Over");
			displayScore();
			ClearTheGame();
			
		}

	}
	//To Choose From Draw Btn and Pass
	
	public void showSinglePass()
	{
		// Swaps the draw button for a live pass button unless over is set.
		if(!over)
		{
			
			drawButton.SetActive(false);

			passBtn.SetActive(true);
			passBtn.GetComponent<BoxCollider>().enabled = true;
			passBtn.GetComponent<UISpriteAnimation>().enabled = true;
		}
	}
	
	/// <summary>
	/// Hides both buttons and stops the pass button's animation and clicks.
	/// </summary>
	public void hideSinglePass()
	{
		drawButton.SetActive(false);

		passBtn.SetActive(false);
		passBtn.GetComponent<BoxCollider>().enabled = false;
		passBtn.GetComponent<UISpriteAnimation>().enabled = false;
		
	}
	
	/// <summary>
	/// Pass button action in offline play: counts the pass, hides the buttons and gives the turn to
	/// the first computer; online it does nothing.
	/// </summary>
	public void OnPassDown()
	{

		
		if(PhotonNetwork.offlineMode)
		{
			mypassing ++;
			hideSinglePass();

			getmytime = false;
			
			SingleOpponentTurn1();
			
		}
		
	}
	
	/// <summary>
	/// Lets showSinglePass show the pass button again.
	/// </summary>
	public void resetOver()
	{
		over = false;
	}
	/// <summary>
	/// Appends the board's tiles to usedPoses without clearing it, so a tile can be listed more
	/// than once; resetUsedPoses gives the same result either way.
	/// </summary>
	public void getUsedPoses()
	{
		for(int loop = 0; loop<UsedPosed.transform.childCount ; loop++)
		{
			usedPoses.Add(UsedPosed.transform.GetChild(loop).gameObject);
			
		}
		
	}
	
	/// <summary>
	/// Restores white on every tile listed in usedPoses, removing any highlight tint.
	/// </summary>
	public void resetUsedPoses()
	{
		if(usedPoses.Count != 0)
		{
			
			foreach(GameObject pose in usedPoses)
			{
				
				pose.GetComponent<SpriteRenderer>().color = Color.white;
				
			}
			
			
		}
	}

	/// <summary>
	/// Called from ClearTheGame; picks the result panel from the round-win tallies. A single leader
	/// gets the round panel with name and picture, two tied leaders both names, and all equal the
	/// draw panel. Example: tallies 3, 1, 1 show this client's name alone.
	/// </summary>
	public void EndGameUI()
	{
		showendUI = true;

		if(roundCounter1>roundCounter2 && roundCounter1>roundCounter3 && player1Counter!=6 && player2Counter!=6 && player3Counter!=6)
		{
			RoundCompletePanel.SetActive (true);

			gamedrawPanel.SetActive(false);
			
			roundwinnerName1.gameObject.SetActive(false);
			roundwinnerName2.gameObject.SetActive(false);
			roundwinnerName.gameObject.SetActive(true);

			roundwinnerName.text = myName.text;

			wonroundPic.mainTexture = ingamePic.mainTexture;
		}
		
		else if(roundCounter1<roundCounter2 && roundCounter2>roundCounter3 && player1Counter!=6 && player2Counter!=6 && player3Counter!=6)
		{

			RoundCompletePanel.SetActive (true);

			gamedrawPanel.SetActive(false);
			
			roundwinnerName1.gameObject.SetActive(false);
			roundwinnerName2.gameObject.SetActive(false);
			roundwinnerName.gameObject.SetActive(true);

			roundwinnerName.text = player2name.text;

			wonroundPic.mainTexture = oppoPic1.mainTexture;
		}
		
		else if(roundCounter1<roundCounter3 && roundCounter2<roundCounter3 && player1Counter!=6 && player2Counter!=6 && player3Counter!=6)
		{
			RoundCompletePanel.SetActive (true);


			gamedrawPanel.SetActive(false);

			roundwinnerName1.gameObject.SetActive(false);
			roundwinnerName2.gameObject.SetActive(false);
			roundwinnerName.gameObject.SetActive(true);

			roundwinnerName.text = player3name.text;
			wonroundPic.mainTexture = oppoPic2.mainTexture;
		}
		
		else if(roundCounter1>roundCounter3 && roundCounter1 == roundCounter2 && player1Counter!=6 && player2Counter!=6 && player3Counter!=6)
		{
			RoundCompletePanel.SetActive (true);
			gamedrawPanel.SetActive(false);
			
			roundwinnerName1.gameObject.SetActive(true);
			roundwinnerName2.gameObject.SetActive(true);
			roundwinnerName.gameObject.SetActive(false);

			roundwinnerName1.text = myName.text;
			roundwinnerName2.text = player2name.text;
			wonroundPic.mainTexture = ingamePic.mainTexture;
		}
		
		else if(roundCounter1>roundCounter2 && roundCounter1 == roundCounter3 && player1Counter!=6 && player2Counter!=6 && player3Counter!=6)
		{

			RoundCompletePanel.SetActive (true);
			gamedrawPanel.SetActive(false);
			
			roundwinnerName1.gameObject.SetActive(true);
			roundwinnerName2.gameObject.SetActive(true);
			roundwinnerName.gameObject.SetActive(false);

			roundwinnerName1.text = myName.text;
			roundwinnerName2.text = player3name.text;
			wonroundPic.mainTexture = ingamePic.mainTexture;
		}
		
		else if(roundCounter2>roundCounter1 && roundCounter2 == roundCounter3 && player1Counter!=6 && player2Counter!=6 && player3Counter!=6)
		{

			RoundCompletePanel.SetActive (true);
			gamedrawPanel.SetActive(false);
			
			roundwinnerName1.gameObject.SetActive(true);
			roundwinnerName2.gameObject.SetActive(true);
			roundwinnerName.gameObject.SetActive(false);

			roundwinnerName1.text = player2name.text;
			roundwinnerName2.text = player3name.text;
			wonroundPic.mainTexture = oppoPic1.mainTexture;
		}
		
		else if(roundCounter2>roundCounter3 && roundCounter2 == roundCounter1 && player1Counter!=6 && player2Counter!=6 && player3Counter!=6)
		{
			RoundCompletePanel.SetActive (true);
			gamedrawPanel.SetActive(false);
			
			roundwinnerName1.gameObject.SetActive(true);
			roundwinnerName2.gameObject.SetActive(true);
			roundwinnerName.gameObject.SetActive(false);
			roundwinnerName1.text = myName.text;
			roundwinnerName2.text = player2name.text;
			wonroundPic.mainTexture = ingamePic.mainTexture;
		}
		
		else if(roundCounter3>roundCounter1 && roundCounter2 == roundCounter3 && player1Counter!=6 && player2Counter!=6 && player3Counter!=6)
		{

			RoundCompletePanel.SetActive (true);
			gamedrawPanel.SetActive(false);
			
			roundwinnerName1.gameObject.SetActive(true);
			roundwinnerName2.gameObject.SetActive(true);
			roundwinnerName.gameObject.SetActive(false);
			roundwinnerName1.text = player2name.text;
			roundwinnerName2.text = player3name.text;
			wonroundPic.mainTexture = oppoPic1.mainTexture;
		}
		
		else if(roundCounter3>roundCounter2 && roundCounter3 == roundCounter1  && player1Counter!=6 && player2Counter!=6 && player3Counter!=6)
		{

			RoundCompletePanel.SetActive (true);
			gamedrawPanel.SetActive(false);
			
			roundwinnerName1.gameObject.SetActive(true);
			roundwinnerName2.gameObject.SetActive(true);
			roundwinnerName.gameObject.SetActive(false);
			roundwinnerName1.text = myName.text;
			roundwinnerName2.text = player3name.text;
			wonroundPic.mainTexture = ingamePic.mainTexture;
		}
		
		else if(roundCounter1 == roundCounter2 && roundCounter2 == roundCounter3 && player1Counter!=6 && player2Counter!=6 && player3Counter!=6)
		{
			// All three tallies equal sets draw, so NewRound deals the next round by highest
			// double.
			gamedrawPanel.SetActive(true);
			RoundCompletePanel.SetActive (false);

			draw = true;

			player1.text = myName.text;
			
			player2.text = player2name.text;
			
			player3.text = player3name.text;

			drawPic1.mainTexture = ingamePic.mainTexture;

			drawPic2.mainTexture = oppoPic1.mainTexture;

			drawPic3.mainTexture = oppoPic2.mainTexture;
			
		}

		else if(player1Counter == 6 && player2Counter < 6 && player3Counter < 6)
		{
			// When this client's own tally reaches six it shows the won panel and sends SetLost to
			// the other clients.
			SetWon();

			Photonview.RPC("SetLost",PhotonTargets.OthersBuffered);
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
	/// Runs on each losing client, filling the labels from its own view: lostPlayer1 is that
	/// client's own name and score.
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

}
