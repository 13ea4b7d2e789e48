/*
 * Tests of the two-player draw table. Private fields are read by reflection to learn the two open
 * ends, and a tile fits when either of its ranks matches either end. Draw checks that the draw
 * button appears only when nothing in the hand fits, and that a press moves one tile from the
 * boneyard to the hand. One test plays against the computer until someone has won and at least one
 * draw has happened. The other checks the boneyard that the friends table builds from the saved
 * tile-style settings.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class DrawTests
{
	static int Field(object o, string name)
	{
		// GetField returns null for a missing field, so the GetValue call then throws; a field
		// that is not an int fails the cast.
		return (int)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
	}

	static bool Fits(Transform tile, int left, int right)
	{
		PoseRankScript rank = tile.GetComponent<PoseRankScript>();
		// For example, with open ends 3 and 5, a 5-2 tile fits and a 4-1 tile does not.
		return new[] { (int)rank.LeftRank, (int)rank.RightRank }.Any(end => end == left || end == right);
	}

	/// <summary>When the draw button shows, no tile in the hand fits; a press moves one tile from the boneyard to the hand.</summary>
	static int Draw(TwoPackGameplay game)
	{
		if (!game.drawButton.activeInHierarchy)
			return 0;
		int left = Field(game, "_lastUp"), right = Field(game, "_lastDown");
		Assert.DoesNotContain(game.PlayerMe.transform.Cast<Transform>(), tile => Fits(tile, left, right));
		Transform boneyard = game.otherPoses.transform;
		// Both counts are taken before the press, so the asserts below can check exactly one tile
		// moved.
		int hand = game.PlayerMe.transform.childCount, pile = boneyard.childCount;
		Game.Press("TwoPackGameplay.OndrawpackSingle");
		Assert.Equal(hand + 1, game.PlayerMe.transform.childCount);
		Assert.Equal(pile - 1, boneyard.childCount);
		return 1;
	}

	[Fact]
	public void ARoundAgainstTheComputerDrawsWhenNothingFitsAndEndsWithTheWinnerAndTheScore()
	{
		using (Game game = new Game())
		{
			TwoPackGameplay draw = Round.AgainstTheComputer<TwoPackGameplay>("Random1v1Draw", 1);
			Assert.Equal("Computer", draw.player2name.text);
			// The seven dealt tiles are split between the hand and UsedPosed, which may already
			// hold a laid tile; with the opponent's seven and the boneyard's fourteen, that makes
			// 28.
			Assert.Equal(7, draw.PlayerMe.transform.childCount + draw.UsedPosed.transform.childCount);
			Assert.Equal(7, draw.opponentPoses.transform.childCount);
			Assert.Equal(14, draw.otherPoses.transform.childCount);
			int draws = 0;
			Round.FirstRound end = Round.WatchTheFirstRound(draw);
			Round.PlayUntil(() =>
			{
				draws += Draw(draw);
				// The loop stops only once there is a winner and at least one draw, so the round
				// always exercises the draw path.
				return end.winner != null && draws > 0;
			}, "TwoPackGameplay");
			end.AssertTheWinnerAndTheScore();
		}
	}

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
			// Runs a fifth of a second of frames so the scene's start-up code builds the table
			// before it is searched.
			Engine.Run(0.2f);
			TwoPackGameplay draw = Object.FindObjectOfType<TwoPackGameplay>();
			Assert.Equal("Poses White Colored New(Clone)", draw.otherPoses.name);
			Assert.Equal(14, draw.drawPoses.Count);
			Assert.All(draw.drawPoses, tile => Assert.Equal(draw.otherPoses.transform, tile.transform.parent));
		}
	}
}
