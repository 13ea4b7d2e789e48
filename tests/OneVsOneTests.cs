using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class OneVsOneTests
{
	static int Field(object o, string name)
	{
		return (int)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
	}

	/// <summary>On the player's turn, a tile that fits one end only is clicked and then laid at the other end: it stays in the hand.</summary>
	static int TryTheWrongEnd(DistributePoses poses)
	{
		int left = Field(poses, "_lastUp"), right = Field(poses, "_lastDown");
		if (poses.singleTurn != 1 || poses._places.transform.Find("0").tag != "filled")
			return 0;
		foreach (Transform tile in poses.PlayerMe.transform)
		{
			PoseRankScript rank = tile.GetComponent<PoseRankScript>();
			bool fitsLeft = (int)rank.LeftRank == left || (int)rank.RightRank == left, fitsRight = (int)rank.LeftRank == right || (int)rank.RightRank == right;
			if (fitsLeft == fitsRight || !tile.GetComponent<BoxCollider>().enabled || tile.GetComponent<UIEventListener>() == null)
				continue;
			Program.Click("PlayerMe/" + tile.name);
			Transform wrong = poses._places.transform.Cast<Transform>().Last(s => s.gameObject.activeSelf && s.tag == "empty" && int.Parse(s.name) % 2 == (fitsLeft ? 1 : 0));
			Program.Click("_places/" + wrong.name);
			Assert.Equal(poses.PlayerMe.transform, tile.parent);
			Assert.Equal("empty", wrong.tag);
			return 1;
		}
		return 0;
	}

	[Fact]
	public void ARoundAgainstTheComputerEndsWithTheWinnerAndTheScore()
	{
		using (Game game = new Game())
		{
			DistributePoses poses = Round.AgainstTheComputer<DistributePoses>("Random1v1", 1);
			Assert.Equal("Computer", poses.player2name.text);
			Assert.Equal(14, poses.PlayerMe.transform.childCount + poses.opponentPoses.transform.childCount + poses.UsedPosed.transform.childCount);
			int refused = 0;
			Round.FirstRound end = Round.WatchTheFirstRound(poses);
			Round.PlayUntil(() =>
			{
				refused += TryTheWrongEnd(poses);
				return end.winner != null && refused > 0;
			}, "DistributePoses");
			end.AssertTheWinnerAndTheScore();

			Game.Press("gameUIManager.showPanel Player");
			Assert.NotNull(GameObject.Find("OptionPanel"));
			Game.Press("gameUIManager.ShowLeavePanel");
			Assert.Null(GameObject.Find("OptionPanel"));
			Assert.NotNull(GameObject.Find("LeavePanel"));
			Game.Press("gameUIManager.leaveTable");
			Engine.Frame(0.1f);
			Assert.Equal(Scenes.Settings, Application.loadedLevelName);
		}
	}
}
