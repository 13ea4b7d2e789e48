/*
 * Tests random-room matchmaking. SignInAndPlay signs in as a guest, waits for the settings scene
 * and opens a random game in the named scene. When a second Player process joins Random1v1, both
 * screens reach the game and each shows the other's name. A player alone in Random3 stays waiting
 * and can leave back to the settings scene.
 */
using UnityEngine;
using Xunit;

public class LobbyTests
{
	static void SignInAndPlay(string scene)
	{
		Game.Press("serverHandler.Register");
		Game.Until(() => Application.loadedLevelName == Scenes.Settings);
		Game.Press("settingScreenScript.RandomGame " + scene);
		Game.Until(() => Application.loadedLevelName == scene);
	}

	[Fact]
	public void TwoPlayersMeetInARandomRoomAndBothOpenTheGame()
	{
		using (Game game = new Game())
		using (Player other = new Player())
		{
			SignInAndPlay("Random1v1");
			Game.Until(() => PhotonNetwork.inRoom, 20f);
			other.Send("press serverHandler.Register");
			// Waits for the other process to print "flag = 1" before its game choice is sent.
			other.WaitFor("flag = 1");
			other.Send("press settingScreenScript.RandomGame Random1v1");
			Game.Until(() => GameObject.Find("GameplayScene") != null, 20f);
			Assert.Null(GameObject.Find("PlayerWaiting"));
			Assert.Equal(game.Web.Users[1].Name, GameObject.Find("myOppoName").GetComponent<UILabel>().text);
			other.LookFor("myOppoName \"" + game.Web.Users[0].Name + "\"");
			Assert.DoesNotContain("PlayerWaiting", other.Output);
		}
	}

	[Fact]
	public void APlayerAloneInAThreePlayerLobbyKeepsWaiting()
	{
		using (Game game = new Game())
		{
			SignInAndPlay("Random3");
			Game.Until(() => PhotonNetwork.inRoom, 20f);
			Engine.Run(10f);
			Assert.NotNull(GameObject.Find("PlayerWaiting"));
			Assert.Null(GameObject.Find("GameplayScene"));
			Game.Press("ThreeRandomGameManager.gotoSettingScreen");
			Engine.Frame(0.1f);
			Assert.Equal(Scenes.Settings, Application.loadedLevelName);
			Assert.False(PhotonNetwork.inRoom);
		}
	}
}
