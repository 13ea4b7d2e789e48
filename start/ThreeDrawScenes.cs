using UnityEngine;

/// <summary>The 3-player draw game's scenes (ThreeDrawPackGameplay).</summary>
public static class ThreeDrawScenes
{
	public static void Random3Draw()
	{
		GameScenes.RandomLobby(out ThreeRandomGameManager lobby);
	}

	public static void Facebook3Draw()
	{
	}
}
