using UnityEngine;

/// <summary>The 4-player games' scenes (CutthroatGameplayNew, CutthroatGameplay).</summary>
public static class FourScenes
{
	public static void Random4Cut()
	{
	}

	public static void Facebook4Cut()
	{
	}

	public static void Random4six()
	{
	}

	public static void Facebook4six()
	{
	}
}
