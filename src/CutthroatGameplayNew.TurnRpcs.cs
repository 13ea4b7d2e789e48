/*
 * Runs the networked round and turn flow for a four-seat tile game through Photon RPCs: resetting
 * the table, dealing tiles into hands, moving played tiles onto board slots and handing the turn
 * around. Every client shares the absolute turn index _turnValue (0–3) and knows its own seat
 * _myPlace. Each client turns that index into a local hand: itself (A) or opponents B, C and D,
 * who sit one, two and three seats after it. Opponents' tiles are shown face down, and their real
 * sprites are kept in per-hand lists that the draw methods restore when a tile is played.
 * ClearTheGame empties the table and schedules NewRound, and a deal that arrives first runs
 * NewRound straight away.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Linq;

public partial class CutthroatGameplayNew : Photon.MonoBehaviour {

   
    #region Increasing Counters

    /// <summary>
    /// Resets every hand, list, counter and board slot for a fresh round, then schedules NewRound
    /// two seconds later. It does not schedule it if any player counter has reached 6 or gamebreak
    /// is set.
    /// </summary>
    [RPC]
    private void ClearTheGame()
    {
        EndGameUI();
        showendUI = false;
        oppoCount = 0;
        oppoCount1 = 0;
        oppoCount2 = 0;
        oppoCount3 = 0;
        passBtn.SetActive(false);
        myWin = 7;
        opponentWin1 = 7;
        opponentWin2 = 7;
        opponentWin3 = 7;
        Destroy(allPoses);
        playerA.Clear();
        playerB.Clear();
        playerC.Clear();
        playerD.Clear();
        Indicate.Clear();
        // Emptying arrayList matters beyond cleanup: OpponentPosesRecieved reads an empty
        // arrayList as "NewRound has not run yet on this client".
        arrayList.Clear();
        
        oppoPosesSprite1.Clear();
        oppoPosesSprite2.Clear();
        oppoPosesSprite3.Clear();
        counter = 0;
        _leftSide = 0;
        _rightSide = 0;
        distributeNext = false;
        
        // Unity's Destroy only takes effect at the end of the frame, so destroying children while
        // iterating the same transform does not skip any of them.
        foreach (Transform tile in PlayerMe.transform)
        {
            Destroy(tile.gameObject);
        }
        foreach (Transform tile in opponentPoses1.transform)
        {
            Destroy(tile.gameObject);
        }
        foreach (Transform tile in opponentPoses2.transform)
        {
            Destroy(tile.gameObject);
        }
        foreach (Transform tile in opponentPoses3.transform)
        {
            Destroy(tile.gameObject);
        }
        foreach (Transform tile in UsedPosed.transform)
        {
            Destroy(tile.gameObject);
        }
		// Slots go back to the "empty" tag that FilledPosition changes to "filled", with their
		// colliders enabled again, and they stay hidden until something reactivates them.
		foreach (Transform slot in _places.transform) {
			slot.tag = "empty";
            slot.GetComponent<BoxCollider>().enabled = true;
			slot.gameObject.SetActive(false);
		}
        passBtn.GetComponent<UISpriteAnimation>().enabled = false;
        passBtn.GetComponent<BoxCollider>().enabled = false;
        // CancelInvoke with no name drops every pending Invoke on this component, including turn
        // timers and any NewRound already scheduled, so at most the NewRound below stays pending.
        CancelInvoke();

        // Example: counters 5, 3, 6 and 0 give no new round because the third counter is not below
        // 6.
        if (player1Counter < 6 && player2Counter < 6 && player3Counter < 6 && player4Counter < 6 && gamebreak == false)
        {
            Invoke("NewRound", 2f);
        }
    }
    #endregion

    /// <summary>
    /// Sent as an RPC so every client bumps its own count; ClearTheGame sets it back to zero.
    /// </summary>
    [RPC]
    private void UpdateLeftSide()
    {
        _leftSide++;
    }
    /// <summary>
    /// Mirror of UpdateLeftSide for the other end; it is also reset in ClearTheGame.
    /// </summary>
    [RPC]
    private void UpdateRightSide()
    {
        _rightSide++;
    }

    #region Starting MasterClient's Turns
    /// <summary>
    /// Copies a start index of 0 to 3 into _turnValue. Any other value only logs "error" and leaves
    /// the previous turn in place.
    /// </summary>
    [RPC]
	private void StartGameTurn(int _startHere)
	{
		if(_startHere == 0)
		{
			_turnValue = 0; //myturn
		}
		else if(_startHere == 1)
		{
			_turnValue = 1; //opponentPose1
		}
		else if(_startHere == 2)
		{
			_turnValue = 2; //opponentPose2
		}
		else if(_startHere == 3)
		{
			_turnValue = 3; //opponentPose3
		}
		else
		{
			Debug.Log("error");
		}
	}
    #endregion

    #region UpdatingTurnsforOnlineMultiplayer
    /// <summary>
    /// Unlike StartGameTurn, any int is stored as it is. A value outside 0 to 3 then matches no
    /// branch in FilledPosition or PassingTurn.
    /// </summary>
    [RPC]
	void UpdateTurns(int turn)
	{
		_turnValue = turn;
		testingLabel2.text = "Turn Update: " + turn;

	}
    #endregion

    #region UpdateUpAndDown
    /// <summary>
    /// Both values are overwritten together from the sender's copy.
    /// </summary>
    [RPC]
	void UpdateUpAndDown(int upVal, int downVal)
	{
		_lastUp = upVal;
		_lastDown = downVal;
	}
    #endregion

    #region Drawing from Players
    /// <summary>
    /// Moves one of this client's own tiles onto the board slot "tile": it disables clicks,
    /// reparents it under UsedPosed, applies the sent rotation and tweens local x/y position and
    /// scale to the slot's over 0.5 s (z is left alone).
    /// </summary>
    void DrawFromPlayerA(string poseNumber,Quaternion _rotation,Transform tile)
	{
		Testinglabel.text = "MY turn";
		try
		{
			Transform child = PlayerMe.transform.FindChild(poseNumber);
			child.GetComponent<BoxCollider>().enabled = false;
			child.parent = UsedPosed.transform;
			child.localRotation = _rotation;
			// The tweens use the slot's local values, so they line up only because the tile now
			// sits under UsedPosed, in the same local space the slot values are taken in.
			iTween.MoveTo(child.gameObject,iTween.Hash("x",tile.localPosition.x,"y",tile.localPosition.y,"time",0.5f,"islocal",true));
			iTween.ScaleTo(child.gameObject,iTween.Hash("x",tile.localScale.x,"y",tile.localScale.y,"time",0.5f,"islocal",true));
		}
		catch(Exception)
		{
			// Any exception in the try, such as FindChild returning null and the next line
			// throwing, lands here. The tile is then looked up among allPoses' direct children
			// instead and handled the same way.
			Testinglabel.text = "MY Exception Caught " + poseNumber;
			Transform child = allPoses.transform.FindChild(poseNumber);
			child.GetComponent<BoxCollider>().enabled = false;
			child.parent = UsedPosed.transform;
			child.localRotation = _rotation;
			iTween.MoveTo(child.gameObject,iTween.Hash("x",tile.localPosition.x,"y",tile.localPosition.y,"time",0.5f,"islocal",true));
			iTween.ScaleTo(child.gameObject,iTween.Hash("x",tile.localScale.x,"y",tile.localScale.y,"time",0.5f,"islocal",true));
		}
	}

	/// <summary>
	/// Plays a face-down tile from opponent hand B. It finds the tile by name under opponentPoses1,
	/// swaps its hidden back sprite for the real one saved in oppoPosesSprite1, then moves it onto
	/// the slot like DrawFromPlayerA.
	/// </summary>
	void DrawFromPlayerB(string poseNumber,Quaternion _rotation,Transform tile)
	{
		try
		{
            int spriteIndex = 0;
			Testinglabel.text = "Opponent B turn";
			Transform child = opponentPoses1.transform.FindChild(poseNumber);
            
            // _poseCounterForOpponent1 counts children in sibling order from the 0 that
            // FilledPosition set, so the match gets the tile's position as its index. Example:
            // third child gives index 2. This is right only while oppoPosesSprite1 keeps the same
            // order as the children. The deal appends both together, and here both lose the same
            // entry, because the sprite is removed and the tile is reparented away.
            foreach (Transform tileN in opponentPoses1.transform)
            {
                if (tileN.name == child.name)
                {
                    spriteIndex = _poseCounterForOpponent1;
                    child.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite1[spriteIndex];

                    oppoPosesSprite1.RemoveAt(spriteIndex);

                }
                // Counting goes on for every child, matched or not, so the counter ends equal to
                // the child count.
                _poseCounterForOpponent1++;
            }
			child.GetComponent<BoxCollider>().enabled = false;
			child.parent = UsedPosed.transform;
			child.localRotation = _rotation;
			iTween.MoveTo(child.gameObject,iTween.Hash("x",tile.localPosition.x,"y",tile.localPosition.y,"time",0.5f,"islocal",true));
			iTween.ScaleTo(child.gameObject,iTween.Hash("x",tile.localScale.x,"y",tile.localScale.y,"time",0.5f,"islocal",true));

		}
		catch(Exception)
		{
			// If the name is missing, the sprite index is out of range or any other step throws,
			// the tile is searched under allPoses instead. No sprite is restored on this path.
			Testinglabel.text = "PlayerB Exception Caught " + poseNumber;
			Transform child = allPoses.transform.FindChild(poseNumber);
			child.GetComponent<BoxCollider>().enabled = false;
			child.parent = UsedPosed.transform;
			child.localRotation = _rotation;
			iTween.MoveTo(child.gameObject,iTween.Hash("x",tile.localPosition.x,"y",tile.localPosition.y,"time",0.5f,"islocal",true));
			iTween.ScaleTo(child.gameObject,iTween.Hash("x",tile.localScale.x,"y",tile.localScale.y,"time",0.5f,"islocal",true));

		}
	}

	/// <summary>
	/// Same as DrawFromPlayerB for hand C, using opponentPoses2, oppoPosesSprite2 and
	/// _poseCounterForOpponent2.
	/// </summary>
	void DrawFromPlayerC(string poseNumber,Quaternion _rotation,Transform tile)
	{
		try
		{
            int spriteIndex = 0;
			Testinglabel.text = "Opponent C turn";
			Transform child = opponentPoses2.transform.FindChild(poseNumber);

            // The sprite index is the matched child's position, counted from the 0 set by
            // FilledPosition.
            foreach (Transform tileN in opponentPoses2.transform)
            {
                
                if (tileN.name == child.name)
                {
                    spriteIndex = _poseCounterForOpponent2;
                    Debug.Log("This is the value" + spriteIndex);
                    child.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite2[spriteIndex];
                    
                    oppoPosesSprite2.RemoveAt(spriteIndex);
                    
                }
                _poseCounterForOpponent2++;
            }
			child.GetComponent<BoxCollider>().enabled = false;
			child.parent = UsedPosed.transform;
			child.localRotation = _rotation;
			iTween.MoveTo(child.gameObject,iTween.Hash("x",tile.localPosition.x,"y",tile.localPosition.y,"time",0.5f,"islocal",true));
			iTween.ScaleTo(child.gameObject,iTween.Hash("x",tile.localScale.x,"y",tile.localScale.y,"time",0.5f,"islocal",true));


		}
		catch(Exception)
		{
			Testinglabel.text = "PlayerC Exception Caught " + poseNumber;
			Transform child = allPoses.transform.FindChild(poseNumber);
			child.GetComponent<BoxCollider>().enabled = false;
			child.parent = UsedPosed.transform;
			child.localRotation = _rotation;
			iTween.MoveTo(child.gameObject,iTween.Hash("x",tile.localPosition.x,"y",tile.localPosition.y,"time",0.5f,"islocal",true));
			iTween.ScaleTo(child.gameObject,iTween.Hash("x",tile.localScale.x,"y",tile.localScale.y,"time",0.5f,"islocal",true));

		}
	}

	/// <summary>
	/// Same as DrawFromPlayerB for hand D, using opponentPoses3, oppoPosesSprite3 and
	/// _poseCounterForOpponent3.
	/// </summary>
	void DrawFromPlayerD(string poseNumber,Quaternion _rotation,Transform tile)
	{
		try
		{
            int spriteIndex = 0;
			Testinglabel.text = "Opponent D turn";
			Transform child = opponentPoses3.transform.FindChild(poseNumber);
            // As in the other hands, the index found here only matches oppoPosesSprite3 while the
            // two keep the same order.
            foreach (Transform tileN in opponentPoses3.transform)
            {

                if (tileN.name == child.name)
                {
                    spriteIndex = _poseCounterForOpponent3;
                    Debug.Log("This is the value" + spriteIndex);
                    child.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite3[spriteIndex];

                    oppoPosesSprite3.RemoveAt(spriteIndex);

                }
                _poseCounterForOpponent3++;
            }
			child.GetComponent<BoxCollider>().enabled = false;
			child.parent = UsedPosed.transform;
			child.localRotation = _rotation;
			iTween.MoveTo(child.gameObject,iTween.Hash("x",tile.localPosition.x,"y",tile.localPosition.y,"time",0.5f,"islocal",true));
			iTween.ScaleTo(child.gameObject,iTween.Hash("x",tile.localScale.x,"y",tile.localScale.y,"time",0.5f,"islocal",true));


		}
		catch(Exception)
		{
			Testinglabel.text = "PlayerD Exception Caught " + poseNumber;
			Transform child = allPoses.transform.FindChild(poseNumber);
			child.GetComponent<BoxCollider>().enabled = false;
			child.parent = UsedPosed.transform;
			child.localRotation = _rotation;
			iTween.MoveTo(child.gameObject,iTween.Hash("x",tile.localPosition.x,"y",tile.localPosition.y,"time",0.5f,"islocal",true));
			iTween.ScaleTo(child.gameObject,iTween.Hash("x",tile.localScale.x,"y",tile.localScale.y,"time",0.5f,"islocal",true));

		}
	}

	#endregion

	#region Filled Position RPC and Tight Turns
	/// <summary>
	/// Runs on every client when a tile is placed. It marks the named slot filled and blocks its
	/// collider, then moves the tile from whichever local hand belongs to the current turn.
	/// </summary>
	[RPC]
	private void FilledPosition(string tileNumber,string poseNumber, Quaternion _rotation)
	{
        // The draw methods read these counters as the sprite index and expect them to start at 0,
        // so they must be reset before any draw.
        _poseCounterForOpponent1 = 0;
        _poseCounterForOpponent2 = 0; 
        _poseCounterForOpponent3 = 0;

		Transform child = _places.transform.FindChild(tileNumber);
		child.gameObject.tag = "filled"; //setting the tile with the tag "filled"
		child.GetComponent<BoxCollider>().enabled = false;

		// Reading North, East, South and West as seats 0 to 3, every branch picks hand (turn −
		// seat) mod 4: 0 gives A (self), 1 gives B, 2 gives C and 3 gives D. Example: seat South
		// (2) with turn 0 gives (0 − 2) mod 4 = 2, so hand C. If _turnValue is out of range, no
		// tile moves but the slot stays filled.
		if(_myPlace == Position.North)
		{
			if(_turnValue == 0)
			{
				DrawFromPlayerA(poseNumber,_rotation,child);//from player A
			}
			else if(_turnValue == 1)
			{
				DrawFromPlayerB(poseNumber,_rotation,child);//from player "B"
			}
			else if(_turnValue == 2)
			{
				DrawFromPlayerC(poseNumber,_rotation,child);
			}
			else if(_turnValue == 3)
			{
				DrawFromPlayerD(poseNumber,_rotation,child);
			}
		}
		else if(_myPlace == Position.East)
		{
			if(_turnValue == 1)
			{
				DrawFromPlayerA(poseNumber,_rotation,child);//from player A
			}
			else if(_turnValue == 2)
			{
				DrawFromPlayerB(poseNumber,_rotation,child);//from player "B"
			}
			else if(_turnValue == 3)
			{
				DrawFromPlayerC(poseNumber,_rotation,child);
			}
			else if(_turnValue == 0)
			{
				DrawFromPlayerD(poseNumber,_rotation,child);
			}
		}
		else if(_myPlace == Position.South)
		{
			if(_turnValue == 2)
			{
				DrawFromPlayerA(poseNumber,_rotation,child);//from player A
			}
			else if(_turnValue == 3)
			{
				DrawFromPlayerB(poseNumber,_rotation,child);//from player "B"
			}
			else if(_turnValue == 0)
			{
				DrawFromPlayerC(poseNumber,_rotation,child);
			}
			else if(_turnValue == 1)
			{
				DrawFromPlayerD(poseNumber,_rotation,child);
			}
		}
		else if(_myPlace == Position.West)
		{
			if(_turnValue == 3)
			{
				DrawFromPlayerA(poseNumber,_rotation,child);//from player A
			}
			else if(_turnValue == 0)
			{
				DrawFromPlayerB(poseNumber,_rotation,child);//from player "B"
			}
			else if(_turnValue == 1)
			{
				DrawFromPlayerC(poseNumber,_rotation,child);
			}
			else if(_turnValue == 2)
			{
				DrawFromPlayerD(poseNumber,_rotation,child);
			}
		}
	}
    #endregion

    #region PlayerTurns
    //////Declaring the turns/////////////
    #region MyTurns

    public void myTurnValue()
	{
        // Starts this client's own turn. It cancels pending opponent-turn invokes, lights this
        // player's indicator and rebuilds playerA, then shuts the opponents' hands and clears
        // every selection and move flag.
        CancelInvoke("OpponentTurn2");
        CancelInvoke("OpponentTurn1");
        CancelInvoke("OpponentTurn3");
        MeOnline.spriteName = "Green light_on";
		// playerA is rebuilt from PlayerMe's current children in sibling order, so indices in
		// later PlayerTurns calls point at tiles still in hand, not ones already played.
		playerA.Clear(); //clearing the list
		for (int i = 0; i < PlayerMe.transform.childCount; i++)
		{
			playerA.Add(PlayerMe.transform.GetChild(i).gameObject); //Transfering all the children objects to this array
		}
        GetMyNextPose();
        shutOpponentPoses1();
        shutOpponentPoses2();
        shutOpponentPoses3();
        selected1 = false;
        selected2 = false;
        selected3 = false; //this will reset the all selection so that i can select two or movements from same place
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

	#endregion

	#region OpponentTurns
	/////OpponentPose1/////
	public void opponentTurnValue1()
	{
        // Gives the turn to opponent 1 on this client. It lights that opponent's indicator and
        // cancels delayed calls for every other seat's turn method, leaving OpponentTurn1's own,
        // then runs OpponentTurn1 and shuts the other hands.
        OppoOnline1.spriteName = "Green light_on";
        CancelInvoke("MyTurnOn");
        CancelInvoke("OpponentTurn2");
        CancelInvoke("OpponentTurn3");
        OpponentTurn1();
        shutMyPoses();
        shutOpponentPoses2();
        shutOpponentPoses3();
    }

	////OpponentPose2/////
	public void opponentTurnValue2()
	{
        // Counterpart of opponentTurnValue1 for opponent 2: OpponentTurn2 runs, and other seats'
        // pending turn calls and hands are shut.
        OppoOnline2.spriteName = "Green light_on";

        CancelInvoke("MyTurnOn");
        CancelInvoke("OpponentTurn1");
        CancelInvoke("OpponentTurn3");
        OpponentTurn2();
        shutMyPoses();
        shutOpponentPoses1();
        shutOpponentPoses3();

    }

	//////OpponentPose3/////
	public void opponentTurnValue3()
	{
        // Counterpart for opponent 3: OpponentTurn3 runs, and other seats' pending turn calls and
        // hands are shut.
        OppoOnline3.spriteName = "Green light_on";
        CancelInvoke("MyTurnOn");
        CancelInvoke("OpponentTurn1");
        CancelInvoke("OpponentTurn2");
        OpponentTurn3();
        shutMyPoses();
        shutOpponentPoses1();
        shutOpponentPoses2();

    }
    

    #endregion

   



	#endregion

	#region Player Turns RPC
	/// <summary>
	/// Advances every client to the turn already held in _turnValue. It zeroes all timers, switches
	/// all indicators off, drops the indicated tile and every pending turn invoke, then starts the
	/// matching local turn.
	/// </summary>
	[RPC]
	void PassingTurn()
	{
        myTimer.value = 0f;
        opponentTimer1.value = 0f;
        opponentTimer2.value = 0f;
        opponentTimer3.value = 0F;
        // All four lights go off before dispatch, so the light the chosen turn method switches on
        // is the only one lit.
        MeOnline.spriteName = "Green light_off";
        OppoOnline1.spriteName = "Green light_off";
        OppoOnline2.spriteName = "Green light_off";
        OppoOnline3.spriteName = "Green light_off";


        // Emptied so that the first PlayerTurns call in the coming turn can add its tile to
        // Indicate.
        Indicate.Clear();

        CancelInvoke("MyTurnOn");
        CancelInvoke("OpponentTurn1");
        CancelInvoke("OpponentTurn2");
        CancelInvoke("OpponentTurn3");

        //////PlayerTurns//////

        if (_myPlace == Position.North)
        {
            // Same (turn − seat) mod 4 mapping as FilledPosition: 0 starts this client's turn, and
            // 1 to 3 start opponent 1 to 3.
            if (_turnValue == 0)
            {
                myTurnValue();//this is myTurn
            }
            else if (_turnValue == 1)
            {
                opponentTurnValue1();
            }
            else if (_turnValue == 2)
            {
                opponentTurnValue2();
            }
            else if (_turnValue == 3)
            {
                opponentTurnValue3();
            }
        }
        else if (_myPlace == Position.East)
        {
            if (_turnValue == 1)
            {
                myTurnValue();//this is myTurn
            }
            else if (_turnValue == 2)
            {
                opponentTurnValue1();
            }
            else if (_turnValue == 3)
            {
                opponentTurnValue2();
            }
            else if (_turnValue == 0)
            {
                opponentTurnValue3();
            }
        }
        else if (_myPlace == Position.South)
        {
            if (_turnValue == 2)
            {
                myTurnValue();//this is myTurn
            }
            else if (_turnValue == 3)
            {
                opponentTurnValue1();
            }
            else if (_turnValue == 0)
            {
                opponentTurnValue2();
            }
            else if (_turnValue == 1)
            {
                opponentTurnValue3();
            }
        }
        else if (_myPlace == Position.West)
        {
            if (_turnValue == 3)
            {
                myTurnValue();//this is myTurn
            }
            else if (_turnValue == 0)
            {
                opponentTurnValue1();
            }
            else if (_turnValue == 1)
            {
                opponentTurnValue2();
            }
            else if (_turnValue == 2)
            {
                opponentTurnValue3();
            }
        }
	}

	/// <summary>
	/// Starts the current turn on this client. On its own turn it makes playerA[placement]
	/// clickable and indicated. On an opponent's turn placement is not used, and the matching
	/// opponent turn starts.
	/// </summary>
	[RPC]
	void PlayerTurns(int placement)
	{
		Testinglabel.text = "Whose Turn now " + _turnValue + "My Placement" + _myPlace;
		/////PlayerTurn////
		if(_turnValue == (int)_myPlace)
		{
            MeOnline.spriteName = "Green light_on";
            print("My Trun");
			Testinglabel.text = "My turn" + placement;
			// An index outside playerA returns quietly, after the light is on but before any tile
			// or handler is touched. Example: 4 tiles in hand and placement 4 returns.
			if (placement < 0 || placement >= playerA.Count)
			{
				return;
			}
			MyTurnOn();
			playerA[placement].GetComponent<BoxCollider>().enabled = true;
			// The handler is removed before it is added, so the tile keeps one click handler
			// however many turns enable it.
			UIEventListener.Get(playerA[placement]).onClick -= PoseGotClicked;
			UIEventListener.Get(playerA[placement]).onClick += PoseGotClicked;
			// Only the first tile offered while Indicate is empty is kept; PassingTurn clears the
			// list for the next turn.
			if(Indicate.Count == 0)
			{
				Indicate.Add(playerA[placement]);
            }
            IndicateThePoses();
            shutOpponentPoses1();
            shutOpponentPoses2();
            shutOpponentPoses3();
            selected1 = false;
            selected2 = false;
            selected3 = false; //this will reset the all selection so that i can select two or movements from same place
        }
		else
        {
            // Seat 3 becomes −1 so that pos + 1 wraps to 0; the extra == 4 and == 5 tests cover
            // the other wrap-arounds. Example: seat South (2) with turn 1: pos + 1 = 3 fails, pos
            // + 2 = 4 needs turn 0 and fails, pos + 3 = 5 with turn 1 matches, giving opponent 3.
            // That agrees with (1 − 2) mod 4 = 3.
            int pos = (int)_myPlace;
            if(pos == 3)
            {
                pos = - 1;
            }
			if(_turnValue == pos+1)
			{
				OpponentTurn1();
                OppoOnline1.spriteName = "Green light_on";
                Debug.Log("Opponent1 Turn");
				shutMyPoses(); //shutting my poses
			}
			else if(_turnValue == pos+2 || (pos+2 == 4 && _turnValue == 0))
			{
				OpponentTurn2();
                OppoOnline2.spriteName = "Green light_on";
                Debug.Log("Opponent2 Turn");
				shutMyPoses(); //shutting my poses
			}
			else if(_turnValue == pos+3 || (pos+3 == 4 && _turnValue == 0)|| (pos+3 == 5 && _turnValue == 1))
			{
				OpponentTurn3();
                OppoOnline3.spriteName = "Green light_on";
                Debug.Log("Opponent3 Turn");
				shutMyPoses(); //shutting my poses
			}
		}
	}
	#endregion

    #region Recieving Bricks
    /// <summary>
    /// Deals one tile to each of the four hands. The four arguments are arrayList indices in seat
    /// order, North to West. Each non-master client takes the one for its own seat and gives the
    /// next three, in seat order, to hands B, C and D.
    /// </summary>
    [RPC]
	void OpponentPosesRecieved(string name1,string name2,string name3,string name4)
	{
		int index1, index2, index3, index4;
		// The master's next deal can come before this client's own NewRound; the tiles are made now.
		if (arrayList.Count == 0)
		{
			CancelInvoke("NewRound");
			NewRound();
		}
		// All four indices must parse and lie inside arrayList, or nothing is dealt. That is why
		// the later int.Parse calls cannot fail or go out of range.
		if (!TryParseDealtIndex(name1, out index1) || !TryParseDealtIndex(name2, out index2) ||
		    !TryParseDealtIndex(name3, out index3) || !TryParseDealtIndex(name4, out index4))
		{
			return;
		}
		// A client whose ID is not master + 1, + 2 or + 3 takes no tile here. Example for East:
		// name2 is its own, name3 goes to B, name4 to C and name1 to D.
		if(PhotonNetwork.player.ID == PhotonNetwork.masterClient.ID + 1)
		{
			_myPlace = Position.East;
			int myIndex = int.Parse(name2);
			// Own tiles go in a row at scale 60, spaced 50 apart: x = −180 + 50·oppoCount, so the
			// first deal lands at −180 and the second at −130.
			arrayList[myIndex].transform.parent = PlayerMe.transform;
			playerA.Add(arrayList[myIndex]);
            Debug.Log(arrayList[myIndex]);
            arrayList[myIndex].transform.localScale = new Vector3(60f, 60f, 60f);
			arrayList[myIndex].transform.localPosition = new Vector2(-180 + oppoCount * 50, -190);
			
			// Hand B is a column at x 360, rotated 90°, stepping 30 upward per deal from y −100.
			int oppoIndex1 = int.Parse(name3);
			arrayList[oppoIndex1].transform.parent = opponentPoses1.transform;
			GameObject oppoPose1 = arrayList[oppoIndex1].gameObject;
			playerB.Add(arrayList[oppoIndex1]);
			oppoPose1.transform.localScale = new Vector3(40f,40f,40f);
			oppoPose1.transform.localRotation = Quaternion.Euler(0f,0f,90f);
			oppoPose1.transform.localPosition = new Vector2(360,-100+oppoCount*30);
			// The real face sprite is saved before it is hidden. DrawFromPlayerB restores it by
			// position, which relies on this list and the children being appended in the same
			// order.
			oppoPosesSprite1.Add(oppoPose1.GetComponent<SpriteRenderer>().sprite);
            // Face-down tiles use whitePose only in scene "Facebook4Cut" with the "DominosColor"
            // preference at 1; every other case uses blackPose.
            if (Application.loadedLevelName == "Facebook4Cut" && PlayerPrefs.GetInt("DominosColor") == 1)
            {
                oppoPose1.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else {
                oppoPose1.GetComponent<SpriteRenderer>().sprite = blackPose;
            }

            int oppoIndex2 = int.Parse(name4);
			arrayList[oppoIndex2].transform.parent = opponentPoses2.transform;
			GameObject oppoPose2 = arrayList[oppoIndex2].gameObject;
			playerC.Add(arrayList[oppoIndex2]);
			oppoPose2.transform.localScale = new Vector3(40,40,40);
			// Hand C gets no rotation here and forms a row along y 220, stepping 30 per deal from
			// x −150.
			oppoPose2.transform.localPosition = new Vector2(-150+oppoCount*30,220);
			oppoPosesSprite2.Add(oppoPose2.GetComponent<SpriteRenderer>().sprite);
            if (Application.loadedLevelName == "Facebook4Cut" && PlayerPrefs.GetInt("DominosColor") == 1)
            {
                oppoPose2.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else {
                oppoPose2.GetComponent<SpriteRenderer>().sprite = blackPose;
            }

            int oppoIndex3 = int.Parse (name1);
			arrayList[oppoIndex3].transform.parent = opponentPoses3.transform;
			GameObject oppoPose3 = arrayList[oppoIndex3].gameObject;
			playerD.Add(arrayList[oppoIndex3]);
			oppoPose3.transform.localScale = new Vector3(40f,40f,40f);
			// Hand D mirrors hand B: rotated −90° at x −360.
			oppoPose3.transform.localRotation = Quaternion.Euler(0f,0f,-90f);
			oppoPose3.transform.localPosition = new Vector2(-360,-100+oppoCount*30);
			oppoPosesSprite3.Add(oppoPose3.GetComponent<SpriteRenderer>().sprite);
            if (Application.loadedLevelName == "Facebook4Cut" && PlayerPrefs.GetInt("DominosColor") == 1)
            {
                oppoPose3.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else {
                oppoPose3.GetComponent<SpriteRenderer>().sprite = blackPose;
            }

            // One increment per call, so oppoCount is the deal number that spaces every hand's
            // next tile; ClearTheGame sets it back to zero.
            oppoCount++;
			// PhotonTargets.AllBuffered sends to every client, this one included, and keeps the
			// call in the room buffer for players who join later.
			Photonview.RPC("distributeBool",PhotonTargets.AllBuffered);
		}
		// South: name3 is its own, name4 goes to B, name1 to C and name2 to D.
		if(PhotonNetwork.player.ID == PhotonNetwork.masterClient.ID + 2)
		{
			_myPlace = Position.South;
			int myIndex = int.Parse(name3);
			arrayList[myIndex].transform.parent = PlayerMe.transform;
			playerA.Add(arrayList[myIndex]);
			Debug.Log(arrayList[myIndex]);
			arrayList[myIndex].transform.localScale = new Vector3(60f,60f,60f);
			arrayList[myIndex].transform.localPosition = new Vector2(-180+oppoCount*50,-190);
			
			int oppoIndex1 = int.Parse(name4);
			arrayList[oppoIndex1].transform.parent = opponentPoses1.transform;
			GameObject oppoPose1 = arrayList[oppoIndex1].gameObject;
			playerB.Add(arrayList[oppoIndex1]);
			Debug.Log(arrayList[oppoIndex1]);
			oppoPose1.transform.localScale = new Vector3(40f,40f,40f);
			oppoPose1.transform.localRotation = Quaternion.Euler(0f,0f,90f);
			oppoPose1.transform.localPosition = new Vector2(360,-100+oppoCount*30);
			oppoPosesSprite1.Add(oppoPose1.GetComponent<SpriteRenderer>().sprite);
            if (Application.loadedLevelName == "Facebook4Cut" && PlayerPrefs.GetInt("DominosColor") == 1)
            {
                oppoPose1.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else {
                oppoPose1.GetComponent<SpriteRenderer>().sprite = blackPose;
            }
            int oppoIndex2 = int.Parse (name1);
			arrayList[oppoIndex2].transform.parent = opponentPoses2.transform;
			GameObject oppoPose2 = arrayList[oppoIndex2].gameObject;
			playerC.Add(arrayList[oppoIndex2]);
			Debug.Log(arrayList[oppoIndex2]);
			oppoPose2.transform.localScale = new Vector3(40,40,40);
			oppoPose2.transform.localPosition = new Vector2(-150+oppoCount*30,220);
			oppoPosesSprite2.Add(oppoPose2.GetComponent<SpriteRenderer>().sprite);
            if (Application.loadedLevelName == "Facebook4Cut" && PlayerPrefs.GetInt("DominosColor") == 1)
            {
                oppoPose2.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else {
                oppoPose2.GetComponent<SpriteRenderer>().sprite = blackPose;
            }
            int oppoIndex3 = int.Parse(name2);
			arrayList[oppoIndex3].transform.parent = opponentPoses3.transform;
			GameObject oppoPose3 = arrayList[oppoIndex3].gameObject;
			playerD.Add(arrayList[oppoIndex3]);
			Debug.Log(arrayList[oppoIndex3]);
			oppoPose3.transform.localScale = new Vector3(40f,40f,40f);
			oppoPose3.transform.localRotation = Quaternion.Euler(0f,0f,-90f);
			oppoPose3.transform.localPosition = new Vector2(-360,-100+oppoCount*30);
			oppoPosesSprite3.Add(oppoPose3.GetComponent<SpriteRenderer>().sprite);
            if (Application.loadedLevelName == "Facebook4Cut" && PlayerPrefs.GetInt("DominosColor") == 1)
            {
                oppoPose3.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else {
                oppoPose3.GetComponent<SpriteRenderer>().sprite = blackPose;
            }

            oppoCount++;
			Photonview.RPC("distributeBool",PhotonTargets.AllBuffered);
		}
		// West: name4 is its own, name1 goes to B, name2 to C and name3 to D.
		if(PhotonNetwork.player.ID == PhotonNetwork.masterClient.ID + 3)
		{
			_myPlace = Position.West;
			int myIndex = int.Parse(name4);
			arrayList[myIndex].transform.parent = PlayerMe.transform;
			playerA.Add(arrayList[myIndex]);
			Debug.Log(arrayList[myIndex]);
			arrayList[myIndex].transform.localScale = new Vector3(60f,60f,60f);
			arrayList[myIndex].transform.localPosition = new Vector2(-180+oppoCount*50,-190);
			
			int oppoIndex1 = int.Parse(name1);
			arrayList[oppoIndex1].transform.parent = opponentPoses1.transform;
			GameObject oppoPose1 = arrayList[oppoIndex1].gameObject;
			playerB.Add(arrayList[oppoIndex1]);
			Debug.Log(arrayList[oppoIndex1]);
			oppoPose1.transform.localScale = new Vector3(40f,40f,40f);
			oppoPose1.transform.localRotation = Quaternion.Euler(0f,0f,90f);
			oppoPose1.transform.localPosition = new Vector2(360,-100+oppoCount*30);
			oppoPosesSprite1.Add (oppoPose1.GetComponent<SpriteRenderer>().sprite);
            if (Application.loadedLevelName == "Facebook4Cut" && PlayerPrefs.GetInt("DominosColor") == 1)
            {
                oppoPose1.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else {
                oppoPose1.GetComponent<SpriteRenderer>().sprite = blackPose;
            }
            int oppoIndex2 = int.Parse(name2);
			arrayList[oppoIndex2].transform.parent = opponentPoses2.transform;
			GameObject oppoPose2 = arrayList[oppoIndex2].gameObject;
			playerC.Add(arrayList[oppoIndex2]);
			Debug.Log(arrayList[oppoIndex2]);
			oppoPose2.transform.localScale = new Vector3(40,40,40);
			oppoPose2.transform.localPosition = new Vector2(-150+oppoCount*30,220);
			oppoPosesSprite2.Add(oppoPose2.GetComponent<SpriteRenderer>().sprite);
            if (Application.loadedLevelName == "Facebook4Cut" && PlayerPrefs.GetInt("DominosColor") == 1)
            {
                oppoPose2.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else {
                oppoPose2.GetComponent<SpriteRenderer>().sprite = blackPose;
            }
            int oppoIndex3 = int.Parse(name3);
			arrayList[oppoIndex3].transform.parent = opponentPoses3.transform;
			GameObject oppoPose3 = arrayList[oppoIndex3].gameObject;
			playerD.Add(arrayList[oppoIndex3]);
			Debug.Log(arrayList[oppoIndex3]);
			oppoPose3.transform.localScale = new Vector3(40f,40f,40f);
			oppoPose3.transform.localRotation = Quaternion.Euler(0f,0f,-90f);
			oppoPose3.transform.localPosition = new Vector2(-360,-100+oppoCount*30);
			oppoPosesSprite3.Add(oppoPose3.GetComponent<SpriteRenderer>().sprite);
            if (Application.loadedLevelName == "Facebook4Cut" && PlayerPrefs.GetInt("DominosColor") == 1)
            {
                oppoPose3.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else {
                oppoPose3.GetComponent<SpriteRenderer>().sprite = blackPose;
            }
            
            oppoCount++;
			Photonview.RPC("distributeBool",PhotonTargets.AllBuffered);
		}
	}

	/// <summary>
	/// True only for a whole number inside arrayList. Example with 10 tiles: "3" passes, while
	/// "-1", "10", "x" and null all give false.
	/// </summary>
	private bool TryParseDealtIndex(string value, out int index)
	{
		return int.TryParse(value, out index) && index >= 0 && index < arrayList.Count;
	}
	#endregion
	 
   
}
