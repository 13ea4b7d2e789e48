using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class FourTests
{
	internal static int[] Counts(dynamic poses)
	{
		return new GameObject[] { poses.PlayerMe, poses.opponentPoses1, poses.opponentPoses2, poses.opponentPoses3 }.Select(h => h.transform.childCount).ToArray();
	}

	/// <summary>Whether a tile of the hand fits an open end, so that its seat places a tile rather than passes.</summary>
	static bool Fits(MonoBehaviour poses, GameObject hand)
	{
		int[] ends = new[] { "_lastUp", "_lastDown" }.Select(f => (int)poses.GetType().GetField(f, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(poses)).ToArray();
		return hand.GetComponentsInChildren<PoseRankScript>().Any(t => ends.Contains((int)t.LeftRank) || ends.Contains((int)t.RightRank));
	}

	/// <summary>
	/// The score labels after a round that left these tiles in the four hands, from the labels before
	/// it (empty before the first score): the fewest tiles win a point each, up to three tied seats
	/// (a four-way tie scores no point). The round panel names the seat that won the round alone.
	/// Returns the seats with the fewest tiles.
	/// </summary>
	internal static int[] AssertTheScore(MonoBehaviour game, int[] left, string[] before, string[] names)
	{
		dynamic poses = game;
		int[] winners = Enumerable.Range(0, 4).Where(s => left[s] == left.Min()).ToArray();
		int[] points = Enumerable.Range(0, 4).Select(s => (before[s] == "" ? 0 : int.Parse(before[s])) + (winners.Length < 4 && winners.Contains(s) ? 1 : 0)).ToArray();
		string[] scores = { poses.myWinText.text, poses.OppoWinText1.text, poses.OppoWinText2.text, poses.OppoWinText3.text };
		Assert.Equal(points.Select(p => p.ToString()).ToArray(), scores);
		if (winners.Length == 1)
		{
			Assert.True(poses.RoundCompletePanel.activeSelf);
			Assert.Equal(names[winners[0]], poses.roundwinnerName.text);
		}
		return winners;
	}

	/// <summary>
	/// A round against the three computers after the others leave the random scene: seven tiles to
	/// each seat, each tile leaving the hand whose turn it is (North, East, South, West) for the
	/// board, and the fewest tiles left winning the round on the panel and the scores.
	/// </summary>
	static void ARoundAgainstTheComputers<T>(string scene) where T : MonoBehaviour
	{
		using (Game game = new Game())
		{
			T found = Round.AgainstTheComputer<T>(scene, 3);
			dynamic poses = found;
			string[] names = { PlayerPrefs.GetString("name"), "Computer 1", "Computer 2", "Computer 3" };
			Assert.Equal(names.Skip(1), new string[] { poses.player2name.text, poses.player3name.text, poses.player4name.text });
			GameObject[] hands = { poses.PlayerMe, poses.opponentPoses1, poses.opponentPoses2, poses.opponentPoses3 };
			int[] counts = Counts(found), placed = new int[4];
			Assert.Equal(new[] { 7, 7, 7, 7 }, counts);
			int turn = poses.singleTurn - 1;
			bool moves = false;
			Round.PlayUntil(() =>
			{
				int[] now = Counts(found);
				if (now.Sum() == 0)
					return true;
				for (int seat = 0; seat < 4; seat++)
					Assert.Contains(counts[seat] - now[seat], seat == turn ? new[] { 0, 1 } : new[] { 0 });
				placed[turn] += counts[turn] - now[turn];
				Assert.Equal(28 - now.Sum(), (int)poses.UsedPosed.transform.childCount);
				Assert.Contains((int)poses.singleTurn - 1, new[] { turn, (turn + 1) % 4 });
				counts = now;
				turn = poses.singleTurn - 1;
				moves = Fits(found, hands[turn]);
				return false;
			}, typeof(T).Name, 1500);
			// The last step of the round: the seat on turn placed a tile if one fitted.
			if (moves)
				counts[turn]--;
			placed[turn] += moves ? 1 : 0;
			Assert.All(placed, p => Assert.True(p > 0));
			int[] winners = AssertTheScore(found, counts, new[] { "", "", "", "" }, names);
			// The next deal, unless all four tied.
			if (winners.Length < 4)
				Game.Until(() => Counts(found).Sum() == 28, 5f);
		}
	}

	[Fact]
	public void ARoundOfCutthroatGameplayNewAgainstTheComputers() { ARoundAgainstTheComputers<CutthroatGameplayNew>("Random4Cut"); }

	[Fact]
	public void ARoundOfCutthroatGameplayAgainstTheComputers() { ARoundAgainstTheComputers<CutthroatGameplay>("Random4six"); }

	/// <summary>
	/// Rounds against the three computers until one is won by a seat that does not then lead on
	/// points alone: after every round won by one seat (the fewest tiles left), the round panel
	/// names that seat.
	/// </summary>
	static void TheRoundPanelNamesTheWinnerOfTheRoundJustPlayed<T>(string scene) where T : MonoBehaviour
	{
		using (Game game = new Game())
		{
			T found = Round.AgainstTheComputer<T>(scene, 3);
			dynamic poses = found;
			string[] names = { PlayerPrefs.GetString("name"), "Computer 1", "Computer 2", "Computer 3" };
			int[] left = null, points = new int[4];
			new GameObject("Probe").AddComponent<Round.Probe>().look = () =>
			{
				if (Counts(found).Sum() > 0)
					left = Counts(found);
			};
			for (bool leads = true; leads;)
			{
				Game.Until(() => Counts(found).Sum() > 0, 30f);
				Assert.Equal(new[] { 7, 7, 7, 7 }, Counts(found));
				Round.PlayUntil(() => Counts(found).Sum() == 0, typeof(T).Name, 1500f);
				int[] winners = Enumerable.Range(0, 4).Where(s => left[s] == left.Min()).ToArray();
				foreach (int seat in winners.Length < 4 ? winners : new int[0])
					points[seat]++;
				Assert.True(points.Max() < 6, "the set ended before a round's winner trailed on points");
				// CutthroatGameplayNew ends the set on a four-way tie: no round follows.
				if (winners.Length == 4 && found is CutthroatGameplayNew cutthroat && cutthroat.gamebreak)
					break;
				if (winners.Length == 1)
				{
					Assert.True(poses.RoundCompletePanel.activeSelf);
					Assert.Equal(names[winners[0]], poses.roundwinnerName.text);
					leads = points.Count(p => p >= points[winners[0]]) == 1;
				}
			}
		}
	}

	[Fact]
	public void TheRoundPanelOfCutthroatGameplayNamesTheWinnerOfTheRoundJustPlayed() { TheRoundPanelNamesTheWinnerOfTheRoundJustPlayed<CutthroatGameplay>("Random4six"); }

	[Fact]
	public void TheRoundPanelOfCutthroatGameplayNewNamesTheWinnerOfTheRoundJustPlayed() { TheRoundPanelNamesTheWinnerOfTheRoundJustPlayed<CutthroatGameplayNew>("Random4Cut"); }

	/// <summary>
	/// Four players meet in the random scene, this process North (the master). North lets its turn
	/// run out, then lays a tile on a later turn of its own, then lets a turn run out again: the
	/// move between the two missed turns keeps North in the game.
	/// </summary>
	static void AMoveBetweenTwoMissedTurnsKeepsThePlayerInTheGame<T>(string scene) where T : MonoBehaviour
	{
		using (Game run = new Game())
		{
			Player[] others = { new Player(), new Player(), new Player() };
			try
			{
				dynamic game = ThreeDrawTests.Meet<T>(scene, others);
				Transform[] hands = { game.PlayerMe.transform, game.opponentPoses1.transform, game.opponentPoses2.transform, game.opponentPoses3.transform };
				Func<bool> over = () => game.RoundCompletePanel.activeSelf || game.gamedrawPanel.activeSelf || hands.Any(h => h.childCount == 0);
				int missed = 0;
				bool placedSince = false;
				ThreeDrawTests.Until(() =>
				{
					int seat = ThreeDrawTests.Field(game, "_turnValue");
					if (over() || seat < 0)
						return false;
					if (seat == 0 && game.UsedPosed.transform.childCount > 0 && (missed == 0 || placedSince))
					{
						Game.Until(() => ThreeDrawTests.Field(game, "_turnValue") != 0, 60f);
						return ++missed == 2;
					}
					if (seat == 0)
					{
						bool placed = Round.Move();
						placedSince |= missed == 1 && placed;
						if (!placed && game.passBtn.activeSelf)
							Game.Press(typeof(T).Name + ".PassTheTurn");
					}
					else if (ThreeDrawTests.Lay(game, others[seat - 1], hands[seat], over) == false)
						ThreeDrawTests.Pass(game, others[seat - 1], seat, ThreeDrawTests.Send(others[seat - 1], "look"));
					return false;
				}, 1200f);
				Engine.Run(5f);
				Assert.True(PhotonNetwork.inRoom);
				Assert.False(game.missedturnpopup.activeSelf);
			}
			finally
			{
				foreach (Player other in others)
					other.Dispose();
			}
		}
	}

	[Fact]
	public void AMoveBetweenTwoMissedTurnsKeepsTheCutthroatPlayerInTheGame() { AMoveBetweenTwoMissedTurnsKeepsThePlayerInTheGame<CutthroatGameplay>("Random4six"); }

	[Fact]
	public void AMoveBetweenTwoMissedTurnsKeepsTheCutthroatGameplayNewPlayerInTheGame() { AMoveBetweenTwoMissedTurnsKeepsThePlayerInTheGame<CutthroatGameplayNew>("Random4Cut"); }

	/// <summary>
	/// Four players meet in the random scene, this process North (the master), and play online until
	/// three passes follow a move and the last mover still has a tile that fits: the round goes on. A
	/// round that ends before that is played again at a new table; when it ended on passes, no one
	/// could play, and it was scored once: its next deal is one set of 28 tiles, seven to each hand.
	/// </summary>
	[Fact]
	public void ACutthroatRoundEndsOnPassesOnlyWhenNoTileFits()
	{
		for (bool again = true; again;)
			using (Game run = new Game())
			{
				Player[] others = { new Player(), new Player(), new Player() };
				try
				{
					CutthroatGameplay game = ThreeDrawTests.Meet<CutthroatGameplay>("Random4six", others);
					Transform[] hands = { game.PlayerMe.transform, game.opponentPoses1.transform, game.opponentPoses2.transform, game.opponentPoses3.transform };
					UILabel[] scores = { game.myWinText, game.OppoWinText1, game.OppoWinText2, game.OppoWinText3 };
					Func<bool> scored = () => game.RoundCompletePanel.activeSelf || game.gamedrawPanel.activeSelf || scores.Any(l => l.text != "");
					// The hands at the end of each frame, before a scored round's tiles are destroyed.
					int[] left = null;
					bool[] fits = null;
					new GameObject("Probe").AddComponent<Round.Probe>().look = () =>
					{
						if (Counts(game).Sum() == 0)
							return;
						left = Counts(game);
						fits = hands.Select(h => Fits(game, h.gameObject)).ToArray();
					};
					int passes = 0;
					ThreeDrawTests.Until(() =>
					{
						int seat = ThreeDrawTests.Field(game, "_turnValue");
						if (scored() || seat < 0)
							return scored();
						if (passes == 3 && Fits(game, hands[seat].gameObject))
							return true;
						string did = null;
						if (seat == 0)
						{
							if (Round.Move())
								did = "placed";
							else if (game.passBtn.activeSelf)
							{
								Game.Press("CutthroatGameplay.PassTheTurn");
								did = "passed";
							}
						}
						else
						{
							bool? laid = ThreeDrawTests.Lay(game, others[seat - 1], hands[seat], scored);
							did = laid == true ? "placed" : laid == null ? null : ThreeDrawTests.Pass(game, others[seat - 1], seat, ThreeDrawTests.Send(others[seat - 1], "look"));
						}
						passes = did == "placed" ? 0 : did == "passed" ? passes + 1 : passes;
						return false;
					}, 1200f);
					if (!scored())
					{
						// Three passed, and the seat on turn can still play: the round goes on.
						Engine.Run(3f, 1f / 30f, 33);
						Assert.False(scored());
						again = false;
					}
					else if (left.Min() > 0)
					{
						Assert.DoesNotContain(true, fits);
						ThreeDrawTests.Until(() => Counts(game).Sum() > 0, 30f);
						Engine.Run(5f, 1f / 30f, 33);
						Assert.Equal(new[] { 7, 7, 7, 7 }, Counts(game));
						Assert.Equal(28, UnityEngine.Object.FindObjectsOfType<PoseRankScript>().Length);
					}
				}
				finally
				{
					foreach (Player other in others)
						other.Dispose();
				}
			}
	}
}
