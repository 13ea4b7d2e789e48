using System.Linq;
using UnityEngine;

/// <summary>Plays the local player's turns as a user does: a playable tile, then an offered slot; the pass button when nothing fits.</summary>
public static class Round
{
	/// <summary>Looks at the table at the end of every frame: after the moves, before the round's tiles are destroyed.</summary>
	public class Probe : MonoBehaviour
	{
		public System.Action look;
		void LateUpdate() { look(); }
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
