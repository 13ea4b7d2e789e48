using System;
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

	/// <summary>The seat's turn as its player takes it: a tile, else the pass button; null while its screen is not ready.</summary>
	static string SevenTurn(ThreeSevenRandomGameplay game, Player[] others, int seat)
	{
		Func<bool> over = () => game.RoundCompletePanel.activeSelf || game.gamedrawPanel.activeSelf;
		if (seat == 0)
		{
			if (Round.Move())
				return "placed";
			if (!game.passBtn.activeSelf)
				return null;
			Game.Press("ThreeSevenRandomGameplay.PassTheTurn");
			return "passed";
		}
		Transform hand = (seat == 1 ? game.opponentPoses1 : game.opponentPoses2).transform;
		bool? laid = ThreeDrawTests.Lay(game, others[seat - 1], hand, over);
		if (laid != false)
			return laid == true ? "placed" : null;
		return ThreeDrawTests.Pass(game, others[seat - 1], seat, ThreeDrawTests.Send(others[seat - 1], "look"));
	}

	/// <summary>
	/// Online, North (this process) lets its turn run out three times, laying a tile on one of its
	/// turns between each two; the others play their turns. Only three missed turns in a row drop a player.
	/// </summary>
	[Fact]
	public void AMoveBetweenMissedTurnsOfTheSevenGameKeepsThePlayerInTheGame()
	{
		using (Game run = new Game())
		{
			Player[] others = { new Player(), new Player() };
			try
			{
				ThreeSevenRandomGameplay game = ThreeDrawTests.Meet<ThreeSevenRandomGameplay>("Random3", others);
				int missed = 0;
				bool placedSince = true;
				ThreeDrawTests.Until(() =>
				{
					int seat = ThreeDrawTests.Field(game, "_turnValue");
					if (game.RoundCompletePanel.activeSelf || game.gamedrawPanel.activeSelf || game.PlayerMe.transform.childCount == 0)
						return false;
					if (seat != 0 || game.UsedPosed.transform.childCount == 0 || !placedSince)
					{
						string did = SevenTurn(game, others, seat);
						placedSince |= seat == 0 && did == "placed";
						return false;
					}
					Game.Until(() => ThreeDrawTests.Field(game, "_turnValue") != 0, 60f);
					placedSince = false;
					return ++missed == 3;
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

	/// <summary>The names of the objects shown right under the named object on the player's screen.</summary>
	static string[] Shown(Player player, string name)
	{
		string[] lines = ThreeDrawTests.Send(player, "look").Split('\n');
		int at = Array.FindIndex(lines, l => l.Trim() == name || l.TrimStart().StartsWith(name + " "));
		if (at < 0)
			return new string[0];
		int indent = lines[at].Length - lines[at].TrimStart().Length;
		return lines.Skip(at + 1).TakeWhile(l => l.Length - l.TrimStart().Length > indent).Where(l => l.Length - l.TrimStart().Length == indent + 2)
			.Select(l => l.Trim().Split(' ')[0]).OrderBy(n => n).ToArray();
	}

	/// <summary>
	/// A player joins the random room of seven (or nine) each that this process opened, and quits before it
	/// fills; two more join (the room's IDs 1, 3 and 4). Each is dealt its seat's hand: East the master's
	/// next hand, South the one after.
	/// </summary>
	[Theory]
	[InlineData("Random3", typeof(ThreeSevenRandomGameplay), 7)]
	[InlineData("Random39", typeof(ThreeNineRandomGameplay), 9)]
	public void PlayersJoiningAfterOneLeftTheRoomAreDealtTheirSeatsHands(string scene, Type controller, int tiles)
	{
		using (Game run = new Game())
		{
			Player gone = new Player();
			Player[] others = { new Player(), new Player() };
			try
			{
				Game.Press("serverHandler.Register");
				ThreeDrawTests.Until(() => Application.loadedLevelName == Scenes.Settings);
				Game.Press("settingScreenScript.RandomGame " + scene);
				ThreeDrawTests.Until(() => PhotonNetwork.inRoom, 20f);
				foreach (Player p in new[] { gone, others[0], others[1] })
				{
					p.Send("press serverHandler.Register");
					p.WaitFor("flag = 1");
					p.Send("press settingScreenScript.RandomGame " + scene);
					ThreeDrawTests.Until(() => PhotonNetwork.playerList.Length == (p == others[1] ? 3 : 2), 30f);
					if (p == gone)
					{
						gone.Dispose();
						ThreeDrawTests.Until(() => PhotonNetwork.playerList.Length == 1, 30f);
					}
				}
				Assert.Equal(new[] { 1, 3, 4 }, PhotonNetwork.playerList.Select(p => p.ID));
				ThreeDrawTests.Until(() => GameObject.Find("GameplayScene") != null, 30f);
				dynamic game = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().First(b => b.GetType() == controller);
				ThreeDrawTests.Until(() => game.PlayerMe.transform.childCount == tiles);
				GameObject[] hands = { game.opponentPoses1, game.opponentPoses2 };
				for (int seat = 0; seat < 2; seat++)
				{
					string[] dealt = hands[seat].transform.Cast<Transform>().Select(t => t.name).OrderBy(n => n).ToArray();
					ThreeDrawTests.Until(() => Shown(others[seat], "PlayerMe").SequenceEqual(dealt), 30f);
				}
			}
			finally
			{
				gone.Dispose();
				foreach (Player other in others)
					other.Dispose();
			}
		}
	}

	[Fact]
	public void OnSouthTheWinnerFlagsNameTheSeatOfTheOpponentWhoWonTheRound()
	{
		SouthWinnerFlags<ThreeNineRandomGameplay>("Random39", 9);
	}

	[Fact]
	public void OnSouthTheWinnerFlagsOfTheSevenGameNameTheSeatOfTheOpponentWhoWonTheRound()
	{
		SouthWinnerFlags<ThreeSevenRandomGameplay>("Random3", 7);
	}

	/// <summary>
	/// The three-player block game online, this process South: two player processes open the random room
	/// first (North, the master, and East), and this one joins it last. The first round is played as
	/// each player plays it; when one of this process's opponents wins it, the winner flags name that
	/// player's seat (meWon North, oppoWon1 East, oppoWon2 South), which picks the hand made playable
	/// at the next deal. A round won here or tied is played again in a new match.
	/// </summary>
	static void SouthWinnerFlags<T>(string scene, int tiles) where T : MonoBehaviour
	{
		for (bool again = true; again;)
			using (Game run = new Game())
			{
				Player[] others = { new Player(), new Player() };
				try
				{
					Game.Press("serverHandler.Register");
					Game.Until(() => Application.loadedLevelName == Scenes.Settings);
					foreach (Player other in others)
					{
						other.Send("press serverHandler.Register");
						other.WaitFor("flag = 1");
						other.Send("press settingScreenScript.RandomGame " + scene);
						other.WaitFor("PhotonPlayer[]", 30f);
					}
					Game.Press("settingScreenScript.RandomGame " + scene);
					ThreeDrawTests.Until(() => GameObject.Find("GameplayScene") != null, 30f);
					dynamic game = UnityEngine.Object.FindObjectOfType<T>();
					ThreeDrawTests.Until(() => game.PlayerMe.transform.childCount == tiles, 30f);
					Assert.Equal(PhotonNetwork.masterClient.ID + 2, PhotonNetwork.player.ID);
					// Seat 0 (North) and seat 1 (East) lie here as this process's first and second opponents.
					Transform[] hands = { game.opponentPoses1.transform, game.opponentPoses2.transform, game.PlayerMe.transform };
					UILabel[] scores = { game.OppoWinText1, game.OppoWinText2, game.myWinText };
					bool[] flags = null;
					System.Func<bool> scored = () => flags != null;
					new GameObject("Probe").AddComponent<Round.Probe>().look = () =>
					{
						if (flags == null && (game.RoundCompletePanel.activeSelf || game.gamedrawPanel.activeSelf))
							flags = new bool[] { game.meWon, game.oppoWon1, game.oppoWon2 };
					};
					ThreeDrawTests.Until(() =>
					{
						int seat = ThreeDrawTests.Field(game, "_turnValue");
						if (scored() || seat < 0)
							return scored();
						if (seat == 2 && !Round.Move() && game.passBtn.activeSelf)
							Game.Press(typeof(T).Name + ".PassTheTurn");
						else if (seat < 2 && ThreeDrawTests.Lay(game, others[seat], hands[seat], scored) == false)
							ThreeDrawTests.Pass(game, others[seat], seat, ThreeDrawTests.Send(others[seat], "look"));
						return false;
					}, 1200f);
					int[] won = Enumerable.Range(0, 3).Where(s => scores[s].text == "1").ToArray();
					again = won.Length != 1 || won[0] == 2;
					if (again)
						continue;
					Assert.Equal(Enumerable.Range(0, 3).Select(s => s == won[0]), flags);
				}
				finally
				{
					foreach (Player other in others)
						other.Dispose();
				}
			}
	}
}
