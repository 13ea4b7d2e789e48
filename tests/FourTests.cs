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
	/// (a four-way tie scores no point). The round panel names the seat that then leads on points
	/// alone. Returns the seats with the fewest tiles.
	/// </summary>
	internal static int[] AssertTheScore(MonoBehaviour game, int[] left, string[] before, string[] names)
	{
		dynamic poses = game;
		int[] winners = Enumerable.Range(0, 4).Where(s => left[s] == left.Min()).ToArray();
		int[] points = Enumerable.Range(0, 4).Select(s => (before[s] == "" ? 0 : int.Parse(before[s])) + (winners.Length < 4 && winners.Contains(s) ? 1 : 0)).ToArray();
		string[] scores = { poses.myWinText.text, poses.OppoWinText1.text, poses.OppoWinText2.text, poses.OppoWinText3.text };
		Assert.Equal(points.Select(p => p.ToString()).ToArray(), scores);
		if (points.Count(p => p == points.Max()) == 1)
		{
			Assert.True(poses.RoundCompletePanel.activeSelf);
			Assert.Equal(names[System.Array.IndexOf(points, points.Max())], poses.roundwinnerName.text);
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
}
