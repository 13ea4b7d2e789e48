using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The 3-player draw game in the random scene, online: this process is North (the master), two
/// player processes East and South. The test plays every seat as its player does, reading the
/// hands from North's table (where the others' tiles lie face down).
/// </summary>
public class ThreeDrawTests
{
	internal static int Field(object o, string name)
	{
		return (int)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
	}

	/// <summary>Runs this process's frames in real time, as the other players' processes run theirs, until the condition holds.</summary>
	internal static void Until(Func<bool> condition, float seconds = 60f)
	{
		Assert.True(Engine.RunUntil(condition, seconds, 1f / 30f, 33));
	}

	/// <summary>What the player prints for the command; an unknown script's reply marks the end.</summary>
	internal static string Send(Player p, string command)
	{
		int mark = p.Output.Length;
		p.Send(command);
		p.Send("press End.Of");
		Until(() => p.Output.Substring(mark).Contains("no End in the scene"));
		return p.Output.Substring(mark);
	}

	/// <summary>How many objects lie right under the named object on the screen, -1 when it is not shown.</summary>
	internal static int Count(string screen, string name)
	{
		string[] lines = screen.Split('\n');
		int at = Array.FindIndex(lines, l => l.Trim() == name || l.TrimStart().StartsWith(name + " "));
		int indent = at < 0 ? 0 : lines[at].Length - lines[at].TrimStart().Length;
		return at < 0 ? -1 : lines.Skip(at + 1).TakeWhile(l => l.Length - l.TrimStart().Length > indent).Count(l => l.Length - l.TrimStart().Length == indent + 2);
	}

	static string Label(string screen, string name)
	{
		return Regex.Match(screen, " " + name + " \"([^\"]*)\"").Groups[1].Value;
	}

	static Transform Hand(ThreeDrawPackGameplay game, int seat)
	{
		return (seat == 0 ? game.PlayerMe : seat == 1 ? game.opponentPoses1 : game.opponentPoses2).transform;
	}

	/// <summary>The three hands, the boneyard (-1 between rounds, when no deck is dealt) and the board.</summary>
	static int[] Table(ThreeDrawPackGameplay game)
	{
		GameObject deck = GameObject.Find("Poses New(Clone)");
		return new[] { Hand(game, 0).childCount, Hand(game, 1).childCount, Hand(game, 2).childCount, deck == null ? -1 : deck.transform.childCount, game.UsedPosed.transform.childCount };
	}

	static bool Over(ThreeDrawPackGameplay game)
	{
		return game.RoundCompletePanel.activeSelf || game.gamedrawPanel.activeSelf;
	}

	/// <summary>East's and South's screens show North's table, each from its own seat: its hand, the next seat's, the one after, the boneyard, the board.</summary>
	static void SameTable(ThreeDrawPackGameplay game, Player[] others)
	{
		Until(() => Over(game) || Enumerable.Range(1, 2).All(seat =>
		{
			string screen = Send(others[seat - 1], "look");
			int[] table = Table(game), seen = new[] { "PlayerMe", "opponentPoses1", "opponentPoses2", "Poses New(Clone)", "UsedPosed" }.Select(n => Count(screen, n)).ToArray();
			return seen.SequenceEqual(new[] { table[seat], table[(seat + 1) % 3], table[(seat + 2) % 3], table[3], table[4] });
		}), 120f);
	}

	static bool Fits(Transform tile, int up, int down)
	{
		PoseRankScript rank = tile.GetComponent<PoseRankScript>();
		return new[] { (int)rank.LeftRank, (int)rank.RightRank }.Any(r => r == up || r == down);
	}

	/// <summary>
	/// The seat's player lays a tile as the player does, the tile chosen from its hand as this
	/// process's table shows it: the highest double on the empty board (slot 0), else a tile that
	/// fits an open end, on that end's next slot. True once the tile reached the board (or the round
	/// ended), false when no tile fits, null while the player's screen does not take the click yet.
	/// </summary>
	internal static bool? Lay(MonoBehaviour game, Player player, Transform hand, Func<bool> over)
	{
		int up = Field(game, "_lastUp"), down = Field(game, "_lastDown");
		dynamic table = game;
		Transform board = table._places.transform, used = table.UsedPosed.transform;
		bool opening = used.childCount == 0;
		Transform tile = hand.Cast<Transform>().Where(t => opening ? t.GetComponent<PoseRankScript>().LeftRank == (GameEnum.UP_RANK)t.GetComponent<PoseRankScript>().RightRank : Fits(t, up, down))
			.OrderByDescending(t => (int)t.GetComponent<PoseRankScript>().LeftRank).FirstOrDefault();
		if (tile == null)
			return false;
		bool left = new[] { (int)tile.GetComponent<PoseRankScript>().LeftRank, (int)tile.GetComponent<PoseRankScript>().RightRank }.Contains(up);
		string slot = opening ? "0" : board.Cast<Transform>().Select(s => s.name).First(s => s != "0" && board.Find(s).tag == "empty" && int.Parse(s) % 2 == (left ? 0 : 1));
		if (!Send(player, "click PlayerMe/" + tile.name).Contains("clicked"))
			return null;
		Assert.Contains("clicked", Send(player, "click _places/" + slot));
		Until(() => tile.parent == used || over());
		return true;
	}

	/// <summary>The seat's player presses the pass button its screen shows, and the turn moves on; null while the screen does not show it.</summary>
	internal static string Pass(MonoBehaviour game, Player player, int seat, string screen)
	{
		if (Count(screen, "passBtn") < 0)
			return null;
		Send(player, "press " + game.GetType().Name + ".PassTheTurn");
		Until(() => Field(game, "_turnValue") != seat);
		return "passed";
	}

	/// <summary>
	/// The move of the seat whose turn it is, as its player makes it: a playable tile and its slot
	/// (the opening double on slot 0), else the draw button, else the pass button. Returns what was
	/// done, or null while the seat's screen is not ready for it.
	/// </summary>
	static string Turn(ThreeDrawPackGameplay game, Player[] others, int seat)
	{
		int boneyard = Table(game)[3];
		if (seat == 0)
		{
			if (Round.Move())
				return "placed";
			if (game.drawButton.activeSelf)
			{
				Assert.NotEqual(0, boneyard);
				Game.Press("ThreeDrawPackGameplay.OndrawPack 0");
				return "drew";
			}
			if (!game.passBtn.activeSelf)
				return null;
			Game.Press("ThreeDrawPackGameplay.PassTheTurn");
			return "passed";
		}
		Player player = others[seat - 1];
		Transform hand = Hand(game, seat);
		bool? laid = Lay(game, player, hand, () => Over(game));
		if (laid != false)
			return laid == true ? "placed" : null;
		string screen = Send(player, "look");
		int held = hand.childCount;
		if (boneyard > 0 && Count(screen, "drawButton") >= 0)
		{
			Send(player, "press ThreeDrawPackGameplay.OndrawPack 0");
			Until(() => hand.childCount == held + 1);
			return "drew";
		}
		Assert.True(boneyard > 0 || Count(screen, "drawButton") < 0, "a draw button with an empty boneyard");
		return Pass(game, player, seat, screen);
	}

	/// <summary>
	/// This process opens the random room of the scene and so is its master (North); the others join
	/// it one after another and so take the seats after it in turn (East, South, West). The game
	/// opens on all and this process deals.
	/// </summary>
	internal static T Meet<T>(string scene, Player[] others) where T : MonoBehaviour
	{
		Game.Press("serverHandler.Register");
		Until(() => Application.loadedLevelName == Scenes.Settings);
		Game.Press("settingScreenScript.RandomGame " + scene);
		Until(() => PhotonNetwork.inRoom, 20f);
		for (int i = 0; i < others.Length; i++)
		{
			others[i].Send("press serverHandler.Register");
			others[i].WaitFor("flag = 1");
			others[i].Send("press settingScreenScript.RandomGame " + scene);
			Until(() => PhotonNetwork.playerList.Length == i + 2, 30f);
		}
		Until(() => GameObject.Find("GameplayScene") != null, 30f);
		dynamic game = UnityEngine.Object.FindObjectOfType<T>();
		Until(() => game.PlayerMe.transform.childCount == 7);
		return game;
	}

	/// <summary>
	/// The game has no play against the computer (a player leaving ends it for all), so the round
	/// is played online: the opening double, turns North, East, South with every placed or drawn
	/// tile on all three screens, the winner and the score on every screen; then a player leaves.
	/// </summary>
	[Fact]
	public void ARoundOfThreeEndsWithTheWinnerAndTheScoreOnEveryScreen()
	{
		using (Game run = new Game())
		{
			Player[] others = { new Player(), new Player() };
			try
			{
				ThreeDrawPackGameplay game = Meet<ThreeDrawPackGameplay>("Random3Draw", others);
				string[] names = { game.myName.text, game.player2name.text, game.player3name.text };
				Assert.Equal(new[] { 7, 7, 7, 7, 0 }, Table(game));
				SameTable(game, others);
				int highest = Enumerable.Range(0, 3).SelectMany(s => Hand(game, s).Cast<Transform>()).Select(t => t.GetComponent<PoseRankScript>())
					.Where(r => (int)r.LeftRank == (int)r.RightRank).Max(r => (int)r.LeftRank);
				int last = -1;
				int[] before = Table(game);
				string done = null;
				Until(() =>
				{
					if (Over(game))
						return true;
					int seat = Field(game, "_turnValue");
					before = Table(game);
					string did = before[3] < 0 ? null : Turn(game, others, seat);
					if (did == null)
						return false;
					if (done == null)
						Assert.Equal("tile " + highest + "|" + highest, game.UsedPosed.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
					done = did;
					if (did != "drew")
					{
						Assert.True(last < 0 || seat == (last + 1) % 3, "turn of seat " + seat + " after seat " + last);
						last = seat;
					}
					if (!Over(game) && Hand(game, seat).childCount > 0)
						SameTable(game, others);
					return false;
				}, 1200f);

				int[] held = before.Take(3).ToArray();
				int[] winners = done == "placed" && Hand(game, last).childCount == 0 ? new[] { last } : Enumerable.Range(0, 3).Where(s => held[s] == held.Min()).ToArray();
				int[] score = Enumerable.Range(0, 3).Select(s => winners.Length < 3 && winners.Contains(s) ? 1 : 0).ToArray();
				Assert.Equal(string.Join(" ", score), game.myWinText.text + " " + game.OppoWinText1.text + " " + game.OppoWinText2.text);
				if (winners.Length == 1)
					Assert.Equal(names[winners[0]], game.roundwinnerName.text);
				Until(() => Label(Send(others[0], "look"), "myWinText") == score[1] + "" && Label(Send(others[1], "look"), "myWinText") == score[2] + "");
				string east = Send(others[0], "look"), south = Send(others[1], "look");
				Assert.Equal(score[2] + " " + score[0], Label(east, "OppoWinText1") + " " + Label(east, "OppoWinText2"));
				Assert.Equal(score[0] + " " + score[1], Label(south, "OppoWinText1") + " " + Label(south, "OppoWinText2"));

				others[1].Send("quit");
				Until(() => Application.loadedLevelName == Scenes.Settings, 30f);
				Until(() => Send(others[0], "look").Contains("scene \\u0010settingScreen"));
			}
			finally
			{
				foreach (Player other in others)
					other.Dispose();
			}
		}
	}

	/// <summary>Each screen names its opponents in seat order, as it lays out their hands: the next seat's player as player2name, the one after as player3name.</summary>
	[Fact]
	public void EveryScreenNamesItsOpponentsInSeatOrder()
	{
		using (Game run = new Game())
		{
			Player[] others = { new Player(), new Player() };
			try
			{
				ThreeDrawPackGameplay game = Meet<ThreeDrawPackGameplay>("Random3Draw", others);
				Until(() => game.player2name.text.StartsWith("Guest") && game.player3name.text.StartsWith("Guest"), 20f);
				string[] names = { game.myName.text, game.player2name.text, game.player3name.text }, labels = { game.player2name.name, game.player3name.name };
				for (int seat = 1; seat < 3; seat++)
				{
					string expected = names[(seat + 1) % 3] + " " + names[(seat + 2) % 3], shown = null;
					Engine.RunUntil(() =>
					{
						string screen = Send(others[seat - 1], "look");
						return (shown = string.Join(" ", labels.Select(l => Label(screen, l)))) == expected;
					}, 20f, 1f / 30f, 33);
					Assert.Equal(expected, shown);
				}
			}
			finally
			{
				foreach (Player other in others)
					other.Dispose();
			}
		}
	}

	[Fact]
	public void AMoveBetweenTwoMissedTurnsKeepsThePlayerInTheGame()
	{
		using (Game run = new Game())
		{
			Player[] others = { new Player(), new Player() };
			try
			{
				ThreeDrawPackGameplay game = Meet<ThreeDrawPackGameplay>("Random3Draw", others);
				int missed = 0;
				bool placedSince = false;
				Until(() =>
				{
					int seat = Field(game, "_turnValue");
					if (Over(game) || GameObject.Find("Poses New(Clone)") == null)
						return false;
					if (seat != 0 || game.UsedPosed.transform.childCount == 0 || (missed == 1 && !placedSince))
					{
						string did = Turn(game, others, seat);
						placedSince |= missed == 1 && seat == 0 && did == "placed";
						return false;
					}
					Game.Until(() => Field(game, "_turnValue") != 0, 60f);
					return ++missed == 2;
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

	/// <summary>Ben (1002) and Chloe (1003) sign in; Ana (1001, this process, white coloured dominoes) invites both to a 3-player draw room; they accept.</summary>
	[Fact]
	public void TheFriendsTableDrawsFromTheTileSetChosenInTheSettings()
	{
		using (Game run = new Game())
		{
			Player[] friends = FriendsTests.SignInAfterFriends("1002", "1003");
			try
			{
				Game.Press("SettingsScreen.SelectDominosColor 1");
				Game.Press("SettingsScreen.SelectSpotStyle 1");
				Game.Press("settingScreenScript.PlayWithFriends 37");
				Game.Until(() => Application.loadedLevelName == "playwithFriends" && Game.Find("Grid/1/invite") != null);
				Assert.StartsWith("clicked", Program.Click("Grid/0/invite"));
				Assert.StartsWith("clicked", Program.Click("Grid/1/invite"));
				foreach (Player friend in friends)
				{
					friend.LookFor("Ana Lima wants to add you as friend in Dominos");
					friend.Send("press checkFriendRequest.OnAccept");
				}
				Game.Until(() => Application.loadedLevelName == "Facebook3Draw" && GameObject.Find("GameplayScene") != null);
				ThreeDrawPackGameplay draw = UnityEngine.Object.FindObjectOfType<ThreeDrawPackGameplay>();
				Until(() => draw.PlayerMe.transform.childCount == 7 && draw.drawPoses.Count == 7);
				Transform deck = GameObject.Find("Poses White Colored New(Clone)").transform;
				Assert.All(draw.drawPoses, tile => Assert.Equal(deck, tile.transform.parent));
			}
			finally
			{
				foreach (Player friend in friends)
					friend.Dispose();
			}
		}
	}
}
