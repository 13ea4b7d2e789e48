using System.Linq;
using UnityEngine;

/// <summary>The lobbies and the game tables, built in code; the tile sets as Resources.</summary>
public static class GameScenes
{
	/// <summary>The four double-six sets and the four double-nine ones, each tile a child with its pips.</summary>
	public static void TileSets()
	{
		foreach (string set in new[] { "Poses New", "Poses White New", "Poses Colored New", "Poses White Colored New" })
		{
			Engine.BuildAsset(set, () => Tiles(set, 6));
			Engine.BuildAsset("Poses99 " + set.Substring("Poses ".Length), () => Tiles(set, 9));
		}
	}

	static GameObject Tiles(string set, int highest)
	{
		GameObject tiles = new GameObject(set);
		for (int up = 0; up <= highest; up++)
		{
			for (int down = up; down <= highest; down++)
			{
				GameObject tile = Build.Obj(up + "-" + down, tiles);
				PoseRankScript rank = tile.AddComponent<PoseRankScript>();
				rank._up = (GameEnum.UP_RANK)up;
				rank._down = (GameEnum.DOWN_RANK)down;
				tile.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "tile " + up + "|" + down };
				tile.AddComponent<BoxCollider>();
			}
		}
		return tiles;
	}

	/// <summary>
	/// A random lobby: the waiting panel with the player's name and the opponents', the server
	/// problem popup, the inactive GameplayScene that GoToGame opens, and the lobby script with its
	/// PhotonView. Returns the GameplayScene.
	/// </summary>
	public static GameObject RandomLobby<T>(out T lobby) where T : MonoBehaviour, new()
	{
		GameObject ui = Build.Obj("UI Root");
		GameObject waiting = Build.Obj("PlayerWaiting", ui);
		GameObject gameplay = Build.Obj("GameplayScene", ui, false);
		lobby = Build.Add<T>("Lobby", ui);
		lobby.gameObject.AddComponent<PhotonView>().viewID = 1;
		dynamic script = lobby;
		script.playerWaiting = waiting;
		script.GameplayScene = gameplay;
		script.serverproblem = Build.Obj("ServerProblem", ui, false);
		script._poses = Build.Obj("Poses", gameplay);
		script.MyName = Build.Label("MyName", waiting);
		script.opponentName = new[] { Build.Label("OpponentName", waiting, "opponent") };
		script.myGameName = Build.Label("MyGameName", gameplay);
		string[] opponents = typeof(T).GetFields().Where(f => f.Name.StartsWith("myOppoName")).Select(f => f.Name).ToArray();
		Build.Fields(lobby, gameplay, opponents);
		Build.Obj("ContinuePopUP", waiting).AddComponent<ContinuePopUP>().continuepopup = Build.Obj("ContinuePopup", ui, false);
		return gameplay;
	}

	/// <summary>
	/// The table under the gameplay object: the controller with its PhotonView on "Poses", the
	/// board's numbered slots (domimoPlaces) beside the played tiles (UsedPosed), the hands, the
	/// turn bars with their fills, the pass button, and the in-game menu (gameUIManager,
	/// RandomGamePlay). The shared step sets the fields that stand for objects of the lobby before
	/// the remaining widgets are made.
	/// </summary>
	public static T Table<T>(GameObject gameplay, int slots, System.Action<T> shared) where T : MonoBehaviour, new()
	{
		GameObject poses = gameplay.transform.Find("Poses")?.gameObject ?? Build.Obj("Poses", gameplay);
		T game = poses.AddComponent<T>();
		poses.AddComponent<PhotonView>().viewID = 2;
		dynamic script = game;
		GameObject board = Build.Obj("Board", gameplay);
		domimoPlaces places = Build.Add<domimoPlaces>("_places", board);
		places.controller = poses;
		for (int i = 0; i < slots; i++)
		{
			GameObject slot = Build.Obj(i.ToString(), places.gameObject, false, "empty");
			slot.AddComponent<BoxCollider>();
			slot.transform.localPosition = new Vector3((i % 2 == 0 ? -1 : 1) * ((i + 1) / 2) * 60, 0, 0);
		}
		script._places = places.gameObject;
		script.UsedPosed = Build.Obj("UsedPosed", board);
		script.PlayerMe = Build.Obj("PlayerMe", gameplay);
		foreach (System.Reflection.FieldInfo timer in typeof(T).GetFields().Where(f => f.FieldType == typeof(UIProgressBar)))
		{
			UIProgressBar bar = Build.Add<UIProgressBar>(timer.Name, gameplay);
			bar.foregroundWidget = Build.Sprite("Foreground", bar.gameObject);
			timer.SetValue(game, bar);
		}
		GameObject pass = Build.Obj("passBtn", gameplay, false);
		pass.AddComponent<UISpriteAnimation>();
		pass.AddComponent<BoxCollider>();
		script.passBtn = pass;
		script.blackPose = new Sprite { name = "back" };
		script.whitePose = new Sprite { name = "white back" };
		script.gameplayScript = Menu(gameplay);
		string[] opponents = typeof(T).GetFields().Select(f => f.Name).Where(n => n.StartsWith("opponentPoses")).ToArray();
		for (int i = 0; i < opponents.Length; i++)
		{
			GameObject hand = Build.Obj(opponents[i], gameplay);
			typeof(T).GetField(opponents[i]).SetValue(game, hand);
			typeof(T).GetField("Player" + (i + 2)).SetValue(game, hand);
		}
		shared(game);
		Widgets(game, gameplay);
		return game;
	}

	static readonly string[][] panels =
	{
		new[] { "RoundCompletePanel", "roundwinnerName", "wonroundPic" },
		new[] { "gamedrawPanel", "player1", "player2", "player3", "player4", "drawPic" },
		new[] { "gamesetwonPanel", "wonPlayer" },
		new[] { "gamesetlostPanel", "lostPlayer", "lostsetPic" },
		new[] { "otherPlayerDisconnected", "disconnectText" },
		new[] { "missedturnpopup" },
		new[] { "dropedpopup" },
	};

	/// <summary>
	/// The end-of-round and end-of-set panels with their labels and pictures, the popups, and a
	/// widget for every label, sprite and picture field still unset.
	/// </summary>
	static void Widgets(object game, GameObject gameplay)
	{
		System.Reflection.FieldInfo[] fields = game.GetType().GetFields();
		foreach (string[] panel in panels)
		{
			Build.Fields(game, gameplay, panel[0]);
			GameObject parent = (GameObject)game.GetType().GetField(panel[0]).GetValue(game);
			Build.Fields(game, parent, fields.Select(f => f.Name).Where(n => panel.Skip(1).Any(n.StartsWith)).ToArray());
		}
		((GameObject)game.GetType().GetField("otherPlayerDisconnected").GetValue(game)).AddComponent<PopupOff>();
		((GameObject)game.GetType().GetField("missedturnpopup").GetValue(game)).AddComponent<PopupOff>();
		((GameObject)game.GetType().GetField("dropedpopup").GetValue(game)).AddComponent<droppedpopup>();
		System.Type[] widgets = { typeof(UILabel), typeof(UISprite), typeof(UITexture), typeof(UnityEngine.UI.Text) };
		Build.Fields(game, gameplay, fields.Where(f => widgets.Contains(f.FieldType) && !f.IsStatic).Select(f => f.Name).ToArray());
	}

	/// <summary>The in-game menu: options, leave, players and chat panels, the table and the domino style.</summary>
	static RandomGamePlay Menu(GameObject gameplay)
	{
		gameUIManager ui = Build.Add<gameUIManager>("gameUIManager", gameplay);
		GameObject menu = ui.gameObject;
		ui.optionPanel = new[] { Build.Obj("OptionPanel", menu, false) };
		ui.leavePanel = new[] { Build.Obj("LeavePanel", menu, false) };
		ui.playerPanel = new[] { Build.Obj("PlayerPanel", menu, false) };
		ui.chatPanel = new[] { Build.Obj("ChatPanel", menu, false) };
		Build.Fields(ui, menu, "infoPanel", "table", "red", "green", "brown");
		ui.selectedDominos = Sprites("selected");
		ui.whiteMonoDominos = Sprites("white mono");
		ui.whiteColoredDominos = Sprites("white coloured");
		ui.blackMonoDominos = Sprites("black mono");
		ui.blackColoredDominos = Sprites("black coloured");
		ui.playersPic = Enumerable.Range(0, 4).Select(i => Build.Add<UITexture>("PlayerPic" + i, ui.playerPanel[0]).gameObject).ToArray();
		ui.playerNames = Enumerable.Range(0, 4).Select(i => Build.Label("PlayerName" + i, ui.playerPanel[0])).ToArray();
		ui.slectedDominoes = Enumerable.Range(0, 7).Select(i => Build.Add<UI2DSprite>("Domino" + i, ui.optionPanel[0])).ToArray();
		RandomGamePlay panels = menu.AddComponent<RandomGamePlay>();
		panels.menuBG = Build.Obj("MenuBG", menu, false);
		panels.chatBoxPanel = ui.chatPanel[0];
		panels.optionPanel = ui.optionPanel[0];
		return panels;
	}

	static Sprite[] Sprites(string style)
	{
		return Enumerable.Range(0, 29).Select(i => new Sprite { name = style + " " + i }).ToArray();
	}
}
