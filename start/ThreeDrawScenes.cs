using UnityEngine;

/// <summary>The 3-player draw game's scenes (ThreeDrawPackGameplay).</summary>
public static class ThreeDrawScenes
{
	public static void Random3Draw()
	{
		GameObject gameplay = GameScenes.RandomLobby(out ThreeRandomGameManager lobby);
		Table(gameplay, game =>
		{
			game.myName = lobby.myGameName;
			game.player2name = lobby.myOppoName1;
			game.player3name = lobby.myOppoName2;
		});
	}

	/// <summary>The friends' room: Facebook3Seven waits for the third player, then opens the inactive GameplayScene.</summary>
	public static void Facebook3Draw()
	{
		GameObject ui = Build.Obj("UI Root");
		Facebook3Seven waiting = Build.Add<Facebook3Seven>("Waiting", ui);
		waiting.gameObject.AddComponent<PhotonView>().viewID = 1;
		waiting.playerWaiting = Build.Obj("PlayerWaiting", ui);
		waiting.GameplayScene = Build.Obj("GameplayScene", ui, false);
		waiting.serverproblem = Build.Obj("ServerProblem", ui, false);
		Table(waiting.GameplayScene, game =>
		{
			game.player2name = Build.Label("player2name", waiting.GameplayScene);
			game.player3name = Build.Label("player3name", waiting.GameplayScene);
		});
	}

	/// <summary>
	/// The table, with board slots for all 28 tiles on one side of the opening one, the computer
	/// seats' timers and the draw button (hidden until a hand has nothing to play).
	/// </summary>
	static void Table(GameObject gameplay, System.Action<ThreeDrawPackGameplay> shared)
	{
		GameScenes.Table<ThreeDrawPackGameplay>(gameplay, 55, game =>
		{
			shared(game);
			Build.Fields(game, gameplay, "computertimer1", "computertimer2");
			game.drawButton = Build.Obj("drawButton", gameplay, false);
			game.drawButton.AddComponent<TweenColor>().enabled = false;
		});
	}
}
