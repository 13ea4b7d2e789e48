using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ThreeBlockTests
{
	[Fact]
	public void ARoundOfSevenEachAgainstTheComputersEndsWithTheWinnerAndTheScore()
	{
		PlayARound<ThreeSevenRandomGameplay>("Random3", 7);
	}

	[Fact]
	public void ARoundOfNineEachAgainstTheComputersEndsWithTheWinnerAndTheScore()
	{
		PlayARound<ThreeNineRandomGameplay>("Random39", 9);
	}

	/// <summary>
	/// The deal; every tile laid by the seat whose turn it is (the player, Computer 1, Computer 2);
	/// the round's winners, those with the fewest tiles, on the panel and in the score; the next deal.
	/// </summary>
	static void PlayARound<T>(string scene, int tiles) where T : MonoBehaviour
	{
		using (Game game = new Game())
		{
			dynamic poses = Round.AgainstTheComputer<T>(scene, 2);
			GameObject[] hands = { poses.PlayerMe, poses.opponentPoses1, poses.opponentPoses2 };
			string[] names = { PlayerPrefs.GetString("name"), "Computer 1", "Computer 2" };
			Assert.Equal(names.Skip(1), new string[] { poses.player2name.text, poses.player3name.text });
			Assert.All(hands, h => Assert.Equal(tiles, h.transform.childCount));
			Assert.Equal(0, poses.UsedPosed.transform.childCount);

			int[] held = { tiles, tiles, tiles };
			int turn = poses.singleTurn, board = 0;
			List<string> moves = new List<string>();
			string[] score = null, shown = null;
			bool drawn = false, dealtAgain = false;
			new GameObject("Probe").AddComponent<Round.Probe>().look = () =>
			{
				if (score == null)
				{
					int[] now = hands.Select(h => h.transform.childCount).ToArray();
					moves.AddRange(Enumerable.Range(0, 3).Where(s => now[s] != held[s]).Select(s => "seat " + (s + 1) + " on turn " + turn + " laid " + (held[s] - now[s])));
					held = now;
					turn = poses.singleTurn;
					if (!poses.RoundCompletePanel.activeSelf && !poses.gamedrawPanel.activeSelf)
						return;
					board = poses.UsedPosed.transform.childCount;
					score = new string[] { poses.myWinText.text, poses.OppoWinText1.text, poses.OppoWinText2.text };
					drawn = poses.gamedrawPanel.activeSelf;
					shown = new UILabel[] { poses.roundwinnerName, poses.roundwinnerName1, poses.roundwinnerName2 }.Where(l => l.gameObject.activeInHierarchy).Select(l => l.text).OrderBy(n => n).ToArray();
				}
				else
					dealtAgain |= hands.All(h => h.transform.childCount == tiles) && poses.UsedPosed.transform.childCount == 0;
			};
			Round.PlayUntil(() => dealtAgain, typeof(T).Name);

			Assert.NotEmpty(moves);
			Assert.All(moves, m => Assert.Matches("seat (.) on turn \\1 laid 1", m));
			Assert.Equal(moves.Count, board);
			string[] winners = Enumerable.Range(0, 3).Where(s => held[s] == held.Min()).Select(s => names[s]).ToArray();
			Assert.Equal(names.Select(n => winners.Length < 3 && winners.Contains(n) ? "1" : "0"), score);
			Assert.Equal(winners.Length == 3, drawn);
			Assert.Equal(drawn ? new string[0] : winners.OrderBy(n => n).ToArray(), shown);
		}
	}
}
