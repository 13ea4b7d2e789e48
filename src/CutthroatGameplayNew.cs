using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public partial class CutthroatGameplayNew : Photon.MonoBehaviour {


	/////////// Ui label to show the timer and opponent timer ///////////////////

	public UILabel Testinglabel;
	public UILabel testingLabel2;
	public UILabel testingLabel3;
	public UIProgressBar myTimer;
	public UIProgressBar opponentTimer1;
	public UIProgressBar opponentTimer2;
	public UIProgressBar opponentTimer3;
	
	/////////// all the gameobject for pose place holders///////////////////

	public GameObject PlayerMe;
	public GameObject Player2;
	public GameObject Player3;
	public GameObject Player4;
	public GameObject UsedPosed;
	public GameObject _places;
	public GameObject passBtn;
	public GameObject RoundCompletePanel;
	public GameObject opponentPoses1;
	public GameObject opponentPoses2;
	public GameObject opponentPoses3;
	public Sprite blackPose;
	public Sprite whitePose;
	
	/////////// for getting counter to know no one is passing anymore declaring the game as draw ///////////////////
	
	private int passingNumber;
	private int _lastUp, _lastDown;
	
	
	/////////// for showing online or offline status on UI///////////////////

	public UISprite MeOnline;
	public UISprite OppoOnline1;
	public UISprite OppoOnline2;
	public UISprite OppoOnline3;

	/////////// to make the particular pose glow when we clixk on the respective pose///////////////////

	GameObject _currentPose;
	
	/////////// UI label to show the wins of both players///////////////////

	public UILabel myWinText;
	public UILabel OppoWinText1;
	public UILabel OppoWinText2;
	public UILabel OppoWinText3;
	
	/////////// left and right side of dominoes///////////////////
	
	private int _leftSide, _rightSide;

	
	/////////// yahtzee bonus counter for 2 spots in a hand///////////////////
	
	private int player1Counter;
	private int player2Counter;
	private int player3Counter;
	private int player4Counter;
	
	/////////// Set name of player to the UI label ///////////////////
	
	public UILabel player2name;
	public UILabel player3name;
	public UILabel player4name;
	
	/////////// value to calculate when the round should be declared draw ///////////////////
	
	public int midCount;
	
	/////////// to count how many times my turn was skip N time out in a game ///////////////////
	
	public int myMissedTurn;
	public int oppoMissedTurn1, oppoMissedTurn2;
	
	/////////// to left the match if any player was missed his turn 3 time in a game ///////////////////
	
	public bool inactive;
	
	/////////// Set the auto time in multisinglePlayer ///////////////////
	
	public UISlider computertimer1, computertimer2, computertimer3;

	/////////// to check user gets the timer ///////////////////
	
	public bool getmytime, getoppotime1, getoppotime2, getoppotime3;
	
	/////////// check for RPC call ///////////////////
	
	public bool callOnce;

	/////////// Smooth the pose when we select it			    ///////////////////
	/////////// gets the PoseNumber and give it 2 other players///////////////////

	public bool selected1, selected2, selected3;
	public int selectPose;

	/////////// To get the Poses that opponent Do ///////////////////
	/////////// To get the Poses that opponent Do ///////////////////
	/////////// To get the Poses that opponent Do ///////////////////

	public bool moveoppoPose;
	int _turnValue = -1, myturn = -1;
	int myWin = 7, opponentWin1 = 7, opponentWin2 = 7, opponentWin3 = 7;
	public bool opponentused1 = true, opponentused2 = true, opponentused3 = true;

	public List<Sprite> oppoPosesSprite1 = new List<Sprite>();
	public List<Sprite> oppoPosesSprite2 = new List<Sprite>();
	public List<Sprite> oppoPosesSprite3 = new List<Sprite>();
	
	List<GameObject> arrayList = new List<GameObject>();
	
	public List<GameObject> playerA = new List<GameObject>();
	public List<GameObject> playerB = new List<GameObject>();
	public List<GameObject> playerC = new List<GameObject>();
	public List<GameObject> playerD = new List<GameObject>();
	
	public List<GameObject> Indicate = new List<GameObject>();
	public List<GameObject> usedPoses = new List<GameObject>();
	
	/////////// it is self or and the object which we make fill in the open side ///////////////////

	private GameObject fillspace;
	
	/////////// To add the poses when we click on one of the open pose ///////////////////
	
	public GameObject activeLeft, activeRight;
	public int currentUp, currentDown;
	
	/////////// check all the 4 sides and to be open for all the players ///////////////////
	
	public GameObject opponentCurrentPos;
	public string side;
	
	/////////// To pass the turn to the next player as soon as the setSoTow is called ///////////////////
	
	public int singleTurn;
	
	/////////// the Poses that opponent Makes by using tile ///////////////////

	public Transform oppoTile;

	/////////// attributes to check how many times you pass when no one is left to play ///////////////////

	public int mypassing, opponentpassing1, opponentpassing2, opponentpassing3;
	public bool over = false;
	
	/////////// check whether opponent is disconnected ///////////////////
	
	public bool opponentdc1;
	public bool opponentdc2;
	public bool opponentdc3;
	
	/////////// Reset the values after the round is complete///////////////////
	
	public GameObject gamedrawPanel;
	public UILabel roundwinnerName;
	public UILabel roundwinnerName1;
	public UILabel roundwinnerName2;
	
	
	/////////// if only one player is playing for complete timer declare as draw ///////////////////
	
	public UILabel player1;
	public UILabel player2;
	public UILabel player3;
	public UILabel player4;
	
	/////////// gamseset panel as soon as the match ends ///////////////////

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

	/////////// To make the turn true and false in a match###################
	
	public int turn;
	public bool turn1;
	public bool turn2;
	public bool turn3;
	
	/////////// value to get from the randomPoses script###################
	
	public int randpose;
	MATCH _matchWith;
	
	/////////// to remove the opponent dominos by using the effect of matchmaking panel###################
	
	public bool moveoppoposesDC1;
	public bool moveoppoposesDC2;
	public bool moveoppoposesDC3;
	
	
	/////////// to fill empty dominose by using the effect of matchmaking panel###################
	
	public bool filloppoposesDC1;
	public bool filloppoposesDC2;
	public bool filloppoposesDC3;
	
	/////////// ID of the disconnected player to replace here///////////////////
	
	public int dcID;
	
	/////////// It gets the position of the player ///////////////////

	Position _myPlace, placeDC;
	
	/////////// gets the value of the dimanding pose points according to maximum ///////////////////

	int random;
	
	/////////// Photon variable///////////////////
	
	PhotonView Photonview;
	GameObject allPoses;
	
	/////////// UI for showing in game score of 4 players ///////////////////
	
	public UILabel myScore;
	public UILabel oppoScore1;
	public UILabel oppoScore2;
	public UILabel oppoScore3;
	
	/////////// counter to know who won or lost in a round ///////////////////
	
	public int roundCounter1, roundCounter2, roundCounter3, roundCounter4;
	
	/////////// Filling opponent row column wise and indicate ready to play on the respective row column ///////////////////
	
	public bool fillopponentDC1;
	public bool fillopponentDC2;
	public bool fillopponentDC3;
	
	/////////// different ID for all the player ///////////////////

	public int masterID, myID, oppoID1, oppoID2, oppoID3; 
	
	/////////// if any player break the game the try will occur ///////////////////
	
	public bool gamebreak;
	
	/////////// once you have opponent dominos to fill in the window ///////////////////

	public bool distributeNext, newRound;

	/////////// depends on who wins what will be write here ///////////////////

	public bool meWon;
	public bool oppoWon1;
	public bool oppoWon2;
	public bool oppoWon3;
	
	/////////// thrird player values including facebook id, facebook profile pic etc ///////////////////

	public UITexture oppoPic1;
	public string oppoFBid1;
	public string oppourl1;
	public int oppopos1;
	
	/////////// Secons player values including facebook id, facebook profile pic etc ///////////////////

	public UITexture oppoPic2;
	public string oppoFBid2;
	public string oppourl2;
	public int oppopos2;
	
	/////////// Fllfirst player values including facebook id, facebook profile pic etc ///////////////////
	
	public UITexture oppoPic3;
	public string oppoFBid3;
	public string oppourl3;
	public int oppopos3;

	/////////// You fbid and playerpref username as well as UITexture for facebook too ///////////////////

	public string myFBid;
	public UILabel myName;
	
	/////////// Created a separate script for gameplay New ///////////////////
	
	public RandomGamePlay gameplayScript;
	
	/////////// Hide the game as soon as any player disconnectes ///////////////////

	public GameObject otherPlayerDisconnected;

	/////////// Disconnected text showing on rejoined or whole match cancelled ///////////////////

	public Text disconnectText;
	public bool showendUI;

	/////////// Unity Varibale that I mostly use facebook id for ///////////////////
	
	public bool master;
	public GameObject missedturnpopup;
	public GameObject dropedpopup;
	public bool draw = false;
	
	
	/////////// To check single player or multiplayer ///////////////////

	public bool singlePlayer;
	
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
	
	private int dummy, counter;
	
	private int oppoCount, oppoCount1, oppoCount2, oppoCount3;

	private int _poseCounterForOpponent1, _poseCounterForOpponent2, _poseCounterForOpponent3;

	void Start()
	{
		gamebreak = false;
		myID = PhotonNetwork.player.ID;
		myuserID = PlayerPrefs.GetString("userID");
		if (FB.IsLoggedIn) {
						myFBid = FB.UserId;
						}
		// Opponent ids are only set when exactly three other players are present. Otherwise they
		// keep their defaults, and senID will match none of them.
		if (PhotonNetwork.otherPlayers.Count() == 3) {
			oppoID1 = PhotonNetwork.otherPlayers [0].ID;
			oppoID2 = PhotonNetwork.otherPlayers [1].ID;
			oppoID3 = PhotonNetwork.otherPlayers [2].ID;
			masterID = PhotonNetwork.masterClient.ID;
						}
		print ("This is my ID" + myID + "******" + PhotonNetwork.player.ID);
		Photonview = GetComponent<PhotonView>();
		if(PhotonNetwork.inRoom && PhotonNetwork.otherPlayers.Count() == 3)
			{
				if (Application.loadedLevelName == "Facebook4Cut") 
				{
						myName.text = PlayerPrefs.GetString("name");
				}
				else
				{
					player2name.text = player2name.name;
					player3name.text = player3name.name;
					player4name.text = player4name.name;
				}
			}

		// With all four players in, the room is closed to newcomers. Each client then broadcasts
		// its own name and ids, so every peer can label its three opponents.
		if (PhotonNetwork.playerList.Count () == 4) 
				{
			PhotonNetwork.room.open = false;
			// The RPC also reaches the sender, but senID ignores its own id because that id
			// matches none of the opponent ids. It goes a second later, once every client has
			// started and knows its opponents' ids.
			Invoke("sendID", 1f);
				}

		if(PhotonNetwork.isMasterClient)
		{	
			master = true;
		}
		StartGame();	
	}
	
	/// <summary>
	/// Fetches the opponent's Facebook profile picture. The texture is only applied when its width
	/// is over 8 pixels, so a failed or empty download leaves the current picture in place.
	/// </summary>
	IEnumerator LoadOpponentPicture1(UITexture pic)
	{
		string picurl = "https://graph.facebook.com/" + oppoFBid1 +"/picture?type=large&return_ssl_resources=1";
		WWW loader = new WWW(picurl);
		yield return loader;
		if(loader.texture.width > 8)
			pic.mainTexture = loader.texture;
	}
	IEnumerator LoadOpponentPicture2(UITexture pic)
	{
		string picurl = "https://graph.facebook.com/" + oppoFBid2 +"/picture?type=large&return_ssl_resources=1";
		WWW loader = new WWW(picurl);
		yield return loader;
		if(loader.texture.width > 8)
			pic.mainTexture = loader.texture;
	}
	IEnumerator LoadOpponentPicture3(UITexture pic)
	{
		string picurl = "https://graph.facebook.com/" + oppoFBid3 +"/picture?type=large&return_ssl_resources=1";
		WWW loader = new WWW(picurl);
		yield return loader;
		if(loader.texture.width > 8)
			pic.mainTexture = loader.texture;
	}
	
	void sendID()
	{
		Photonview.RPC("senID", PhotonTargets.All, myFBid, PlayerPrefs.GetString("name"), myuserID, myID);
	}

	[RPC]
	void senID(string fbid, string username, string userid , int id)
	{
		if (id == oppoID1) 
		{
			oppoFBid1 = fbid;
			opponentID1 = userid;
			player2name.text = username;
			StartCoroutine(LoadOpponentPicture1(oppoPic1));
		} 
		else if(id == oppoID2)
		{
			oppoFBid2 = fbid;
			opponentID2 = userid;
			player3name.text = username;
			StartCoroutine(LoadOpponentPicture2(oppoPic2));
		}
		else if(id == oppoID3)
		{
			oppoFBid3 = fbid;
			opponentID3 = userid;
			player4name.text = username;
			StartCoroutine(LoadOpponentPicture3(oppoPic3));
		}
	}


	/// <summary>
	/// Prepares the next round with a fresh tile set. Only the master deals, and the master takes
	/// the North seat.
	/// </summary>
	void NewRound()
	{
		newRound = true;
		// The round panel names the winner of one round, so each round counts afresh.
		roundCounter1 = roundCounter2 = roundCounter3 = roundCounter4 = 0;
		RoundCompletePanel.SetActive (false);
		gamedrawPanel.SetActive (false);
		
		// The tile prefab depends on the colour and spot-style settings only in the Facebook
		// scene. Every other combination, and every other scene, falls back to the default set.
		if (Application.loadedLevelName == "Facebook4Cut" && PlayerPrefs.GetInt ("DominosColor") == 1 && PlayerPrefs.GetInt ("SpotStyle") == 0)
		{
			allPoses = Instantiate(Resources.Load("Poses White New")) as GameObject;
		}
		else if (Application.loadedLevelName == "Facebook4Cut" && PlayerPrefs.GetInt ("DominosColor") == 0 && PlayerPrefs.GetInt ("SpotStyle") == 0)
		{
			allPoses = Instantiate(Resources.Load("Poses New")) as GameObject;
		}
		else if (Application.loadedLevelName == "Facebook4Cut" && PlayerPrefs.GetInt ("DominosColor") == 1 && PlayerPrefs.GetInt ("SpotStyle") == 1)
		{
			allPoses = Instantiate(Resources.Load("Poses White Colored New")) as GameObject;
		}
		else if (Application.loadedLevelName == "Facebook4Cut" && PlayerPrefs.GetInt ("DominosColor") == 0 && PlayerPrefs.GetInt ("SpotStyle") == 1)
		{
			allPoses = Instantiate(Resources.Load("Poses Colored New")) as GameObject;
		}
		else
		{
			allPoses = Instantiate(Resources.Load("Poses New")) as GameObject;
		}
		
		// The tiles are parented to this object and kept at unit scale so they line up with this
		// board.
		allPoses.transform.parent = transform;
		allPoses.transform.localScale = new Vector3(1, 1, 1);
		
		// Each tile gets its child index as its name, so a tile can be referred to by that number
		// across clients. This assumes every client loads the same prefab with the same child
		// order.
		for (int a = 0; a < allPoses.transform.childCount; a++)
		{
			// New tiles are appended to the list without clearing it first, so tiles from earlier
			// rounds stay in the list ahead of these ones.
			arrayList.Add(allPoses.transform.GetChild(a).gameObject);
			allPoses.transform.GetChild(a).name = a.ToString();
		}

		if(PhotonNetwork.isMasterClient)
		{
			DistributeNextRound();
			_myPlace = Position.North;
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
	/// Sets up the first round. It loads the tiles the same way NewRound does, but the master deals
	/// with DistributeTwo instead.
	/// </summary>
	void StartGame()
	{
		if (Application.loadedLevelName == "Facebook4Cut" && PlayerPrefs.GetInt ("DominosColor") == 1 && PlayerPrefs.GetInt ("SpotStyle") == 0)
		{
			allPoses = Instantiate(Resources.Load("Poses White New")) as GameObject;
		}
		else if (Application.loadedLevelName == "Facebook4Cut" && PlayerPrefs.GetInt ("DominosColor") == 0 && PlayerPrefs.GetInt ("SpotStyle") == 0)
		{
			allPoses = Instantiate(Resources.Load("Poses New")) as GameObject;
		}
		else if (Application.loadedLevelName == "Facebook4Cut" && PlayerPrefs.GetInt ("DominosColor") == 1 && PlayerPrefs.GetInt ("SpotStyle") == 1)
		{
			allPoses = Instantiate(Resources.Load("Poses White Colored New")) as GameObject;
		}
		else if (Application.loadedLevelName == "Facebook4Cut" && PlayerPrefs.GetInt ("DominosColor") == 0 && PlayerPrefs.GetInt ("SpotStyle") == 1)
		{
			allPoses = Instantiate(Resources.Load("Poses Colored New")) as GameObject;
		}
		else
		{
			allPoses = Instantiate(Resources.Load("Poses New")) as GameObject;
		}
		
		allPoses.transform.parent = transform;
		allPoses.transform.localScale = new Vector3(1, 1, 1);
		
		for (int a = 0; a < allPoses.transform.childCount; a++)
		{
			arrayList.Add(allPoses.transform.GetChild(a).gameObject);
			allPoses.transform.GetChild(a).name = a.ToString();
		}
		// Dealing happens only on the master, so the tiles are dealt once for the whole room.
		if(PhotonNetwork.isMasterClient)
		{
			DistributeTwo();
		}
	}


	// make the gameobject normal if any player select any pose 
	void MakeItNormalPose(GameObject pose)
	{
		pose.GetComponent<SpriteRenderer>().color = Color.white;
	}

	void OpponentTurn1()
	{
		// The turn index runs 0 for me and 1 to 3 for the opponents, in the same order as the
		// timers and the opponent ids.
		turn = 1;

		// In offline mode, no timer advances and nothing re-invokes, so this method does nothing
		// beyond setting the turn index.
		if (!PhotonNetwork.offlineMode)
		{
			// Each call adds 1/30 to the bar, and the method re-invokes itself every second, so a
			// full turn lasts about 30 seconds (30 ticks × 1/30 = 1).
			opponentTimer1.value = opponentTimer1.value + (1 / 30.0f);
			if (opponentdc1)
			{
				SingleOppoPoses1();
			}
			// This is an exact float comparison with 1. The turn only ends here if the summed
			// steps land on 1 exactly, or if the progress bar clamps the value at 1.
			if (opponentTimer1.value == 1)
			{
				Indicate.Clear();
				
				// When a timeout ends a turn, the pass button is hidden and disabled so it cannot
				// be pressed after the turn has gone.
				if (passBtn.activeSelf)
				{
					passBtn.GetComponent<UISpriteAnimation>().enabled = false;
					passBtn.GetComponent<BoxCollider>().enabled = false;
					passBtn.SetActive(false);
				}
				// A dropped opponent cannot pass for itself. The master passes on its behalf, and
				// only the master does so, so the turn is not passed twice.
				if (opponentdc1 && !PhotonNetwork.offlineMode)
				{
					fillopponentDC1 = false;
					
					// Passing is limited to the master so that exactly one client advances the
					// turn for the dropped player.
					if (PhotonNetwork.isMasterClient)
					{
						PassTheTurn();
					}
					
				}
			}
			else 
			{
				// For a dropped opponent, only the master keeps this timer ticking, and only while
				// the turn value still points at the dropped seat. Once the turn moves on, the
				// pending tick is cancelled so the timer does not run outside its turn.
				if (opponentdc1 && PhotonNetwork.isMasterClient)
				{
					if ((int)placeDC == _turnValue)
					{
						Invoke("OpponentTurn1", 1);
					}
					else
					{
						CancelInvoke("OpponentTurn1");
					}
				}
				else
				{
					// For a connected opponent, this client only runs the local countdown. The
					// turn itself is passed by that opponent's own client.
					Invoke("OpponentTurn1", 1);
				}
				
			}
		}
	}
	
	void OpponentTurn2()
	{
		turn = 2;

		if(!PhotonNetwork.offlineMode)
		{
			opponentTimer2.value = opponentTimer2.value + (1 / 30.0f);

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
					if ((int)placeDC == _turnValue)
					{
						Invoke("OpponentTurn2", 1);
					}
					else
					{
						CancelInvoke("OpponentTurn2");
					}
				}
				else
				{
					Invoke("OpponentTurn2", 1);
				}
			}
		}
	}
	
	void OpponentTurn3()
	{
		turn = 3;

		if (!PhotonNetwork.offlineMode)
		{

			opponentTimer3.value = opponentTimer3.value + (1 / 30.0f);

			if (opponentdc3)
			{
				SingleOppoPoses3();
			}
			
			if (opponentTimer3.value == 1)
			{
				Indicate.Clear();
				
				if (passBtn.activeSelf)
				{
					passBtn.GetComponent<UISpriteAnimation>().enabled = false;
					passBtn.GetComponent<BoxCollider>().enabled = false;
					passBtn.SetActive(false);
				}
				if (opponentdc3 && !PhotonNetwork.offlineMode)
				{
					fillopponentDC3 = false;
					
					if (PhotonNetwork.isMasterClient)
					{
						PassTheTurn();
					}
					
				}
			}
			else
			{
				if (opponentdc3 && PhotonNetwork.isMasterClient)
				{
					if ((int)placeDC  == _turnValue)
					{
						Invoke("OpponentTurn3", 1);
					}
					else
					{
						CancelInvoke("OpponentTurn3");
					}
				}
				else
				{
					Invoke("OpponentTurn3", 1);
				}
			}
		}
	}
	
	void MyTurnOn()
	{
		turn = 0;

		if (!PhotonNetwork.offlineMode)
		{
			myTimer.value = myTimer.value + (1 / 30.0f);
			// When my own timer runs out, the turn is passed from this client. The missed turn is
			// counted and the inactive flag is set.
			if (myTimer.value == 1)
			{
				Indicate.Clear();
				// Counts my turns that ended by timeout, so repeated misses can be detected.
				myMissedTurn = myMissedTurn + 1;
				inactive = true;

				PassTheTurn();
				if (passBtn.activeSelf)
				{
					passBtn.GetComponent<UISpriteAnimation>().enabled = false;
					passBtn.GetComponent<BoxCollider>().enabled = false;
					passBtn.SetActive(false);
				}
			}
			else if ((int)_myPlace == _turnValue)
			{
				Invoke("MyTurnOn", 1);
			}
		}
	}
}
