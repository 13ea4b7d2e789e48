/*
 * Runs the third opponent's move search, lays opponents' tiles, ends rounds and shows the round,
 * draw and set panels. MoveOpponentPoses3 picks an open board slot whose end value matches one
 * half of the current tile, records side and _matchWith, then calls RotatePoses offline or
 * RotatePosesDC online. Those turn the tile and move the open ends, _lastUp on the left and
 * _lastDown on the right, to the tile's free half. FillOpponentPoses1 to 3 read side, activeLeft,
 * activeRight and opponentCurrentPos, so a move search must set them first. Online, the per-seat
 * DC flags are set here and never cleared by these methods.
 */
using UnityEngine;

public partial class CutthroatGameplayNew : Photon.MonoBehaviour {
	public enum Position {North, East, South, West};
	/// <summary>
	/// Which half of the moving tile met the chosen open end: Down means currentDown equalled it
	/// and Up means currentUp did.
	/// </summary>
	enum MATCH{
		Down,
		Up,
		Middle
	}

	[RPC]
	void GameBreak(){
		// Clears every seat's win flag, so no player counts as the winner after the break.
		meWon = false;
		oppoWon1 = false;
		oppoWon2 = false;
		oppoWon3 = false;
	}
	/// <summary>
	/// Offline, every active slot is searched. Online, only active slots tagged "empty" after
	/// FillSpaceSingle are searched, and only while moveoppoposesDC3 is false.
	/// </summary>
	[RPC]
	public void MoveOpponentPoses3(){
		if (PhotonNetwork.offlineMode) {
			// Even slot names are left-end slots and odd ones right-end. When several active slots
			// share a parity, the last one in arrayList wins; with none, the field keeps its
			// earlier value. Int32.Parse throws on a non-numeric name, and a negative odd name
			// such as "-3" gives -1 and is skipped.
			foreach (GameObject child in domimoPlaces.place.arrayList) {
				if (child.activeSelf) {
					if (System.Int32.Parse (child.name) % 2 == 0) {
						activeLeft = child;
					} else if (System.Int32.Parse (child.name) % 2 == 1) {
						activeRight = child;
					}
				}
			}
			// On an empty board both ends are seeded with currentUp, so the first test below
			// always matches and the opening tile goes to the left slot.
			if (UsedPosed.transform.childCount == 0) _lastUp = _lastDown = currentUp;
			// Tests run on the left end first, then the right, with the Up half before the Down
			// half; the first match wins. Example: _lastUp 5, _lastDown 2 and tile Up 3, Down 5.
			// Up 3 fails on the left, Down 5 matches, so the result is MATCH.Down on the left.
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
				// No end matches, so the seat passes; this count feeds the three-pass test in
				// winConditions.
				opponentpassing3++;
			}
		} else {
			// The flag makes the search run once; later RPC calls do nothing while it stays true.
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
				// Online the empty board is not seeded, so the tests use _lastUp and _lastDown as
				// they stand.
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
	/// <summary>
	/// Sets the laid tile's angle from the side, the match and that side's tile counter, then moves
	/// the open end on that side to the tile's free half.
	/// </summary>
	[RPC]
	public void RotatePoses(){
		int rotateMultiple= 1;

		if (side == "left") {
			// _leftSide counts tiles laid on the left offline. The opening tile, laid while
			// UsedPosed is still empty, is not counted.
			if (PhotonNetwork.offlineMode && UsedPosed.transform.childCount != 0) {
				_leftSide++;
			}
			// Counter bands choose the angle: 5, 6, 16 and 17 give the upright angles 0 or 180; 7
			// to 15 give one quarter turn; counts up to 4 and from 18 on give the opposite quarter
			// turn.
			if ((_leftSide >= 5 && _leftSide < 7) || _leftSide == 16 || _leftSide == 17) {
				rotateMultiple = -2;
			} else {
				rotateMultiple = 1;
			}
			if (_matchWith == MATCH.Down) {
				// A double, with both halves equal, outside counts 4, 7, 15 and 18 sets the
				// rotation of Indicate[selectPose] and leaves opponentCurrentPos as it is.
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
				// The tile's Down half met the left end, so its Up half becomes the new left end.
				// Example: left end 5 and tile 3|5 give _lastUp 3.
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
						// This fallback is reached only outside counts 5, 6, 16 and 17, so
						// rotateMultiple is 1 here. Example: _leftSide 18 with MATCH.Up gives -90
						// * 1 = -90.
						opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler (0, 0, (-90 * rotateMultiple));
					}
				}
				// The Up half matched, so the Down half is now exposed on the left.
				_lastUp = currentDown;
			}
		} else if (side == "right") {
			if (PhotonNetwork.offlineMode && UsedPosed.transform.childCount != 0) {
				_rightSide++;
			}
			// The right side uses the same bands with mirrored angles: Down gives 180, 90 or -90,
			// and Up gives 0, -90 or 90.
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
				// The free Up half becomes the right end. With MATCH.Up below, the free Down half
				// does.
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
						// Example: _rightSide 2 with MATCH.Up gives 90 * 1 = 90.
						opponentCurrentPos.transform.rotation = UnityEngine.Quaternion.Euler (0, 0, (90 * rotateMultiple));
					}
				}
				_lastDown = currentDown;
			}
		}
	}
    /// <summary>
    /// Online variant. It does not increment the counters, uses only the bands 5 to 6 and 7 and
    /// above, and has no case for doubles.
    /// </summary>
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
                    // Only the master sends sideupdateDC. AllBuffered also reaches clients that
                    // join later, and the rotation below reads the counter as it stands at this
                    // point.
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
                        // _leftSide below 5 lands here, where rotateMultiple is 1, giving -90.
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
            // Non-master clients pair each angle set with the other match than the master does.
            // Left MATCH.Up here takes the 0, -90, 90 set that the master uses for MATCH.Down. The
            // end update still follows the match: Up exposes currentDown and Down exposes
            // currentUp.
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
	/// <summary>
	/// Lays the first opponent's tile in the slot chosen by the last move search, gives it its face
	/// sprite from that opponent's list and moves it onto the board.
	/// </summary>
	[RPC]
	public void FillOpponentPoses1(string tileNumber, string poseNumber, Quaternion _rotation ){
		if (PhotonNetwork.offlineMode) {
			// Laying a tile resets this seat's pass count to 0, so winConditions sees only passes
			// made since the seat last laid.
			opponentpassing1 = 0;
			opponentused1 = true;
			int _poseCounter = 0;
			_poseCounterForOpponent1 = 0;
			// If side is neither "left" nor "right", oppoTile keeps its earlier value.
			if (side == "left") {
				oppoTile = activeLeft.transform;
			} else if (side == "right") {
				oppoTile = activeRight.transform;
			}
			// The "filled" tag keeps the slot out of the online scan for "empty" slots, and
			// disabling its BoxCollider stops clicks and raycasts from reaching it.
			oppoTile.gameObject.tag = "filled";
			oppoTile.GetComponent<BoxCollider> ().enabled = false;
			Transform pose = opponentCurrentPos.transform;
			// The loop index counts children of opponentPoses1 and indexes oppoPosesSprite1, so
			// the sprite list has to follow the hand's child order. Each child named like the
			// moving tile takes that sprite and removes it from the list.
			foreach (Transform child in opponentPoses1.transform) {
				if(child.name == pose.name){
					_poseCounter = _poseCounterForOpponent1;
					Debug.Log ("This is the value" + _poseCounter);
					pose.GetComponent<SpriteRenderer>().sprite = oppoPosesSprite1[_poseCounter];
					oppoPosesSprite1.RemoveAt (_poseCounter);
				}
				_poseCounterForOpponent1++;
			}

			// Reparenting after the loop leaves opponentPoses1 unchanged while it is walked. The
			// tile then counts among UsedPosed's children, which the empty-board and game-over
			// tests read.
			pose.parent = UsedPosed.transform;
			Indicate.Clear ();
			getoppotime1 = false;
			// Offline turns chain directly: seat 1 hands the turn to SingleOpponentTurn2, seat 2
			// to SingleOpponentTurn3, and seat 3 back to SingleMyTurn.
			SingleOpponentTurn2 ();
			MakeItNormalPose (pose.gameObject);
		} else {
			// Online, this runs once while filloppoposesDC1 stays true.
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
				// Stops any pending Invoke of OpponentTurn1 on this behaviour now that the seat
				// has moved.
				CancelInvoke ("OpponentTurn1");
				// Only the master calls PassTheTurn; other clients only update their own board.
				if (PhotonNetwork.isMasterClient) {
					PassTheTurn ();
				}
			}
		}
	}
	[RPC]
	public void FillOpponentPoses2(string tileNumber, string poseNumber, Quaternion _rotation ){
		// Same steps as FillOpponentPoses1, but for the second opponent's hand, sprite list and
		// pass counter.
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
		// Same steps for the third opponent; offline, the turn returns to SingleMyTurn.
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

	/// <summary>
	/// Offline, the round ends when a hand is empty while tiles lie on the board (between rounds no
	/// hand holds any) or when all four players have passed at least three times each.
	/// </summary>
	public void winConditions(){
		// Offline no opponentNumber call counts the computers' tiles, so the hands are counted here.
		myWin = PlayerMe.transform.childCount;
		opponentWin1 = Player2.transform.childCount;
		opponentWin2 = Player3.transform.childCount;
		opponentWin3 = Player4.transform.childCount;
		// Example: three tiles on the board and Player3 holding none ends the round, even if the
		// other hands are full.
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

	public void showSinglePass(){
		// The over flag keeps the pass button hidden once the round has ended; resetOver clears
		// the flag.
		if(!over){
			passBtn.SetActive (true);
			passBtn.GetComponent<BoxCollider>().enabled =true;
			passBtn.GetComponent<UISpriteAnimation>().enabled = true;
		}
	}

	public void hideSinglePass(){
		passBtn.SetActive (false);
		passBtn.GetComponent<BoxCollider>().enabled =false;
		passBtn.GetComponent<UISpriteAnimation>().enabled = false;
	}

	public void OnPassDown(){
		// Passing works only offline here. It adds to mypassing, which winConditions tests against
		// 3, and hands the turn to the first computer opponent.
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

	public void getUsedPoses(){
		// Appends every board tile without clearing usedPoses first, so a second call adds each
		// tile again.
		for(int i = 0; i < UsedPosed.transform.childCount; i++){
			usedPoses.Add (UsedPosed.transform.GetChild (i).gameObject);
		}
	}
	public void resetUsedPoses(){
		if (usedPoses.Count != 0) {
			// Sets each listed tile back to white; a listed object without a SpriteRenderer
			// throws.
			foreach (GameObject child in usedPoses) {				
				child.GetComponent<SpriteRenderer> ().color = UnityEngine.Color.white;
			}
		}
	}

    // Main Function of Showing Status of Round and Matches
	public void EndGameUI(){
        // showendUI is set even when no branch below shows a panel.
        showendUI = true;
        // Each winner branch needs that seat's roundCounter strictly above the other three and no
        // playerNCounter at 6. A tie for the lead that is not four-way, such as 3, 3, 1, 1,
        // matches no branch and shows nothing.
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
        // Runs on each receiving client, so the names, counters and picture shown are that
        // client's own, not the sender's.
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
