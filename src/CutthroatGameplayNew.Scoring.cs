/*
 * Tallies each round's result for four seats and drives the turn loop once play falls back to
 * computer opponents. displayScore runs as an RPC and finds the lowest of myWin and opponentWin1
 * to opponentWin3. It credits the counters of the lowest seat or tied seats, or sets gamebreak
 * when all four are equal, and redraws the score labels. When one seat alone is lowest, it also
 * sets meWon or one oppoWon flag relative to this client's seat. Update runs each frame: a
 * non-master client reads those flags against _turnValue to call selectAll once, then missedTurns
 * watches the room size and can move the master offline through SingleMyTurn, after which
 * SinglePlayer steps slider timers to pass the turn around the table.
 */
using UnityEngine;
using System;
using System.Linq;

public partial class CutthroatGameplayNew : Photon.MonoBehaviour {
  /// <summary>
  /// Runs as a Photon RPC. It walks one else-if ladder, so only the first matching comparison acts.
  /// A branch with one strictly lowest count adds one to that player's counter and round counter,
  /// then sets exactly one win flag from _myPlace. A two-way tie credits both players and leaves
  /// the win flags as they were. Equal counts set gamebreak. For example, myWin 4, opponentWin1 2,
  /// opponentWin2 5 and opponentWin3 7 take the second branch, crediting player2Counter.
  /// </summary>
  [RPC]
  void displayScore() {
	Debug.Log("gameComplete");
    // myWin is below all three others, for example 1, 3, 4, 5, so player 1 alone is credited.
    if ((myWin < opponentWin1) && (myWin < opponentWin2) && (myWin < opponentWin3)) {
      player1Counter += 1;
      roundCounter1 += 1;

  	  myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
      // The win flags are relative to this client's seat: a player 1 credit shows as meWon on
      // North, oppoWon3 on East, oppoWon2 on South and oppoWon1 on West. If _myPlace is none of
      // the four, the flags keep their earlier values.
      if (_myPlace == Position.North) {
        meWon = true;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.East) {
        oppoWon1 = false;
        oppoWon2 = false;
        meWon = false;
        oppoWon3 = true;
      }
      else if (_myPlace == Position.South) {
        oppoWon1 = false;
        oppoWon2 = true;
        meWon = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.West) {
        oppoWon1 = true;
        oppoWon2 = false;
        meWon = false;
        oppoWon3 = false;
      }
    }

    else if ((myWin > opponentWin1) && (myWin < opponentWin2) && (myWin < opponentWin3)) {
      player2Counter += 1;
      roundCounter2 += 1;

      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
      if (_myPlace == Position.North) {
        meWon = false;
        oppoWon1 = true;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.East) {
        meWon = true;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.South) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = true;
      }
      else if (_myPlace == Position.West) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = true;
        oppoWon3 = false;
      }
    }

    else if ((myWin < opponentWin1) && (myWin > opponentWin2) && (myWin < opponentWin3)) {
      player3Counter += 1;
      roundCounter3 += 1;

      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
      if (_myPlace == Position.North) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = true;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.East) {
        meWon = false;
        oppoWon1 = true;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.South) {
        meWon = true;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.West) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = true;
      }
    }

    else if ((myWin < opponentWin1) && (myWin < opponentWin2) && (myWin > opponentWin3)) {
      player4Counter += 1;
      roundCounter4 += 1;

      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
       if (_myPlace == Position.North) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = true;
      }
      else if (_myPlace == Position.East) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = true;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.South) {
        meWon = false;
        oppoWon1 = true;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.West) {
        meWon = true;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = false;
      }
    }

    else if ((myWin < opponentWin1) && (myWin == opponentWin2) && (myWin < opponentWin3)) {
      player1Counter += 1;
      player3Counter += 1;
      roundCounter1 += 1;
      roundCounter3 += 1;
      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
    }

    else if ((myWin == opponentWin1) && (myWin < opponentWin2) && (myWin < opponentWin3)) {
      player1Counter += 1;
      player2Counter += 1;
      roundCounter1 += 1;
      roundCounter2 += 1;
      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
    }

    else if ((myWin == opponentWin3) && (myWin < opponentWin1) && (myWin < opponentWin2)) {
      player1Counter += 1;
      player4Counter += 1;
      roundCounter1 += 1;
      roundCounter4 += 1;

      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
    }

    else if ((opponentWin1 < myWin) && (opponentWin1 < opponentWin2) && (opponentWin1 < opponentWin3)) {
      player2Counter += 1;
      roundCounter2 += 1;
      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
      if (_myPlace == Position.North) {
        meWon = false;
        oppoWon1 = true;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.East) {
        meWon = true;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.South) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = true;
      }
      else if (_myPlace == Position.West) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = true;
        oppoWon3 = false;
      }
    }

    else if ((opponentWin1 > myWin) && (opponentWin1 < opponentWin2) && (opponentWin1 < opponentWin3)) {
      player1Counter += 1;
      roundCounter1 += 1;
      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
      if (_myPlace == Position.North) {
        meWon = true;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.East) {
        oppoWon1 = false;
        oppoWon2 = false;
        meWon = false;
        oppoWon3 = true;
      }
      else if (_myPlace == Position.South) {
        oppoWon1 = false;
        oppoWon2 = true;
        meWon = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.West) {
        oppoWon1 = true;
        oppoWon2 = false;
        meWon = false;
        oppoWon3 = false;
      }
    }

    else if ((opponentWin1 < myWin) && (opponentWin1 > opponentWin2) && (opponentWin1 < opponentWin3)) {
      player3Counter += 1;
      roundCounter3 += 1;
      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
     if (_myPlace == Position.North) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = true;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.East) {
        meWon = false;
        oppoWon1 = true;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.South) {
        meWon = true;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.West) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = true;
      }
    }

    else if ((opponentWin1 < myWin) && (opponentWin1 < opponentWin2) && (opponentWin1 > opponentWin3)) {
      player4Counter += 1;
      roundCounter4 += 1;
      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
      if (_myPlace == Position.North) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = true;
      }
      else if (_myPlace == Position.East) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = true;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.South) {
        meWon = false;
        oppoWon1 = true;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.West) {
        meWon = true;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = false;
      }
    }

    else if ((opponentWin1 < myWin) && (opponentWin1 == opponentWin2) && (opponentWin1 < opponentWin3)) {
      player2Counter += 1;
      player3Counter += 1;
      roundCounter2 += 1;
      roundCounter3 += 1;
      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
    }

    else if ((opponentWin1 == myWin) && (opponentWin1 < opponentWin2) && (opponentWin1 < opponentWin3)) {
      player1Counter += 1;
      player2Counter += 1;
      roundCounter1 += 1;
      roundCounter2 += 1;

      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
    }

    else if ((opponentWin1 == opponentWin3) && (opponentWin1 < opponentWin2) && (opponentWin1 < myWin)) {
      player2Counter += 1;
      player4Counter += 1;
      roundCounter2 += 1;
      roundCounter4 += 1;
      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
    }

    else if ((opponentWin2 < myWin) && (opponentWin2 < opponentWin1) && (opponentWin2 < opponentWin3)) {
      player3Counter += 1;
      roundCounter3 += 1;
      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
      if (_myPlace == Position.North) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = true;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.East) {
        meWon = false;
        oppoWon1 = true;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.South) {
        meWon = true;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.West) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = true;
      }
    }

    else if ((opponentWin2 > myWin) && (opponentWin2 < opponentWin1) && (opponentWin2 < opponentWin3)) {
      player1Counter += 1;
      roundCounter1 += 1;
      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
      if (_myPlace == Position.North) {
        meWon = true;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.East) {
        oppoWon1 = false;
        oppoWon2 = false;
        meWon = false;
        oppoWon3 = true;
      }
      else if (_myPlace == Position.South) {
        oppoWon1 = false;
        oppoWon2 = true;
        meWon = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.West) {
        oppoWon1 = true;
        oppoWon2 = false;
        meWon = false;
        oppoWon3 = false;
      }
    }

    else if ((opponentWin2 < myWin) && (opponentWin2 > opponentWin1) && (opponentWin2 < opponentWin3)) {
      player2Counter += 1;
      roundCounter2 += 1;
      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
       if (_myPlace == Position.North) {
        meWon = false;
        oppoWon1 = true;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.East) {
        meWon = true;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.South) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = true;
      }
      else if (_myPlace == Position.West) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = true;
        oppoWon3 = false;
      }
    }

    else if ((opponentWin2 < myWin) && (opponentWin2 < opponentWin1) && (opponentWin2 > opponentWin3)) {
      player4Counter += 1;
      roundCounter4 += 1;
      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
       if (_myPlace == Position.North) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = true;
      }
      else if (_myPlace == Position.East) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = true;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.South) {
        meWon = false;
        oppoWon1 = true;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.West) {
        meWon = true;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = false;
      }
    }

    else if ((opponentWin2 < myWin) && (opponentWin2 == opponentWin1) && (opponentWin2 < opponentWin3)) {
      player2Counter += 1;
      player3Counter += 1;
      roundCounter2 += 1;
      roundCounter3 += 1;
      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
    }

    else if ((opponentWin2 == myWin) && (opponentWin2 < opponentWin1) && (opponentWin2 < opponentWin3)) {
      player1Counter += 1;
      player3Counter += 1;
      roundCounter1 += 1;
      roundCounter3 += 1;
      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
    }

    else if ((opponentWin2 == opponentWin3) && (opponentWin2 < opponentWin1) && (opponentWin2 < myWin)) {
      player3Counter += 1;
      player4Counter += 1;
      roundCounter3 += 1;
      roundCounter4 += 1;
      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
    }

    else if ((opponentWin3 < myWin) && (opponentWin3 < opponentWin1) && (opponentWin3 < opponentWin2)) {
      player4Counter += 1;
      roundCounter4 += 1;
      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
      if (_myPlace == Position.North) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = true;
      }
      else if (_myPlace == Position.East) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = true;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.South) {
        meWon = false;
        oppoWon1 = true;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.West) {
        meWon = true;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = false;
      }
    }

    else if ((opponentWin3 > myWin) && (opponentWin3 < opponentWin1) && (opponentWin3 < opponentWin2)) {
      player1Counter += 1;
      roundCounter1 += 1;
      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
       if (_myPlace == Position.North) {
        meWon = true;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.East) {
        oppoWon1 = false;
        oppoWon2 = false;
        meWon = false;
        oppoWon3 = true;
      }
      else if (_myPlace == Position.South) {
        oppoWon1 = false;
        oppoWon2 = true;
        meWon = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.West) {
        oppoWon1 = true;
        oppoWon2 = false;
        meWon = false;
        oppoWon3 = false;
      }
    }

    else if ((opponentWin3 < myWin) && (opponentWin3 > opponentWin1) && (opponentWin3 < opponentWin2)) {
      player2Counter += 1;
      roundCounter2 += 1;
      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
       if (_myPlace == Position.North) {
        meWon = false;
        oppoWon1 = true;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.East) {
        meWon = true;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.South) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = true;
      }
      else if (_myPlace == Position.West) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = true;
        oppoWon3 = false;
      }
    }

    else if ((opponentWin3 < myWin) && (opponentWin3 < opponentWin1) && (opponentWin3 > opponentWin2)) {
      player3Counter += 1;
      roundCounter3 += 1;
      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
       if (_myPlace == Position.North) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = true;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.East) {
        meWon = false;
        oppoWon1 = true;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.South) {
        meWon = true;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = false;
      }
      else if (_myPlace == Position.West) {
        meWon = false;
        oppoWon1 = false;
        oppoWon2 = false;
        oppoWon3 = true;
      }
    }

    else if ((opponentWin3 < myWin) && (opponentWin3 == opponentWin1) && (opponentWin3 < opponentWin2)) {
      player2Counter += 1;
      player4Counter += 1;
      roundCounter2 += 1;
      roundCounter4 += 1;
      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
    }

    else if ((opponentWin3 == myWin) && (opponentWin3 < opponentWin1) && (opponentWin3 < opponentWin2)) {
      player1Counter += 1;
      player4Counter += 1;
      roundCounter1 += 1;
      roundCounter4 += 1;
      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
    }

    else if ((opponentWin3 < myWin) && (opponentWin3 < opponentWin1) && (opponentWin3 == opponentWin2)) {
      player3Counter += 1;
      player4Counter += 1;
      roundCounter3 += 1;
      roundCounter4 += 1;
      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
    }

    else if ((opponentWin3 == myWin) && (opponentWin3 == opponentWin1) && (opponentWin3 == opponentWin2)) {
      gamebreak = true;

      myWinText.text = player1Counter.ToString();
      OppoWinText1.text = player2Counter.ToString();
      OppoWinText2.text = player3Counter.ToString();
      OppoWinText3.text = player4Counter.ToString();
    }
    else {
      CreditThreeWayTie();
      print("Player 1 remaining: " + player1Counter);
      print("Player 2 remaining: " + player2Counter);
      print("player 3 remaining: " + player3Counter);
      print("player 4 remaining: " + player4Counter);
    }
  }
  /// <summary>
  /// Only a three-way tie for lowest reaches the last branch of displayScore and SetMyPassing,
  /// like 2, 2, 2, 6. The three tied counts are credited, as the two-way ties are, and the four
  /// score labels redrawn.
  /// </summary>
  void CreditThreeWayTie() {
    // Takes the minimum of all four counts, then tests each seat on its own, so every seat equal
    // to it is credited; for example myWin 5 and opponents 3, 3, 3 give lowest 3 and credit
    // players 2, 3 and 4.
    int lowest = Math.Min(Math.Min(myWin, opponentWin1), Math.Min(opponentWin2, opponentWin3));
    if (myWin == lowest) {
      player1Counter += 1;
      roundCounter1 += 1;
    }
    if (opponentWin1 == lowest) {
      player2Counter += 1;
      roundCounter2 += 1;
    }
    if (opponentWin2 == lowest) {
      player3Counter += 1;
      roundCounter3 += 1;
    }
    if (opponentWin3 == lowest) {
      player4Counter += 1;
      roundCounter4 += 1;
    }
    myWinText.text = player1Counter.ToString();
    OppoWinText1.text = player2Counter.ToString();
    OppoWinText2.text = player3Counter.ToString();
    OppoWinText3.text = player4Counter.ToString();
  }
    /// <summary>
    /// Called from Update on every frame, so each check below repeats until its state changes;
    /// callOnce is what keeps the master's switch to offline play from running more than once.
    /// </summary>
    public void missedTurns() {
        // While singlePlayer is set but Photon is not in offline mode, the dropped-connection
        // popup is shown.
        if ( singlePlayer  && !PhotonNetwork.offlineMode){
			 dropedpopup.SetActive (true);
        }

        if(showendUI) {
            passBtn.SetActive(false);
        }

        // After exactly two missed turns, with inactive set and an online session, this client
        // leaves the room and shows the missed-turn popup.
        if(myMissedTurn == 2 && inactive && !PhotonNetwork.offlineMode) {
            PhotonNetwork.Disconnect();
            missedturnpopup.SetActive(true);
        }

        // In the Facebook4Cut scene, any drop below three other players ends the game for this
        // client; there is no fallback to computer players.
        if(Application.loadedLevelName == "Facebook4Cut") {
            if(PhotonNetwork.otherPlayers.Count() < 3) {
            PhotonNetwork.Disconnect();
            otherPlayerDisconnected.SetActive(true);
            }
        }

        else {
            // In other scenes, a drop below three other players is handled by role: the master
            // continues offline against computers, and any other client disconnects.
            if(PhotonNetwork.otherPlayers.Count() < 3) {
                if(master) {
                    if(!callOnce) {
                        // Disconnecting comes before setting offlineMode, then SingleMyTurn starts
                        // the offline rotation on this player's turn. From the next frame, Update
                        // sees offlineMode and runs SinglePlayer.
                        PhotonNetwork.Disconnect();
                        PhotonNetwork.offlineMode = true;
                        SingleMyTurn();
                        player2name.text = "Computer 1";
                        player3name.text = "Computer 2";
                        player4name.text = "Computer 3";
                        // In offline mode the room stays below three other players, so without
                        // this flag the branch would disconnect and restart the turn on every
                        // frame.
                        callOnce = true;

						otherPlayerDisconnected.SetActive(true);
                    }
                }

                else {
                    PhotonNetwork.Disconnect();
                    dropedpopup.SetActive(true);
                }
            }
        }

        // The four score labels are refreshed from the counters on every frame.
        changeRoman(player1Counter, myScore);
        changeRoman(player2Counter, oppoScore1);
        changeRoman(player3Counter, oppoScore2);
        changeRoman(player4Counter, oppoScore3);
    }
    /// <summary>
    /// Writes the digit for scores 0 through 6 into the label; any other value, such as 7 or -1,
    /// leaves the label's previous text in place.
    /// </summary>
    public void changeRoman(int score, UILabel showScore) {
        if(score == 0) {
            showScore.text = "0";
		}
        else if(score == 1) {
            showScore.text = "1";
		}
		else if(score == 2) {
			showScore.text = "2";
		}
        else if(score == 3) {
            showScore.text = "3";
		}
		else if(score == 4) {
			showScore.text = "4";
		}
		else if(score == 5) {
			showScore.text = "5";
		}
        else if(score == 6) {
            showScore.text = "6";
		}
    }

	/// <summary>
	/// Photon calls this when a remote player leaves. If that player is the recorded master, this
	/// client disconnects as well. Otherwise the matching seat among oppoID1 to oppoID3 is marked
	/// disconnected and renamed "Computer", and an ID that matches none changes nothing beyond
	/// dcID.
	/// </summary>
	public void OnPhotonPlayerDisconnected(PhotonPlayer player){
        dcID = player.ID;
        if(dcID == masterID) {
            PhotonNetwork.Disconnect();
        }
		else if (player.ID == oppoID1 && dcID != masterID) {
			// The message is built before the name label is overwritten, so it shows the departed
			// player's name.
			disconnectText.text = player2name.text + " disconnected";
			placeDC = Position.East;
			opponentdc1 = true;
			player2name.text = "Computer";
		}
		else if (player.ID == oppoID2 && dcID != masterID) {
			disconnectText.text = player3name.text + " disconnected";
			placeDC = Position.South;
			opponentdc2 = true;
            player3name.text = "Computer";
		}
		else if (player.ID == oppoID3 && dcID != masterID) {
			disconnectText.text = player4name.text + " disconnected";
			placeDC = Position.West;
			opponentdc3 = true;
            player4name.text = "Computer";
		}
	}

	void Update () {
		// Only a non-master client acts here, and only while UsedPosed has no children.
		if (!PhotonNetwork.isMasterClient && UsedPosed.transform.childCount == 0)
		{
			// Each _turnValue of 1, 2 or 3 pairs with oppoWon1, oppoWon2 or oppoWon3 set alone.
			// Once selectAll runs, the two round flags and all four win flags are cleared, so the
			// deal starts once per round.
			if (distributeNext && newRound && _turnValue == 1 &&  oppoWon1 &&  !oppoWon2 && !meWon && !oppoWon3)
			{
                distributeNext = false;
                newRound = false;
                selectAll();
                oppoWon1 = false;
                oppoWon2 = false;
                oppoWon3 = false;
                meWon = false;
			}
			else if (distributeNext && newRound && _turnValue == 2 &&  !oppoWon1 &&  oppoWon2 && !meWon && !oppoWon3)
			{
                distributeNext = false;
                newRound = false;
                selectAll();
                oppoWon2 = false;
                oppoWon1 = false;
                oppoWon3 = false;
                meWon = false;
			}
			else if (distributeNext && newRound && _turnValue == 3 &&  !oppoWon2 &&  !oppoWon1 && !meWon && oppoWon3)
			{
				distributeNext = false;
				newRound = false;
				selectAll();
				oppoWon2 = false;
				oppoWon1 = false;
				oppoWon3 = false;
				meWon = false;
			}
		}

        // Re-applied every frame so the device screen does not dim during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        missedTurns();
        // gamebreak comes from a four-way tie in displayScore and cancels any pending Invoke of
        // NewRound for as long as it stays set.
        if (gamebreak)
        {
            CancelInvoke("NewRound");
        }
        // In offline mode the local turn loop runs every frame, and singlePlayer is raised so
        // missedTurns's online-only popup check sees single-player state.
        if(PhotonNetwork.offlineMode)  {
            SinglePlayer();
            singlePlayer = true;
        }

    }

    /// <summary>
    /// Acts only when no other players remain. getmytime, getoppotime1, getoppotime2 and
    /// getoppotime3 form the turn stages, and the else-if chain runs just the first one set. Each
    /// stage cancels the online turn invokes and clears the other stage flags, so two stages do not
    /// run together.
    /// </summary>
    public void SinglePlayer() {
      if (PhotonNetwork.otherPlayers.Count() == 0) {
        if(getmytime) {
          CancelInvoke("OpponentTurn1");
          CancelInvoke("OpponentTurn2");
          CancelInvoke("OpponentTurn3");
          CancelInvoke("MyTurnOn");
          getoppotime1 = false;
          getoppotime2 = false;
          getoppotime3 = false;

          // The slider grows by 0.001 per frame, so a full turn is about 1000 frames, roughly 16.7
          // seconds at 60 frames per second; turn length therefore depends on frame rate.
          myTimer.value += 0.001f;

          // The turn times out only when the slider reads exactly 1; the timeout counts one pass
          // in mypassing and hands the turn to computer 1.
          if (myTimer.value == 1) {
            Indicate.Clear();
            ++mypassing;
            SingleOpponentTurn1(); getUsedPoses(); resetUsedPoses();
            print("Opponent Turn 1");
            getmytime = false;
          }
          // The pass button appears whenever Indicate is empty, which includes the frame where a
          // timeout has just cleared it.
          if(Indicate.Count == 0)
            showSinglePass();
          else
            hideSinglePass();
        }

        else if(getoppotime1) {
          CancelInvoke("OpponentTurn1");
          CancelInvoke("OpponentTurn2");
          CancelInvoke("OpponentTurn3");
          CancelInvoke("MyTurnOn");
          getmytime = false;
          getoppotime2 = false;
          getoppotime3 = false;

          // Computer 1's timer runs the same way, with SingleOppoPoses1 called on each frame of
          // its turn.
          computertimer1.value += 0.001f;
          hideSinglePass();
          SingleOppoPoses1();

          if (computertimer1.value == 1) {
            Indicate.Clear();
            // A computer timeout counts a pass in opponentpassing1 and moves on to computer 2.
            ++opponentpassing1;
            SingleOpponentTurn2(); getUsedPoses(); resetUsedPoses();
            print("Opponent Turn 2");
            getoppotime1 = false;
          }
        }

        else if(getoppotime2) {
          CancelInvoke("OpponentTurn1");
          CancelInvoke("OpponentTurn2");
          CancelInvoke("OpponentTurn3");
          CancelInvoke("MyTurnOn");
          getmytime = false;
          getoppotime1 = false;
          getoppotime3 = false;

          // Computer 2's stage, advanced and timed out like computer 1's.
          computertimer2.value += 0.001f;
          hideSinglePass();
          SingleOppoPoses2();

          if (computertimer2.value == 1) {
              Indicate.Clear();
              ++opponentpassing2;
            SingleOpponentTurn3(); getUsedPoses(); resetUsedPoses();
            print("Opponent Turn 3");
            getoppotime2 = false;
          }
        }

        else if(getoppotime3) {
          CancelInvoke("OpponentTurn1");
          CancelInvoke("OpponentTurn2");
          CancelInvoke("OpponentTurn3");
          CancelInvoke("MyTurnOn");
          getmytime = false;
          getoppotime1 = false;
          getoppotime2 = false;

          // Computer 3's stage; its timeout calls SingleMyTurn, closing the loop of this player,
          // then computers 1, 2 and 3.
          computertimer3.value += 0.001f;
          hideSinglePass();
          SingleOppoPoses3();
          if (computertimer3.value == 1) {
            Indicate.Clear();
            ++opponentpassing3;
            SingleMyTurn(); getUsedPoses(); resetUsedPoses();
            print("My Turn");
            getoppotime3 = false;
          }
        }

      }
    }

    /// <summary>
    /// Starts this player's offline turn. It snapshots each seat's held pieces into playerA to
    /// playerD, resets every timer to 0, raises getmytime so SinglePlayer runs the player's stage,
    /// refreshes the used-pose data and lights only this player's online indicator.
    /// </summary>
    public void SingleMyTurn() {
      // Each list is rebuilt from the current children of its seat object, in child order, so
      // pieces played since the last turn no longer appear.
      playerA.Clear();
      for (int i=0; i < PlayerMe.transform.childCount; i++)
      {
        playerA.Add(PlayerMe.transform.GetChild(i).gameObject);
      }

      playerB.Clear();
      for (int i=0; i < Player2.transform.childCount; i++)
      {
        playerB.Add(Player2.transform.GetChild(i).gameObject);
      }

      playerC.Clear();
      for (int i=0; i < Player3.transform.childCount; i++)
      {
        playerC.Add(Player3.transform.GetChild(i).gameObject);
      }

      playerD.Clear();
      for (int i=0; i < Player4.transform.childCount; i++)
      {
        playerD.Add(Player4.transform.GetChild(i).gameObject);
      }

      singleTurn = 1;

      // Goes through the shared domimoPlaces.place instance.
      domimoPlaces.place.closeSpace();

      // All six timers go back to 0 so the next stage counts up from empty instead of from where
      // its slider stopped, for example 1.
      computertimer1.value = 0;
      computertimer2.value = 0;
      computertimer3.value = 0;
      opponentTimer1.value = 0;
      opponentTimer2.value = 0;
      opponentTimer3.value = 0;
      getmytime = true;
      SingleMyPoses();
      winConditions();
      selected1 = false; selected2 = false; selected3 = false;
      // usedPoses is emptied first, so the count check that follows passes and getUsedPoses runs
      // every time.
      usedPoses.Clear();
      if (usedPoses.Count == 0) {
        getUsedPoses();
      }
      resetUsedPoses();
      // Only this player's indicator shows as on; the three opponent indicators are switched off.
      MeOnline.spriteName = "Green light_on";
      OppoOnline1.spriteName = "Green light_off";
      OppoOnline2.spriteName = "Green light_off";
      OppoOnline3.spriteName = "Green light_off";
    }
}
