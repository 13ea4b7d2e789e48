using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

public class OneVsOneTests
{
	static int Field(object o, string name)
	{
		return (int)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
	}

	/// <summary>Runs this process's frames on the clock, as the start runs a player's, until the condition holds or the seconds pass.</summary>
	static bool OnTheClock(System.Func<bool> done, float seconds)
	{
		Stopwatch clock = Stopwatch.StartNew();
		double last = 0;
		while (!done())
		{
			if (clock.Elapsed.TotalSeconds > seconds)
				return false;
			Thread.Sleep(33);
			double now = clock.Elapsed.TotalSeconds;
			Engine.Frame((float)(now - last));
			last = now;
		}
		return true;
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

	/// <summary>
	/// Online, neither player moves, and the turn's time runs out on both screens at once: the
	/// player whose turn it is passes it, and the other player's pass is still on its way (this
	/// process's network held back until its own timer has run out). The turn passes once: the
	/// timer that runs next fills one step a second, from the one chain of ticks.
	/// </summary>
	[Theory]
	[InlineData("Random1v1")]
	[InlineData("Random1v1Draw")]
	public void ATurnWhoseTimeRunsOutOnBothScreensPassesOnce(string scene)
	{
		using (Game game = new Game())
		{
			Player other = new Player();
			try
			{
				MonoBehaviour controller = scene == "Random1v1Draw" ? ThreeDrawTests.Meet<TwoPackGameplay>(scene, new[] { other }) : ThreeDrawTests.Meet<DistributePoses>(scene, new[] { other });
				dynamic poses = controller;
				Assert.True(OnTheClock(() => Field(controller, "_turnValue") >= 0 && poses._myTimer.value + poses._opponentTimer.value > 0, 20f));
				int turn = Field(controller, "_turnValue");
				Assert.True(OnTheClock(() => poses._myTimer.value + poses._opponentTimer.value > 0.85f, 40f));
				Assert.Equal(turn, Field(controller, "_turnValue"));
				// The other screen's timer runs out meanwhile; then this one's, before the other's pass comes in.
				Thread.Sleep(5000);
				GameObject network = GameObject.Find("PhotonMono");
				network.SetActive(false);
				OnTheClock(() => false, 3f);
				network.SetActive(true);
				Assert.True(OnTheClock(() => Field(controller, "_turnValue") != turn, 5f));
				OnTheClock(() => false, 1f);
				float start = poses._myTimer.value + poses._opponentTimer.value;
				OnTheClock(() => false, 6f);
				Assert.Equal(1 - turn, Field(controller, "_turnValue"));
				Assert.InRange(poses._myTimer.value + poses._opponentTimer.value - start, 0.13f, 0.27f);
			}
			finally
			{
				other.Dispose();
			}
		}
	}
}
