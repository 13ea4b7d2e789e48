using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Plays the local player's turns as a user does: a playable tile, then an offered slot; the pass button when nothing fits.</summary>
public static class Round
{
	/// <summary>Looks at the table at the end of every frame: after the moves, before the round's tiles are destroyed.</summary>
	public class Probe : MonoBehaviour
	{
		public System.Action look;
		void LateUpdate() { look(); }
	}

	/// <summary>A 1v1 table against the computer as it stands at the end of the frame whose panel first shows a round's end.</summary>
	public class FirstRound
	{
		public int placed, mine = 7, computers = 7;
		public string winner, score;

		/// <summary>The fewer tiles win the round, on the panel and on the score; equal hands are a draw.</summary>
		public void AssertTheWinnerAndTheScore()
		{
			Assert.True(placed > 2);
			Assert.Equal(mine < computers ? PlayerPrefs.GetString("name") : mine > computers ? "Computer" : "draw", winner);
			Assert.Equal(winner == "draw" ? "0 0" : mine < computers ? "1 0" : "0 1", score);
		}
	}

	/// <summary>Watches the table until the first round ends: the most tiles on the board, the hands, the panel's winner ("draw" on the draw panel) and the scores.</summary>
	public static FirstRound WatchTheFirstRound(dynamic game)
	{
		FirstRound end = new FirstRound();
		new GameObject("Probe").AddComponent<Probe>().look = () =>
		{
			if (end.winner != null)
				return;
			end.placed = System.Math.Max(end.placed, (int)game.UsedPosed.transform.childCount);
			end.mine = game.PlayerMe.transform.childCount;
			end.computers = game.opponentPoses.transform.childCount;
			if (game.RoundCompletePanel.activeSelf || game.gamedrawPanel.activeSelf)
			{
				end.winner = game.gamedrawPanel.activeSelf ? "draw" : game.roundwinnerName.text;
				end.score = game.myWinText.text + " " + game.OppoWinText.text;
			}
		};
		return end;
	}

	static bool Clickable(GameObject go)
	{
		BoxCollider collider = go.GetComponent<BoxCollider>();
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return go.activeInHierarchy && collider != null && collider.enabled && listener != null && listener.onClick != null;
	}

	/// <summary>One try at a move; true when a tile left the hand.</summary>
	public static bool Move(string hand = "PlayerMe")
	{
		GameObject me = GameObject.Find(hand);
		foreach (Transform tile in me.transform.Cast<Transform>().Where(t => Clickable(t.gameObject)).ToList())
		{
			Program.Click(hand + "/" + tile.name);
			foreach (Transform slot in GameObject.Find("_places").transform.Cast<Transform>().Where(s => Clickable(s.gameObject)).ToList())
			{
				Program.Click("_places/" + slot.name);
				if (tile.parent != me.transform)
					return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The players meet in the random scene, this one first and so the master; then the others quit
	/// and the master plays on against the computer.
	/// </summary>
	public static T AgainstTheComputer<T>(string scene, int others) where T : MonoBehaviour
	{
		Game.Press("serverHandler.Register");
		Game.Until(() => Application.loadedLevelName == Scenes.Settings);
		Game.Press("settingScreenScript.RandomGame " + scene);
		Game.Until(() => PhotonNetwork.inRoom, 20f);
		Player[] players = Enumerable.Range(0, others).Select(i => new Player()).ToArray();
		foreach (Player other in players)
		{
			other.Send("press serverHandler.Register");
			other.WaitFor("flag = 1");
			other.Send("press settingScreenScript.RandomGame " + scene);
		}
		Game.Until(() => GameObject.Find("GameplayScene") != null, 30f);
		Game.Until(() => GameObject.Find("PlayerMe").transform.childCount > 0);
		foreach (Player other in players)
			other.Dispose();
		Game.Until(() => PhotonNetwork.offlineMode, 30f);
		return Object.FindObjectOfType<T>();
	}

	/// <summary>Runs frames, moving or passing on each of the player's turns, until the condition holds.</summary>
	public static void PlayUntil(System.Func<bool> done, string controller, float seconds = 600f)
	{
		Game.Until(() =>
		{
			if (done())
				return true;
			// A hand just emptied: the round is over and the board clears on the next frame.
			if (new[] { "PlayerMe", "opponentPoses", "opponentPoses1", "opponentPoses2", "opponentPoses3" }.Select(GameObject.Find).Any(h => h != null && h.transform.childCount == 0))
				return false;
			if (!Move() && GameObject.Find("passBtn") != null)
				Program.Press(controller + ".OnPassDown");
			return false;
		}, seconds);
	}
}
