/*
 * Runs a two-player domino match over Photon, and lets the master client continue against a local
 * computer opponent when the other player leaves outside the Facebook1v1Draw scene. The master
 * deals: it takes tiles from the round's deck, parents them to the two hands and sends each tile's
 * child-index name by RPC, so the other client moves the same tiles. Each turn starts in
 * PassingTurn, which runs a timer and unlocks the tiles matching the open ends _lastUp and
 * _lastDown. A click goes through PoseGotClicked and then PlaceHereClicked, which works out the
 * rotation, broadcasts the new ends and the move, and passes the turn. A round ends when a hand
 * empties or play is blocked, is scored by tiles left in hand, and ClearTheGame schedules NewRound
 * until one side has 6 round wins.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Random = UnityEngine.Random;
using System;

public class TwoPackGameplay : Photon.MonoBehaviour {



  /// <summary>
  /// Turn timers. Online, MyTurnOn and OpponentTurn add 1/30 each second; offline, SinglePlayer
  /// adds 0.001 each frame. PassingTurn resets both to 0.
  /// </summary>
  public UIProgressBar _myTimer;
  public UIProgressBar _opponentTimer;
  public GameObject PlayerMe;
  public GameObject Player2;
  public GameObject UsedPosed;
  public GameObject _places;
  public GameObject passBtn;
  public GameObject RoundCompletePanel;
  public GameObject opponentPoses;
  public Sprite blackPose;
  public Sprite whitePose;
  /// <summary>
  /// Real face sprites of the opponent's tiles, kept while those tiles show a back sprite.
  /// FilledPosition and FillOpponentPoses use a tile's position among opponentPoses' children as
  /// its index here, then restore the sprite and remove the entry.
  /// </summary>
  public List<Sprite> oppoPosesSprite=new List<Sprite>();
  /// <summary>
  /// Count of consecutive blocked turns, shared across both clients through SetMyPassing; the round
  /// ends when it reaches 2.
  /// </summary>
  int passingNumber=0;

  /// <summary>
  /// Whose turn it is: 0 means the master client's turn and 1 the other client's. It stays -1 until
  /// the first UpdateTurns arrives.
  /// </summary>
  private int _turnValue = -1;
  private int myturn = -1;

  //Pass Condition
  private int _lastUp;
  /// <summary>
  /// _lastUp above is the value open at the end of the left arm and _lastDown the value at the end
  /// of the right arm. A tile is playable when either of its ranks equals either of these.
  /// </summary>
  private int _lastDown;


  // win Condition
  public UISprite MeOnline;
  public UISprite OppoOnline;
  /// <summary>
  /// Tile counts of each hand, compared when a blocked round is scored. 7 is the hand size after a
  /// deal, and ClearTheGame restores it.
  /// </summary>
  private int myWin=7;
  private int opponentWin=7;

  private GameObject _currentPose;
  public UILabel myWinText;
  public UILabel OppoWinText;
  /// <summary>
  /// Number of tiles placed on each arm of the board. Online, both clients increment these through
  /// UpdateLeftSide and UpdateRightSide, so their rotation bands agree.
  /// </summary>
  int _leftSide = 0;
  int _rightSide = 0;
  //UI OBJECT
  private int player1Counter = 0;
  /// <summary>
  /// player1Counter (above) counts the local player's round wins and player2Counter the opponent's.
  /// The match stops scheduling rounds once either reaches 6.
  /// </summary>
  private int player2Counter = 0;




  // List
  private List<GameObject> arrayList = new List<GameObject>();
  /// <summary>
  /// playerA is the local hand and playerB the opponent's. Both are rebuilt from their parents'
  /// children at turn changes and draws, because playing or drawing changes those children.
  /// </summary>
  public List<GameObject> playerA = new List<GameObject>();
  public List<GameObject> playerB = new List<GameObject>();
  /// <summary>
  /// Tiles that are playable right now. OnColorUpdated tints everything in this list, and clearing
  /// it is how a turn drops its highlights.
  /// </summary>
  public List<GameObject> Indicate = new List<GameObject>();
  /// <summary>
  /// Snapshot of the tiles on the board. Only the single-player methods fill it, through
  /// getUsedPoses.
  /// </summary>
  public List<GameObject> usedPoses = new List<GameObject>();
  /// <summary>
  /// The draw pile, rebuilt by getotherPoses from the deck's children that no deal or draw has
  /// taken yet.
  /// </summary>
  public List<GameObject> drawPoses = new List<GameObject>();

  public string otherPlayers;
  public UILabel player2name;
  public int totalPlayer;

  /// <summary>
  /// How the clicked tile's ranks meet the chosen end. Down means its right rank meets it and Up
  /// its left rank. Middle covers a tile that fits both ends or is a double, and midCount refines
  /// that case.
  /// </summary>
  private enum MATCH
  {
    Down,
    Up,
    Middle,
  }

  private MATCH _matchWith;
  private int random;
  private PhotonView Photonview;

  public bool opponentused=true;
  /// <summary>
  /// Sub-case of MATCH.Middle, set by PoseGotClicked: 1 when the left rank matches the right end
  /// and the right rank matches the left end, 2 for the reverse, 10 for a double, 100 when nothing
  /// matches.
  /// </summary>
  public int midCount;
  /// <summary>
  /// Timeouts in a row. A placed tile resets the count. Two timeouts while inactive is set make
  /// missedTurns disconnect this client.
  /// </summary>
  public int myMissedTurn = 0;
  public int oppoMissedTurn = 0;
  private GameObject allPoses;
  int myID;

  public bool inactive = false;
  public UISprite opponentTimer;
  /// <summary>
  /// Offline turn flags that SinglePlayer polls every frame; getoppotime is checked first.
  /// </summary>
  public bool getmytime = false;
  public bool getoppotime = false;
  /// <summary>
  /// Makes the master's switch to the offline computer opponent in missedTurns run only once.
  /// </summary>
  public bool callOnce = false;
  public GameObject otherPoses;
  public UILabel testLabel;

  //draw
  public GameObject drawButton;
  public GameObject posedrawn;
  public GameObject lastpose;
  public GameObject opponentlastpose;
  private GameObject fillspace;

  //oppoAI
  public bool selected=false;
  /// <summary>
  /// Index of the computer's chosen tile in Indicate. With selected above, it keeps SingleOppoPoses
  /// to one choice per turn.
  /// </summary>
  public int selectPose;
  public bool moveoppoPose=false;
  public GameObject activeLeft;
  public GameObject activeRight;
  /// <summary>
  /// Left and right ranks of the computer's chosen tile, read by MoveOpponentPoses and RotatePoses.
  /// </summary>
  public int currentUp;
  public int currentDown;
  public GameObject opponentCurrentPos;
  /// <summary>
  /// Either "left" or "right", set by MoveOpponentPoses: the arm the computer's tile goes on.
  /// </summary>
  public string side;
  /// <summary>
  /// Offline turn marker: 1 while the player moves and 2 during the computer's turn.
  /// PlaceHereClicked only moves a tile offline when it is 1.
  /// </summary>
  public int singleTurn;
  public Transform oppoTile;
  /// <summary>
  /// Offline pass counts. winConditions ends the round when both exceed 2, and a placed tile resets
  /// the placer's own count.
  /// </summary>
  public int mypassing=0;
  public int opponentpassing = 0;
  public bool over = false;
  /// <summary>
  /// aidraw lets getopponentdrawSingle draw one tile until that tile proves unplayable. aidrawn
  /// makes sure a playable drawn tile is played only once.
  /// </summary>
  public bool aidraw=false;
  public bool aidrawn = false;

  public GameObject gamedrawPanel;
  public UILabel roundwinnerName;
  /// <summary>
  /// Update needs distributeNext and newRound both set, together with oppoWon, before it lets a
  /// winning non-master client lead the next round.
  /// </summary>
  public bool distributeNext = false;
  public bool newRound = false;
  /// <summary>
  /// Set by EndGameUI after a drawn round, so the next NewRound deals with DistributeTwo and the
  /// highest double leads.
  /// </summary>
  public bool draw = false;
  public UILabel player1;
  public UILabel player2;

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
  /// Result of the current round only. NewRound zeroes them, and EndGameUI compares them to choose
  /// the round panel.
  /// </summary>
  public int roundCounter1;
  public int roundCounter2;
  /// <summary>
  /// The round result as seen from the master client, held the same way on both machines. meWon
  /// means the master won and oppoWon means the other client won; GameBreak clears both.
  /// </summary>
  public bool meWon=false;
  public bool oppoWon = false;


  //FB BASED GAMEPLAY
  public UITexture oppoPic;
  public UITexture myPic;
  public string oppoFBid;
  public string oppourl;
  public string myFBid;
  public RandomGamePlay gameplayScript;
  public UILabel myName;
  public UILabel oppoName;
  public GameObject otherPlayerDisconnected;
  public UnityEngine.UI.Text disconnectText;
  /// <summary>
  /// Set by EndGameUI. While it is set, missedTurns hides the pass and draw buttons every frame.
  /// </summary>
  public bool showendUI;
  public bool master = false;
  public GameObject missedturnpopup;
  public GameObject dropedpopup;

  //single player
  public bool singlePlayer = false;


  //gameplay Scene
  public static string opponentID;
  /// <summary>
  /// The userID RPC writes the opponent's user ID into the static opponentID above. Because that
  /// field is static, every instance of this class shares the value.
  /// </summary>
  public string myuserID;

  //postgameplaypopup
  public UITexture playerNew;
  public UITexture lostsetPic;
  public UITexture wonroundPic;
  public UITexture ingamePic;
  public UITexture drawPic1;
  public UITexture drawPic2;

  /// <summary>
  /// Slot index used to lay out dealt tiles in the hand rows. MasterPoses and MyPosesRecieved
  /// advance it; the opponent-row placers only read it.
  /// </summary>
  int counter = 0;
  int oppoCount = 0;

  /// <summary>
  /// Running child index used while looking up a played opponent tile's saved face sprite.
  /// </summary>
  int _poseCounterForOpponent = 0;

  /// <summary>
  /// Sets up identity and names, exchanges IDs once both players are in the room, and builds the
  /// first deck unless a deal has already built it.
  /// </summary>
  void Start()
  {
    myID = PhotonNetwork.player.ID;

    print("This is my ID" + myID+"******"+ PhotonNetwork.player.ID);
    Photonview = GetComponent<PhotonView>();
    myuserID = PlayerPrefs.GetString("userID");
    if (FB.IsLoggedIn)
    {
      myFBid = FB.UserId;
    }
    if (PhotonNetwork.inRoom)
    {
      // In the Facebook scene the names and the opponent's Facebook ID come from PlayerPrefs.
      // Which name key is read depends on whether this client is the master.
      if (Application.loadedLevelName == "Facebook1v1Draw")
      {
        GetName();
        oppoFBid = PlayerPrefs.GetString("senderFbID");
        myName.text = PlayerPrefs.GetString("name");
        if (!PhotonNetwork.isMasterClient)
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
        // Outside the Facebook scene the opponent's display name is its Photon player name.
        otherPlayers = PhotonNetwork.otherPlayers[0].name;
        player2name.text = otherPlayers;
        totalPlayer = PhotonNetwork.otherPlayers.Count();
      }
    }
    if (PhotonNetwork.playerList.Count() == 2)
    {

      // With both players present the room is closed, so nobody else can join. Each side then
      // sends its user ID, and outside the Facebook scene also its name and Facebook ID.
      PhotonNetwork.room.open = false;

      Photonview.RPC("userID", PhotonTargets.Others, myuserID);
      StartCoroutine(LoadMyPicture(myPic));
      if (Application.loadedLevelName == "Facebook1v1Draw")
      {
        StartCoroutine(LoadOpponentPicture(playerNew));
      }
      else
      {
        Photonview.RPC("sendID", PhotonTargets.OthersBuffered, PlayerPrefs.GetString("name"), myFBid);
      }
    }
    if (PhotonNetwork.isMasterClient)
    {
      master = true;
    }
    // OpponentPosesRecieved builds the deck when the deal arrives before Start, so allPoses may
    // already exist here.
    if (allPoses == null) StartGame();
  }

  /// <summary>
  /// Downloads the Facebook profile picture for oppoFBid and puts it on pic. A failed request, or a
  /// texture 8 pixels wide or less, leaves pic unchanged; the loader is disposed either way.
  /// </summary>
  IEnumerator LoadOpponentPicture(UITexture pic)
  {
    string picurl = "https://graph.facebook.com/" + oppoFBid + "/picture?type=large&return_ssl_resources=1";
    WWW loader = new WWW(picurl);
    yield return loader;
    if (loader.error == null)
    {
      if (loader.texture.width > 8)
      {
        pic.mainTexture = loader.texture;
      }
    }
    loader.Dispose();
  }

  /// <summary>
  /// Same download for the local user's Facebook ID. Here only the width check guards the
  /// assignment.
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
  /// Runs on receipt of the other client's name and Facebook ID. It is ignored unless this client
  /// is logged in to Facebook; otherwise it shows the name and loads the opponent's picture.
  /// </summary>
  [RPC]
  void sendID(string username, string id)
  {
    if (FB.IsLoggedIn)
    {
      oppoFBid = id;
      player2name.text = username;
      StartCoroutine(LoadOpponentPicture(oppoPic));
    }
  }

  [RPC]
  void userID(string id)
  {
    opponentID = id;
    print("User ID sent");
  }
  /// <summary>
  /// Posts a Facebook ID to the profile service: the master sends the stored "SentID" and the other
  /// client "FB_id". GetNameResponse handles the reply.
  /// </summary>
  void GetName()
  {
    string url = "http://api.example/dominosAPI/get_user_profile.php?";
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
  /// Waits for the reply, then parses the JSON and its nested "userData" object. The values are
  /// only logged; nothing on this object is set.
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
      var request = Boomlagoon.JSON.JSONObject.Parse(downlaod.text);
      var data = Boomlagoon.JSON.JSONObject.Parse(request.GetValue("userData").ToString());

      Debug.Log(request.GetValue("userData").ToString());
      Debug.Log(data);
      Debug.Log(data.GetString("name"));


      string senderName = request.GetString("name");

      print("Opponent Name: " + senderName);
    }
  }


  /// <summary>
  /// Runs a few seconds after ClearTheGame on each client. It zeroes the round counters that
  /// EndGameUI has already shown, loads a fresh deck and, on the master, deals again. newRound
  /// feeds the leading check in Update.
  /// </summary>
  void NewRound()
  {
    newRound = true;
    RoundCompletePanel.SetActive(false);
    gamedrawPanel.SetActive(false);
    roundCounter1 = 0;
    roundCounter2 = 0;
    usedPoses.Clear();
    showendUI = false;
    // The deck prefab follows the Facebook scene's colour and spot-style settings. Any other
    // combination, or any other scene, uses "Poses New".
    if (Application.loadedLevelName == "Facebook1v1Draw" && PlayerPrefs.GetInt("DominosColor") == 1 && PlayerPrefs.GetInt("SpotStyle") == 0)
    {
      allPoses = Instantiate(Resources.Load("Poses White New")) as GameObject;
    }
    else if (Application.loadedLevelName == "Facebook1v1Draw" && PlayerPrefs.GetInt("DominosColor") == 0 && PlayerPrefs.GetInt("SpotStyle") == 0)
    {
      allPoses = Instantiate(Resources.Load("Poses New")) as GameObject;
    }
    else if (Application.loadedLevelName == "Facebook1v1Draw" && PlayerPrefs.GetInt("DominosColor") == 1 && PlayerPrefs.GetInt("SpotStyle") == 1)
    {
      allPoses = Instantiate(Resources.Load("Poses White Colored New")) as GameObject;
    }
    else if (Application.loadedLevelName == "Facebook1v1Draw" && PlayerPrefs.GetInt("DominosColor") == 0 && PlayerPrefs.GetInt("SpotStyle") == 1)
    {
      allPoses = Instantiate(Resources.Load("Poses Colored New")) as GameObject;
    }
    else
    {
      allPoses = Instantiate(Resources.Load("Poses New")) as GameObject;
    }
    allPoses.transform.parent = this.transform;
    allPoses.transform.localScale = new Vector3(1f, 1f, 1f);
    // Each tile is renamed to its child index. The deal and draw RPCs send these names, and both
    // clients build arrayList in the same child order, so a name picks out the same tile on both.
    for (int i = 0; i < allPoses.transform.childCount; i++)
    {
      arrayList.Add(allPoses.transform.GetChild(i).gameObject);
      allPoses.transform.GetChild(i).name = i.ToString();
    }

    //for Master
    if (PhotonNetwork.isMasterClient)
    {
      // After a drawn round the deal works as at match start, where the highest double leads.
      // Otherwise DistributeNextRound lets the previous round's winner lead.
      if (draw == true)
      {
        DistributeTwo();
        draw = false;
      }
      else
      {
        DistributeNextRound();
      }
    }
    // The tiles the deal left under allPoses become the draw pile.
    getotherPoses();
    hideChat();
  }

  /// <summary>
  /// Hides the menu, chat and option panels that belong to gameplayScript when a round starts.
  /// </summary>
  void hideChat()
  {
    gameplayScript.menuBG.SetActive(false);
    gameplayScript.chatBoxPanel.SetActive(false);
    gameplayScript.optionPanel.SetActive(false);
  }

  /// <summary>
  /// First deal of the match. The deck setup matches NewRound, but the master always deals with
  /// DistributeTwo. The other client only builds its deck and pile and waits for the deal RPCs.
  /// </summary>
  void StartGame()
  {
    //Scale the poses to fit the game
    if (Application.loadedLevelName == "Facebook1v1Draw" && PlayerPrefs.GetInt("DominosColor") == 1 && PlayerPrefs.GetInt("SpotStyle") == 0)
    {
      allPoses = Instantiate(Resources.Load("Poses White New")) as GameObject;
    }
    else if (Application.loadedLevelName == "Facebook1v1Draw" && PlayerPrefs.GetInt("DominosColor") == 0 && PlayerPrefs.GetInt("SpotStyle") == 0)
    {
      allPoses = Instantiate(Resources.Load("Poses New")) as GameObject;
    }
    else if (Application.loadedLevelName == "Facebook1v1Draw" && PlayerPrefs.GetInt("DominosColor") == 1 && PlayerPrefs.GetInt("SpotStyle") == 1)
    {
      allPoses = Instantiate(Resources.Load("Poses White Colored New")) as GameObject;
    }
    else if (Application.loadedLevelName == "Facebook1v1Draw" && PlayerPrefs.GetInt("DominosColor") == 0 && PlayerPrefs.GetInt("SpotStyle") == 1)
    {
      allPoses = Instantiate(Resources.Load("Poses Colored New")) as GameObject;
    }
    else
    {
      allPoses = Instantiate(Resources.Load("Poses New")) as GameObject;

    }
    
    allPoses.transform.parent = this.transform;
    allPoses.transform.localScale = new Vector3(1f, 1f, 1f);
    for (int i = 0; i < allPoses.transform.childCount; i++)
    {
      arrayList.Add(allPoses.transform.GetChild(i).gameObject);
      allPoses.transform.GetChild(i).name = i.ToString();
    }
    //for Master
    if (PhotonNetwork.isMasterClient)
    {
        DistributeTwo();
    }
    getotherPoses();
  }
  /// <summary>
  /// Removes the highlight tint from a tile by resetting its colour to white.
  /// </summary>
  void MakeItNormalPose(GameObject pose)
  {
    pose.GetComponent<SpriteRenderer>().color = Color.white;
  }

  /// <summary>
  /// Called before every draw, so pile indexes match the current children of the deck.
  /// </summary>
  public void getotherPoses()
  {
    drawPoses.Clear();
    // The draw pile is the deck loaded for this round, whichever tile set it came from. Its
    // remaining children are the tiles still left to draw.
    otherPoses = allPoses;
    for (int j = 0; j < otherPoses.transform.childCount; j++)
    {
      
      drawPoses.Add(otherPoses.transform.GetChild(j).gameObject);
    }
  }

  /// <summary>
  /// RPC twin of getotherPoses for the other client, reading the otherPoses reference stored there.
  /// The master sends it before its draw so both piles list the same tiles in the same order.
  /// </summary>
  [RPC]
  public void getotherposesClient()
  {
    drawPoses.Clear();
    for (int j = 0; j < otherPoses.transform.childCount; j++)
    {
      
      drawPoses.Add(otherPoses.transform.GetChild(j).gameObject);
    }
  }

  /// <summary>
  /// Draws one tile for the local player while online. The drawnPose argument is replaced by a
  /// random index into the rebuilt pile, and that index goes to the other client, which removes the
  /// same entry from its own pile.
  /// </summary>
  public void OndrawPack(int drawnPose)
  {
    if (PhotonNetwork.offlineMode == false)
    {
      getotherPoses();
      if (PhotonNetwork.isMasterClient)
      {
        Photonview.RPC("getotherposesClient", PhotonTargets.OthersBuffered);
      }
      drawnPose = Random.Range(0, drawPoses.Count());
      // The tile joins the hand at the hand's current scale, 0.12 world units to the right of its
      // last tile.
      drawPoses[drawnPose].transform.parent = PlayerMe.transform;
      posedrawn = drawPoses[drawnPose].gameObject;
      lastpose = playerA[playerA.Count - 1];
      playerA.Add(posedrawn);
      drawPoses.RemoveAt(drawnPose);
      posedrawn.transform.localScale = lastpose.transform.localScale;
      posedrawn.GetComponent<SpriteRenderer>().color = Color.white;
      posedrawn.transform.position = new Vector3(lastpose.transform.position.x + 0.12f, lastpose.transform.position.y, lastpose.transform.position.z);
      posedrawn.GetComponent<PoseRankScript>().player = GameEnum.PLAYER_TYPE.MyPlayer;

      Photonview.RPC("sendopponentDraw", PhotonTargets.OthersBuffered, drawnPose);

      // A drawn tile that matches an open end becomes a playable choice, and the draw button
      // hides.
      if ((int)posedrawn.GetComponent<PoseRankScript>().LeftRank == _lastUp || (int)posedrawn.GetComponent<PoseRankScript>().LeftRank == _lastDown || (int)posedrawn.GetComponent<PoseRankScript>().RightRank == _lastUp || (int)posedrawn.GetComponent<PoseRankScript>().RightRank == _lastDown)//disable all collider first and than add only the indicative ones.               
      {
        
        Indicate.Add(posedrawn);
        posedrawn.GetComponent<BoxCollider>().enabled = true;
        UIEventListener.Get(posedrawn).onClick = PoseGotClicked;
        drawButton.SetActive(false);

      }
      else
      {
          // If the drawn tile cannot be played, the draw button stays visible and is highlighted
          // so the player draws again; once the pile is empty the pass button is offered instead.
          drawButton.GetComponent<TweenColor>().enabled = true;
          drawButton.SetActive(drawPoses.Count != 0);
          passBtn.SetActive(drawPoses.Count == 0);
          passBtn.GetComponent<BoxCollider>().enabled = drawPoses.Count == 0;
      }
    }
  }




  /// <summary>
  /// Applies the other client's draw. The index is checked against this client's pile, playerB is
  /// rebuilt from Player2, and the tile is placed 0.1 units right of the last one. Its face sprite
  /// is saved before the back replaces it.
  /// </summary>
  [RPC]
  public void sendopponentDraw(int oppodraw)
  {
      if (oppodraw < 0 || oppodraw >= drawPoses.Count)
      {
        return;
      }
      playerB.Clear();
      for (int i = 0; i < Player2.transform.childCount; i++)
      {
        playerB.Add(Player2.transform.GetChild(i).gameObject);

      }
      drawPoses[oppodraw].transform.parent = Player2.transform;
      posedrawn = drawPoses[oppodraw].gameObject;
      opponentlastpose = playerB[playerB.Count - 1];
      playerB.Add(posedrawn);
      drawPoses.RemoveAt(oppodraw);
      posedrawn.transform.localScale = opponentlastpose.transform.localScale;
      posedrawn.GetComponent<SpriteRenderer>().color = Color.white;
      posedrawn.transform.position = new Vector3(opponentlastpose.transform.position.x + 0.1f, opponentlastpose.transform.position.y, opponentlastpose.transform.position.z);
      oppoPosesSprite.Add(posedrawn.GetComponent<SpriteRenderer>().sprite);
      // White backs are used for white dominoes in the Facebook scene and black backs otherwise;
      // every place that hides an opponent tile makes the same choice.
      if (Application.loadedLevelName == "Facebook1v1Draw" && PlayerPrefs.GetInt("DominosColor") == 1)
      {
        posedrawn.GetComponent<SpriteRenderer>().sprite = whitePose;
      }
      else
      {
        posedrawn.GetComponent<SpriteRenderer>().sprite = blackPose;
      }
    
  }

  /// <summary>
  /// Resets every tile in the local hand to the hand scale of 50.
  /// </summary>
  public void resetSize()
  {
    for (int i = 0; i < playerA.Count; i++)
    {

      playerA[i].transform.localScale = new Vector3(50, 50, 50);
    }
  }

  /// <summary>
  /// Advances the opponent's bar by 1/30 once a second and re-invokes itself until the bar reaches
  /// 0.9, about 27 ticks in. CancelInvoke in GetMyNextPose, PassingTurn's callers and ClearTheGame
  /// stops the chain.
  /// </summary>
  void OpponentTurn()
  {
    _opponentTimer.value += 0.033333335f;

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
      if (drawButton.activeSelf)
      {
        drawButton.SetActive(false);
      }
    }
    else
    {
      Invoke("OpponentTurn", 1);
    }
  }






  /// <summary>
  /// Started by GetMyNextPose or PlayerTurns and re-invoked each second. PassingTurn cancels it
  /// when the turn moves to the other side.
  /// </summary>
  void MyTurnOn()
  {
    _myTimer.value += 0.033333335f;

    // Same 1/30-per-second timer as OpponentTurn. The difference is that running out here passes
    // the turn and counts as a missed turn for this player.
    if (_myTimer.value >= 0.9f)
    {
      Indicate.Clear();
      // inactive and the incremented count feed missedTurns. Placing a tile in PlaceHereClicked
      // clears both.
      myMissedTurn++;
      inactive = true;
      PassTheTurn();
      if (passBtn.activeSelf)
      {
        passBtn.GetComponent<UISpriteAnimation>().enabled = false;
        passBtn.GetComponent<BoxCollider>().enabled = false;
        passBtn.SetActive(false);
      }
      if (drawButton.activeSelf)
      {
        drawButton.SetActive(false);
      }
    }
    else
    {
      Invoke("MyTurnOn", 1);
    }
  }

  //-------------------------------------------------
  //-------------------------------------------------
  //-------------------------------------------------
  // Mehtods


  //POSE PLACED-------CLICKED
  public void PlaceHereClicked(GameObject go)
  {
    // Places _currentPose, which PoseGotClicked set earlier, on board slot go. Slot names are
    // integers: 0 is the opening slot, even names are the left arm (checked against _lastUp) and
    // odd names the right arm (_lastDown). It works out the rotation from the arm count and
    // _matchWith, updates the open end, broadcasts the result and passes the turn.
    int rotateMultiple = 1;
    
    Quaternion _rotation = Quaternion.Euler(0f, 0f, 0f);
    int _up = (int)_currentPose.GetComponent<PoseRankScript>().LeftRank;
    int _down = (int)_currentPose.GetComponent<PoseRankScript>().RightRank;

    MakeItNormalPose(_currentPose);

    // go.name must parse as an integer; its parity selects the arm.
    int value = int.Parse(go.name);
    if (value != 0 && value % 2 == 0) // value is EVEN (Don't Inverse Rotate Them)
    {
      // The left arm accepts only a tile with a rank equal to _lastUp. Otherwise the click is
      // ignored and the turn continues with the timer running.
      if (_lastUp != _up && _lastUp != _down)
      {
        return;
      }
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
      // _leftSide counts tiles on the left arm and drives the layout. Counts 5–6 and 16–17 are one
      // straight run, 7–15 another, and the remaining counts a third; each gets its own rotation.
      // The value rotateMultiple = -2 flips the -90° fallback to 180° for those counts.
      if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
      {
        rotateMultiple = -2;
      }
      else rotateMultiple = 1;
      //  DOWN SIDE DOWN
      if (_matchWith == MATCH.Down)
      {
        // A double lies across the line at 0° (180° in the mirrored cases), except at arm counts
        // 4, 7, 15 and 18, where it follows the single-tile rule. For example, with _leftSide 10 a
        // Down match gives -90° for 2|3 but 0° for 4|4.
        if (_up == _down && _leftSide != 4 && _leftSide != 7 && (_leftSide != 15 && _leftSide != 18))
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
        // The tile's right rank met the end, so its left rank becomes the new open left value. For
        // example, end 3 and tile 2|3 leave 2 open.
        _lastUp = _up;
      }
      // MIDDLE MIDDLE 
      else if (_matchWith == MATCH.Middle)
      {
        // Middle sub-cases: midCount 1 and 10 rotate like Down and leave the left rank open, and 2
        // rotates like Up and leaves the right rank open. midCount 100 never reaches this point,
        // because it only marks a tile matching no end, which the check above rejects.
        if (midCount == 1)
        {
          if (_up == _down && _leftSide != 4 && _leftSide != 7 && (_leftSide != 15 && _leftSide != 18))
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
          _lastUp = _up;
        }
        else if (midCount == 2)
        {
          if (_up == _down && _leftSide != 4 && _leftSide != 7 && (_leftSide != 15 && _leftSide != 18))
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
          _lastUp = _down;
        }
        else if (midCount == 10)
        {
          if (_up == _down && _leftSide != 4 && _leftSide != 7 && (_leftSide != 15 && _leftSide != 18))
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
          _lastUp = _up;
        }
      }
      //  UP SIDE UP 
      else if (_matchWith == MATCH.Up)
      {
        // The tile's left rank met the end, so its right rank is left open. For example, end 3 and
        // tile 3|6 leave 6.
        if (_up == _down && _leftSide != 4 && _leftSide != 7 && (_leftSide != 15 && _leftSide != 18))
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
        _lastUp = _down;
      }
    }
    else if (value == 0) // value is 0 (it is ZERO position)
    {
      // The opening slot has no end check. A double is laid at 0°, any other tile takes the slot's
      // own rotation, and both open ends become the tile's ranks.
      if (_up == _down)
      {
        _rotation = Quaternion.Euler(0f, 0f, 0f);
      }
      else
      {
        _rotation = go.transform.localRotation;
      }
      print("The Position");

      _lastUp = _up;
      _lastDown = _down;
    }
    else // value is  ODD (inverse rotate them)
    {
      // The right arm accepts only a tile with a rank equal to _lastDown.
      if (_lastDown != _up && _lastDown != _down)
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

      // This mirrors the left arm but uses rotateMultiple = 2, so the fallback becomes -180° or 180° on the
      // right-hand runs.
      if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
      {
        rotateMultiple = 2;
      }
      else rotateMultiple = 1;
      //  DOWN SIDE DOWN
      if (_matchWith == MATCH.Down)
      {
        if (_up == _down && _rightSide != 4 && _rightSide != 7 && (_rightSide != 15 && _rightSide != 18))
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
        // On the right arm a Down match keeps the tile's left rank open. For example, right end 5
        // and tile 2|5 leave 2.
        _lastDown = _up;
      }
      // MIDDLE MIDDLE 
      else if (_matchWith == MATCH.Middle)
      {
        // On the right arm midCount 1 leaves the tile's right rank open, while 2 and 10 leave its
        // left rank, in each case the rank that did not meet _lastDown.
        if (midCount == 1)
        {
          if (_up == _down && _rightSide != 4 && _rightSide != 7 && (_rightSide != 15 && _rightSide != 18))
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
          _lastDown = _down;
        }
        else if (midCount == 2)
        {
          if (_up == _down && _rightSide != 4 && _rightSide != 7 && (_rightSide != 15 && _rightSide != 18))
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
          _lastDown = _up;
        }
        else if (midCount == 10)
        {
          if (_up == _down && _rightSide != 4 && _rightSide != 7 && (_rightSide != 15 && _rightSide != 18))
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
          _lastDown = _up;
        }
      }
      //  UP SIDE UP 
      else if (_matchWith == MATCH.Up)
      {
        if (_up == _down && _rightSide != 4 && _rightSide != 7 && (_rightSide != 15 && _rightSide != 18))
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
        _lastDown = _down;
      }
    }
    // AllBuffered runs the new ends and then the move on both clients. Both go out before
    // PassTheTurn, so FilledPosition still sees the mover's _turnValue when it picks the hand to
    // take the tile from.
    if (!PhotonNetwork.offlineMode)
    {
      Photonview.RPC("UpdateUpAndDown", PhotonTargets.AllBuffered, _lastUp, _lastDown);
      Photonview.RPC("FilledPosition", PhotonTargets.AllBuffered, go.name, _currentPose.name, _rotation);
    }
    else if (singleTurn==1)
    {
      Photonview.RPC("UpdateUpAndDown", PhotonTargets.AllBuffered, _lastUp, _lastDown);

      SingleMovePoses(go.name, _currentPose.name, _rotation);

      print("Single Turn is Called");
    }
    //game over condition
    // Offline, winConditions has already scored the round inside SingleMovePoses.
    if (!PhotonNetwork.offlineMode && (PlayerMe.transform.childCount == 0 || Player2.transform.childCount == 0))
    {
            print("Game Over");
            Photonview.RPC("displayScore", PhotonTargets.AllBuffered);
            Photonview.RPC("ClearTheGame", PhotonTargets.AllBuffered);
    }
    else
    {
      // Otherwise the board slots and the whole hand are locked and their tint cleared before the
      // turn passes.
      domimoPlaces.place.ColliderOff();
      for (int j = 0; j < playerA.Count; j++)
      {
        playerA[j].GetComponent<BoxCollider>().enabled = false;
        MakeItNormalPose(playerA[j]);
      }
      Indicate.Clear();
      PassTheTurn();
      // PassTheTurn has already flipped _turnValue, so a value that now points to the other side
      // confirms this was the local player's own move, and the missed-turn streak resets.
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
  /// Unlocks and marks the opponent-hand tiles that match an open end, locks the local hand and
  /// starts the opponent timer.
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
    for (int i = 0; i < playerB.Count; i++)
    {
      if ((int)playerB[i].GetComponent<PoseRankScript>().LeftRank == _lastUp || (int)playerB[i].GetComponent<PoseRankScript>().LeftRank == _lastDown || (int)playerB[i].GetComponent<PoseRankScript>().RightRank == _lastUp || (int)playerB[i].GetComponent<PoseRankScript>().RightRank == _lastDown)//disable all collider first and than add only the indicative ones.               
      {
        playerB[i].GetComponent<BoxCollider>().enabled = true;
        UIEventListener.Get(playerB[i]).onClick = PoseGotClicked;
        Indicate.Add(playerB[i]);

      }
    }
    IndicateThePoses();
  }

  /// <summary>
  /// Starts the local player's turn: restarts the timer chain, locks every tile in hand, then
  /// unlocks and highlights only the tiles with a rank equal to _lastUp or _lastDown. For example,
  /// with ends 3 and 5, a hand of 3|1, 2|4 and 6|5 enables 3|1 and 6|5.
  /// </summary>
  void GetMyNextPose()
  {
    CancelInvoke("OpponentTurn");
    MyTurnOn();
    Indicate.Clear();
    // The hand size is sent at the start of every local turn. A blocked round (SetMyPassing) is
    // scored on these values.
    myWin = playerA.Count;
    Photonview.RPC("opponentNumber", PhotonTargets.AllBuffered, myWin, myID);
    // Colliders go off for every tile first, so tiles enabled on an earlier turn do not stay
    // clickable.
    for (int i = 0; i < playerA.Count; i++)
    {
      playerA[i].GetComponent<BoxCollider>().enabled = false;
      MakeItNormalPose(playerA[i]);
    }
    for (int i = 0; i < playerA.Count; i++)
    {
      if ((int)playerA[i].GetComponent<PoseRankScript>().LeftRank == _lastUp || (int)playerA[i].GetComponent<PoseRankScript>().LeftRank == _lastDown || (int)playerA[i].GetComponent<PoseRankScript>().RightRank == _lastUp || (int)playerA[i].GetComponent<PoseRankScript>().RightRank == _lastDown)//disable all collider first and than add only the indicative ones.               
      {
        playerA[i].GetComponent<BoxCollider>().enabled = true;
        UIEventListener.Get(playerA[i]).onClick = PoseGotClicked;
        Indicate.Add(playerA[i]);
      }
    }
    IndicateThePoses();
  }

  /// <summary>
  /// Picks the turn's button and reports whether the turn is blocked. With nothing playable it
  /// shows the draw button while the pile has tiles, and otherwise the pass button plus a
  /// blocked-turn count.
  /// </summary>
  void IndicateThePoses()
  {
    if (Indicate.Count == 0 && drawPoses.Count != 0)
    {
      drawButton.SetActive(true);
      passBtn.SetActive(false);
    }
    if (Indicate.Count == 0 && drawPoses.Count == 0)
    {
      passBtn.SetActive(true);
      passBtn.GetComponent<BoxCollider>().enabled = true;
      passBtn.GetComponent<UISpriteAnimation>().enabled = true;
      // passingNumber is shared through SetMyPassing. The first blocked player sends 1; if the
      // other player is then blocked too, it sends 2 and the round ends. Any turn with a playable
      // tile sends 0, which resets the count.
      passingNumber += 1;
      Photonview.RPC("SetMyPassing", PhotonTargets.AllBuffered,passingNumber);
    }
    else
    {
      Photonview.RPC("SetMyPassing", PhotonTargets.AllBuffered, 0);
    }
    Hashtable args = new Hashtable();
    args.Add("from", Color.white);
    args.Add("to", Color.yellow);
    args.Add("time", 0.3f);
    args.Add("looptype", "pingpong");
    args.Add("onupdate", "OnColorUpdated");
    // Each iteration starts a white-to-yellow ping-pong ValueTo on this object. Every one of them
    // calls OnColorUpdated, which tints all of Indicate.
    for (int i = 0; i < Indicate.Count; i++)
    {
      iTween.ValueTo(gameObject, args);
    }
  }
  /// <summary>
  /// iTween callback named in IndicateThePoses. It paints the current colour on each tile in
  /// Indicate, so a tile taken out of Indicate stops changing and keeps its last tint until
  /// MakeItNormalPose runs.
  /// </summary>
  void OnColorUpdated(Color color)
  {
    for (int i = 0; i < Indicate.Count; i++)
    {
      Indicate[i].GetComponent<SpriteRenderer>().color = color;
    }

  }




  /// <summary>
  /// Handles a click on a playable tile. It stores the tile as _currentPose for PlaceHereClicked,
  /// asks domimoPlaces to open slots for it, and classifies how its ranks meet the open ends. The
  /// checks run in order, so when both ends share a value the first two branches decide before the
  /// double check.
  /// </summary>
  public void PoseGotClicked(GameObject go)
  {
    _currentPose = go;
    int _up = (int)_currentPose.GetComponent<PoseRankScript>().LeftRank;
    int _down = (int)_currentPose.GetComponent<PoseRankScript>().RightRank;
    domimoPlaces.place.FillSpace(go);
    print("_last up" + _lastUp + "down" + _lastDown + " Current up" + _up + "now down" + _down);
    
    if (_down == _lastDown && _down == _lastUp)
    {
      print("place anywhere");
      _matchWith = MATCH.Down;
    }
    else if (_up == _lastDown && _up == _lastUp)
    {
      print("place anywhere");
      _matchWith = MATCH.Up;
    }
    else if (_up == _down)
    {
      // A double that passes the first two checks is treated as Middle with midCount 10; for
      // example, 5|5 against ends 3 and 5.
      _matchWith = MATCH.Middle;
      midCount = 10;
    }
    else if (_up == _lastDown && _down != _lastDown && _up != _lastUp && _down != _lastUp)
    {
      // Example: with ends 3 (left) and 5 (right), tile 5|2 has only its left rank meeting the
      // right end. It is an Up match, and PlaceHereClicked on an odd slot leaves 2 open on the
      // right.
      print("Place At Right");
      _matchWith = MATCH.Up;
    }
    else if (_up != _lastDown && _down == _lastDown && _up != _lastUp && _down != _lastUp)
    {
      print("Place At Right");
      _matchWith = MATCH.Down;
    }
    else if (_up != _lastDown && _down != _lastDown && _up != _lastUp && _down == _lastUp)
    {
      print("Place anywhere");
      _matchWith = MATCH.Down;
    }
    else if (_up != _lastDown && _down != _lastDown && _up == _lastUp && _down != _lastUp)
    {
      print("Inverse it");
      _matchWith = MATCH.Up;
      print("Place anywhere");
    }
    else if (_up == _lastDown && _up != _lastUp && _down == _lastUp && _down != _lastDown)
    {
      // The tile fits either end both ways round; for example, ends 3 and 5 with tile 5|3.
      print("Check Error");
      _matchWith = MATCH.Middle;
      midCount = 1;
    }
    else if (_up == _lastUp && _up != _lastDown && _down == _lastDown && _down != _lastUp)
    {
      // The tile fits with each rank on its own side; for example, ends 3 and 5 with tile 3|5.
      print("Check Error 2");
      _matchWith = MATCH.Middle;
      midCount = 2;
    }
    else
    {
      // Reached only when neither rank equals either end, since every matching combination is
      // caught by an earlier branch.
      print("invalid move");
      _matchWith = MATCH.Middle;
      midCount = 100;
    }
  }

  //Sets up Methods
  void DistributeNextRound()
  {
    // Deals seven tiles to each hand from the fresh deck, alternating between hands; it runs on
    // the master only, from NewRound. Unlike DistributeTwo it sets no opening ends, because the
    // leader may open with any tile.
    for (int i = 0; i < 7; i++)
    {
      GameObject myPose = GetCard();
      playerA.Add(myPose);
      GameObject opponentPose = GetCard();
      playerB.Add(opponentPose);
    }
    PhotonView Photonview = GetComponent<PhotonView>();
    for (int i = 0; i < 7; i++)
    {
      playerB[i].transform.parent = opponentPoses.transform;
      playerA[i].transform.parent = PlayerMe.transform;
      if (PhotonNetwork.isMasterClient)
      {
        ShowOpponentPoses(playerB[i]);
        MasterPoses(playerA[i]);
        // Names are sent crosswise: the master's hand becomes the other client's opponent row, and
        // the reverse. Each pair is sent in index order, so the receiver's lists line up with the
        // master's.
        Photonview.RPC("OpponentPosesRecieved", PhotonTargets.OthersBuffered, playerA[i].name);
        Photonview.RPC("MyPosesRecieved", PhotonTargets.OthersBuffered, playerB[i].name);
        
      }
    }
    // The round's winner leads, whoever was on turn when a blocked round ended.
    Photonview.RPC("UpdateTurns", PhotonTargets.AllBuffered, meWon ? 0 : 1);
    Photonview.RPC("PassingTurn", PhotonTargets.AllBuffered);

    // A master that won the round can open with any tile, so its whole hand is made clickable. A
    // winning non-master client does the same from Update once its deal has arrived.
    if (meWon == true && oppoWon == false)
    {
      selectAll();
      Photonview.RPC("GameBreak", PhotonTargets.AllBuffered);
    }
  }
  /// <summary>
  /// Sent to both clients from OpponentPosesRecieved. It records that the deal reached the other
  /// client, one of the conditions Update waits for.
  /// </summary>
  [RPC]
  void distributeBool()
  {
    distributeNext = true;
  }
  /// <summary>
  /// Makes every tile in the local hand clickable without an end match, so a round's leader can
  /// open with any tile.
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
  /// Deals seven tiles to each hand and finds the highest double in either hand. Its holder leads,
  /// only that tile may open, and both open ends start at its value.
  /// </summary>
  public void DistributeTwo()
  {
    int Highest = -1;
    int player = -1;
    int placement = -1;
    for (int i = 0; i < 7; i++)
    {
      GameObject myPose = GetCard();
      playerA.Add(myPose);
      GameObject opponentPose = GetCard();
      playerB.Add(opponentPose);
    }
    for (int i = 0; i < 7; i++)
    {
      // Highest keeps the best double seen so far. For example, hands holding 3|3 and 6|6 give
      // Highest 6, player set to the holder of 6|6 (0 for the master, 1 for the other client) and
      // placement set to its index.
      if ((int)playerA[i].GetComponent<PoseRankScript>().LeftRank == (int)playerA[i].GetComponent<PoseRankScript>().RightRank && Highest < (int)playerA[i].GetComponent<PoseRankScript>().LeftRank)
      {
        Highest = (int)playerA[i].GetComponent<PoseRankScript>().LeftRank;
        player = 0;
        placement = i;
        _lastUp = (int)playerA[i].GetComponent<PoseRankScript>().LeftRank;
        _lastDown = (int)playerA[i].GetComponent<PoseRankScript>().RightRank;
      }
      if ((int)playerB[i].GetComponent<PoseRankScript>().LeftRank == (int)playerB[i].GetComponent<PoseRankScript>().RightRank && Highest < (int)playerB[i].GetComponent<PoseRankScript>().LeftRank)
      {
        Highest = (int)playerB[i].GetComponent<PoseRankScript>().LeftRank;
        player = 1;
        placement = i;
        _lastUp = (int)playerB[i].GetComponent<PoseRankScript>().LeftRank;
        _lastDown = (int)playerB[i].GetComponent<PoseRankScript>().RightRank;
      }
    }
    print("Placement" + placement);
    // Neither hand has a double, so both lists are emptied and a new deal is drawn from the tiles
    // still in arrayList.
    if (Highest == -1)
    {
      playerA.Clear();
      playerB.Clear();
      DistributeTwo();
      getotherPoses();
    }
    else
    {
      PhotonView photonview = GetComponent<PhotonView>();
      for (int i = 0; i < 7; i++)
      {
        playerB[i].transform.parent = opponentPoses.transform;
        playerA[i].transform.parent = PlayerMe.transform;
        ShowOpponentPoses(playerB[i]);
        if (PhotonNetwork.isMasterClient)
        {
          MasterPoses(playerA[i]);
          photonview.RPC("OpponentPosesRecieved", PhotonTargets.OthersBuffered, playerA[i].name);
          photonview.RPC("MyPosesRecieved", PhotonTargets.OthersBuffered, playerB[i].name);
        }
      }
        // player also serves as the turn value, since 0 is the master's turn and 1 the other
        // client's.
        photonview.RPC("UpdateTurns", PhotonTargets.AllBuffered, player);
        photonview.RPC("PlayerTurns", PhotonTargets.AllBuffered, placement);
      }
  }
  /// <summary>
  /// Removes a random tile from arrayList and returns it. For example, Random.value 0.5 gives
  /// 22730, and with 20 tiles left, 22730 % 20 = 10. Random.value can be 1, which the modulo still
  /// brings into range.
  /// </summary>
  GameObject GetCard()
  {
    random = (int)(UnityEngine.Random.value * 45461) % arrayList.Count;
    GameObject pose = arrayList[random];
    arrayList.RemoveAt(random);
    return pose;
  }
  /// <summary>
  /// Lays a dealt tile face down in the opponent's row at y 220, 30 units apart, saving its face
  /// sprite first. It reads counter before MasterPoses advances it, so pair i sits at x -220 + 30i
  /// against the local tile's -180 + 40i; for i = 2 these are -160 and -100.
  /// </summary>
  void ShowOpponentPoses(GameObject pose)
  {

    pose.transform.parent = opponentPoses.transform;
    pose.transform.localScale = new Vector3(40, 40, 40);
    pose.transform.localPosition = new Vector2(-220 + counter * 30, 220);
      Debug.Log("√◊oppoCount"+ oppoCount);
      oppoPosesSprite.Add(pose.GetComponent<SpriteRenderer>().sprite);
    if (Application.loadedLevelName == "Facebook1v1Draw" && PlayerPrefs.GetInt("DominosColor") == 1)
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
  /// Puts a dealt tile in the local row at scale 50 and y -190, then advances counter for the next
  /// pair.
  /// </summary>
  void MasterPoses(GameObject pose)
  {
    print("I am The master");
    pose.transform.parent = PlayerMe.transform;
    pose.transform.localScale = new Vector3(50, 50, 50);
    pose.transform.localPosition = new Vector2(-180 + counter * 40, -190);
    counter++;
  }

  void DecideWinner()
  {
  }

  /// <summary>
  /// Locks the local hand and the board slots and clears their highlight when the opponent's turn
  /// begins.
  /// </summary>
  public void shutMyPoses()
  {
    // A turn can also be ended by the other side's timer: the draw button goes with it.
    drawButton.SetActive(false);
    domimoPlaces.place.ColliderOff();
    for (int i = 0; i < playerA.Count; i++)
    {
      playerA[i].GetComponent<BoxCollider>().enabled = false;
      MakeItNormalPose(playerA[i]);
    }
  }

  /// <summary>
  /// Locks the opponent hand and the board slots and clears their highlight when the local turn
  /// begins.
  /// </summary>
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
  /// Photon callback that only logs. missedTurns handles the loss of the other player by checking
  /// the player count every frame.
  /// </summary>
  public void OnPhotonPlayerDisconnected(PhotonPlayer player)
  {
    if (player.isMasterClient == false)
    {
      print("Client DC");
    }
    else if (player.isMasterClient == true)
    {
      print("MasterClient DC");
    }
  }

  /// <summary>
  /// Called every frame from Update. It handles a dropped connection, inactivity and the
  /// end-of-round buttons, then refreshes both score labels.
  /// </summary>
  public void missedTurns()
  {

    if (singlePlayer == true && PhotonNetwork.offlineMode == false)
    {
      dropedpopup.SetActive(true);
    }
    if (showendUI == true)
    {
      passBtn.SetActive(false);
      drawButton.SetActive(false);
    }

    // Two timeouts in a row, with no tile placed in between, disconnect this client.
    if (myMissedTurn == 2 && inactive == true && PhotonNetwork.offlineMode == false)
    {
      //disconnected myself
      PhotonNetwork.Disconnect();
      missedturnpopup.SetActive(true);
    }
    if (Application.loadedLevelName == "Facebook1v1Draw")
    {
      if (PhotonNetwork.otherPlayers.Count() == 0)
      {

        PhotonNetwork.Disconnect();
        otherPlayerDisconnected.SetActive(true);
        disconnectText.text = player2name.text + " disconnected";

      }
    }
    else
    {
      if (PhotonNetwork.otherPlayers.Count() == 0)
      {
        // Outside the Facebook scene the master keeps playing against the computer. It switches
        // Photon to offline mode, opens its own turn with SingleMyTurn and renames the opponent;
        // callOnce stops this from repeating on the next frame.
        if (master == true)
        {
          if (callOnce == false)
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
    changeRoman(player1Counter, myScore);
    changeRoman(player2Counter, oppoScore);
  }

  /// <summary>
  /// Writes the score as a single digit for values 0 to 6; any other value leaves the label
  /// unchanged. Six is the match target, so every count ClearTheGame allows is covered.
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
  /// Flips _turnValue locally, then broadcasts it, so UpdateTurns gives every client the same value
  /// before PassingTurn starts the next turn. Any value other than 0, including the initial -1,
  /// becomes 0.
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
  /// Each client sends its hand size to all clients together with its Photon ID, and the sender
  /// ignores its own call. For example, a master with ID 1 sends (5, 1): the master skips it and
  /// the other client sets opponentWin to 5.
  /// </summary>
  [RPC]
  void opponentNumber(int no, int id)
  {
    Debug.Log("I got a call"+id);
    if (myID != id)
    {
      opponentWin = no;
    }
  }
  /// <summary>
  /// Runs on both clients. At 2, each scores the blocked round from its own myWin, set in its last
  /// GetMyNextPose, and opponentWin, the other client's last broadcast.
  /// </summary>
  [RPC]
  void SetMyPassing(int pass)
  {
    print("Hello" + passingNumber);
    passingNumber = pass;
    if (passingNumber == 2)
    {
      Debug.Log("Round Complete");
      // Fewer tiles wins. player1Counter is the local player's tally, while meWon and oppoWon are
      // set from the master's point of view on both clients.
      if (myWin < opponentWin)
      {
        Debug.Log("I win");
        player1Counter += 1;
        roundCounter1 += 1;
        Debug.Log("I win" + player1Counter);
        myWinText.text = player1Counter.ToString();
        OppoWinText.text = player2Counter.ToString();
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
        // Equal hands: nobody scores, and GameBreak clears the winner flags so the next deal finds
        // the highest double.
        Debug.Log("Draw");
        myWinText.text = player1Counter.ToString();
        OppoWinText.text = player2Counter.ToString();
        Photonview.RPC("GameBreak", PhotonTargets.AllBuffered);
      }
      else
      {
        player2Counter += 1;
        roundCounter2 += 1;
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
  /// Ends a round on this client. EndGameUI first shows the round or match panel while the round
  /// counters still hold this round's result. Then the deck and every hand and board tile are
  /// destroyed, and the state NewRound rebuilds is reset.
  /// </summary>
  [RPC]
  void ClearTheGame()
  {
    EndGameUI();
    myWin = 7;
    opponentWin = 7;
    Destroy(allPoses);
    playerA.Clear();
    playerB.Clear();
    Indicate.Clear();
    arrayList.Clear();
    drawPoses.Clear();
    usedPoses.Clear();
    oppoPosesSprite.Clear();
    counter = 0;
    _leftSide = 0;
    _rightSide = 0;
    distributeNext = false;
    foreach (Transform child in PlayerMe.transform)
    {

      Destroy(child.gameObject);
    }
    foreach (Transform child in opponentPoses.transform)
    {
      Destroy(child.gameObject);
    }
    foreach (Transform child in UsedPosed.transform)
    {
      Destroy(child.gameObject);
    }
    // Board slots go back to "empty", clickable and hidden for the next round.
    foreach (Transform child in _places.transform)
    {
      child.tag = "empty";
      child.GetComponent<BoxCollider>().enabled = true;
      child.gameObject.SetActive(false);
    }
    passBtn.GetComponent<UISpriteAnimation>().enabled = false;
    passBtn.GetComponent<BoxCollider>().enabled = false;
    // Next Round
    CancelInvoke();
    if (player1Counter < 6 && player2Counter < 6)
    {
      // The master, who deals, starts a second after the other client has its new deck.
      Invoke("NewRound", master ? 4f : 3f);
    }
  }
  /// <summary>
  /// Counts a tile placed on the left arm, on both clients, so the rotation bands in
  /// PlaceHereClicked agree.
  /// </summary>
  [RPC]
  void UpdateLeftSide()
  {
    _leftSide++;
  }
  /// <summary>
  /// Counts a tile placed on the right arm, on both clients.
  /// </summary>
  [RPC]
  void UpdateRightSide()
  {
    _rightSide++;
  }

  /// <summary>
  /// Sets the shared turn value; sent before PassingTurn, which reads it.
  /// </summary>
  [RPC]
  void UpdateTurns(int turn)
  {
    _turnValue = turn;
  }

  /// <summary>
  /// Copies the mover's new open ends to both clients.
  /// </summary>
  [RPC]
  void UpdateUpAndDown(int upVal, int downVal)
  {
    _lastUp = upVal;
    _lastDown = downVal;
  }
  /// <summary>
  /// Moves a played tile from its hand onto board slot tileNumber, on every client. _turnValue
  /// still names the mover here: the master takes its own tile when it is 0 and an opponent tile
  /// otherwise, and the other client does the reverse. Opponent tiles get their face sprite back
  /// before moving.
  /// </summary>
  [RPC]
  void FilledPosition(string tileNumber, string poseNumber, Quaternion _rotation)
  {
    int counterPose = 0;
    _poseCounterForOpponent = 0;
    Transform tile = _places.transform.FindChild(tileNumber);
    tile.gameObject.tag = "filled";
    tile.GetComponent<BoxCollider>().enabled = false;
    if (PhotonNetwork.isMasterClient)
    {
      if (_turnValue == 0) //its my turn
      {
        Transform pose = PlayerMe.transform.FindChild(poseNumber);
        pose.GetComponent<BoxCollider>().enabled = false;
        pose.parent = UsedPosed.transform;
        pose.localRotation = _rotation;
        // The tile is animated to the slot's local position and scale over half a second.
        iTween.MoveTo(pose.gameObject, iTween.Hash("x", tile.localPosition.x, "y", tile.localPosition.y, "time", 0.5f, "islocal", true));
        iTween.ScaleTo(pose.gameObject, iTween.Hash("x", tile.localScale.x, "y", tile.localScale.y, "time", 0.5f, "islocal", true));
      }
      else
      {
        Transform pose = opponentPoses.transform.FindChild(poseNumber);
        // The tile's position among opponentPoses' children is used as its index in
        // oppoPosesSprite; that entry is restored and removed. For example, the third child uses
        // entry 2.
        foreach(Transform child in opponentPoses.transform){
                    if (child.name == pose.name)
                    {
                        counterPose = _poseCounterForOpponent;
                        Debug.Log("This is the value"+counterPose);
                        pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite[counterPose];
                        oppoPosesSprite.RemoveAt(counterPose);
                    }
                    _poseCounterForOpponent++;
        }
        pose.GetComponent<BoxCollider>().enabled = false;
        pose.parent = UsedPosed.transform;
        pose.localRotation = _rotation;
        iTween.MoveTo(pose.gameObject, iTween.Hash("x", tile.localPosition.x, "y", tile.localPosition.y, "time", 0.5f, "islocal", true));
        iTween.ScaleTo(pose.gameObject, iTween.Hash("x", tile.localScale.x, "y", tile.localScale.y, "time", 0.5f, "islocal", true));
      }
    }
    else
    {
      if (_turnValue == 0)//its not my turn
      {
                try
                {
                    Transform pose = opponentPoses.transform.FindChild(poseNumber);
                    foreach (Transform child in opponentPoses.transform)
                    {
                        if (child.name == pose.name)
                        {
                            counterPose = _poseCounterForOpponent;
                            Debug.Log("This is the value" + counterPose);
                            pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite[counterPose];
                            oppoPosesSprite.RemoveAt(counterPose);
                        }
                        _poseCounterForOpponent++;
                    }
                    pose.GetComponent<BoxCollider>().enabled = false;
                    pose.parent = UsedPosed.transform;
                    pose.localRotation = _rotation;
                    iTween.MoveTo(pose.gameObject, iTween.Hash("x", tile.localPosition.x, "y", tile.localPosition.y, "time", 0.5f, "islocal", true));
                    iTween.ScaleTo(pose.gameObject, iTween.Hash("x", tile.localScale.x, "y", tile.localScale.y, "time", 0.5f, "islocal", true));
                }
                catch
                {
                    // If the lookup under opponentPoses throws, the tile is taken from allPoses,
                    // where a tile that has not moved to a hand on this client still sits.
                    Transform pose = allPoses.transform.FindChild(poseNumber);
                    pose.GetComponent<BoxCollider>().enabled = false;
                    pose.parent = UsedPosed.transform;
                    pose.localRotation = _rotation;
                    iTween.MoveTo(pose.gameObject, iTween.Hash("x", tile.localPosition.x, "y", tile.localPosition.y, "time", 0.5f, "islocal", true));
                    iTween.ScaleTo(pose.gameObject, iTween.Hash("x", tile.localScale.x, "y", tile.localScale.y, "time", 0.5f, "islocal", true));
                }
            }
      else
      {
        Transform pose = PlayerMe.transform.FindChild(poseNumber);
        pose.GetComponent<BoxCollider>().enabled = false;
        pose.parent = UsedPosed.transform;
        pose.localRotation = _rotation;
        iTween.MoveTo(pose.gameObject, iTween.Hash("x", tile.localPosition.x, "y", tile.localPosition.y, "time", 0.5f, "islocal", true));
        iTween.ScaleTo(pose.gameObject, iTween.Hash("x", tile.localScale.x, "y", tile.localScale.y, "time", 0.5f, "islocal", true));
      }
    }

  
  }

  /// <summary>
  /// Starts the next turn on each client after UpdateTurns. Both bars reset and both lights go off.
  /// The side whose turn it is then rebuilds playerA from its hand and unlocks its playable tiles,
  /// while the other side starts the opponent timer and locks its hand.
  /// </summary>
  [RPC]
  void PassingTurn()
  {
    _myTimer.value = 0f;
    _opponentTimer.value = 0f;
    MeOnline.spriteName="Green light_off";
    OppoOnline.spriteName="Green light_off";

    if (PhotonNetwork.isMasterClient)
    {
      if (_turnValue == 1)
      {
        OppoOnline.spriteName="Green light_on";
        CancelInvoke("MyTurnOn");
        OpponentTurn();
        shutMyPoses();
      }
      else
      {
        Indicate.Clear();

        MeOnline.spriteName="Green light_on";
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
        OppoOnline.spriteName="Green light_on";
        CancelInvoke("MyTurnOn");
        OpponentTurn();
        shutMyPoses();
      }
      else
      {
        Indicate.Clear();
        MeOnline.spriteName="Green light_on";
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

  //Start a new round
  [RPC]
  void PlayerTurns(int placement)
  {
    // Opens a round dealt by DistributeTwo: the holder of the highest double starts its timer with
    // only the tile at placement clickable and highlighted. On the other client, playerA was
    // filled by MyPosesRecieved in the order the master sent playerB, so placement names the same
    // tile.
    if (!PhotonNetwork.isMasterClient)
    {
      if (_turnValue == 1)
      {
        Indicate.Clear();

        MeOnline.spriteName="Green light_on";
        print("My Trun");
        MyTurnOn();
        playerA[placement].GetComponent<BoxCollider>().enabled = true;
        UIEventListener.Get(playerA[placement]).onClick = PoseGotClicked;
        // Indicate was cleared above, so the double is its only entry, and IndicateThePoses just
        // sends a zero pass count.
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
        OppoOnline.spriteName="Green light_on";
        Debug.Log("Opponent Turn");
        shutMyPoses();
      }
    }
    else
    {
      if (_turnValue == 0)
      {
        Indicate.Clear();
        MeOnline.spriteName="Green light_on";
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
        OppoOnline.spriteName="Green light_on";
        Debug.Log("Opponent Turn");
        shutMyPoses();
      }
    }
  }
  /// <summary>
  /// On the other client, places a tile named by the master face down in the opponent's row, saving
  /// its face sprite in oppoPosesSprite.
  /// </summary>
  [RPC]
  void OpponentPosesRecieved(string name)
  {
    // The first deal can come in the same dispatch as the RPC that opens this client's gameplay,
    // before its Start: the view and the deck are taken here then.
    Photonview = GetComponent<PhotonView>();
    if (allPoses == null) StartGame();
    int index;
    // The name is an index into this client's full deck list, which this client never shrinks. A
    // name that is not a number, or is out of range, is ignored.
    if (!int.TryParse(name, out index) || index < 0 || index >= arrayList.Count)
    {
      return;
    }
    arrayList[index].transform.parent = opponentPoses.transform;
    GameObject pose = arrayList[index].gameObject;
    playerB.Add(arrayList[index]);
    pose.transform.localScale = new Vector3(40, 40, 40);
    pose.transform.localPosition = new Vector2(-220 + counter * 30, 220);
      oppoPosesSprite.Add(pose.GetComponent<SpriteRenderer>().sprite);
      Debug.Log("√◊oppoCount" + oppoCount);
      if (Application.loadedLevelName == "Facebook1v1Draw" && PlayerPrefs.GetInt("DominosColor") == 1)
    {
      pose.GetComponent<SpriteRenderer>().sprite = whitePose;
    }
    else
    {
      pose.GetComponent<SpriteRenderer>().sprite = blackPose;
    }
    oppoCount++;
    // Every received tile sends distributeBool to both clients.
    Photonview.RPC("distributeBool", PhotonTargets.AllBuffered);
  }
  /// <summary>
  /// Adds a tile to the local hand on the other client. It arrives right after its pair's
  /// OpponentPosesRecieved, which reads counter without advancing it, so both rows use the same
  /// slot index.
  /// </summary>
  [RPC]
  void MyPosesRecieved(string name)
  {
    int index;
    if (!int.TryParse(name, out index) || index < 0 || index >= arrayList.Count)
    {
      return;
    }
    arrayList[index].transform.parent = PlayerMe.transform;
    playerA.Add(arrayList[index]);
    arrayList[index].transform.localScale = new Vector3(50, 50, 50);
    arrayList[index].transform.localPosition = new Vector2(-180 + counter * 40, -190);
    counter++;
  }
  /// <summary>
  /// Scores a round that ended with an empty hand. Each client uses its own child counts and sets
  /// the same flags as SetMyPassing.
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
      player1Counter += 1;
      roundCounter1 += 1;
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
      player2Counter += 1;
      roundCounter2 += 1;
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
  /// Clears both winner flags, after a drawn round or once the winner has been given the lead.
  /// </summary>
  [RPC]
  void GameBreak()
  {
    meWon = false;
    oppoWon = false;
  }
  /// <summary>
  /// Runs every frame. It lets a winning non-master client lead, keeps the screen awake, checks the
  /// connection, runs the offline game loop, and offline shows the pass button when nothing can be
  /// played or drawn.
  /// </summary>
  void Update()
  {
    if (PhotonNetwork.isMasterClient == false)
    {
      if (oppoWon == true && meWon == false)
      {
        if (UsedPosed.transform.childCount == 0)
        {
          if (distributeNext == true)
          {
            if (newRound == true)
            {
              // The winner leads on turn 1, which DistributeNextRound sends when the master lost
              // the round.
              if (_turnValue == 1)
              {
                distributeNext = false;
                newRound = false;
                selectAll();
                Photonview.RPC("GameBreak", PhotonTargets.AllBuffered);
              }
            }
          }
        }
      }
    }

    Screen.sleepTimeout = SleepTimeout.NeverSleep;
    missedTurns();
    if (PhotonNetwork.offlineMode == true)
    {
      SinglePlayer();
      singlePlayer = true;
    }
    // Only the single-player methods fill usedPoses, so this applies in offline play.
    if (Indicate.Count == 0 && drawPoses.Count == 0 && usedPoses.Count != 0)
    {
      drawButton.SetActive(false);
      passBtn.SetActive(true);
      passBtn.GetComponent<BoxCollider>().enabled = true;
        passBtn.GetComponent<UISpriteAnimation>().enabled = true;
    }
  }

  //ADD SINGLE PLAYER BY NEW AI
  public void SinglePlayer()
  {
    // Offline turn loop, run every frame from Update. The bars move 0.001 per frame, so a turn
    // lasts 1000 frames, about 17 seconds at 60 frames per second. When a bar reaches exactly 1,
    // that side passes and the other side's turn begins.
    if (getoppotime == true)
    {

      CancelInvoke("OpponentTurn");
      CancelInvoke("MyTurnOn");
      getmytime = false;
      _opponentTimer.value += 0.001f;

      hideSinglePass();
      // The computer makes its move from this call, on each frame while its bar fills.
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
    else if (getmytime == true)
    {

      CancelInvoke("OpponentTurn");
       CancelInvoke("MyTurnOn");
      getoppotime = false;
        _myTimer.value += 0.001f;
      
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
      // The player's buttons: draw while the pile has tiles and nothing is playable, pass once the
      // pile is empty too.
      if (Indicate.Count == 0 && drawPoses.Count != 0 && usedPoses.Count != 0)
      {
        drawButton.SetActive(true);
        passBtn.SetActive(false);

      }
      else if (Indicate.Count == 0 && drawPoses.Count == 0)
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
  /// Hands the offline turn to the computer. It refreshes both hand lists, sets singleTurn to 2 so
  /// the player's clicks place nothing, locks the player's hand, checks for round end and resets
  /// the computer's draw flags.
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
    if (usedPoses.Count == 0)
    {
      getUsedPoses();
      resetUsedPoses();
    }

    MeOnline.spriteName="Green light_off";
    OppoOnline.spriteName="Green light_on";
    aidraw = false;
    aidrawn = false;

  }
  /// <summary>
  /// Gives the offline turn back to the player. It refreshes both hands, sets singleTurn to 1,
  /// closes the open slots, starts the player's bar in SinglePlayer, enables playable tiles, checks
  /// for round end and lets the computer choose again next turn.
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
    if (usedPoses.Count != 0)
    {
      Indicate.Clear();
    }
      singleTurn = 1;
    // Offline no opponentNumber call counts the computer's tiles, so a blocked round
    // (SetMyPassing, from SingleMyPoses) would compare against a stale count.
    opponentWin = playerB.Count;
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

      MeOnline.spriteName="Green light_on";
    OppoOnline.spriteName="Green light_off";

  }

  /// <summary>
  /// Offline version of GetMyNextPose. The opponentNumber call carries this client's own ID, so its
  /// own handler ignores it. Colliders are enabled for the whole hand, but only matching tiles get
  /// the click handler and highlight here.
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
      if ((int)playerA[i].GetComponent<PoseRankScript>().LeftRank == _lastUp || (int)playerA[i].GetComponent<PoseRankScript>().LeftRank == _lastDown || (int)playerA[i].GetComponent<PoseRankScript>().RightRank == _lastUp || (int)playerA[i].GetComponent<PoseRankScript>().RightRank == _lastDown)//disable all collider first and than add only the indicative ones.               
      {
        playerA[i].GetComponent<BoxCollider>().enabled = true;
        UIEventListener.Get(playerA[i]).onClick = PoseGotClicked;
        Indicate.Add(playerA[i]);
      }
    }
    IndicateThePoses();
  }

  /// <summary>
  /// The computer's move, run on every frame of its turn. From 30% of its bar, domimoPlaces opens a
  /// slot through FillSpaceSingle. From 60%, it picks a matching tile and plays it, or draws when
  /// nothing matches and the pile still has tiles.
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
      //filling poses
      for (int i = 0; i < playerB.Count; i++)
      {
        if ((int)playerB[i].GetComponent<PoseRankScript>().LeftRank == _lastUp || (int)playerB[i].GetComponent<PoseRankScript>().LeftRank == _lastDown || (int)playerB[i].GetComponent<PoseRankScript>().RightRank == _lastUp || (int)playerB[i].GetComponent<PoseRankScript>().RightRank == _lastDown)
        {
          // selected admits only the first matching tile in playerB order, and it stays set until
          // SingleMyTurn, so one tile is chosen per turn.
          if (selected == false)
          {
            Indicate.Add(playerB[i]);
            selected = true;
          }
        }
      }
      if (selected == true && Indicate.Count != 0)
      {
        selectPose = Random.Range(0, Indicate.Count);
        print("SelectPose: " + selectPose);
        opponentCurrentPos = Indicate[selectPose];
        MakeItNormalPose(opponentCurrentPos);
        currentUp = (int)Indicate[selectPose].GetComponent<PoseRankScript>().LeftRank;
        currentDown = (int)Indicate[selectPose].GetComponent<PoseRankScript>().RightRank;
        MoveOpponentPoses();
        FillOpponentPoses(oppoTile.name, opponentCurrentPos.name, Indicate[selectPose].transform.rotation);
      }
      else if (selected == false && Indicate.Count == 0 && drawPoses.Count != 0)//get draw pose
      {
        getopponentdrawSingle();
      }

    }
  }
  /// <summary>
  /// Offline counterpart of FilledPosition for the player's own move. It marks the slot filled,
  /// moves the tile from PlayerMe onto it, resets the player's pass count and starts the computer's
  /// turn. It acts only on the master client.
  /// </summary>
  public void SingleMovePoses(string tileNumber, string poseNumber, Quaternion _rotation)
    {
        int counterPose = 0;
        _poseCounterForOpponent = 0;
        Transform tile = _places.transform.FindChild(tileNumber);
        tile.gameObject.tag = "filled";
        tile.GetComponent<BoxCollider>().enabled = false;
        if (PhotonNetwork.isMasterClient)
        {
                Transform pose = PlayerMe.transform.FindChild(poseNumber);
                pose.GetComponent<BoxCollider>().enabled = false;
                pose.parent = UsedPosed.transform;
                pose.localRotation = _rotation;
                iTween.MoveTo(pose.gameObject, iTween.Hash("x", tile.localPosition.x, "y", tile.localPosition.y, "time", 0.5f, "islocal", true));
                iTween.ScaleTo(pose.gameObject, iTween.Hash("x", tile.localScale.x, "y", tile.localScale.y, "time", 0.5f, "islocal", true));
            MakeItNormalPose(pose.gameObject);
            mypassing=0;
            SingleOpponentTurn();
        }
    }


    /// <summary>
    /// Finds the board ends for the computer: the last active slot with an even name becomes the
    /// left end, and the last active slot with an odd name the right end.
    /// </summary>
    public void MoveOpponentPoses()
  {
    foreach(GameObject child in domimoPlaces.place.arrayList)
    {
      if (child.activeSelf == true){
        if (int.Parse(child.name) % 2 == 0)
            {
                activeLeft = child;
            }
            else if (int.Parse(child.name) % 2 == 1)
            {
                activeRight = child;
            }
       }
    }
        // The left end (_lastUp) is tried before the right (_lastDown). A tile matching neither
        // counts as one more computer pass. A round's opening tile goes on slot "0", the left end's.
        if (UsedPosed.transform.childCount == 0) _lastUp = _lastDown = currentUp;
        if (currentUp == _lastUp)
        {
            _matchWith = MATCH.Up;
            Indicate[selectPose].transform.position = activeLeft.transform.position;
            Indicate[selectPose].transform.localScale = new Vector3(40, 40, 40);
            side = "left";
            oppoTile = activeLeft.transform;
            RotatePoses();
        }
        else if (currentDown == _lastUp)
        {
            // Example: with ends 3 and 5 and tile 2|3, the tile's right rank meets the left end.
            // It goes left as a Down match, and RotatePoses leaves 2 open.
            _matchWith = MATCH.Down;            
            Indicate[selectPose].transform.position = activeLeft.transform.position;
            Indicate[selectPose].transform.localScale = new Vector3(40, 40, 40);
            side = "left";
            oppoTile = activeLeft.transform;
            RotatePoses();
        }
        else if (currentUp == _lastDown)
        {
            _matchWith = MATCH.Up;          
            Indicate[selectPose].transform.position = activeRight.transform.position;
            Indicate[selectPose].transform.localScale = new Vector3(40, 40, 40);
            side = "right";
            oppoTile = activeRight.transform;
            RotatePoses();
        }
        else if (currentDown == _lastDown)
        {
            _matchWith = MATCH.Down;
            Indicate[selectPose].transform.position = activeRight.transform.position;
            Indicate[selectPose].transform.localScale = new Vector3(40, 40, 40);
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
  /// Applies PlaceHereClicked's rotation rules to the computer's tile, choosing the arm from side
  /// instead of slot parity and with no Middle case. Offline it counts each arm itself and skips
  /// the opening tile, which lands while UsedPosed is still empty.
  /// </summary>
  public void RotatePoses()
  {
    int rotateMultiple = 1;
    if (side == "left")
    {
        if (PhotonNetwork.offlineMode && UsedPosed.transform.childCount != 0)
        {
            _leftSide++;
        }
      if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
      {
        rotateMultiple = -2;
      }
      else rotateMultiple = 1;
      //  DOWN SIDE DOWN
      if (_matchWith == MATCH.Down)
      {
        if (currentUp == currentDown && _leftSide != 4 && _leftSide != 7 && (_leftSide != 15 && _leftSide != 18))
        {
          Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        }
        else
        {
          if (_leftSide == 5 || _leftSide == 6 || _leftSide == 16 || _leftSide == 17)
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
      //  UP SIDE UP 
      else if (_matchWith == MATCH.Up)
      {
        if (currentUp == currentDown && _leftSide != 4 && _leftSide != 7 && (_leftSide != 15 && _leftSide != 18))
        {
          Indicate[selectPose].transform.rotation = Quaternion.Euler(0f, 0f, 180f);
        }
        else
        {
          if (_leftSide == 5 || _leftSide == 6 || _leftSide == 16 || _leftSide == 17)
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
        if (PhotonNetwork.offlineMode && UsedPosed.transform.childCount != 0)
        {
            _rightSide++;
        }
      if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
      {
        rotateMultiple = 2;
      }
      else rotateMultiple = 1;
      //  DOWN SIDE DOWN
      if (_matchWith == MATCH.Down)
      {
        if (currentUp == currentDown && _rightSide != 4 && _rightSide != 7 && (_rightSide != 15 && _rightSide != 18))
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
      //  UP SIDE UP 
      else if (_matchWith == MATCH.Up)
      {
        if (currentUp == currentDown && _rightSide != 4 && _rightSide != 7 && (_rightSide != 15 && _rightSide != 18))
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
  /// Finishes the computer's move. It resets the computer's pass count, marks the slot filled, and
  /// turns the tile face up using its position among opponentPoses' children as the oppoPosesSprite
  /// index. It then moves the tile under UsedPosed and gives the turn back.
  /// </summary>
  public void FillOpponentPoses(string tileNumber, string poseNumber, Quaternion _rotation)
  {
    opponentpassing = 0;
    opponentused = true;
    int counterPose = 0;
    _poseCounterForOpponent = 0;
    if (side=="left")
    {
      oppoTile = activeLeft.transform;
    }
    else if(side=="right") {
      oppoTile = activeRight.transform;
    }
    oppoTile.gameObject.tag = "filled";
    oppoTile.GetComponent<BoxCollider>().enabled = false;
    Transform pose = Indicate[selectPose].transform;
    foreach (Transform child in opponentPoses.transform)
    {
      if (child.name == pose.name)
      {
        counterPose = _poseCounterForOpponent;
        Debug.Log("This is the value" + counterPose);
        pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite[counterPose];
        oppoPosesSprite.RemoveAt(counterPose);
      }
      _poseCounterForOpponent++;
    }
    // MoveOpponentPoses already placed and scaled the tile at the slot, so it is only reparented
    // here.
    pose.parent = UsedPosed.transform;
    Indicate.Clear();
    getoppotime = false;
    MakeItNormalPose(pose.gameObject);
    SingleMyTurn();
  }

  /// <summary>
  /// Offline round end: either a hand is empty once at least one tile is on the board, or each side
  /// has passed more than twice since its last placed tile. Scoring and clearing are called
  /// directly, not through RPCs.
  /// </summary>
  public void winConditions()
    {
        if (UsedPosed.transform.childCount != 0 && (PlayerMe.transform.childCount == 0 || Player2.transform.childCount == 0))
        {
            print("Game Over");
            displayScore();
            ClearTheGame();
        }
        else if(opponentpassing>2 && mypassing>2)
        {
            print("Game Over");
            displayScore();
            ClearTheGame();
        }
  }

  /// <summary>
  /// Shows the offline pass button unless over is set.
  /// </summary>
  public void showSinglePass()
  {
    if (over==false)
    {
    drawButton.SetActive(false);
    passBtn.SetActive(true);
    passBtn.GetComponent<BoxCollider>().enabled = true;
    passBtn.GetComponent<UISpriteAnimation>().enabled = true;

    }
  }
  public void hideSinglePass()
  {
    drawButton.SetActive(false);
    passBtn.SetActive(false);
    passBtn.GetComponent<BoxCollider>().enabled = false;
    passBtn.GetComponent<UISpriteAnimation>().enabled = false;
  }
  /// <summary>
  /// Pass button handler. It only acts offline, counting the player's pass and starting the
  /// computer's turn.
  /// </summary>
  public void OnPassDown()
  {
    if (PhotonNetwork.offlineMode == true)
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
  /// Appends every tile on the board to usedPoses.
  /// </summary>
  public void getUsedPoses()
  {
    for (int i = 0; i < UsedPosed.transform.childCount; i++)
    {

      usedPoses.Add(UsedPosed.transform.GetChild(i).gameObject);
    }
  }

  /// <summary>
  /// Removes the highlight tint from the board tiles collected in usedPoses.
  /// </summary>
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
    /// Offline draw for the player. It places the tile the same way as OndrawPack but sends no RPC
    /// and sets no pass button; SinglePlayer sets the buttons on the next frame.
    /// </summary>
    public void OndrawpackSingle()
  {
    if (PhotonNetwork.offlineMode == true)
    {
        int drawnPose = 0;
        getotherPoses();
      
        drawnPose = Random.Range(0, drawPoses.Count());
      drawPoses[drawnPose].transform.parent = PlayerMe.transform;
      posedrawn = drawPoses[drawnPose].gameObject;
      lastpose = playerA[playerA.Count - 1];
      playerA.Add(posedrawn);
      drawPoses.RemoveAt(drawnPose);
      posedrawn.transform.localScale = lastpose.transform.localScale;
      posedrawn.GetComponent<SpriteRenderer>().color = Color.white;
      posedrawn.transform.position = new Vector3(lastpose.transform.position.x + 0.12f, lastpose.transform.position.y, lastpose.transform.position.z);
        posedrawn.GetComponent<PoseRankScript>().player = GameEnum.PLAYER_TYPE.MyPlayer;

            if ((int)posedrawn.GetComponent<PoseRankScript>().LeftRank == _lastUp || (int)posedrawn.GetComponent<PoseRankScript>().LeftRank == _lastDown || (int)posedrawn.GetComponent<PoseRankScript>().RightRank == _lastUp || (int)posedrawn.GetComponent<PoseRankScript>().RightRank == _lastDown)//disable all collider first and than add only the indicative ones.               
      {

        Indicate.Add(posedrawn);
        posedrawn.GetComponent<BoxCollider>().enabled = true;
        UIEventListener.Get(posedrawn).onClick = PoseGotClicked;
        drawButton.SetActive(false);

      }
      else
      {
        drawButton.GetComponent<TweenColor>().enabled = true;
      }
    }
  }

  /// <summary>
  /// Draws for the computer, at most one tile per frame. aidraw blocks another draw until the drawn
  /// tile proves unplayable; it is then cleared, so the next frame draws again. A playable drawn
  /// tile is played once, guarded by aidrawn, through MoveOpponentPoses and FillOpponentPoses.
  /// </summary>
  public void getopponentdrawSingle()
  {
    if (aidraw == false)
    {
      aidraw = true;
      int drawnPose = 0;
      getotherPoses();
      playerB.Clear();
      for (int i = 0; i < Player2.transform.childCount; i++)
      {
        playerB.Add(Player2.transform.GetChild(i).gameObject);
      }

       drawnPose = Random.Range(0, drawPoses.Count());
      drawPoses[drawnPose].transform.parent = Player2.transform;
      posedrawn = drawPoses[drawnPose].gameObject;
      opponentlastpose = playerB[playerB.Count - 1];
      playerB.Add(posedrawn);
      drawPoses.RemoveAt(drawnPose);
      posedrawn.transform.localScale = opponentlastpose.transform.localScale;
      posedrawn.GetComponent<SpriteRenderer>().color = Color.white;
      posedrawn.transform.position = new Vector3(opponentlastpose.transform.position.x + 0.1f, opponentlastpose.transform.position.y, opponentlastpose.transform.position.z);
      oppoPosesSprite.Add(posedrawn.GetComponent<SpriteRenderer>().sprite);
      if (Application.loadedLevelName == "Facebook1v1Draw" && PlayerPrefs.GetInt("DominosColor") == 1)
      {
        posedrawn.GetComponent<SpriteRenderer>().sprite = whitePose;
      }
      else
      {
        posedrawn.GetComponent<SpriteRenderer>().sprite = blackPose;
      }
    }
    if ((int)posedrawn.GetComponent<PoseRankScript>().LeftRank == _lastUp || (int)posedrawn.GetComponent<PoseRankScript>().LeftRank == _lastDown || (int)posedrawn.GetComponent<PoseRankScript>().RightRank == _lastUp || (int)posedrawn.GetComponent<PoseRankScript>().RightRank == _lastDown)
    {
      if (aidrawn == false)
      {
        aidrawn = true;
        Indicate.Add(posedrawn);
        selectPose = 0;
        opponentCurrentPos = Indicate[selectPose];

        MakeItNormalPose(opponentCurrentPos);
        currentUp = (int)Indicate[selectPose].GetComponent<PoseRankScript>().LeftRank;
        currentDown = (int)Indicate[selectPose].GetComponent<PoseRankScript>().RightRank;
        MoveOpponentPoses();
        FillOpponentPoses(oppoTile.name, opponentCurrentPos.name, Indicate[selectPose].transform.rotation);
      }

    }
    else
    {
      aidraw = false;
    }
  }

  /// <summary>
  /// Shows the end-of-round panel. roundCounter1 and roundCounter2 differ only by this round's
  /// result, so the larger one names the round winner, and equal values show the draw panel and set
  /// draw. At 6 wins only the master settles the match panels, showing its own and sending the
  /// other client the opposite.
  /// </summary>
  public void EndGameUI()
  {
    showendUI = true;
    if (roundCounter1 > roundCounter2 && player1Counter != 6 && player2Counter != 6)
    {
      RoundCompletePanel.SetActive(true);
      gamedrawPanel.SetActive(false);
      roundwinnerName.text = myName.text;
      wonroundPic.mainTexture = myPic.mainTexture;

    }
    else if (roundCounter1 < roundCounter2 && player1Counter != 6 && player2Counter != 6)
    {
      RoundCompletePanel.SetActive(true);
      gamedrawPanel.SetActive(false);
      roundwinnerName.text = player2name.text;
      wonroundPic.mainTexture = oppoPic.mainTexture;
    }
    else if (roundCounter1 == roundCounter2 && player1Counter != 6 && player2Counter != 6)
    {
      gamedrawPanel.SetActive(true);
      RoundCompletePanel.SetActive(false);
      draw = true;
      player1.text = myName.text;
      player2.text = player2name.text;
      drawPic1.mainTexture = myPic.mainTexture;
      drawPic2.mainTexture = oppoPic.mainTexture;
    }
    else if (player1Counter == 6 && player2Counter < 6)
    {
      if (PhotonNetwork.player.isMasterClient == true && PhotonNetwork.offlineMode == false)
      {

        SetWon();
        Photonview.RPC("SetLost", PhotonTargets.OthersBuffered);

      }
      else if (PhotonNetwork.player.isMasterClient == true && PhotonNetwork.offlineMode == true)
      {
        SetWon();
      }
    }
    else if (player2Counter == 6 && player1Counter < 6)
    {
      if (PhotonNetwork.player.isMasterClient == true && PhotonNetwork.offlineMode == false)
      {
        SetLost();
        Photonview.RPC("SetWon", PhotonTargets.OthersBuffered);

      }
      else if (PhotonNetwork.player.isMasterClient == true && PhotonNetwork.offlineMode == true)
      {

        SetLost();
      }
    }
  }


  /// <summary>
  /// Match-won panel with both names, from this client's point of view.
  /// </summary>
  [RPC]
  void SetWon()
  {
    gamesetwonPanel.SetActive(true);
    gamesetlostPanel.SetActive(false);
    wonPlayer1.text = myName.text;
    wonPlayer2.text = player2name.text;
  }
  /// <summary>
  /// Match-lost panel from this client's point of view, with both scores and the opponent's
  /// picture.
  /// </summary>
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
}
