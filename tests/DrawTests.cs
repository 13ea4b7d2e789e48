using UnityEngine;
using Xunit;

public class DrawTests
{
	[Fact]
	public void TheFriendsTableDrawsFromTheTileSetChosenInTheSettings()
	{
		using (Game game = new Game())
		{
			PlayerPrefs.SetInt("DominosColor", 1);
			PlayerPrefs.SetInt("SpotStyle", 1);
			PhotonNetwork.offlineMode = true;
			PhotonNetwork.CreateRoom("friends");
			PhotonNetwork.LoadLevel("Facebook1v1Draw");
			Game.Until(() => Application.loadedLevelName == "Facebook1v1Draw");
			Engine.Run(0.2f);
			TwoPackGameplay draw = Object.FindObjectOfType<TwoPackGameplay>();
			Assert.Equal("Poses White Colored New(Clone)", draw.otherPoses.name);
			Assert.Equal(14, draw.drawPoses.Count);
			Assert.All(draw.drawPoses, tile => Assert.Equal(draw.otherPoses.transform, tile.transform.parent));
		}
	}
}
