/*
 * Tests the login screen. A guest sign-in creates exactly one user on the web server and saves its
 * id and name in the prefs. With nothing listening at the probed address, the popup asks to check
 * the connection and no user is created. With the web address unreachable, a popup appears and
 * hideLoad removes the loading object. IsValidEmail is checked on one accepted address and three
 * refused ones.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LoginTests
{
	[Fact]
	public void GuestSignInSavesTheUserAndOpensTheSettings()
	{
		using (Game game = new Game())
		{
			Game.Press("serverHandler.Register");
			Assert.True(GameObject.Find("Loading").activeSelf);
			Game.Until(() => Application.loadedLevelName == Scenes.Settings);
			WebServer.User user = Assert.Single(game.Web.Users);
			Assert.Equal(user.Id.ToString(), PlayerPrefs.GetString("userID"));
			Assert.Equal(user.Name, PlayerPrefs.GetString("name"));
		}
	}

	[Fact]
	public void WithNothingAtTheProbedAddressTheCheckPopupShowsAndNoRequestGoesOut()
	{
		using (Game game = new Game())
		{
			// Set after the Game constructor, so the probe points at a fresh port where nothing
			// listens, while the web server itself stays up.
			System.Environment.SetEnvironmentVariable("DOMINOES_PROBE", "127.0.0.1:" + Game.FreePort());
			Game.Press("serverHandler.Register");
			Engine.Run(1f);
			Assert.Equal("Check Internet Connection", GameObject.Find("PopUp").GetComponentInChildren<UILabel>().text);
			Assert.Equal("loginScreen", Application.loadedLevelName);
			Assert.Empty(game.Web.Users);
		}
	}

	[Fact]
	public void AFailedGuestSignInShowsThePopupAndClosingItHidesTheLoading()
	{
		using (Game game = new Game())
		{
			// The probe still answers, but nothing listens where the requests go.
			System.Environment.SetEnvironmentVariable("DOMINOES_WEB", "http://127.0.0.1:" + Game.FreePort());
			Game.Press("serverHandler.Register");
			Game.Until(() => GameObject.Find("PopUp") != null, 30f);
			Assert.NotEqual("", GameObject.Find("PopUp").GetComponentInChildren<UILabel>().text);
			Game.Press("serverHandler.hideLoad");
			Assert.Null(GameObject.Find("Loading"));
			Assert.Equal("loginScreen", Application.loadedLevelName);
		}
	}

	[Fact]
	public void IsValidEmailTakesAPlainAddressAndRefusesWhatEitherPatternRefuses()
	{
		Assert.True(LoginScreenHandler.IsValidEmail("ana.lima@example.com"));
		Assert.False(LoginScreenHandler.IsValidEmail("Ana@example.com"));
		// The refused cases are an uppercase letter, a 61-letter domain label and a 65-letter
		// local part.
		Assert.False(LoginScreenHandler.IsValidEmail("ana@" + new string('b', 61) + ".com"));
		Assert.False(LoginScreenHandler.IsValidEmail(new string('a', 65) + "@example.com"));
	}
}
