using UnityEngine;

/// <summary>The 4-player games' scenes (CutthroatGameplayNew, CutthroatGameplay).</summary>
public static class FourScenes
{
	/// <summary>The opening slot and 27 on each end, as all 28 tiles can go down one end.</summary>
	const int Slots = 55;

	public static void Random4Cut()
	{
		Random<CutthroatGameplayNew>();
	}

	public static void Facebook4Cut()
	{
		Facebook<FacebookCut, CutthroatGameplayNew>();
	}

	/// <summary>The same lobby: CutthroatRandomNew looks for a CutthroatGameplayNew on _poses, finds none here and never uses it.</summary>
	public static void Random4six()
	{
		Random<CutthroatGameplay>();
	}

	public static void Facebook4six()
	{
		Facebook<FacebookSix, CutthroatGameplay>();
	}

	static void Random<T>() where T : MonoBehaviour, new()
	{
		GameObject gameplay = GameScenes.RandomLobby(out CutthroatRandomNew lobby);
		GameScenes.Table<T>(gameplay, Slots, game =>
		{
			Computers(game, gameplay);
			dynamic script = game;
			script.myName = lobby.myGameName;
			script.player2name = lobby.myOppoName1;
			script.player3name = lobby.myOppoName2;
			script.player4name = lobby.myOppoName3;
		});
	}

	/// <summary>The waiting panel and its script with a PhotonView of its own, which opens the inactive GameplayScene.</summary>
	static void Facebook<TWaiting, T>() where TWaiting : MonoBehaviour, new() where T : MonoBehaviour, new()
	{
		GameObject ui = Build.Obj("UI Root");
		GameObject gameplay = Build.Obj("GameplayScene", ui, false);
		dynamic waiting = Build.Add<TWaiting>("Waiting", ui);
		((TWaiting)waiting).gameObject.AddComponent<PhotonView>().viewID = 1;
		waiting.GameplayScene = gameplay;
		waiting.playerWaiting = Build.Obj("PlayerWaiting", ui);
		waiting.serverproblem = Build.Obj("ServerProblem", ui, false);
		GameScenes.Table<T>(gameplay, Slots, game =>
		{
			Computers(game, gameplay);
			Build.Fields(game, gameplay, "player2name", "player3name", "player4name");
		});
	}

	/// <summary>The computers' turn bars.</summary>
	static void Computers(MonoBehaviour game, GameObject gameplay)
	{
		Build.Fields(game, gameplay, "computertimer1", "computertimer2", "computertimer3");
	}
}
