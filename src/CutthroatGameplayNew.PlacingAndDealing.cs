/*
 * Lets a player put a domino tile onto the board, tracks the two open end values (_lastUp for the
 * left line, _lastDown for the right), and deals and opens each round for four hands.
 * PoseGotClicked runs first: it stores the chosen tile, shows the free slots and classifies the
 * match into _matchWith and midCount. PlaceHereClicked then reads those, checks the slot's side
 * against its open end, picks a rotation from that side's tile count, and applies the move through
 * buffered Photon RPCs or, offline, through local calls before passing the turn. GetMyNextPose and
 * the GetOpponentNextPose methods enable only tiles whose ranks equal an open end and hand them to
 * IndicateThePoses, which either raises the pass button or makes them pulse through an iTween
 * callback. DistributeTwo deals seven tiles per hand with GetCard and gives the first move to the
 * holder of the highest double.
 */
using UnityEngine;
using System.Collections;

public partial class CutthroatGameplayNew : Photon.MonoBehaviour {

    /// <summary>
    /// The slot's name is its number: 0 is the opening slot, an even non-zero number is a left-side
    /// slot and an odd number is a right-side slot. The side's running count (_leftSide or
    /// _rightSide) selects the angle. _matchWith together with midCount tells which rank of the
    /// tile attached, and so which rank becomes the new open end.
    /// </summary>
    public void PlaceHereClicked(GameObject go)
    {
        var rotateMultiple = 1;
        // Any path that assigns nothing, such as midCount 100 under MATCH.Middle, sends this
        // identity rotation with the move.
        Quaternion rotationOfMatchedPoses = Quaternion.Euler(0, 0, 0);
        int leftRank = (int)_currentPose.GetComponent<PoseRankScript>().LeftRank;
        int rightRank = (int)_currentPose.GetComponent<PoseRankScript>().RightRank;
      
        // Runs before the side checks, so a placement rejected by the early returns below still
        // leaves the tile reset.
        MakeItNormalPose(_currentPose);
        
        // int.Parse throws a FormatException if the slot's name is not a whole number.
        int placeToMatch = int.Parse(go.name);

        //1st if statement left side
        if (placeToMatch != 0 && placeToMatch % 2 == 0)
        {
            if (_lastUp != leftRank && _lastUp != rightRank) //placed from left side then it need to be matched from better left than return if there is nothing to match found
                return;
            // Only a tile sharing a rank with _lastUp gets here. A rejected one returned above
            // without any RPC, and the turn stays with the player. Offline the count is raised
            // here directly; online the UpdateLeftSide RPC carries the change.
            if (!PhotonNetwork.offlineMode)
                Photonview.RPC("UpdateLeftSide", PhotonTargets.AllBuffered);
            else
                _leftSide++;
			print("Its on Left Side" + _leftSide + "matching with" + _matchWith);
			print("Left side " + _leftSide );
            // The ranges 5–6 and 16–17 are the slots where the line runs the other way. There rotateMultiple
            // = -2 turns the closing -90 * rotateMultiple into 180, and any other count gives -90.
            if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
                rotateMultiple = -2;
            else
                rotateMultiple = 1;

            // MATCH.Down means the tile's right rank is the one that matched, so its left rank
            // becomes the new _lastUp. A double takes angle 0 unless the count is 4, 7, 15 or 18.
            // Otherwise counts 5–6 and 16–17 give 0, counts 7–15 give -90 and the rest give 90.
            // For example, a 4|2 tile at left count 8 turns -90, and at count 3 it turns 90.
            if (_matchWith == MATCH.Down)
            {

                // The four excluded counts send a double through the count-based angles as well,
                // so a double at count 7 gets -90 instead of 0.
                if (leftRank == rightRank && _leftSide != 4 && _leftSide != 7 && _leftSide != 15 && _leftSide != 18)
                {
                    rotationOfMatchedPoses = Quaternion.Euler(0, 0, 0);
                }
                else
                {
                    if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
                        rotationOfMatchedPoses = Quaternion.Euler(0, 0, 0);
                    else if (_leftSide >= 7 && _leftSide < 16)
                        rotationOfMatchedPoses = Quaternion.Euler(0, 0, -90);
                    else
                        rotationOfMatchedPoses = Quaternion.Euler(0, 0, 90);

                    print("The down middle" + rotationOfMatchedPoses);
                }


                _lastUp = leftRank;

            }




            else if (_matchWith == MATCH.Middle)
            {
                // midCount 1 was set when the left rank equals _lastDown and the right rank equals
                // _lastUp. On this side the right rank joins _lastUp, so the left rank is the new
                // open end and the angles are those of MATCH.Down.
                if (midCount == 1)
                {
                    if (leftRank == rightRank && _leftSide != 4 && _leftSide != 7 && _leftSide != 15 && _leftSide != 18)
                    {
                        rotationOfMatchedPoses = Quaternion.Euler(0, 0, 0);
                    }
                    else
                    {
                        if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)
                            rotationOfMatchedPoses = Quaternion.Euler(0, 0, 0);
                        else if (_leftSide >= 7 && _leftSide < 16)
                            rotationOfMatchedPoses = Quaternion.Euler(0, 0, -90);
                        else
                            rotationOfMatchedPoses = Quaternion.Euler(0, 0, 90);

                        print("The down middle" + rotationOfMatchedPoses);
                    }
                    _lastUp = leftRank;
                }

                else if (midCount == 2)
                {
                    // midCount 2 comes from the left rank equal to _lastUp and the right rank
                    // equal to _lastDown. The left rank joins here and the right rank becomes
                    // _lastUp. The double case and counts 5–6 and 16–17 give 180, and counts 7–15
                    // give 90, each being Down's angle turned half a circle.
                    if (leftRank == rightRank && _leftSide != 4 && _leftSide != 7 && _leftSide != 15 && _leftSide != 18)
                    {
                        rotationOfMatchedPoses = Quaternion.Euler(0, 0, 180);
                    }
                    else
                    {
                        if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)

                            rotationOfMatchedPoses = Quaternion.Euler(0, 0, 180);

                        else if (_leftSide >= 7 && _leftSide < 16)
                            rotationOfMatchedPoses = Quaternion.Euler(0, 0, 90);
                        else
                            rotationOfMatchedPoses = Quaternion.Euler(0, 0, -90 * rotateMultiple);

                        print("The match Up middle");
                    }
                    _lastUp = rightRank;
                }
                else if (midCount == 10)
                {
                    // midCount 10 marks a double, so either rank can be the new open end, and the
                    // angles match MATCH.Down.
                    if (leftRank == rightRank && _leftSide != 4 && _leftSide != 7 && _leftSide != 15 && _leftSide != 18)
                    {
                        rotationOfMatchedPoses = Quaternion.Euler(0, 0, 0);
                    }
                    else
                    {
                        if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)

                            rotationOfMatchedPoses = Quaternion.Euler(0, 0, 0);

                        else if (_leftSide >= 7 && _leftSide < 16)
                            rotationOfMatchedPoses = Quaternion.Euler(0, 0, -90);
                        else
                            rotationOfMatchedPoses = Quaternion.Euler(0, 0, 90);

                        print("The down middle" + rotationOfMatchedPoses);
                    }
                    _lastUp = leftRank;
                }

            }

            else if (_matchWith == MATCH.Up)
            {
                // MATCH.Up means the left rank matched, so the right rank becomes the new _lastUp;
                // the angles are those of midCount 2.
                if (leftRank == rightRank && _leftSide != 4 && _leftSide != 7 && _leftSide != 15 && _leftSide != 18)
                {
                    rotationOfMatchedPoses = Quaternion.Euler(0, 0, 180);
                }
                else
                {
                    if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17)

                        rotationOfMatchedPoses = Quaternion.Euler(0, 0, 180);

                    else if (_leftSide >= 7 && _leftSide < 16)
                        rotationOfMatchedPoses = Quaternion.Euler(0, 0, 90);

                    else
                        rotationOfMatchedPoses = Quaternion.Euler(0, 0, -90 * rotateMultiple);

                    print("The match Up middle");
                }
                _lastUp = rightRank;
            }

        }
        //1st if ends left side
        else if (placeToMatch == 0)
        {
            // The opening slot has no end check, so any tile is accepted there. A double lies at
            // identity, while any other tile copies the slot's own local rotation.
            if (leftRank == rightRank)
            {
                rotationOfMatchedPoses = Quaternion.Euler(0, 0, 0);
            }
            else
            {
                rotationOfMatchedPoses = go.transform.localRotation;
            }
            print("The Position");

            // Both open ends come from this one tile. A 6|2 opener gives _lastUp 6 and _lastDown
            // 2, so later left-side tiles need a 6 and right-side tiles need a 2.
            _lastUp = leftRank;
            _lastDown = rightRank;
        }

        //2nd else matchrightside
        else
        {
            if (_lastDown != leftRank && _lastDown != rightRank)
                return;
            // Only a tile sharing a rank with _lastDown gets here. Online the UpdateRightSide RPC
            // carries the count change; offline the count is raised in the else branch.
            if (!PhotonNetwork.offlineMode)
            {
                Photonview.RPC("UpdateRightSide", PhotonTargets.AllBuffered);
                print("its on right side" + _rightSide);
            }
            else
                _rightSide++;
            // On the right the factor is +2 rather than -2, so -90 * rotateMultiple becomes -180 in the turn
            // slots and matches the left side's 180.
            if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
                rotateMultiple = 2;
            else
                rotateMultiple = 1;

            // On the right, the tile's right rank joins _lastDown and its left rank becomes the
            // new _lastDown. The angles are the left side's turned by 180. Doubles (except at
            // counts 4, 7, 15 and 18) and counts 5–6 and 16–17 give 180, and counts 7–15 give 90.
            // For example, a 3|1 tile at right count 10 turns 90.
            if (_matchWith == MATCH.Down)
            {

                if (leftRank == rightRank && _rightSide != 4 && _rightSide != 7 && _rightSide != 15 && _rightSide != 18)
                {
                    rotationOfMatchedPoses = Quaternion.Euler(0, 0, 180);
                }
                else
                {
                    if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
                        rotationOfMatchedPoses = Quaternion.Euler(0, 0, 180);
                    else if (_rightSide >= 7 && _rightSide < 16)
                        rotationOfMatchedPoses = Quaternion.Euler(0, 0, 90);
                    else
                        rotationOfMatchedPoses = Quaternion.Euler(0, 0, -90 * rotateMultiple);

                    print("The down middle");
                }
                _lastDown = leftRank;

            }

            else if (_matchWith == MATCH.Middle)
            {
                // midCount 1 on this side: the left rank joins _lastDown and the right rank stays
                // open. The angles follow the left side's MATCH.Down set of 0, 0 and -90.
                if (midCount == 1)
                {
                    if (leftRank == rightRank && _rightSide != 4 && _rightSide != 7 && _rightSide != 15 && _rightSide != 18)
                    {
                        rotationOfMatchedPoses = Quaternion.Euler(0, 0, 0);
                    }
                    else
                    {
                        if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)

                            rotationOfMatchedPoses = Quaternion.Euler(0, 0, 0);

                        else if (_rightSide >= 7 && _rightSide < 16)
                            rotationOfMatchedPoses = Quaternion.Euler(0, 0, -90);
                        else
                            rotationOfMatchedPoses = Quaternion.Euler(0, 0, 90 * rotateMultiple);

                        print("The match Up middle");
                    }
                    _lastDown = rightRank;
                }

                else if (midCount == 2)
                {
                    // midCount 2 here means the right rank joins _lastDown, so the left rank
                    // becomes the open end; the angles are those of this side's MATCH.Down.
                    if (leftRank == rightRank && _rightSide != 4 && _rightSide != 7 && _rightSide != 15 && _rightSide != 18)
                    {
                        rotationOfMatchedPoses = Quaternion.Euler(0, 0, 180);
                    }
                    else
                    {
                        if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
                            rotationOfMatchedPoses = Quaternion.Euler(0, 0, 180);
                        else if (_rightSide >= 7 && _rightSide < 16)
                            rotationOfMatchedPoses = Quaternion.Euler(0, 0, 90);
                        else
                            rotationOfMatchedPoses = Quaternion.Euler(0, 0, -90 * rotateMultiple);

                        print("The down middle");
                    }
                    _lastDown = leftRank;

                }
                else if (midCount == 10)
                {
                    // A double on the right takes this side's MATCH.Down angles and records its
                    // left rank, which equals its right one.
                    if (leftRank == rightRank && _rightSide != 4 && _rightSide != 7 && _rightSide != 15 && _rightSide != 18)
                    {
                        rotationOfMatchedPoses = Quaternion.Euler(0, 0, 180);
                    }
                    else
                    {
                        if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)
                            rotationOfMatchedPoses = Quaternion.Euler(0, 0, 180);
                        else if (_rightSide >= 7 && _rightSide < 16)
                            rotationOfMatchedPoses = Quaternion.Euler(0, 0, 90);
                        else
                            rotationOfMatchedPoses = Quaternion.Euler(0, 0, -90 * rotateMultiple);

                        print("The down middle");
                    }
                    _lastDown = leftRank;
                }
            }

            else if (_matchWith == MATCH.Up)
            {
                // MATCH.Up on this side: the left rank joins and the right rank becomes _lastDown.
                // The angles are 0, 0 and -90, like the left side's MATCH.Down.
                if (leftRank == rightRank && _rightSide != 4 && _rightSide != 7 && _rightSide != 15 && _rightSide != 18)
                {
                    rotationOfMatchedPoses = Quaternion.Euler(0, 0, 0);
                }
                else
                {
                    if ((_rightSide >= 5 && _rightSide < 7) || _rightSide == 16 || _rightSide == 17)

                        rotationOfMatchedPoses = Quaternion.Euler(0, 0, 0);

                    else if (_rightSide >= 7 && _rightSide < 16)
                        rotationOfMatchedPoses = Quaternion.Euler(0, 0, -90);
                    else
                        rotationOfMatchedPoses = Quaternion.Euler(0, 0, 90 * rotateMultiple);

                    print("The match Up middle");
                }
                _lastDown = rightRank;
            }

        }

        // Online the move goes out as three AllBuffered RPCs, so players who join later also
        // receive them. They carry the new open ends, then the slot name, tile name and rotation,
        // then this player's remaining hand size with myID.
        if (!PhotonNetwork.offlineMode)
        {
            Photonview.RPC("UpdateUpAndDown", PhotonTargets.AllBuffered, _lastUp, _lastDown);
            Photonview.RPC("FilledPosition", PhotonTargets.AllBuffered, go.name, _currentPose.name, rotationOfMatchedPoses);
            // The tiles left after the move, so that a round this move ends is scored on them.
            Photonview.RPC("opponentNumber", PhotonTargets.AllBuffered, PlayerMe.transform.childCount, myID);
        }
        else
        {
            // Offline the move is applied locally only when singleTurn is 1. The code after this
            // block still runs either way, switching colliders off and passing the turn.
            if (singleTurn == 1)
            {
                UpdateUpAndDown(_lastUp, _lastDown);
                SingleMovePoses(go.name, _currentPose.name, rotationOfMatchedPoses);
                print("Single Turn is Called");
            }


        }

        // The round ends as soon as any hand holds no children. Offline, winConditions has already
        // scored the round inside SingleMovePoses; online the method returns before the turn passes.
        if (!PhotonNetwork.offlineMode && ((PlayerMe.transform.childCount == 0) || (Player2.transform.childCount == 0) || (Player3.transform.childCount == 0) || (Player4.transform.childCount == 0)))
        {
            print("Game Over");
            Photonview.RPC("displayScore", PhotonTargets.AllBuffered);
            Photonview.RPC("ClearTheGame", PhotonTargets.AllBuffered);
            return;
        }

        if (!PhotonNetwork.offlineMode)
        {
            // Any disconnected opponent (opponentdc1–3) switches the board slots through
            // ColliderDC instead of ColliderOff.
            if (!opponentdc1 && !opponentdc2 && !opponentdc3)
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

        // Turning off the collider of each own tile stops a second tile from being played before
        // the turn comes back.
        for (int i = 0; i < playerA.Count; i++)
        {
            playerA[i].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerA[i]);
        }
        // OnColorUpdated paints whatever is in Indicate, so clearing the list stops the running
        // highlight from reaching these tiles.
        Indicate.Clear();
        PassTheTurn();

        // _turnValue 0–3 maps to North, East, South, West. The inactivity reset applies only when
        // the turn just passed was this seat's (the value after PassTheTurn is the next seat's).
        if (_myPlace == Position.North)
        {
            if (_turnValue == 1)
            {
                inactive = false;
                myMissedTurn = 0;
                print("I clicked");
            }
        }
        else if (_myPlace == Position.East)
        {
            if (_turnValue == 2)
            {
                inactive = false;
                myMissedTurn = 0;
                print("I clicked");
            }
        }
        else if (_myPlace == Position.South)
        {
            if (_turnValue == 3)
            {
                inactive = false;
                myMissedTurn = 0;
                print("I clicked");
            }
        }
        else if (_myPlace == Position.West)
        {
            if (_turnValue == 0)
            {
                inactive = false;
                myMissedTurn = 0;
                print("I clicked");
            }
        }
    }
    #region Get Opponent Next Pose
    /// <summary>
    /// Calls OpponentTurn1, then lets this device pick from playerB. Each tile of the other three
    /// lists loses its collider and gets its normal pose back. Each playerB tile with a rank equal
    /// to either open end is made clickable and added to Indicate. With open ends 3 and 5, a 5|1
    /// tile qualifies while a 2|4 tile does not. IndicateThePoses then shows the pass button or
    /// starts the highlight.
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
        for (int i = 0; i < playerD.Count; i++)
        {
            playerD[i].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerD[i]);
        }

        // playerB tiles that match nothing are not switched off here, so they keep whatever
        // collider state they had.
        for (int i = 0; i < playerB.Count; i++)
        {
            if ((int)playerB[i].GetComponent<PoseRankScript>().LeftRank == _lastUp
               || (int)playerB[i].GetComponent<PoseRankScript>().LeftRank == _lastDown
               || (int)playerB[i].GetComponent<PoseRankScript>().RightRank == _lastUp
               || (int)playerB[i].GetComponent<PoseRankScript>().RightRank == _lastDown
               )
            {
                playerB[i].GetComponent<BoxCollider>().enabled = true;
                // The handler is removed before it is added, so a tile enabled on several turns
                // runs it once per click.
                UIEventListener.Get(playerB[i]).onClick -= PoseGotClicked;
                UIEventListener.Get(playerB[i]).onClick += PoseGotClicked;
                Indicate.Add(playerB[i]);
            }
        }
        IndicateThePoses();
    }

    /// <summary>
    /// Same steps as GetOpponentNextPose1, for playerC after OpponentTurn2, with playerA, playerB
    /// and playerD switched off.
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
        for (int i = 0; i < playerD.Count; i++)
        {
            playerD[i].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerD[i]);
        }

        for (int i = 0; i < playerC.Count; i++)
        {
            if ((int)playerC[i].GetComponent<PoseRankScript>().LeftRank == _lastUp
               || (int)playerC[i].GetComponent<PoseRankScript>().LeftRank == _lastDown
               || (int)playerC[i].GetComponent<PoseRankScript>().RightRank == _lastUp
               || (int)playerC[i].GetComponent<PoseRankScript>().RightRank == _lastDown
               )
            {
                playerC[i].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(playerC[i]).onClick -= PoseGotClicked;
                UIEventListener.Get(playerC[i]).onClick += PoseGotClicked;
                Indicate.Add(playerC[i]);
            }
        }
        IndicateThePoses();
    }

    /// <summary>
    /// Same steps again, for playerD after OpponentTurn3, with the other three lists switched off.
    /// </summary>
    void GetOpponentNextPose3()
    {
        OpponentTurn3();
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
            playerC[i].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerC[i]);
        }

        for (int i = 0; i < playerD.Count; i++)
        {

            if ((int)playerD[i].GetComponent<PoseRankScript>().LeftRank == _lastUp
               || (int)playerD[i].GetComponent<PoseRankScript>().LeftRank == _lastDown
               || (int)playerD[i].GetComponent<PoseRankScript>().RightRank == _lastUp
               || (int)playerD[i].GetComponent<PoseRankScript>().RightRank == _lastDown
               )
            {
                playerD[i].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(playerD[i]).onClick -= PoseGotClicked;
                UIEventListener.Get(playerD[i]).onClick += PoseGotClicked; // this enable player to click the poses
                Indicate.Add(playerD[i]);
            }
        }
        IndicateThePoses();
    }

    /// <summary>
    /// Prepares the local player's turn. It stops any queued opponent turn and announces the hand
    /// size. It then disables each own tile and re-enables only those that match an open end.
    /// </summary>
    void GetMyNextPose()
    {

        // CancelInvoke drops pending Invoke calls of these methods on this behaviour, so a
        // scheduled opponent turn cannot fire during the local turn.
        CancelInvoke("OpponentTurn1");
        CancelInvoke("OpponentTurn2");
        CancelInvoke("OpponentTurn3");


        MyTurnOn();
        Indicate.Clear();


		// myWin holds the current hand size (four tiles left gives 4), which every client receives
		// together with myID.
		myWin = playerA.Count;
        Photonview.RPC("opponentNumber", PhotonTargets.AllBuffered, myWin, myID);
        // Switching all tiles off first clears clickable state left from an earlier turn before
        // the matching subset is enabled again.
        for (int i = 0; i < playerA.Count; i++)
        {
            
            playerA[i].GetComponent<BoxCollider>().enabled = false;
            MakeItNormalPose(playerA[i]);
			
        }

        for (int i = 0; i < playerA.Count; i++)
        {
            if ((int)playerA[i].GetComponent<PoseRankScript>().LeftRank == _lastUp
                || (int)playerA[i].GetComponent<PoseRankScript>().LeftRank == _lastDown
                || (int)playerA[i].GetComponent<PoseRankScript>().RightRank == _lastUp
                || (int)playerA[i].GetComponent<PoseRankScript>().RightRank == _lastDown
                )
            {

                playerA[i].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(playerA[i]).onClick -= PoseGotClicked;
                UIEventListener.Get(playerA[i]).onClick += PoseGotClicked; // this enable player to click the poses
                Indicate.Add(playerA[i]);

            }
        }
        IndicateThePoses();

    }

    /// <summary>
    /// With nothing to play, the pass button is shown, made clickable and animated. passingNumber
    /// then grows by one and is sent to everyone, and the method returns before any highlight
    /// starts. Otherwise 0 is sent and the candidate tiles begin to pulse.
    /// </summary>
    void IndicateThePoses()
    {
        if (Indicate.Count == 0)
        {

            passBtn.SetActive(true);
            passBtn.GetComponent<BoxCollider>().enabled = true;

            passBtn.GetComponent<UISpriteAnimation>().enabled = true;
            passingNumber++;
            Photonview.RPC("SetMyPassing", PhotonTargets.AllBuffered, passingNumber);
            return;
        }

        Photonview.RPC("SetMyPassing", PhotonTargets.AllBuffered, 0);
        // iTween reads these keys: the value runs from white to yellow in 0.3 seconds, back and
        // forth without end, and calls OnColorUpdated on this gameObject at each step.
        Hashtable ht = new Hashtable();
        ht.Add("from", Color.white);
        ht.Add("to", Color.yellow);
        ht.Add("time", 0.3f);
        ht.Add("looptype", "pingpong");
        ht.Add("onupdate", "OnColorUpdated");

        // Each entry starts its own tween on the same gameObject. Every tween calls
        // OnColorUpdated, which colours all of Indicate, so the tiles pulse together.
        for (int i = 0; i < Indicate.Count; i++)
        {
            iTween.ValueTo(gameObject, ht);
        }
    }

    /// <summary>
    /// The iTween update callback sets each highlighted tile's SpriteRenderer colour to the current
    /// tween value; tiles removed from Indicate stop receiving it.
    /// </summary>
    void OnColorUpdated(Color color)
    {
        for (int i = 0; i < Indicate.Count; i++)
        {
            Indicate[i].GetComponent<SpriteRenderer>().color = color;
        }
    }
    #endregion

    /// <summary>
    /// Stores the tile for PlaceHereClicked, shows the free slots, and sets _matchWith (plus
    /// midCount for MATCH.Middle) from how the tile's ranks relate to the open ends. The tests run
    /// in order and the first that fits wins. For example, with _lastUp 2 and _lastDown 6, the tile
    /// 6|2 (left 6, right 2) fails the first seven tests and ends as MATCH.Middle with midCount 1.
    /// </summary>
    public void PoseGotClicked(GameObject go)
    {

        _currentPose = go;
        int leftRank = (int)_currentPose.GetComponent<PoseRankScript>().LeftRank;
        int rightRank = (int)_currentPose.GetComponent<PoseRankScript>().RightRank;
        domimoPlaces.place.FillSpace(go);  // add indicator the space
        print("_last up" + _lastUp + "down" + _lastDown + " Current up" + leftRank + "now down" + rightRank);
        // Get Move Type
        if (rightRank == _lastDown && rightRank == _lastUp)
        {
            // These two tests catch a rank equal to both ends when the ends are the same. They
            // come before the double test, so with both ends at 4 a 4|4 tile gets MATCH.Down, not
            // MATCH.Middle.
            print("place anywhere");
            _matchWith = MATCH.Down;
        }

        else if (leftRank == _lastDown && leftRank == _lastUp)
        {
            print("place anywhere");
            _matchWith = MATCH.Up;
        }
        else if (leftRank == rightRank)
        {
            // midCount 10 is the value PlaceHereClicked reads for a double on either side.
            _matchWith = MATCH.Middle;
            midCount = 10;
        }
        else if (leftRank == _lastDown && rightRank != _lastDown && leftRank != _lastUp && rightRank != _lastUp)
        {
            print("Place At Right");
            _matchWith = MATCH.Up;
        }
        else if (leftRank != _lastDown && rightRank == _lastDown && leftRank != _lastUp && rightRank != _lastUp)
        {
            print("Place At Right");
            _matchWith = MATCH.Down;

        }
        else if (leftRank != _lastDown && rightRank != _lastDown && leftRank != _lastUp && rightRank == _lastUp)
        {
            print("Place anywhere");
            _matchWith = MATCH.Down;
        }
        else if (leftRank != _lastDown && rightRank != _lastDown && leftRank == _lastUp && rightRank != _lastUp)
        {
            print("Inverse it");
            _matchWith = MATCH.Up;
            print("Place anywhere");

        }
        else if (leftRank == _lastDown && leftRank != _lastUp && rightRank == _lastUp && rightRank != _lastDown)
        {
            print("Check Error");
            _matchWith = MATCH.Middle;
            // The left rank fits _lastDown and the right rank fits _lastUp, so the tile can join
            // either end. PlaceHereClicked picks the rank that stays open from the side of the
            // chosen slot.
            midCount = 1;

        }
        else if (leftRank == _lastUp && leftRank != _lastDown && rightRank == _lastDown && rightRank != _lastUp)
        {
            print("Check Error 2");
            _matchWith = MATCH.Middle;
            // The mirror case: the left rank fits _lastUp and the right rank fits _lastDown.
            midCount = 2;

        }
        else
        {
            print("invalid move");
            _matchWith = MATCH.Middle;
            // midCount 100 matches none of the MATCH.Middle branches in PlaceHereClicked, so there
            // the side's open end keeps its value.
            midCount = 100;
        }
    }

    /// <summary>
    /// Deals the next round: seven tiles for each of the four lists from GetCard, each parented
    /// under its hand object. PassingTurn is then sent to everyone, and a sole previous winner gets
    /// selectAll.
    /// </summary>
    void DistributeNextRound()
    {
        for (int i = 0; i < 7; i++)
        {
            playerA.Add(GetCard());
            playerB.Add(GetCard());
            playerC.Add(GetCard());
            playerD.Add(GetCard());



        }

        PhotonView view = GetComponent<PhotonView>();
        // The loop uses indices 0–6, so it reaches the tiles just dealt only when the four lists
        // were empty before the deal.
        for (int i = 0; i < 7; i++)
        {
            playerA[i].transform.parent = PlayerMe.transform;
            playerB[i].transform.parent = opponentPoses1.transform;
            playerC[i].transform.parent = opponentPoses2.transform;
            playerD[i].transform.parent = opponentPoses3.transform;

            // Only the master client runs the display setup (ShowOpponentPoses1–3 and
            // MasterPoses). It also sends the four tile names per index to the other clients,
            // buffered so later joiners receive them too.
            if (PhotonNetwork.isMasterClient)
            {
                ShowOpponentPoses1(playerB[i]);
                ShowOpponentPoses2(playerC[i]);
                ShowOpponentPoses3(playerD[i]);
                MasterPoses(playerA[i]);
                view.RPC("OpponentPosesRecieved", PhotonTargets.OthersBuffered, playerA[i].name, playerB[i].name, playerC[i].name, playerD[i].name);
            }
        }
		view.RPC("PassingTurn", PhotonTargets.AllBuffered);
        // When only this player won the last round, every tile in its hand becomes selectable for
        // the opening move, and GameBreak is sent to everyone.
        if (meWon && !oppoWon1 && !oppoWon2 && !oppoWon3)
        {
            selectAll();
            oppoWon1 = false;
            oppoWon2 = false;
            meWon = true;
            view.RPC("GameBreak", PhotonTargets.AllBuffered);


        }
    }

    [RPC]
    void distributeBool()
    {
        // Called as an RPC; it only raises the distributeNext flag and resets nothing.
        distributeNext = true;
    }

    /// <summary>
    /// When _turnValue equals this seat's own value, every tile under PlayerMe goes into Indicate.
    /// Each entry of Indicate then gets its collider and click handler, so any tile in hand may be
    /// played.
    /// </summary>
    public void selectAll()
    {
        if (_myPlace == Position.North && _turnValue == 0)
        {
            for (int j = 0; j < PlayerMe.transform.childCount; j++)
            {
                Indicate.Add(PlayerMe.transform.GetChild(j).gameObject);
            }
        }
        else if (_myPlace == Position.East && _turnValue == 1)
        {
            for (int j = 0; j < PlayerMe.transform.childCount; j++)
            {
                Indicate.Add(PlayerMe.transform.GetChild(j).gameObject);
            }
        }

        else if (_myPlace == Position.South && _turnValue == 2)
        {
            for (int j = 0; j < PlayerMe.transform.childCount; j++)
            {
                Indicate.Add(PlayerMe.transform.GetChild(j).gameObject);
            }
        }
        else if (_myPlace == Position.West && _turnValue == 3)
        {
            for (int j = 0; j < PlayerMe.transform.childCount; j++)
            {
                Indicate.Add(PlayerMe.transform.GetChild(j).gameObject);
            }
        }
        // Indicate is not cleared first, so entries already in it are enabled as well.
        for (int i = 0; i < Indicate.Count; i++)
        {
            Indicate[i].GetComponent<BoxCollider>().enabled = true;
            UIEventListener.Get(Indicate[i]).onClick -= PoseGotClicked;
            UIEventListener.Get(Indicate[i]).onClick += PoseGotClicked;
        }
    }

    /// <summary>
    /// Opens a new game. It hides the round and draw panels, deals seven tiles to each list and
    /// looks for the highest double across all hands. That double's rank seeds both open ends, its
    /// owner's seat goes out in StartGameTurn, and its index in that hand goes out in PlayerTurns.
    /// </summary>
    public void DistributeTwo()
    {
        RoundCompletePanel.SetActive(false);
        gamedrawPanel.SetActive(false);
        // -1 sits below every rank that casts to 0 or more, so even a 0|0 double can be found; a
        // -1 left over marks that no double was found.
        int prevValue = -1;

        int movingPlayer = -1;
        int findIndex = -1;
        Position firstMove = Position.North;

        for (int i = 0; i < 7; i++)
        {
            playerA.Add(GetCard());
            playerB.Add(GetCard());
            playerC.Add(GetCard());
            playerD.Add(GetCard());
        }

        // Hands are checked index by index in the order A, B, C, D, and a double replaces the
        // choice only if its rank is strictly higher. For example, with A holding 3|3 at index 2
        // and C holding 5|5 at index 0, C is chosen at i = 0 (South, index 0). At i = 2, A's 3 is
        // not above 5, so the open ends start as 5 and 5.
        for (int i = 0; i < 7; i++)
        {
            if ((int)playerA[i].GetComponent<PoseRankScript>().LeftRank == (int)playerA[i].GetComponent<PoseRankScript>().RightRank && prevValue < (int)playerA[i].GetComponent<PoseRankScript>().LeftRank)
            {
                prevValue = (int)playerA[i].GetComponent<PoseRankScript>().LeftRank;
                movingPlayer = 0;
                findIndex = i;
                _lastUp = (int)playerA[i].GetComponent<PoseRankScript>().LeftRank;
                _lastDown = (int)playerA[i].GetComponent<PoseRankScript>().RightRank;
                firstMove = Position.North;
            }
            if ((int)playerB[i].GetComponent<PoseRankScript>().LeftRank == (int)playerB[i].GetComponent<PoseRankScript>().RightRank && prevValue < (int)playerB[i].GetComponent<PoseRankScript>().LeftRank)
            {
                prevValue = (int)playerB[i].GetComponent<PoseRankScript>().LeftRank;
                movingPlayer = 1;
                findIndex = i;
                _lastUp = (int)playerB[i].GetComponent<PoseRankScript>().LeftRank;
                _lastDown = (int)playerB[i].GetComponent<PoseRankScript>().RightRank;
                firstMove = Position.East;
            }
            if ((int)playerC[i].GetComponent<PoseRankScript>().LeftRank == (int)playerC[i].GetComponent<PoseRankScript>().RightRank && prevValue < (int)playerC[i].GetComponent<PoseRankScript>().LeftRank)
            {
                prevValue = (int)playerC[i].GetComponent<PoseRankScript>().LeftRank;
                movingPlayer = 2;
                findIndex = i;
                _lastUp = (int)playerC[i].GetComponent<PoseRankScript>().LeftRank;
                _lastDown = (int)playerC[i].GetComponent<PoseRankScript>().RightRank;
                firstMove = Position.South;
            }

            if ((int)playerD[i].GetComponent<PoseRankScript>().LeftRank == (int)playerD[i].GetComponent<PoseRankScript>().RightRank && prevValue < (int)playerD[i].GetComponent<PoseRankScript>().LeftRank)
            {
                prevValue = (int)playerD[i].GetComponent<PoseRankScript>().LeftRank;
                movingPlayer = 3;
                findIndex = i;
                _lastUp = (int)playerD[i].GetComponent<PoseRankScript>().LeftRank;
                _lastDown = (int)playerD[i].GetComponent<PoseRankScript>().RightRank;
                firstMove = Position.West;
            }
        }
        print("Placement" + findIndex);

        // With no double in any hand, the four lists are emptied and the whole deal repeats,
        // drawing from what is left in arrayList; the tiles just drawn are not put back.
        if (prevValue == -1)
        {
            playerA.Clear();
            playerB.Clear();
            playerC.Clear();
            playerD.Clear();
            DistributeTwo();

        }
        else
        {
            // This branch sets up the display and sends the tile names without the master-client
            // check used in DistributeNextRound.
            PhotonView view = GetComponent<PhotonView>();
            for (int i = 0; i < 7; i++)
            {

                playerA[i].transform.parent = PlayerMe.transform;
                playerB[i].transform.parent = opponentPoses1.transform;
                playerC[i].transform.parent = opponentPoses2.transform;
                playerD[i].transform.parent = opponentPoses3.transform;

                ShowOpponentPoses1(playerB[i]);
                ShowOpponentPoses2(playerC[i]);
                ShowOpponentPoses3(playerD[i]);
                MasterPoses(playerA[i]);
                view.RPC("OpponentPosesRecieved", PhotonTargets.OthersBuffered, playerA[i].name, playerB[i].name, playerC[i].name, playerD[i].name);
            }

            // The seat goes out as its underlying integer value of Position.
            view.RPC("StartGameTurn", PhotonTargets.AllBuffered, (int)firstMove);

            Testinglabel.text = "Whose Position" + firstMove;
            // PlayerTurns gets findIndex, the position of the opening double within the chosen
            // hand's list.
            view.RPC("PlayerTurns", PhotonTargets.AllBuffered, findIndex);
        }
    }

    /// <summary>
    /// Draws a random tile and removes it from arrayList, so no tile can be drawn twice; arrayList
    /// must be non-empty. Random.value lies between 0 and 1, and scaling then taking the remainder
    /// gives an index below the count. With 28 tiles and a value of 0.5, 22730 % 28 gives index 22.
    /// </summary>
    GameObject GetCard()
    {
        random = (int)(Random.value * 45461) % arrayList.Count;
        GameObject card = arrayList[random];
        arrayList.RemoveAt(random);
        return card;
    }

    /// <summary>
    /// Parents the tile under opponentPoses1, then sizes, turns and places it. It records the
    /// tile's face sprite and then shows a back sprite instead of the face.
    /// </summary>
    void ShowOpponentPoses1(GameObject pose1)
    {
        pose1.transform.parent = opponentPoses1.transform;
        pose1.transform.localScale = new Vector3(40, 40, 40);
        pose1.transform.rotation = Quaternion.Euler(0, 0, 90);
        // The y offset comes from counter, which this method reads but does not change; with
        // counter 2 the tile sits at (360, -40).
        pose1.transform.localPosition = new Vector2(360, -100 + counter*30);
        // Face sprites are stored in call order, so each index in oppoPosesSprite1 follows the
        // order in which tiles were shown.
        oppoPosesSprite1.Add(pose1.GetComponent<SpriteRenderer>().sprite);


        if(Application.loadedLevelName=="Facebook4Cut")

        {
            // Only in the Facebook4Cut scene can the DominosColor preference choose the white
            // back. Any value other than 1, including an unset key (GetInt returns 0), gives the
            // black back.
            if (PlayerPrefs.GetInt("DominosColor") == 1)
            {
                pose1.GetComponent<SpriteRenderer>().sprite = whitePose;
            }
            else
            {
                pose1.GetComponent<SpriteRenderer>().sprite = blackPose;
            }
        }
        else
        {
             pose1.GetComponent<SpriteRenderer>().sprite = blackPose;
        }
       
        // oppoCount1 counts the tiles shown for this hand and is raised on every call.
        oppoCount1++;
    }
}
