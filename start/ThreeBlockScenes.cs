using UnityEngine;

/// <summary>The 3-player block games' scenes (ThreeSevenRandomGameplay, ThreeNineRandomGameplay).</summary>
public static class ThreeBlockScenes
{
	public static void Random3()
	{
		GameScenes.RandomLobby(out ThreeRandomGameManager lobby);
	}

	public static void Facebook3Random()
	{
	}

	public static void Random39()
	{
		GameScenes.RandomLobby(out ThreeRandomGameManager lobby);
	}

	public static void Facebook39()
	{
	}
}
