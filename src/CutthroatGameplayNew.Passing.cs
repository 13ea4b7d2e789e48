/*
 * Lays out domino pieces, shuts one seat's pieces out of play, passes the turn and scores a
 * finished round for a four-seat Photon game. MasterPoses places the local player's pieces in a
 * row and advances the shared counter. ShowOpponentPoses2 and ShowOpponentPoses3 read that counter
 * to space face-down pieces along a row at y 220 and a rotated column at x −360. PassTheTurn works
 * out the next turn value and broadcasts it with buffered RPCs. opponentNumber stores each
 * player's reported value by ID, and SetMyPassing, once the pass count reaches four online,
 * credits the lowest value from those stored values.
 */
using System;
using UnityEngine;

public partial class CutthroatGameplayNew : Photon.MonoBehaviour
{
    /// <summary>
    /// Turns a piece for the opponent kept under opponentPoses2 into a face-down piece in that
    /// opponent's row. The slot comes from counter, which this method reads but never advances, so
    /// the spacing depends on how far MasterPoses has moved it before this call. The real sprite is
    /// recorded in oppoPosesSprite2 before the piece is covered. oppoCount2 grows by one per call,
    /// so the list and the count rise together, one step each time, whenever they start in step.
    /// </summary>
    private void ShowOpponentPoses2(GameObject pose2)
    {
        // Parenting comes first so that the scale and position set next are read in
        // opponentPoses2's local space. Assigning transform.parent keeps the piece's world
        // placement by adjusting its local values, so local values set before the parent change
        // would be altered by it.
        pose2.transform.parent = this.opponentPoses2.transform;
        // Opponents' pieces use a uniform scale of 40, smaller than the 60 that MasterPoses gives
        // the local player's own pieces, so the two sets differ in size on screen.
        pose2.transform.localScale = new UnityEngine.Vector3(40f, 40f, 40f);
        // Slots step 30 units to the right from x −160 at a fixed y of 220: counter 0 gives (−160,
        // 220), counter 1 gives (−130, 220) and counter 3 gives (−70, 220). The Vector2 converts
        // to a Vector3 with z set to 0, so any depth offset the piece had inside its container is
        // reset.
        pose2.transform.localPosition = new UnityEngine.Vector2(-160 + this.counter * 30, 220f);
        // The face sprite is stored before it is overwritten below; reading it after the swap
        // would record only the back sprite and lose which piece this is. Each call appends
        // exactly one entry, so entries sit in the order the pieces arrive.
        this.oppoPosesSprite2.Add(pose2.GetComponent<SpriteRenderer>().sprite); 
        // The white back is used only when the loaded scene is Facebook4Cut and the DominosColor
        // preference is 1. Any other scene, or any other stored value, gives the black back; an
        // unsaved preference reads as 0 from PlayerPrefs.GetInt and so also gives black.
        if(Application.loadedLevelName == "Facebook4Cut" && PlayerPrefs.GetInt("DominosColor") == 1){
			pose2.GetComponent<SpriteRenderer>().sprite = whitePose;
		}
		else{
        	pose2.GetComponent<SpriteRenderer>().sprite = blackPose;
		}
        // Raised once per call, matching the single entry added to oppoPosesSprite2 above.
        oppoCount2++;
    }

    /// <summary>
    /// Does the same job as ShowOpponentPoses2 for the opponent held in opponentPoses3, but lays
    /// the pieces in a vertical column and turns each a quarter turn to lie along it. It also reads
    /// counter without changing it, records the face sprite in oppoPosesSprite3 before covering the
    /// piece, and raises oppoCount3 by one, so the same call order rules apply: pieces land at the
    /// slot MasterPoses has reached.
    /// </summary>
    private void ShowOpponentPoses3(GameObject pose3)
    {
        pose3.transform.parent = this.opponentPoses3.transform;
        pose3.transform.localScale = new UnityEngine.Vector3(40f, 40f, 40f);
        // A −90 degree turn about z stands the piece sideways for the column. transform.rotation
        // is the world rotation, so the result does not depend on how opponentPoses3 itself is
        // rotated, unlike the scale and position below, which are local.
        pose3.transform.rotation = Quaternion.Euler(0f, 0f, -90f);
        // Slots climb 30 units from y −100 at a fixed x of −360: counter 0 gives (−360, −100) and
        // counter 2 gives (−360, −40). As in the row layout, the Vector2 becomes a Vector3 with z
        // 0.
        pose3.transform.localPosition = new UnityEngine.Vector2(-360, -100 + this.counter * 30);
        // Recorded before the sprite swap below, for the same reason as in the row layout: after
        // the swap the renderer holds only the back sprite.
        this.oppoPosesSprite3.Add(pose3.GetComponent<SpriteRenderer>().sprite);
        // Same back choice as the row layout: white only for the Facebook4Cut scene with
        // DominosColor 1, black otherwise, including when the preference was never saved.
        if(Application.loadedLevelName == "Facebook4Cut" && PlayerPrefs.GetInt("DominosColor") == 1){
			pose3.GetComponent<SpriteRenderer>().sprite = whitePose;
		}
		else{
        	pose3.GetComponent<SpriteRenderer>().sprite = blackPose;
		}
        // Raised once per call, in step with the single entry added to oppoPosesSprite3.
        oppoCount3++;
    }

    /// <summary>
    /// Places one of the local player's own pieces under PlayerMe in a bottom row and advances
    /// counter. It is the only method here that moves counter forward, while the two opponent
    /// layout methods only read it, so the order in which these three are called decides where
    /// every piece lands. Own pieces are not covered and no sprite is recorded, unlike the opponent
    /// layouts.
    /// </summary>
    private void MasterPoses(GameObject pose)
    {
        print("I am The master");
        // Parented before scale and position, as in the opponent layouts, so both are taken in
        // PlayerMe's local space rather than being adjusted by the parent change.
        pose.transform.parent = this.PlayerMe.transform;
        pose.transform.localScale = new UnityEngine.Vector3(60, 60, 60);
        // Own pieces are spaced 50 units apart, wider than the 30 used for opponents, starting at
        // x −180 with y −190: counter 0 gives (−180, −190), counter 1 gives (−130, −190) and
        // counter 6 gives (120, −190). z is reset to 0 by the Vector2 conversion.
        pose.transform.localPosition = new UnityEngine.Vector2(-180 + this.counter * 50, -190);
        // Advanced after the position is set, so the first piece takes slot 0 when counter starts
        // at 0. Moving this above the position would shift this piece, and every opponent piece
        // placed after it, one slot along.
        this.counter++;
    }

    private void DecideWinner()
    {
    }

    // Sets the Colliders of opponents and Self poses and Normalise their Poses.
    public void shutMyPoses()
    {
        // Picks how the board's colliders are set before this seat's pieces are shut. Online, any
        // one of opponentdc1, opponentdc2 or opponentdc3 being true sends the board to ColliderDC;
        // with none true, or offline, the board gets ColliderOff. The same three-way choice opens
        // all four shut methods, so the board ends in the same mode whichever seat is shut, as
        // long as the flags have not changed between calls.
        if (!PhotonNetwork.offlineMode)
        {
            // Any single flag is enough. The flags are read as they stand at call time; a flag set
            // after this call does not redo the choice until a shut method runs again.
            if (this.opponentdc1 || this.opponentdc2 || this.opponentdc3)
            {
                domimoPlaces.place.ColliderDC();
            }
            else
            {
                domimoPlaces.place.ColliderOff();
            }
        }
        else
        {
            // Offline the three flags are not consulted at all, so values left in them from an
            // online session have no effect on the board here.
            domimoPlaces.place.ColliderOff();
        }
        // Runs over every piece in playerA; an empty list skips the loop and leaves only the board
        // collider change above.
        for (int i = 0; i < (this.playerA.Count); i++)
        {
            // Each piece is expected to carry a BoxCollider, looked up on every pass rather than
            // cached. Disabling it means input that reaches pieces through their colliders no
            // longer reaches this one.
            this.playerA[i].GetComponent<BoxCollider>().enabled = false;
            // MakeItNormalPose runs after the collider is off, one piece at a time, in list order.
            this.MakeItNormalPose(this.playerA[i]);
        }
    }

    /// <summary>
    /// Shuts the pieces in playerB the same way shutMyPoses shuts playerA: the board collider mode
    /// is chosen from offline mode and the three opponentdc flags, then every piece in the list
    /// loses its BoxCollider and goes through MakeItNormalPose. Only the list differs between the
    /// four shut methods, so each touches just its own seat's pieces, though each also resets the
    /// board colliders.
    /// </summary>
    public void shutOpponentPoses1()
    {
        if (!PhotonNetwork.offlineMode)
        {
            // Same rule as in shutMyPoses: online, any one of the three flags selects ColliderDC.
            if (this.opponentdc1 || this.opponentdc2 || this.opponentdc3)
            {
                domimoPlaces.place.ColliderDC();
            }
            else
            {
                domimoPlaces.place.ColliderOff();
            }
        }
        else
        {
            domimoPlaces.place.ColliderOff();
        }
        // Every piece in playerB is shut in list order; an empty list leaves only the board
        // change.
        for (int i = 0; i < (this.playerB.Count); i++)
        {
            this.playerB[i].GetComponent<BoxCollider>().enabled = false;
            this.MakeItNormalPose(this.playerB[i]);
        }
    }

    /// <summary>
    /// Shuts the pieces in playerC with the same two steps as the other shut methods: first the
    /// board collider mode from offline mode and the opponentdc flags, then each piece's
    /// BoxCollider switched off and MakeItNormalPose applied. Calling it twice repeats both steps
    /// on the same pieces.
    /// </summary>
    public void shutOpponentPoses2()
    {
        if (!PhotonNetwork.offlineMode)
        {
            // Same rule as the other shut methods: online, any one of the three flags selects
            // ColliderDC.
            if (this.opponentdc1 || this.opponentdc2 || this.opponentdc3)
            {
                domimoPlaces.place.ColliderDC();
            }
            else
            {
                domimoPlaces.place.ColliderOff();
            }
        }
        else
        {
            domimoPlaces.place.ColliderOff();
        }
        // Every piece in playerC is shut in list order; an empty list leaves only the board
        // change.
        for (int i = 0; i < (this.playerC.Count); i++)
        {
            this.playerC[i].GetComponent<BoxCollider>().enabled = false;
            this.MakeItNormalPose(this.playerC[i]);
        }
    }

    /// <summary>
    /// Shuts the pieces in playerD with the same two steps as the other shut methods: the board
    /// collider mode chosen from offline mode and the opponentdc flags, then each piece's
    /// BoxCollider switched off and MakeItNormalPose applied, in list order.
    /// </summary>
    public void shutOpponentPoses3()
    {
        if (!PhotonNetwork.offlineMode)
        {
            // Same rule as the other shut methods: online, any one of the three flags selects
            // ColliderDC.
            if (this.opponentdc1 || this.opponentdc2 || this.opponentdc3)
            {
                domimoPlaces.place.ColliderDC();
            }
            else
            {
                domimoPlaces.place.ColliderOff();
            }
        }
        else
        {
            domimoPlaces.place.ColliderOff();
        }
        // Every piece in playerD is shut in list order; an empty list leaves only the board
        // change.
        for (int i = 0; i < (this.playerD.Count); i++)
        {
            this.playerD[i].GetComponent<BoxCollider>().enabled = false;
            this.MakeItNormalPose(this.playerD[i]);
        }
    }

    // on Click of pass button
    public void PassTheTurn()
    {
        // When PhotonNetwork.offlineMode is true the whole method does nothing. Online it hides
        // the pass button, sends _lastUp and _lastDown, works out the next turn value and
        // broadcasts it, then sends PassingTurn. The three RPCs are sent in that order, so
        // PassingTurn goes out after the calls that carry the new values.
        if (!PhotonNetwork.offlineMode)
        {
            // The button is hidden only if it is showing. Its sprite animation and collider are
            // switched off before the object is deactivated; those enabled flags persist, so if
            // the object is later reactivated it comes back still and unclickable until they are
            // turned on again.
            if (this.passBtn.activeSelf)
            {
                passBtn.GetComponent<UISpriteAnimation>().enabled = false;
                passBtn.GetComponent<BoxCollider>().enabled = false;
                passBtn.SetActive(false);
            }
            // AllBuffered runs the call on every client in the room, this one included, and keeps
            // it in the room's buffer so players who join later also receive it. The two values
            // travel in the object array in the order UpdateUpAndDown's parameters take them.
            this.Photonview.RPC("UpdateUpAndDown", PhotonTargets.AllBuffered, new object[]
			{
				this._lastUp,
				this._lastDown
			});
            // Debug text: Testinglabel is written twice in a row, so only the turn value stays
            // visible, and testingLabel3 is written again further down before the method ends.
            this.Testinglabel.text = "Postion and turn Value " + this._turnValue + this._myPlace;
            this.testingLabel3.text = "Dummy Value: " + this.dummy;
            this.Testinglabel.text = this.turn.ToString();
            // turn picks which seat the next turn is counted from: 0 uses this player's own
            // _myPlace, any other value uses placeDC. Both branches apply the same seat-to-value
            // mapping; testingLabel3 briefly shows which one ran.
            if (this.turn == 0)
            {
                this.testingLabel3.text = "master ";
                // Counting North, East, South and West as 0 to 3, the value set is (seat + 1) mod
                // 4: North gives 1, East gives 2, South gives 3, and West gives (3 + 1) mod 4 = 0.
                if (this._myPlace == Position.North)
                {
                    this._turnValue = 1;
                }
                else
                {
                    if (this._myPlace == Position.East)
                    {
                        this._turnValue = 2;
                    }
                    else
                    {
                        if (this._myPlace == Position.South)
                        {
                            this._turnValue = 3;
                        }
                        else
                        {
                            if (this._myPlace == Position.West)
                            {
                                this._turnValue = 0;
                            }
                            else
                            {
                                // If _myPlace matches none of the four seats, only a log entry is
                                // written and _turnValue keeps whatever it held, which is still
                                // broadcast by UpdateTurns below.
                                Debug.Log("error");
                            }
                        }
                    }
                }
            }
            else
            {
                this.testingLabel3.text = "DC ";
                // Same mapping from placeDC: North 1, East 2, South 3, West 0. A placeDC that
                // matches no seat leaves _turnValue unchanged and logs instead.
                if (this.placeDC == Position.North)
                {
                    this._turnValue = 1;
                }
                else
                {
                    if (this.placeDC == Position.East)
                    {
                        this._turnValue = 2;
                    }
                    else
                    {
                        if (this.placeDC == Position.South)
                        {
                            this._turnValue = 3;
                        }
                        else
                        {
                            if (this.placeDC == Position.West)
                            {
                                this._turnValue = 0;
                            }
                            else
                            {
                                Debug.Log("error");
                            }
                        }
                    }
                }
            }
            // The final testingLabel3 text shows the value about to be broadcast.
            this.testingLabel3.text = "t v: " + this._turnValue;
            // Indicate is emptied on this client only; the clear is not part of any RPC, so other
            // clients' Indicate lists are not touched by this call.
            this.Indicate.Clear();
            // Sent once _turnValue is settled, with the same AllBuffered reach as UpdateUpAndDown,
            // so every client, including any that join later, receives the same next turn value.
            this.Photonview.RPC("UpdateTurns", PhotonTargets.AllBuffered, new object[]
			{
				this._turnValue
			});
            // PassingTurn carries no arguments and is sent last, after the calls carrying the ends
            // and the turn value, also buffered for later joiners.
            this.Photonview.RPC("PassingTurn", PhotonTargets.AllBuffered, new object[0]);
        }
    }

    [RPC]
    private void sendTurnDC()
    {

    }

    /// <summary>
    /// Stores a reported value no in the slot whose ID equals id. The IDs are tested in the order
    /// myID, oppoID1, oppoID2, oppoID3, and the first match takes the value, so if two slots share
    /// an ID only the earlier one is updated; an id matching none is dropped with no effect.
    /// SetMyPassing compares these four stored values, so each must be stored before the fourth
    /// pass is scored or that comparison uses whatever the slot held before.
    /// </summary>
    [RPC]
    private void opponentNumber(int no, int id)
    {
        if (this.myID == id)
        {
            // A match on myID stores the value as this client's own, read as myWin when the round
            // is scored.
            this.myWin = no;
        }
        else
        {
            if (this.oppoID1 == id)
            {
                // Opponent slots are filled the same way, each read under its own name when the
                // round is scored.
                this.opponentWin1 = no;
            }
            else
            {
                if (this.oppoID2 == id)
                {
                    this.opponentWin2 = no;
                }
                else
                {
                    if (this.oppoID3 == id)
                    {
                        this.opponentWin3 = no;
                    }
                }
            }
        }
    }

    // After all player's pass this function call
    [RPC]
    private void SetMyPassing(int pass)
    {
        // Logs the previous count, because it runs before the assignment below.
        print("Hello" + this.passingNumber);
        this.passingNumber = pass;
        // The round is scored only when the fourth pass arrives. The count comes in as an absolute
        // value from the sender, not as an increment, so a repeated or late call with the same
        // number does not move it further. Any value other than 4 just stores the count and does
        // nothing else, and ClearTheGame is not run. Offline the computers' moves send no 0, so
        // there winConditions ends a blocked round.
        if (!PhotonNetwork.offlineMode && this.passingNumber == 4)
        {
            // The round is decided from myWin and opponentWin1 to opponentWin3, and the lowest
            // value wins. The tests form one if-else chain and only the first that holds runs, so
            // their order matters. A unique lowest value credits one player, two sharing the
            // lowest credit both, four equal sets gamebreak, and the case left over goes to
            // CreditThreeWayTie. Example: myWin 12, opponentWin1 7, opponentWin2 20, opponentWin3
            // 9 fails every test until the one for opponent 1 being strictly lowest, which credits
            // player2Counter.
            Debug.Log("Round Complete");
            // Comparing each player score badge
            if (this.myWin < this.opponentWin1 && this.myWin < this.opponentWin2 && this.myWin < this.opponentWin3)
            {
                // Each credited player has both a running counter and a round counter raised by
                // one, in every crediting branch. player1Counter goes with this client's own value
                // and player2Counter to player4Counter with opponents 1 to 3, the same slots
                // opponentNumber fills.
                this.player1Counter++;
                this.roundCounter1++;
                // All four score labels are rewritten in every scoring branch, not only the
                // winner's: myWinText shows player1Counter and OppoWinText1 to OppoWinText3 show
                // player2Counter to player4Counter.
                this.myWinText.text = this.player1Counter.ToString();
                this.OppoWinText1.text = this.player2Counter.ToString();
                this.OppoWinText2.text = this.player3Counter.ToString();
                this.OppoWinText3.text = this.player4Counter.ToString();
                // Exactly one of the four win flags is set, picked by seat. Numbering seats North
                // 0, East 1, South 2, West 3, the flags meWon 0, oppoWon1 1, oppoWon2 2, oppoWon3
                // 3, and the credited player1Counter to player4Counter as 0 to 3, the flag set is
                // (player − seat) mod 4. Here the player is 0: North sets meWon, East gives (0 −
                // 1) mod 4 = 3 and sets oppoWon3. A _myPlace matching no seat leaves all four
                // flags as they were.
                if (this._myPlace == Position.North)
                {
                    this.meWon = true;
                    this.oppoWon1 = false;
                    this.oppoWon2 = false;
                    this.oppoWon3 = false;
                }
                else
                {
                    if (this._myPlace == Position.East)
                    {
                        this.oppoWon1 = false;
                        this.oppoWon2 = false;
                        this.meWon = false;
                        this.oppoWon3 = true;
                    }
                    else
                    {
                        if (this._myPlace == Position.South)
                        {
                            this.oppoWon1 = false;
                            this.oppoWon2 = true;
                            this.meWon = false;
                            this.oppoWon3 = false;
                        }
                        else
                        {
                            if (this._myPlace == Position.West)
                            {
                                this.oppoWon1 = true;
                                this.oppoWon2 = false;
                                this.meWon = false;
                                this.oppoWon3 = false;
                            }
                        }
                    }
                }
            }
            else
            {
                // Opponent 1 is lowest and this player's value comes next, strictly below
                // opponents 2 and 3, e.g. 5, 3, 8, 9: credit player2Counter. Cases where opponent
                // 1 is lowest but this player is not alone in second place fall through to a later
                // test with the same result.
                if (this.myWin > this.opponentWin1 && this.myWin < this.opponentWin2 && this.myWin < this.opponentWin3)
                {
                    // One credit to opponent 1's running and round counters; the labels below then
                    // show all four totals.
                    this.player2Counter++;
                    this.roundCounter2++;
                    this.myWinText.text = this.player1Counter.ToString();
                    this.OppoWinText1.text = this.player2Counter.ToString();
                    this.OppoWinText2.text = this.player3Counter.ToString();
                    this.OppoWinText3.text = this.player4Counter.ToString();
                    // Flags follow the same (player − seat) mod 4 rule with the player as 1: North
                    // gives 1 and sets oppoWon1, East gives 0 and sets meWon, South gives (1 − 2)
                    // mod 4 = 3 and sets oppoWon3, West gives 2 and sets oppoWon2.
                    if (this._myPlace == Position.North)
                    {
                        this.meWon = false;
                        this.oppoWon1 = true;
                        this.oppoWon2 = false;
                        this.oppoWon3 = false;
                    }
                    else
                    {
                        if (this._myPlace == Position.East)
                        {
                            this.meWon = true;
                            this.oppoWon1 = false;
                            this.oppoWon2 = false;
                            this.oppoWon3 = false;
                        }
                        else
                        {
                            if (this._myPlace == Position.South)
                            {
                                this.meWon = false;
                                this.oppoWon1 = false;
                                this.oppoWon2 = false;
                                this.oppoWon3 = true;
                            }
                            else
                            {
                                if (this._myPlace == Position.West)
                                {
                                    this.meWon = false;
                                    this.oppoWon1 = false;
                                    this.oppoWon2 = true;
                                    this.oppoWon3 = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Opponent 2 is lowest and this player comes next, strictly below opponents 1
                    // and 3, e.g. 5, 8, 2, 9: credit player3Counter. Other cases with opponent 2
                    // strictly lowest are caught further down.
                    if (this.myWin < this.opponentWin1 && this.myWin > this.opponentWin2 && this.myWin < this.opponentWin3)
                    {
                        this.player3Counter++;
                        this.roundCounter3++;
                        this.myWinText.text = this.player1Counter.ToString();
                        this.OppoWinText1.text = this.player2Counter.ToString();
                        this.OppoWinText2.text = this.player3Counter.ToString();
                        this.OppoWinText3.text = this.player4Counter.ToString();
                        // Flags for player 2: North gives 2 and sets oppoWon2, East gives (2 − 1)
                        // = 1 and sets oppoWon1, South gives 0 and sets meWon, West gives (2 − 3)
                        // mod 4 = 3 and sets oppoWon3.
                        if (this._myPlace == Position.North)
                        {
                            this.meWon = false;
                            this.oppoWon1 = false;
                            this.oppoWon2 = true;
                            this.oppoWon3 = false;
                        }
                        else
                        {
                            if (this._myPlace == Position.East)
                            {
                                this.meWon = false;
                                this.oppoWon1 = true;
                                this.oppoWon2 = false;
                                this.oppoWon3 = false;
                            }
                            else
                            {
                                if (this._myPlace == Position.South)
                                {
                                    this.meWon = true;
                                    this.oppoWon1 = false;
                                    this.oppoWon2 = false;
                                    this.oppoWon3 = false;
                                }
                                else
                                {
                                    if (this._myPlace == Position.West)
                                    {
                                        this.meWon = false;
                                        this.oppoWon1 = false;
                                        this.oppoWon2 = false;
                                        this.oppoWon3 = true;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Opponent 3 is lowest and this player comes next, strictly below
                        // opponents 1 and 2, e.g. 5, 8, 9, 1: credit player4Counter. Other cases
                        // with opponent 3 strictly lowest are caught further down.
                        if (this.myWin < this.opponentWin1 && this.myWin < this.opponentWin2 && this.myWin > this.opponentWin3)
                        {
                            this.player4Counter++;
                            this.roundCounter4++;
                            this.myWinText.text = this.player1Counter.ToString();
                            this.OppoWinText1.text = this.player2Counter.ToString();
                            this.OppoWinText2.text = this.player3Counter.ToString();
                            this.OppoWinText3.text = this.player4Counter.ToString();
                            // Flags for player 3: North gives 3 and sets oppoWon3, East gives 2
                            // and sets oppoWon2, South gives 1 and sets oppoWon1, West gives 0 and
                            // sets meWon.
                            if (this._myPlace == Position.North)
                            {
                                this.meWon = false;
                                this.oppoWon1 = false;
                                this.oppoWon2 = false;
                                this.oppoWon3 = true;
                            }
                            else
                            {
                                if (this._myPlace == Position.East)
                                {
                                    this.meWon = false;
                                    this.oppoWon1 = false;
                                    this.oppoWon2 = true;
                                    this.oppoWon3 = false;
                                }
                                else
                                {
                                    if (this._myPlace == Position.South)
                                    {
                                        this.meWon = false;
                                        this.oppoWon1 = true;
                                        this.oppoWon2 = false;
                                        this.oppoWon3 = false;
                                    }
                                    else
                                    {
                                        if (this._myPlace == Position.West)
                                        {
                                            this.meWon = true;
                                            this.oppoWon1 = false;
                                            this.oppoWon2 = false;
                                            this.oppoWon3 = false;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // This player ties opponent 2 for the lowest value, both below
                            // opponents 1 and 3, e.g. 4, 7, 4, 9: player1Counter and
                            // player3Counter each rise by one. Tie branches credit both players
                            // but set no win flag, so meWon and the oppoWon flags keep the values
                            // from whichever round last set them.
                            if (this.myWin < this.opponentWin1 && this.myWin == this.opponentWin2 && this.myWin < this.opponentWin3)
                            {
                                this.player1Counter++;
                                this.player3Counter++;
                                this.roundCounter1++;
                                this.roundCounter3++;
                                this.myWinText.text = this.player1Counter.ToString();
                                this.OppoWinText1.text = this.player2Counter.ToString();
                                this.OppoWinText2.text = this.player3Counter.ToString();
                                this.OppoWinText3.text = this.player4Counter.ToString();
                            }
                            else
                            {
                                // This player ties opponent 1 for lowest, both below opponents 2
                                // and 3, e.g. 3, 3, 6, 8: player1Counter and player2Counter rise;
                                // no win flag changes.
                                if (this.myWin == this.opponentWin1 && this.myWin < this.opponentWin2 && this.myWin < this.opponentWin3)
                                {
                                    this.player1Counter++;
                                    this.player2Counter++;
                                    this.roundCounter1++;
                                    this.roundCounter2++;
                                    this.myWinText.text = this.player1Counter.ToString();
                                    this.OppoWinText1.text = this.player2Counter.ToString();
                                    this.OppoWinText2.text = this.player3Counter.ToString();
                                    this.OppoWinText3.text = this.player4Counter.ToString();
                                }
                                else
                                {
                                    // This player ties opponent 3 for lowest, both below opponents
                                    // 1 and 2, e.g. 2, 5, 7, 2: player1Counter and player4Counter
                                    // rise; no win flag changes.
                                    if (this.myWin == this.opponentWin3 && this.myWin < this.opponentWin1 && this.myWin < this.opponentWin2)
                                    {
                                        this.player1Counter++;
                                        this.player4Counter++;
                                        this.roundCounter1++;
                                        this.roundCounter4++;
                                        this.myWinText.text = this.player1Counter.ToString();
                                        this.OppoWinText1.text = this.player2Counter.ToString();
                                        this.OppoWinText2.text = this.player3Counter.ToString();
                                        this.OppoWinText3.text = this.player4Counter.ToString();
                                    }
                                    else
                                    {
                                        // Opponent 1 strictly below all others, covering the cases
                                        // the narrower opponent 1 test above missed, e.g. 9, 3, 9,
                                        // 4, where this player is not alone in second place:
                                        // credit player2Counter.
                                        if (this.opponentWin1 < this.myWin && this.opponentWin1 < this.opponentWin2 && this.opponentWin1 < this.opponentWin3)
                                        {
                                            this.player2Counter++;
                                            this.roundCounter2++;
                                            this.myWinText.text = this.player1Counter.ToString();
                                            this.OppoWinText1.text = this.player2Counter.ToString();
                                            this.OppoWinText2.text = this.player3Counter.ToString();
                                            this.OppoWinText3.text = this.player4Counter.ToString();
                                            // Flags use the player 1 pattern: North sets oppoWon1,
                                            // East meWon, South oppoWon3, West oppoWon2.
                                            if (this._myPlace == Position.North)
                                            {
                                                this.meWon = false;
                                                this.oppoWon1 = true;
                                                this.oppoWon2 = false;
                                                this.oppoWon3 = false;
                                            }
                                            else
                                            {
                                                if (this._myPlace == Position.East)
                                                {
                                                    this.meWon = true;
                                                    this.oppoWon1 = false;
                                                    this.oppoWon2 = false;
                                                    this.oppoWon3 = false;
                                                }
                                                else
                                                {
                                                    if (this._myPlace == Position.South)
                                                    {
                                                        this.meWon = false;
                                                        this.oppoWon1 = false;
                                                        this.oppoWon2 = false;
                                                        this.oppoWon3 = true;
                                                    }
                                                    else
                                                    {
                                                        if (this._myPlace == Position.West)
                                                        {
                                                            this.meWon = false;
                                                            this.oppoWon1 = false;
                                                            this.oppoWon2 = true;
                                                            this.oppoWon3 = false;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (this.opponentWin1 > this.myWin && this.opponentWin1 < this.opponentWin2 && this.opponentWin1 < this.opponentWin3)
                                            {
                                                this.player1Counter++;
                                                this.roundCounter1++;
                                                this.myWinText.text = this.player1Counter.ToString();
                                                this.OppoWinText1.text = this.player2Counter.ToString();
                                                this.OppoWinText2.text = this.player3Counter.ToString();
                                                this.OppoWinText3.text = this.player4Counter.ToString();
                                                if (this._myPlace == Position.North)
                                                {
                                                    this.meWon = true;
                                                    this.oppoWon1 = false;
                                                    this.oppoWon2 = false;
                                                    this.oppoWon3 = false;
                                                }
                                                else
                                                {
                                                    if (this._myPlace == Position.East)
                                                    {
                                                        this.oppoWon1 = false;
                                                        this.oppoWon2 = false;
                                                        this.meWon = false;
                                                        this.oppoWon3 = true;
                                                    }
                                                    else
                                                    {
                                                        if (this._myPlace == Position.South)
                                                        {
                                                            this.oppoWon1 = false;
                                                            this.oppoWon2 = true;
                                                            this.meWon = false;
                                                            this.oppoWon3 = false;
                                                        }
                                                        else
                                                        {
                                                            if (this._myPlace == Position.West)
                                                            {
                                                                this.oppoWon1 = true;
                                                                this.oppoWon2 = false;
                                                                this.meWon = false;
                                                                this.oppoWon3 = false;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Opponent 2 is lowest and opponent 1 next, both
                                                // below this player, with opponent 3 above opponent
                                                // 1, e.g. 9, 4, 2, 6: credit player3Counter. The
                                                // earlier opponent 2 test needed this player in
                                                // second place, which fails here because 9 is not
                                                // below 4.
                                                if (this.opponentWin1 < this.myWin && this.opponentWin1 > this.opponentWin2 && this.opponentWin1 < this.opponentWin3)
                                                {
                                                    this.player3Counter++;
                                                    this.roundCounter3++;
                                                    this.myWinText.text = this.player1Counter.ToString();
                                                    this.OppoWinText1.text = this.player2Counter.ToString();
                                                    this.OppoWinText2.text = this.player3Counter.ToString();
                                                    this.OppoWinText3.text = this.player4Counter.ToString();
                                                    // Flags use the player 2 pattern: North sets
                                                    // oppoWon2, East oppoWon1, South meWon, West
                                                    // oppoWon3.
                                                    if (this._myPlace == Position.North)
                                                    {
                                                        this.meWon = false;
                                                        this.oppoWon1 = false;
                                                        this.oppoWon2 = true;
                                                        this.oppoWon3 = false;
                                                    }
                                                    else
                                                    {
                                                        if (this._myPlace == Position.East)
                                                        {
                                                            this.meWon = false;
                                                            this.oppoWon1 = true;
                                                            this.oppoWon2 = false;
                                                            this.oppoWon3 = false;
                                                        }
                                                        else
                                                        {
                                                            if (this._myPlace == Position.South)
                                                            {
                                                                this.meWon = true;
                                                                this.oppoWon1 = false;
                                                                this.oppoWon2 = false;
                                                                this.oppoWon3 = false;
                                                            }
                                                            else
                                                            {
                                                                if (this._myPlace == Position.West)
                                                                {
                                                                    this.meWon = false;
                                                                    this.oppoWon1 = false;
                                                                    this.oppoWon2 = false;
                                                                    this.oppoWon3 = true;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Opponent 3 is lowest and opponent 1 next, both
                                                    // below this player and opponent 2, e.g. 9, 4, 7, 1:
                                                    // credit player4Counter. The earlier opponent 3 test
                                                    // failed because this player, 9, is not below
                                                    // opponent 1's 4.
                                                    if (this.opponentWin1 < this.myWin && this.opponentWin1 < this.opponentWin2 && this.opponentWin1 > this.opponentWin3)
                                                    {
                                                        this.player4Counter++;
                                                        this.roundCounter4++;
                                                        this.myWinText.text = this.player1Counter.ToString();
                                                        this.OppoWinText1.text = this.player2Counter.ToString();
                                                        this.OppoWinText2.text = this.player3Counter.ToString();
                                                        this.OppoWinText3.text = this.player4Counter.ToString();
                                                        // Flags use the player 3 pattern: North sets
                                                        // oppoWon3, East oppoWon2, South oppoWon1, West
                                                        // meWon.
                                                        if (this._myPlace == Position.North)
                                                        {
                                                            this.meWon = false;
                                                            this.oppoWon1 = false;
                                                            this.oppoWon2 = false;
                                                            this.oppoWon3 = true;
                                                        }
                                                        else
                                                        {
                                                            if (this._myPlace == Position.East)
                                                            {
                                                                this.meWon = false;
                                                                this.oppoWon1 = false;
                                                                this.oppoWon2 = true;
                                                                this.oppoWon3 = false;
                                                            }
                                                            else
                                                            {
                                                                if (this._myPlace == Position.South)
                                                                {
                                                                    this.meWon = false;
                                                                    this.oppoWon1 = true;
                                                                    this.oppoWon2 = false;
                                                                    this.oppoWon3 = false;
                                                                }
                                                                else
                                                                {
                                                                    if (this._myPlace == Position.West)
                                                                    {
                                                                        this.meWon = true;
                                                                        this.oppoWon1 = false;
                                                                        this.oppoWon2 = false;
                                                                        this.oppoWon3 = false;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Opponents 1 and 2 tie for lowest, both below this
                                                        // player and opponent 3, e.g. 8, 2, 2, 5:
                                                        // player2Counter and player3Counter rise; no win
                                                        // flag changes.
                                                        if (this.opponentWin1 < this.myWin && this.opponentWin1 == this.opponentWin2 && this.opponentWin1 < this.opponentWin3)
                                                        {
                                                            this.player2Counter++;
                                                            this.player3Counter++;
                                                            this.roundCounter2++;
                                                            this.roundCounter3++;
                                                            this.myWinText.text = this.player1Counter.ToString();
                                                            this.OppoWinText1.text = this.player2Counter.ToString();
                                                            this.OppoWinText2.text = this.player3Counter.ToString();
                                                            this.OppoWinText3.text = this.player4Counter.ToString();
                                                        }
                                                        else
                                                        {
                                                            if (this.opponentWin1 == this.myWin && this.opponentWin1 < this.opponentWin2 && this.opponentWin1 < this.opponentWin3)
                                                            {
                                                                this.player1Counter++;
                                                                this.player2Counter++;
                                                                this.roundCounter1++;
                                                                this.roundCounter2++;
                                                                this.myWinText.text = this.player1Counter.ToString();
                                                                this.OppoWinText1.text = this.player2Counter.ToString();
                                                                this.OppoWinText2.text = this.player3Counter.ToString();
                                                                this.OppoWinText3.text = this.player4Counter.ToString();
                                                            }
                                                            else
                                                            {
                                                                // Opponents 1 and 3 tie for lowest, both below this
                                                                // player and opponent 2, e.g. 8, 2, 6, 2:
                                                                // player2Counter and player4Counter rise; no win
                                                                // flag changes.
                                                                if (this.opponentWin1 == this.opponentWin3 && this.opponentWin1 < this.opponentWin2 && this.opponentWin1 < this.myWin)
                                                                {
                                                                    this.player2Counter++;
                                                                    this.player4Counter++;
                                                                    this.roundCounter2++;
                                                                    this.roundCounter4++;
                                                                    this.myWinText.text = this.player1Counter.ToString();
                                                                    this.OppoWinText1.text = this.player2Counter.ToString();
                                                                    this.OppoWinText2.text = this.player3Counter.ToString();
                                                                    this.OppoWinText3.text = this.player4Counter.ToString();
                                                                }
                                                                else
                                                                {
                                                                    // Opponent 2 strictly lowest in the cases the two
                                                                    // earlier opponent 2 tests left, e.g. 9, 9, 1, 5,
                                                                    // where this player and opponent 1 are equal: credit
                                                                    // player3Counter.
                                                                    if (this.opponentWin2 < this.myWin && this.opponentWin2 < this.opponentWin1 && this.opponentWin2 < this.opponentWin3)
                                                                    {
                                                                        this.player3Counter++;
                                                                        this.roundCounter3++;
                                                                        this.myWinText.text = this.player1Counter.ToString();
                                                                        this.OppoWinText1.text = this.player2Counter.ToString();
                                                                        this.OppoWinText2.text = this.player3Counter.ToString();
                                                                        this.OppoWinText3.text = this.player4Counter.ToString();
                                                                        // Flags use the player 2 pattern: North sets
                                                                        // oppoWon2, East oppoWon1, South meWon, West
                                                                        // oppoWon3.
                                                                        if (this._myPlace == Position.North)
                                                                        {
                                                                            this.meWon = false;
                                                                            this.oppoWon1 = false;
                                                                            this.oppoWon2 = true;
                                                                            this.oppoWon3 = false;
                                                                        }
                                                                        else
                                                                        {
                                                                            if (this._myPlace == Position.East)
                                                                            {
                                                                                this.meWon = false;
                                                                                this.oppoWon1 = true;
                                                                                this.oppoWon2 = false;
                                                                                this.oppoWon3 = false;
                                                                            }
                                                                            else
                                                                            {
                                                                                if (this._myPlace == Position.South)
                                                                                {
                                                                                    this.meWon = true;
                                                                                    this.oppoWon1 = false;
                                                                                    this.oppoWon2 = false;
                                                                                    this.oppoWon3 = false;
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (this._myPlace == Position.West)
                                                                                    {
                                                                                        this.meWon = false;
                                                                                        this.oppoWon1 = false;
                                                                                        this.oppoWon2 = false;
                                                                                        this.oppoWon3 = true;
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        if (this.opponentWin2 > this.myWin && this.opponentWin2 < this.opponentWin1 && this.opponentWin2 < this.opponentWin3)
                                                                        {
                                                                            this.player1Counter++;
                                                                            this.roundCounter1++;
                                                                            this.myWinText.text = this.player1Counter.ToString();
                                                                            this.OppoWinText1.text = this.player2Counter.ToString();
                                                                            this.OppoWinText2.text = this.player3Counter.ToString();
                                                                            this.OppoWinText3.text = this.player4Counter.ToString();
                                                                            if (this._myPlace == Position.North)
                                                                            {
                                                                                this.meWon = true;
                                                                                this.oppoWon1 = false;
                                                                                this.oppoWon2 = false;
                                                                                this.oppoWon3 = false;
                                                                            }
                                                                            else
                                                                            {
                                                                                if (this._myPlace == Position.East)
                                                                                {
                                                                                    this.oppoWon1 = false;
                                                                                    this.oppoWon2 = false;
                                                                                    this.meWon = false;
                                                                                    this.oppoWon3 = true;
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (this._myPlace == Position.South)
                                                                                    {
                                                                                        this.oppoWon1 = false;
                                                                                        this.oppoWon2 = true;
                                                                                        this.meWon = false;
                                                                                        this.oppoWon3 = false;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (this._myPlace == Position.West)
                                                                                        {
                                                                                            this.oppoWon1 = true;
                                                                                            this.oppoWon2 = false;
                                                                                            this.meWon = false;
                                                                                            this.oppoWon3 = false;
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            if (this.opponentWin2 < this.myWin && this.opponentWin2 > this.opponentWin1 && this.opponentWin2 < this.opponentWin3)
                                                                            {
                                                                                this.player2Counter++;
                                                                                this.roundCounter2++;
                                                                                this.myWinText.text = this.player1Counter.ToString();
                                                                                this.OppoWinText1.text = this.player2Counter.ToString();
                                                                                this.OppoWinText2.text = this.player3Counter.ToString();
                                                                                this.OppoWinText3.text = this.player4Counter.ToString();
                                                                                if (this._myPlace == Position.North)
                                                                                {
                                                                                    this.meWon = false;
                                                                                    this.oppoWon1 = true;
                                                                                    this.oppoWon2 = false;
                                                                                    this.oppoWon3 = false;
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (this._myPlace == Position.East)
                                                                                    {
                                                                                        this.meWon = true;
                                                                                        this.oppoWon1 = false;
                                                                                        this.oppoWon2 = false;
                                                                                        this.oppoWon3 = false;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (this._myPlace == Position.South)
                                                                                        {
                                                                                            this.meWon = false;
                                                                                            this.oppoWon1 = false;
                                                                                            this.oppoWon2 = false;
                                                                                            this.oppoWon3 = true;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (this._myPlace == Position.West)
                                                                                            {
                                                                                                this.meWon = false;
                                                                                                this.oppoWon1 = false;
                                                                                                this.oppoWon2 = true;
                                                                                                this.oppoWon3 = false;
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                // Opponent 3 is lowest and opponent 2 next, both
                                                                                // below this player and opponent 1, e.g. 9, 8, 4, 1:
                                                                                // credit player4Counter. Neither earlier opponent 3
                                                                                // test matches, since this player is not second and
                                                                                // opponent 1 is not second either.
                                                                                if (this.opponentWin2 < this.myWin && this.opponentWin2 < this.opponentWin1 && this.opponentWin2 > this.opponentWin3)
                                                                                {
                                                                                    this.player4Counter++;
                                                                                    this.roundCounter4++;
                                                                                    this.myWinText.text = this.player1Counter.ToString();
                                                                                    this.OppoWinText1.text = this.player2Counter.ToString();
                                                                                    this.OppoWinText2.text = this.player3Counter.ToString();
                                                                                    this.OppoWinText3.text = this.player4Counter.ToString();
                                                                                    // Flags use the player 3 pattern: North sets
                                                                                    // oppoWon3, East oppoWon2, South oppoWon1, West
                                                                                    // meWon.
                                                                                    if (this._myPlace == Position.North)
                                                                                    {
                                                                                        this.meWon = false;
                                                                                        this.oppoWon1 = false;
                                                                                        this.oppoWon2 = false;
                                                                                        this.oppoWon3 = true;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (this._myPlace == Position.East)
                                                                                        {
                                                                                            this.meWon = false;
                                                                                            this.oppoWon1 = false;
                                                                                            this.oppoWon2 = true;
                                                                                            this.oppoWon3 = false;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (this._myPlace == Position.South)
                                                                                            {
                                                                                                this.meWon = false;
                                                                                                this.oppoWon1 = true;
                                                                                                this.oppoWon2 = false;
                                                                                                this.oppoWon3 = false;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (this._myPlace == Position.West)
                                                                                                {
                                                                                                    this.meWon = true;
                                                                                                    this.oppoWon1 = false;
                                                                                                    this.oppoWon2 = false;
                                                                                                    this.oppoWon3 = false;
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (this.opponentWin2 < this.myWin && this.opponentWin2 == this.opponentWin1 && this.opponentWin2 < this.opponentWin3)
                                                                                    {
                                                                                        this.player2Counter++;
                                                                                        this.player3Counter++;
                                                                                        this.roundCounter2++;
                                                                                        this.roundCounter3++;
                                                                                        this.myWinText.text = this.player1Counter.ToString();
                                                                                        this.OppoWinText1.text = this.player2Counter.ToString();
                                                                                        this.OppoWinText2.text = this.player3Counter.ToString();
                                                                                        this.OppoWinText3.text = this.player4Counter.ToString();
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (this.opponentWin2 == this.myWin && this.opponentWin2 < this.opponentWin1 && this.opponentWin2 < this.opponentWin3)
                                                                                        {
                                                                                            this.player1Counter++;
                                                                                            this.player3Counter++;
                                                                                            this.roundCounter1++;
                                                                                            this.roundCounter3++;
                                                                                            this.myWinText.text = this.player1Counter.ToString();
                                                                                            this.OppoWinText1.text = this.player2Counter.ToString();
                                                                                            this.OppoWinText2.text = this.player3Counter.ToString();
                                                                                            this.OppoWinText3.text = this.player4Counter.ToString();
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            // Opponents 2 and 3 tie for lowest, both below this
                                                                                            // player and opponent 1, e.g. 8, 9, 3, 3:
                                                                                            // player3Counter and player4Counter rise; no win
                                                                                            // flag changes. With this, all six pairs that can
                                                                                            // tie for lowest have been handled.
                                                                                            if (this.opponentWin2 == this.opponentWin3 && this.opponentWin2 < this.opponentWin1 && this.opponentWin2 < this.myWin)
                                                                                            {
                                                                                                this.player3Counter++;
                                                                                                this.player4Counter++;
                                                                                                this.roundCounter3++;
                                                                                                this.roundCounter4++;
                                                                                                this.myWinText.text = this.player1Counter.ToString();
                                                                                                this.OppoWinText1.text = this.player2Counter.ToString();
                                                                                                this.OppoWinText2.text = this.player3Counter.ToString();
                                                                                                this.OppoWinText3.text = this.player4Counter.ToString();
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                // Opponent 3 strictly lowest in whatever cases are
                                                                                                // left, e.g. 6, 6, 6, 1, where the three others are
                                                                                                // equal: credit player4Counter.
                                                                                                if (this.opponentWin3 < this.myWin && this.opponentWin3 < this.opponentWin1 && this.opponentWin3 < this.opponentWin2)
                                                                                                {
                                                                                                    this.player4Counter++;
                                                                                                    this.roundCounter4++;
                                                                                                    this.myWinText.text = this.player1Counter.ToString();
                                                                                                    this.OppoWinText1.text = this.player2Counter.ToString();
                                                                                                    this.OppoWinText2.text = this.player3Counter.ToString();
                                                                                                    this.OppoWinText3.text = this.player4Counter.ToString();
                                                                                                    // Flags use the player 3 pattern: North sets
                                                                                                    // oppoWon3, East oppoWon2, South oppoWon1, West
                                                                                                    // meWon.
                                                                                                    if (this._myPlace == Position.North)
                                                                                                    {
                                                                                                        this.meWon = false;
                                                                                                        this.oppoWon1 = false;
                                                                                                        this.oppoWon2 = false;
                                                                                                        this.oppoWon3 = true;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        if (this._myPlace == Position.East)
                                                                                                        {
                                                                                                            this.meWon = false;
                                                                                                            this.oppoWon1 = false;
                                                                                                            this.oppoWon2 = true;
                                                                                                            this.oppoWon3 = false;
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            if (this._myPlace == Position.South)
                                                                                                            {
                                                                                                                this.meWon = false;
                                                                                                                this.oppoWon1 = true;
                                                                                                                this.oppoWon2 = false;
                                                                                                                this.oppoWon3 = false;
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                if (this._myPlace == Position.West)
                                                                                                                {
                                                                                                                    this.meWon = true;
                                                                                                                    this.oppoWon1 = false;
                                                                                                                    this.oppoWon2 = false;
                                                                                                                    this.oppoWon3 = false;
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if (this.opponentWin3 > this.myWin && this.opponentWin3 < this.opponentWin1 && this.opponentWin3 < this.opponentWin2)
                                                                                                    {
                                                                                                        this.player1Counter++;
                                                                                                        this.roundCounter1++;
                                                                                                        this.myWinText.text = this.player1Counter.ToString();
                                                                                                        this.OppoWinText1.text = this.player2Counter.ToString();
                                                                                                        this.OppoWinText2.text = this.player3Counter.ToString();
                                                                                                        this.OppoWinText3.text = this.player4Counter.ToString();
                                                                                                        if (this._myPlace == Position.North)
                                                                                                        {
                                                                                                            this.meWon = true;
                                                                                                            this.oppoWon1 = false;
                                                                                                            this.oppoWon2 = false;
                                                                                                            this.oppoWon3 = false;
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            if (this._myPlace == Position.East)
                                                                                                            {
                                                                                                                this.oppoWon1 = false;
                                                                                                                this.oppoWon2 = false;
                                                                                                                this.meWon = false;
                                                                                                                this.oppoWon3 = true;
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                if (this._myPlace == Position.South)
                                                                                                                {
                                                                                                                    this.oppoWon1 = false;
                                                                                                                    this.oppoWon2 = true;
                                                                                                                    this.meWon = false;
                                                                                                                    this.oppoWon3 = false;
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    if (this._myPlace == Position.West)
                                                                                                                    {
                                                                                                                        this.oppoWon1 = true;
                                                                                                                        this.oppoWon2 = false;
                                                                                                                        this.meWon = false;
                                                                                                                        this.oppoWon3 = false;
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        if (this.opponentWin3 < this.myWin && this.opponentWin3 > this.opponentWin1 && this.opponentWin3 < this.opponentWin2)
                                                                                                        {
                                                                                                            this.player2Counter++;
                                                                                                            this.roundCounter2++;
                                                                                                            this.myWinText.text = this.player1Counter.ToString();
                                                                                                            this.OppoWinText1.text = this.player2Counter.ToString();
                                                                                                            this.OppoWinText2.text = this.player3Counter.ToString();
                                                                                                            this.OppoWinText3.text = this.player4Counter.ToString();
                                                                                                            if (this._myPlace == Position.North)
                                                                                                            {
                                                                                                                this.meWon = false;
                                                                                                                this.oppoWon1 = true;
                                                                                                                this.oppoWon2 = false;
                                                                                                                this.oppoWon3 = false;
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                if (this._myPlace == Position.East)
                                                                                                                {
                                                                                                                    this.meWon = true;
                                                                                                                    this.oppoWon1 = false;
                                                                                                                    this.oppoWon2 = false;
                                                                                                                    this.oppoWon3 = false;
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    if (this._myPlace == Position.South)
                                                                                                                    {
                                                                                                                        this.meWon = false;
                                                                                                                        this.oppoWon1 = false;
                                                                                                                        this.oppoWon2 = false;
                                                                                                                        this.oppoWon3 = true;
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        if (this._myPlace == Position.West)
                                                                                                                        {
                                                                                                                            this.meWon = false;
                                                                                                                            this.oppoWon1 = false;
                                                                                                                            this.oppoWon2 = true;
                                                                                                                            this.oppoWon3 = false;
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            if (this.opponentWin3 < this.myWin && this.opponentWin3 < this.opponentWin1 && this.opponentWin3 > this.opponentWin2)
                                                                                                            {
                                                                                                                this.player3Counter++;
                                                                                                                this.roundCounter3++;
                                                                                                                this.myWinText.text = this.player1Counter.ToString();
                                                                                                                this.OppoWinText1.text = this.player2Counter.ToString();
                                                                                                                this.OppoWinText2.text = this.player3Counter.ToString();
                                                                                                                this.OppoWinText3.text = this.player4Counter.ToString();
                                                                                                                if (this._myPlace == Position.North)
                                                                                                                {
                                                                                                                    this.meWon = false;
                                                                                                                    this.oppoWon1 = false;
                                                                                                                    this.oppoWon2 = true;
                                                                                                                    this.oppoWon3 = false;
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    if (this._myPlace == Position.East)
                                                                                                                    {
                                                                                                                        this.meWon = false;
                                                                                                                        this.oppoWon1 = true;
                                                                                                                        this.oppoWon2 = false;
                                                                                                                        this.oppoWon3 = false;
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        if (this._myPlace == Position.South)
                                                                                                                        {
                                                                                                                            this.meWon = true;
                                                                                                                            this.oppoWon1 = false;
                                                                                                                            this.oppoWon2 = false;
                                                                                                                            this.oppoWon3 = false;
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            if (this._myPlace == Position.West)
                                                                                                                            {
                                                                                                                                this.meWon = false;
                                                                                                                                this.oppoWon1 = false;
                                                                                                                                this.oppoWon2 = false;
                                                                                                                                this.oppoWon3 = true;
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                if (this.opponentWin3 < this.myWin && this.opponentWin3 == this.opponentWin1 && this.opponentWin3 < this.opponentWin2)
                                                                                                                {
                                                                                                                    this.player2Counter++;
                                                                                                                    this.player4Counter++;
                                                                                                                    this.roundCounter2++;
                                                                                                                    this.roundCounter4++;
                                                                                                                    this.myWinText.text = this.player1Counter.ToString();
                                                                                                                    this.OppoWinText1.text = this.player2Counter.ToString();
                                                                                                                    this.OppoWinText2.text = this.player3Counter.ToString();
                                                                                                                    this.OppoWinText3.text = this.player4Counter.ToString();
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    if (this.opponentWin3 == this.myWin && this.opponentWin3 < this.opponentWin1 && this.opponentWin3 < this.opponentWin2)
                                                                                                                    {
                                                                                                                        this.player1Counter++;
                                                                                                                        this.player4Counter++;
                                                                                                                        this.roundCounter1++;
                                                                                                                        this.roundCounter4++;
                                                                                                                        this.myWinText.text = this.player1Counter.ToString();
                                                                                                                        this.OppoWinText1.text = this.player2Counter.ToString();
                                                                                                                        this.OppoWinText2.text = this.player3Counter.ToString();
                                                                                                                        this.OppoWinText3.text = this.player4Counter.ToString();
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        if (this.opponentWin3 < this.myWin && this.opponentWin3 < this.opponentWin1 && this.opponentWin3 == this.opponentWin2)
                                                                                                                        {
                                                                                                                            this.player3Counter++;
                                                                                                                            this.player4Counter++;
                                                                                                                            this.roundCounter3++;
                                                                                                                            this.roundCounter4++;
                                                                                                                            this.myWinText.text = this.player1Counter.ToString();
                                                                                                                            this.OppoWinText1.text = this.player2Counter.ToString();
                                                                                                                            this.OppoWinText2.text = this.player3Counter.ToString();
                                                                                                                            this.OppoWinText3.text = this.player4Counter.ToString();
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            // All four values equal, e.g. 5, 5, 5, 5: no counter
                                                                                                                            // moves, gamebreak is set instead, and the labels
                                                                                                                            // are refreshed to the unchanged totals. No win flag
                                                                                                                            // changes here either.
                                                                                                                            if (this.opponentWin3 == this.myWin && this.opponentWin3 == this.opponentWin1 && this.opponentWin3 == this.opponentWin2)
                                                                                                                            {
                                                                                                                                this.gamebreak = true;
                                                                                                                                this.myWinText.text = this.player1Counter.ToString();
                                                                                                                                this.OppoWinText1.text = this.player2Counter.ToString();
                                                                                                                                this.OppoWinText2.text = this.player3Counter.ToString();
                                                                                                                                this.OppoWinText3.text = this.player4Counter.ToString();
                                                                                                                            }
                                                                                                                            else
                                                                                                                            {
                                                                                                                                // Reached only when exactly three players share the
                                                                                                                                // lowest value and the fourth is higher, e.g. 4, 4,
                                                                                                                                // 4, 7, because every unique lowest, every two-way
                                                                                                                                // tie and the four-way tie are caught by earlier
                                                                                                                                // tests. Crediting for that case is left to
                                                                                                                                // CreditThreeWayTie; this branch's own statements
                                                                                                                                // rewrite no label.
                                                                                                                                this.CreditThreeWayTie();
                                                                                                                                // The four prints log each player's total after
                                                                                                                                // CreditThreeWayTie has run.
                                                                                                                                print("Player 1 remaining: " + this.player1Counter);
                                                                                                                                print("Player 2 remaining: " + this.player2Counter);
                                                                                                                                print("player 3 remaining: " + this.player3Counter);
                                                                                                                                print("player 4 remaining: " + this.player4Counter);
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The board is cleared after every scored round, whatever branch ran. Every client
            // scores the round here on its own synced counts, so each clears its own table.
            this.ClearTheGame();
        }
    }
}
