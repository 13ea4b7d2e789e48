using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The 4-player cutthroat game in the random scene: four players meet and play the first round
/// online, this process the master (North) and three player processes East, South and West (the
/// master's opponentPoses1 to 3); then the three quit and the master plays on against three
/// computers.
/// </summary>
public class HandoffTests
{
	[Fact]
	public void AfterTheOthersQuitTheMasterPlaysTheNextRoundAgainstTheComputers()
	{
		// A first round tied four ways ends the game with no next round; the players then meet again.
		for (bool tied = true; tied;)
			using (Game run = new Game())
			{
				Player[] others = { new Player(), new Player(), new Player() };
				try
				{
					CutthroatGameplayNew game = ThreeDrawTests.Meet<CutthroatGameplayNew>("Random4Cut", others);
					Transform[] hands = { game.PlayerMe.transform, game.opponentPoses1.transform, game.opponentPoses2.transform, game.opponentPoses3.transform };
					UILabel[] scores = { game.myWinText, game.OppoWinText1, game.OppoWinText2, game.OppoWinText3 };
					Func<bool> scored = () => game.RoundCompletePanel.activeSelf || game.gamedrawPanel.activeSelf || scores.Any(l => l.text != "");
					// The first round, online: each seat's turn as its player takes it, this process's on its own
					// screen, the others' by typed commands with the tile chosen from their hands on this table.
					ThreeDrawTests.Until(() =>
					{
						int seat = ThreeDrawTests.Field(game, "_turnValue");
						if (scored() || seat < 0)
							return scored();
						if (seat == 0 && !Round.Move() && game.passBtn.activeSelf)
							Game.Press("CutthroatGameplayNew.PassTheTurn");
						else if (seat > 0 && ThreeDrawTests.Lay(game, others[seat - 1], hands[seat], scored) == false)
							ThreeDrawTests.Pass(game, others[seat - 1], seat, ThreeDrawTests.Send(others[seat - 1], "look"));
						return false;
					}, 1200f);
					string[] first = scores.Select(l => l.text).ToArray();
					tied = first.All(s => s == "0");
					if (tied)
						continue;

					foreach (Player other in others)
						other.Dispose();
					ThreeDrawTests.Until(() => PhotonNetwork.offlineMode, 30f);
					string[] names = { PlayerPrefs.GetString("name"), "Computer 1", "Computer 2", "Computer 3" };
					Assert.Equal(names.Skip(1), new[] { game.player2name.text, game.player3name.text, game.player4name.text });
					// The second round, offline: dealt, played by this process and the computers, and scored.
					Game.Until(() => FourTests.Counts(game).Sum() > 0, 30f);
					Assert.Equal(new[] { 7, 7, 7, 7 }, FourTests.Counts(game));
					string[][] dealt = hands.Select(h => h.Cast<Transform>().Select(t => t.name).ToArray()).ToArray();
					// The hands and the board at the end of each frame, before a scored round's tiles are destroyed.
					int[] left = null;
					string[] board = null;
					new GameObject("Probe").AddComponent<Round.Probe>().look = () =>
					{
						if (FourTests.Counts(game).Sum() == 0)
							return;
						left = FourTests.Counts(game);
						board = game.UsedPosed.transform.Cast<Transform>().Select(t => t.name).ToArray();
					};
					Round.PlayUntil(() => FourTests.Counts(game).Sum() == 0, "CutthroatGameplayNew", 1500f);
					Assert.All(dealt.Skip(1), hand => Assert.Contains(hand, t => board.Contains(t)));
					FourTests.AssertTheScore(game, left, first, names);
				}
				finally
				{
					foreach (Player other in others)
						other.Dispose();
				}
			}
	}
}
