using UnityEngine;

/// <summary>The 1v1 draw game's scenes (TwoPackGameplay).</summary>
public static class DrawScenes
{
	/// <summary>All 28 tiles can reach the board, and one arm can take all but the first.</summary>
	const int Slots = 55;

	public static void Random1v1Draw()
	{
		GameObject gameplay = GameScenes.RandomLobby(out randomGameManager lobby);
		GameScenes.Table<TwoPackGameplay>(gameplay, Slots, game =>
		{
			game.myName = lobby.myGameName;
			game.player2name = lobby.myOppoName;
			Shared(game, gameplay);
		});
	}

	public static void Facebook1v1Draw()
	{
		GameObject gameplay = Build.Obj("GameplayScene", Build.Obj("UI Root"));
		GameScenes.Table<TwoPackGameplay>(gameplay, Slots, game =>
		{
			game.player2name = game.oppoName = Build.Label("oppoName", gameplay);
			Shared(game, gameplay);
		});
	}

	/// <summary>The computer's turn bar fill and the draw button, hidden until a hand has nothing to play.</summary>
	static void Shared(TwoPackGameplay game, GameObject gameplay)
	{
		game.opponentTimer = (UISprite)game._opponentTimer.foregroundWidget;
		game.drawButton = Build.Obj("drawButton", gameplay, false);
		game.drawButton.AddComponent<TweenColor>();
		game.drawButton.AddComponent<BoxCollider>();
	}
}
