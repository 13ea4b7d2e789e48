/*
 * Friends-lobby tests. Friend processes sign in first, each waiting for ResponseFB. This process
 * then signs in as account 1001 and opens the friends lobby in the chosen mode. The tests click
 * Grid rows, have friends accept or decline through Send, and check the Photon room, the popup and
 * the web server's friend requests. Every Player started here is disposed, by using or by finally.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class FriendsTests
{
	/// <summary>The friends (players with these accounts) sign in first; then this player, A (1001), reaches the settings screen.</summary>
	public static Player[] SignInAfterFriends(params string[] accounts)
	{
		// The friends sign in one after another, and each is awaited, so the server knows every
		// friend before A's friend list loads.
		Player[] friends = accounts.Select(account => new Player(account)).ToArray();
		foreach (Player friend in friends)
		{
			friend.Send("press FacebookHandlerScript.LoginWithFacebook");
			friend.WaitFor("ResponseFB");
		}
		// The account must be chosen before the press that signs in.
		Environment.SetEnvironmentVariable("FB_ACCOUNT", "1001");
		Game.Press("FacebookHandlerScript.LoginWithFacebook");
		// An empty userID means registration has not finished, so the scene alone is not enough to
		// wait for.
		Game.Until(() => Application.loadedLevelName == Scenes.Settings && PlayerPrefs.GetString("userID") != "");
		// The settings screen's first frame (its Start clears playerType), as a player sees it before pressing.
		Engine.Frame(0.1f);
		return friends;
	}

	/// <summary>B (account 1002) signs in first; then this player, A (1001), opens the 1v1-with-friends lobby.</summary>
	static Player OpenLobbyWithFriendSignedIn(Game game)
	{
		Player friend = SignInAfterFriends("1002")[0];
		Game.Press("settingScreenScript.PlayWithFriends 1");
		// Waits for row 0's invite button, which only appears once the friend list has loaded.
		Game.Until(() => Application.loadedLevelName == "playwithFriends" && Game.Find("Grid/0/invite") != null, 20f);
		Assert.Equal("Ben Okafor", Game.Find("Grid/0/Name").GetComponent<UILabel>().text);
		return friend;
	}

	[Fact]
	public void AnAcceptedInviteBringsTheFriendIntoTheRoomAndBothIntoTheGame()
	{
		using (Game game = new Game())
		using (Player friend = OpenLobbyWithFriendSignedIn(game))
		{
			Assert.StartsWith("clicked", Program.Click("Grid/0/invite"));
			// The single request sent carries the room this player joined, so an accepting friend
			// enters the same room.
			Assert.Equal(PlayerPrefs.GetString("roomName"), game.Web.Requests.Single().RoomName);
			friend.LookFor("Ana Lima wants to add you as friend in Dominos");
			friend.Send("press checkFriendRequest.OnAccept");
			Game.Until(() => Application.loadedLevelName == "Facebook1v1", 30f);
			Assert.Equal(2, PhotonNetwork.room.playerCount);
			friend.LookFor("scene Facebook1v1");
		}
	}

	[Fact]
	public void ADeclinedInviteShowsThePopupAndALonelyRequestIsDeleted()
	{
		using (Game game = new Game())
		using (Player friend = OpenLobbyWithFriendSignedIn(game))
		{
			// Two rows named 0 must exist under a Grid, and one more frame lets them settle before
			// the clicks.
			Game.Until(() => Engine.AllObjects().Count(g => g.name == "0" && g.transform.parent.name == "Grid") == 2, 10f);
			Engine.Frame(0.1f);
			// The Facebook row's invite (SelectFriends), then, that one hidden, the server row's (AddGameFriend).
			Assert.StartsWith("clicked", Program.Click("Grid/0/invite"));
			Assert.StartsWith("clicked", Program.Click("Grid/0/invite"));
			Game.Until(() => game.Web.Requests.Count == 2);
			friend.LookFor("wants to add you as friend in Dominos");
			friend.Send("press checkFriendRequest.OnDecline");
			// The count drops to one when the unanswered request is deleted; the declined one
			// stays, with status Declined, as checked below.
			Game.Until(() => game.Web.Requests.Count == 1, 70f);
			Game.Until(() => GameObject.Find("PopUp(Clone)") != null, 10f);
			Assert.Equal("Ben Okafor has declined your request", Game.Find("PopUp(Clone)/Message").GetComponent<UILabel>().text);
			Assert.Equal(WebServer.FriendRequest.Declined, game.Web.Requests.Single().Status);
		}
	}

	/// <summary>Ana (this process) invites Ben, Chloe and Dev to a Facebook4six table; every table names its three opponents, whichever client opens it first.</summary>
	[Fact]
	public void EveryFourSixTableNamesItsThreeOpponents()
	{
		using (Game game = new Game())
		{
			Player[] friends = SignInAfterFriends("1002", "1003", "1004");
			try
			{
				Game.Press("settingScreenScript.PlayWithFriends 46");
				Game.Until(() => Application.loadedLevelName == "playwithFriends" && Game.Find("Grid/2/invite") != null, 20f);
				for (int i = 0; i < 3; i++)
					Assert.StartsWith("clicked", Program.Click("Grid/" + i + "/invite"));
				foreach (Player friend in friends)
				{
					friend.LookFor("Ana Lima wants to add you as friend in Dominos");
					friend.Send("press checkFriendRequest.OnAccept");
				}
				Game.Until(() => GameObject.Find("GameplayScene") != null, 30f);
				CutthroatGameplay table = UnityEngine.Object.FindObjectOfType<CutthroatGameplay>();
				string[] names = { "Ana Lima", "Ben Okafor", "Chloe Martin", "Dev Patel" };
				// The labels are compared sorted, so the check is on which names are shown, not on
				// which seat holds each.
				Game.Until(() => new[] { table.player2name, table.player3name, table.player4name }.Select(l => l.text).OrderBy(n => n).SequenceEqual(names.Skip(1)), 10f);
				for (int i = 0; i < 3; i++)
					foreach (string name in names.Where(n => n != names[i + 1]))
						friends[i].LookFor("name \"" + name + "\"");
			}
			finally
			{
				foreach (Player friend in friends)
					friend.Dispose();
			}
		}
	}

	/// <summary>A, alone (no friend signed in), opens the four-player lobby with friends; rows 0 to 2 are Ben, Chloe and Dev.</summary>
	static friendsManagerScript OpenLobbyAlone()
	{
		// No accounts are given, so no friend process starts and nothing needs disposing.
		SignInAfterFriends();
		Game.Press("settingScreenScript.PlayWithFriends 4");
		Game.Until(() => Application.loadedLevelName == "playwithFriends" && Game.Find("Grid/2/invite") != null, 20f);
		return friendsManagerScript.instance;
	}

	[Fact]
	public void EditingTheListShowsDeleteOnlyOnTheSelectedRow()
	{
		using (Game game = new Game())
		{
			OpenLobbyAlone();
			Assert.StartsWith("clicked", Program.Click("Grid/1/invite"));
			Game.Press("friendsManagerScript.EditFriendList");
			// After selecting row 1 and entering edit mode, only that row has a delete button,
			// named after its slot, 0.
			Assert.NotNull(Game.Find("Grid/0/invite"));
			Assert.Null(Game.Find("Grid/0/delete"));
			Assert.NotNull(Game.Find("Grid/1/0"));
		}
	}

	[Fact]
	public void AFriendChosenAfterADeleteTakesTheFreedSlot()
	{
		using (Game game = new Game())
		{
			friendsManagerScript lobby = OpenLobbyAlone();
			Assert.StartsWith("clicked", Program.Click("Grid/0/invite"));
			Assert.StartsWith("clicked", Program.Click("Grid/1/invite"));
			Game.Press("friendsManagerScript.EditFriendList");
			// Row 0's delete button is named after its slot, 0.
			Assert.StartsWith("clicked", Program.Click("Grid/0/0"));
			// Ben (row 0) and Chloe (row 1) fill slots 0 and 1; deleting slot 0 frees it, so Dev,
			// chosen next, takes slot 0 ahead of Chloe.
			Assert.StartsWith("clicked", Program.Click("Grid/2/invite"));
			Assert.Equal(new[] { "Dev Patel", "Chloe Martin" }, lobby.friendManager.selectedFriendsName.Take(2));
		}
	}

	[Fact]
	public void EveryUnansweredInviteIsDeletedAfterAMinute()
	{
		using (Game game = new Game())
		{
			OpenLobbyAlone();
			Assert.StartsWith("clicked", Program.Click("Grid/0/invite"));
			Assert.StartsWith("clicked", Program.Click("Grid/1/invite"));
			Game.Until(() => game.Web.Requests.Count == 2);
			// Both requests appear first; then, unanswered, both are deleted within 75 seconds.
			Game.Until(() => game.Web.Requests.Count == 0, 75f);
		}
	}
}
