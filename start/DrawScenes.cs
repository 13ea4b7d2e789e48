using UnityEngine;

/// <summary>The 1v1 draw game's scenes (TwoPackGameplay).</summary>
public static class DrawScenes
{
	public static void Random1v1Draw()
	{
		GameScenes.RandomLobby(out randomGameManager lobby);
	}

	public static void Facebook1v1Draw()
	{
	}
}
