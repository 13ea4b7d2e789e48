using UnityEngine;

/// <summary>The 3-player block games' scenes (ThreeSevenRandomGameplay, ThreeNineRandomGameplay).</summary>
public static class ThreeBlockScenes
{
	// A round places at most every dealt tile (21, or 27 with nine each): the opening in "0" and
	// the rest on one end at most, up to slot 40 (or 52).
	const int Slots7 = 41, Slots9 = 53;

	public static void Random3()
	{
		Random<ThreeSevenRandomGameplay>(Slots7);
	}

	public static void Facebook3Random()
	{
		Facebook<ThreeSevenRandomGameplay>(Slots7);
	}

	public static void Random39()
	{
		Random<ThreeNineRandomGameplay>(Slots9);
	}

	public static void Facebook39()
	{
		Facebook<ThreeNineRandomGameplay>(Slots9);
	}

	static void Random<T>(int slots) where T : MonoBehaviour, new()
	{
		GameObject gameplay = GameScenes.RandomLobby(out ThreeRandomGameManager lobby);
		GameScenes.Table<T>(gameplay, slots, game =>
		{
			dynamic script = game;
			script.myName = lobby.myGameName;
			script.player2name = lobby.myOppoName1;
			script.player3name = lobby.myOppoName2;
			Build.Fields(game, gameplay, "computertimer1", "computertimer2");
		});
	}

	static void Facebook<T>(int slots) where T : MonoBehaviour, new()
	{
		GameObject gameplay = Waiting();
		GameScenes.Table<T>(gameplay, slots, game => Build.Fields(game, gameplay, "player2name", "player3name", "computertimer1", "computertimer2"));
	}

	/// <summary>The waiting panel and Facebook3Seven (PhotonView 1), which opens the inactive GameplayScene when the room holds three.</summary>
	static GameObject Waiting()
	{
		GameObject ui = Build.Obj("UI Root");
		Facebook3Seven waiting = Build.Add<Facebook3Seven>("Facebook3Seven", ui);
		waiting.gameObject.AddComponent<PhotonView>().viewID = 1;
		waiting.playerWaiting = Build.Obj("PlayerWaiting", ui);
		waiting.GameplayScene = Build.Obj("GameplayScene", ui, false);
		waiting.serverproblem = Build.Obj("ServerProblem", ui, false);
		return waiting.GameplayScene;
	}
}
