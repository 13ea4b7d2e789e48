/*
 * Tests the settings scene after a guest or Facebook sign-in. Style and sound choices are saved
 * and show as selected sprites when the scene is loaded again. A friend request posted to the web
 * server brings up a popup naming its sender; the request is accepted once, and a second one is
 * declined. The heartbeat records the signed-in user as online on the web server. Post sends form
 * posts straight to the web server's dominosAPI endpoints to register another user and to create
 * requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using UnityEngine;
using Xunit;

public class SettingsTests
{
	static UISprite Sprite(string name) { return GameObject.Find(name).GetComponent<UISprite>(); }

	static void SignIn(string fbAccount = null)
	{
		// A null account removes FB_ACCOUNT and signs in as a guest; otherwise the Facebook login
		// is pressed with this account set.
		Environment.SetEnvironmentVariable("FB_ACCOUNT", fbAccount);
		Game.Press(fbAccount == null ? "serverHandler.Register" : "FacebookHandlerScript.LoginWithFacebook");
		Game.Until(() => Application.loadedLevelName == Scenes.Settings);
	}

	[Fact]
	public void StyleChoicesAreSavedAndShownWhenTheSceneIsBuiltAgain()
	{
		using (Game game = new Game())
		{
			SignIn();
			Engine.Frame(0.1f);
			Game.Press("SettingsScreen.SelectDominosColor 1");
			Game.Press("SettingsScreen.SelectSpotStyle 1");
			Game.Press("SettingsScreen.SelectTableColor 2");
			Game.Press("SettingsScreen.SelectSoundEffect 1");
			Assert.True(SoundManagerScript.Instance.source.mute);
			// Builds the scene anew, so the selected _S sprites checked below must come from what
			// was saved.
			Engine.LoadNow(Scenes.Settings);
			Engine.Frame(0.1f);
			Assert.Equal("btnSettingWhiteDominos_S@2x", Sprite("WhiteDominos").spriteName);
			Assert.Equal("btnSettingBlackDominos@2x", Sprite("BlackDominos").spriteName);
			Assert.Equal("btnSettingColordSpot_S@2x", Sprite("ColoredSpot").spriteName);
			Assert.Equal("btnSettingColor2_S@2x", Sprite("TableColor2").spriteName);
			Assert.Equal("btnSettingOFF_S@2x", Sprite("SoundOff").spriteName);
			Game.Press("SettingsScreen.SelectSoundEffect 0");
			Assert.False(SoundManagerScript.Instance.source.mute);
		}
	}

	static void Post(Game game, string endpoint, params string[] fields)
	{
		Dictionary<string, string> form = new Dictionary<string, string>();
		// Fields come in name, value pairs: ("fbid", "1001", "name", "Ana Lima") gives fbid=1001
		// and name=Ana Lima. An odd count throws on the last index.
		for (int i = 0; i < fields.Length; i += 2)
			form[fields[i]] = fields[i + 1];
		using (HttpClient client = new HttpClient())
			client.PostAsync("http://127.0.0.1:" + game.Web.Port + "/dominosAPI/" + endpoint, new FormUrlEncodedContent(form)).Result.EnsureSuccessStatusCode();
	}

	[Fact]
	public void AFriendRequestShowsItsSenderAndIsAnsweredOnce()
	{
		using (Game game = new Game())
		{
			Post(game, "registeruser.php", "fbid", "1001", "name", "Ana Lima");
			SignIn("1002");
			GameObject popup = GameObject.Find("UI Root").transform.Find("RequestPopup").gameObject;
			// Eleven seconds with no request pending must leave the popup hidden.
			Engine.Run(11f);
			Assert.False(popup.activeSelf);
			Post(game, "create_request.php", "to_user_fbid", "1002", "from_user_fbid", "1001", "room_name", "room1", "lobby_name", "playwithFriends");
			Game.Until(() => popup.activeSelf, 15f);
			Assert.Equal("Ana Lima wants to add you as friend in Dominos", popup.GetComponentInChildren<UnityEngine.UI.Text>().text);
			Assert.Equal("1001", PlayerPrefs.GetString("senderFbID"));
			Game.Press("checkFriendRequest.OnAccept");
			GameObject answer = GameObject.Find("ResponsePopup");
			Assert.Equal("Ana Lima is added as friend", answer.GetComponentInChildren<UnityEngine.UI.Text>().text);
			Game.Until(() => !answer.activeSelf, 3f);
			Game.Until(() => game.Web.Requests.Single().Status == WebServer.FriendRequest.Accepted);
			// Another 21 seconds shows that the accepted request does not bring the popup back.
			Engine.Run(21f);
			Assert.False(popup.activeSelf);

			Post(game, "create_request.php", "to_user_fbid", "1002", "from_user_fbid", "1001", "room_name", "room2", "lobby_name", "playwithFriends");
			Game.Until(() => popup.activeSelf, 15f);
			Game.Press("checkFriendRequest.OnDecline");
			Assert.Equal("Ana Lima's request has been declined", GameObject.Find("ResponsePopup").GetComponentInChildren<UnityEngine.UI.Text>().text);
			// Checks the last request, since the first one stays in the list as accepted.
			Game.Until(() => game.Web.Requests.Last().Status == WebServer.FriendRequest.Declined);
		}
	}

	[Fact]
	public void TheHeartbeatReachesTheWebServer()
	{
		using (Game game = new Game())
		{
			SignIn();
			Game.Until(() => game.Web.LastOnline.ContainsKey(game.Web.Users.Single().Id), 15f);
		}
	}
}
