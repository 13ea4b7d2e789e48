/*
 * Sign-in tests that choose the account through the FB_ACCOUNT variable. A known account reaches
 * the settings screen, fills the friend names, ids and pictures, registers one user with its
 * friends on the web server, and saves the id and name in PlayerPrefs. An unknown account stays on
 * the login screen, and no user is registered.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class FacebookTests
{
	[Fact]
	public void FacebookSignInFillsTheFriendsAndRegistersTheUser()
	{
		using (Game game = new Game())
		{
			// The variable must be set before the press, because the login reads it to pick the
			// account.
			Environment.SetEnvironmentVariable("FB_ACCOUNT", "1003");
			Game.Press("FacebookHandlerScript.LoginWithFacebook");
			// The wait covers the scene and the server's friend list, so the user and friend
			// assertions below do not race the registration.
			Game.Until(() => Application.loadedLevelName == Scenes.Settings && game.Web.FriendFbids.Count == 1);
			FriendList friends = FriendList.frndList;
			Assert.Equal(new[] { "Ana Lima", "Ben Okafor", "Dev Patel" }, friends.listOfFriends);
			Assert.Equal(new[] { "1001", "1002", "1004" }, friends.id);
			// Pictures load later than the names, so this waits until every friend's picture and
			// the player's own are set.
			Game.Until(() => friends.friendsPic.All(p => p != null) && friends.myPic != null);
			Assert.All(friends.friendsPic, p => Assert.True(p.width > 8));
			WebServer.User user = Assert.Single(game.Web.Users);
			Assert.Equal("1003", user.Fbid);
			Assert.Equal(new[] { "1001", "1002", "1004" }, game.Web.FriendFbids[user.Id]);
			Assert.Equal("1003", PlayerPrefs.GetString("FB_id"));
			Assert.Equal(user.Id.ToString(), PlayerPrefs.GetString("userID"));
			Assert.Equal("Chloe Martin", PlayerPrefs.GetString("name"));
		}
	}

	[Fact]
	public void AnAccountThatTheFileDoesNotHoldStaysOnTheLoginScreen()
	{
		using (Game game = new Game())
		{
			Environment.SetEnvironmentVariable("FB_ACCOUNT", "999");
			Game.Press("FacebookHandlerScript.LoginWithFacebook");
			// Failure gives no event to wait for, so two seconds of frames run before checking
			// that nothing changed.
			Engine.Run(2f);
			Assert.Equal("loginScreen", Application.loadedLevelName);
			Assert.False(GameObject.Find("UI Root").transform.Find("Loading").gameObject.activeSelf);
			Assert.Empty(game.Web.Users);
		}
	}
}
