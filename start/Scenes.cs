/*
 * Registers each scene name with a builder that makes that scene's objects in code, then builds
 * the tile sets as assets. The login, settings and friends-lobby builders create widgets and
 * assign them to their scripts' fields. The two 1v1 block scenes reuse GameScenes.RandomLobby and
 * GameScenes.Table with a DistributePoses controller, while the other modes' builders live in
 * DrawScenes, ThreeDrawScenes, ThreeBlockScenes and FourScenes. FriendRow makes the row template
 * for both friend lists, which differ only in the invite handler.
 */
using System.Linq;
using UnityEngine;

/// <summary>The scenes of the game, built in code, in the order of the build settings.</summary>
public static class Scenes
{
	public const string Settings = "\u0010settingScreen";

	public static void Register()
	{
		Engine.AddScene("loginScreen", LoginScreen);
		Engine.AddScene(Settings, SettingsScene);
		Engine.AddScene("playwithFriends", FriendsLobby);
		Engine.AddScene("Random1v1", Random1v1);
		Engine.AddScene("Facebook1v1", Facebook1v1);
		Engine.AddScene("Random1v1Draw", DrawScenes.Random1v1Draw);
		Engine.AddScene("Facebook1v1Draw", DrawScenes.Facebook1v1Draw);
		Engine.AddScene("Random3Draw", ThreeDrawScenes.Random3Draw);
		Engine.AddScene("Facebook3Draw", ThreeDrawScenes.Facebook3Draw);
		Engine.AddScene("Random3", ThreeBlockScenes.Random3);
		Engine.AddScene("Facebook3Random", ThreeBlockScenes.Facebook3Random);
		Engine.AddScene("Random39", ThreeBlockScenes.Random39);
		Engine.AddScene("Facebook39", ThreeBlockScenes.Facebook39);
		Engine.AddScene("Random4Cut", FourScenes.Random4Cut);
		Engine.AddScene("Facebook4Cut", FourScenes.Facebook4Cut);
		Engine.AddScene("Random4six", FourScenes.Random4six);
		Engine.AddScene("Facebook4six", FourScenes.Facebook4six);
		// Four sets, each built twice (double-six and double-nine), make eight tile assets.
		GameScenes.TileSets();
	}

	/// <summary>
	/// The friends lobby: the player's Facebook friends (rows made by friendsManagerScript from
	/// playerInGrid, inviting with ClickFriend), the friends that the server knows (rows made by
	/// fetchFriends from playerField, inviting with AddGameFriend), the three invite slots, the
	/// next button and the decline popup.
	/// </summary>
	static void FriendsLobby()
	{
		GameObject ui = Build.Obj("UI Root");
		friendsManagerScript friends = Build.Add<friendsManagerScript>("friendsManager", ui);
		friends.gameObject.AddComponent<PhotonView>().viewID = 1;
		// One label slot per friend picture held by FriendList.frndList, or none when friendsPic
		// is null.
		friends.friendName = new UILabel[FriendList.frndList.friendsPic?.Length ?? 0];
		friends.grid = Build.Obj("Grid", ui);
		friends.grid.AddComponent<UICenterOnChild>();
		// The invite button's parent is the row, so the handler reaches the row's PlayerCount and
		// passes the row object's name.
		friends.playerInGrid = Engine.BuildAsset("FriendRow", () => FriendRow(g => g.transform.parent.GetComponent<PlayerCount>().ClickFriend(g.transform.parent.name)));
		GameObject selected = Build.Obj("Selected", ui);
		// Three invite slots: the pictures are made here, while the selectedFriends entries start
		// empty.
		friends.selectedFriendspic = new[] { 0, 1, 2 }.Select(i => Build.Add<UITexture>("SelectedPic" + i, selected)).ToArray();
		friends.selectedFriends = new GameObject[3];
		friends.noFriendAddedPic = Build.Picture("noFriendAdded");
		friends.next = Build.Add<nextButton>("next", ui).gameObject;
		Build.Fields(friends, ui, "playerName", "myPlayerNAme", "playerPic", "myPlayerPic", "search");

		fetchFriends fetch = Build.Add<fetchFriends>("Get Friends", ui);
		fetch.friendScript = friends;
		GameObject invited = Build.Obj("Invited", ui);
		fetch.waitingText = new[] { 0, 1, 2 }.Select(i => Build.Obj("Waiting" + i, invited)).ToArray();
		fetch.friendsPic = new[] { 0, 1, 2 }.Select(i => Build.Obj("InvitedFriend" + i, invited, false)).ToArray();
		fetch.invitedFriendsName = fetch.friendsPic.Select(f => Build.Label("Name", f)).ToArray();
		// pic1 to pic3 sit inside the three inactive invited-friend slots; pic4 hangs directly
		// under Invited and stays active.
		UITexture[] pictures = fetch.friendsPic.Select(f => Build.Add<UITexture>("Picture", f)).ToArray();
		fetch.pic1 = pictures[0];
		fetch.pic2 = pictures[1];
		fetch.pic3 = pictures[2];
		fetch.pic4 = Build.Add<UITexture>("Picture4", invited);
		fetch.onlineStatusTexture = new[] { Build.Picture("online"), Build.Picture("offline") };
		fetch.playerField = Engine.BuildAsset("ServerFriendRow", () => FriendRow(g => g.transform.parent.GetComponent<PlayerCount>().AddGameFriend()));
		fetch.PopUp = Engine.BuildAsset("PopUp", () =>
		{
			GameObject popup = new GameObject("PopUp");
			popUpScript message = Build.Add<popUpScript>("Message", popup);
			message.label = message.gameObject.AddComponent<UILabel>();
			return popup;
		});
	}

	/// <summary>A friend row: 0 the name, 1 invite, 2 delete (its name is the invite slot), 3 the status, 4 the online light.</summary>
	static GameObject FriendRow(UIEventListener.VoidDelegate invite)
	{
		GameObject row = new GameObject("FriendRow");
		row.AddComponent<UISprite>();
		row.AddComponent<PlayerCount>();
		Build.Label("Name", row);
		UIEventListener.Get(Build.Button("invite", row).gameObject).onClick = invite;
		// DeleteFriend receives the delete button's own object name, so renaming that button
		// changes the argument.
		UIEventListener.Get(Build.Button("delete", row).gameObject).onClick = g => g.transform.parent.GetComponent<PlayerCount>().DeleteFriend(g.name);
		Build.Label("Status", row);
		Build.Add<UITexture>("Online", row);
		return row;
	}

	static void Facebook1v1()
	{
		GameObject gameplay = Build.Obj("GameplayScene", Build.Obj("UI Root"));
		// With 28 slots, Table puts slot 0 in the middle, the 13 even slots 2–26 to the left and
		// the 14 odd slots 1–27 to the right, each 60 units further out; for example, slot 5 sits
		// at x = 180.
		GameScenes.Table<DistributePoses>(gameplay, 28, game =>
		{
			// Without a lobby there is no opponent label to borrow, so one new label serves as
			// both player2name and oppoName.
			game.player2name = game.oppoName = Build.Label("oppoName", gameplay);
			// The cast holds because Table gives every progress bar a UISprite foreground.
			game.opponentTimer = (UISprite)game._opponentTimer.foregroundWidget;
		});
	}

	static void Random1v1()
	{
		GameObject gameplay = GameScenes.RandomLobby(out randomGameManager lobby);
		GameScenes.Table<DistributePoses>(gameplay, 28, game =>
		{
			// The game shows names on the lobby's own labels, which RandomLobby placed under the
			// gameplay object.
			game.myName = lobby.myGameName;
			game.player2name = lobby.myOppoName;
			game.opponentTimer = (UISprite)game._opponentTimer.foregroundWidget;
		});
	}

	static void LoginScreen()
	{
		GameObject ui = Build.Obj("UI Root");
		// The sound manager, OnlineStatus, FriendList and serverHandler are roots, outside UI
		// Root.
		SoundManagerScript sound = Build.Add<SoundManagerScript>("SoundManager");
		sound.source = sound.gameObject.AddComponent<AudioSource>();
		sound.click = new AudioClip { name = "click" };
		Build.Add<OnlineStatus>("OnlineStatus").tag = "OnlineStatus";
		FriendList friends = Build.Add<FriendList>("ForwardGame");

		LoginScreenHandler login = Build.Add<LoginScreenHandler>("loginScreenScript", ui);
		login.loginScreen = Build.Obj("Loading", ui, false);
		login.progress = Build.Add<UISlider>("Progress Bar", login.loginScreen);
		login.popupbox = Build.Obj("PopupBox", ui, false).transform;
		login.poptext = Build.Label("PopText", login.popupbox.gameObject).transform;

		Build.Add<FacebookHandlerScript>("FacebookHandler", ui).friendList = friends;
		serverHandler server = Build.Add<serverHandler>("serverHandler");
		server.friendManager = friends;
		server.loginFbBTN = Build.Button("FacebookButton", ui).gameObject;
		server.logonGuestBTN = Build.Button("GuestButton", ui).gameObject;
		// The popup object is created inactive under the server handler and is handed back through
		// the out parameter; its label becomes textMessage.
		server.textMessage = Build.Popup("PopUp", server.gameObject, out server.popUp);
		// The server handler gets the same clip instance as the sound manager.
		server.click = sound.click;
	}

	static void SettingsScene()
	{
		GameObject ui = Build.Obj("UI Root");
		Build.Add<settingScreenScript>("settingScreenScript", ui);
		SettingsScreen settings = Build.Add<SettingsScreen>("SettingsScreen", ui);
		settings.playerName = new[] { Build.Label("PlayerName", ui) };
		// Options returns buttons and sprites in the order of the names, so index 0 is
		// BlackDominos here and TableColor3 for the table row.
		settings.dominoColorBtn = Build.Options(ui, out settings.DominoSprite, "BlackDominos", "WhiteDominos");
		settings.spotStyleBTn = Build.Options(ui, out settings.spotStyleSprite, "MonotoneSpot", "ColoredSpot");
		settings.soundEffectBTN = Build.Options(ui, out settings.soundEffectSprite, "SoundOn", "SoundOff");
		settings.tableColorBTN = Build.Options(ui, out settings.tableColorSprite, "TableColor3", "TableColor1", "TableColor2");

		checkFriendRequest requests = Build.Add<checkFriendRequest>("checkFriendRequest", ui);
		requests.ReqPopup = Build.Obj("RequestPopup", ui, false);
		// These request popups use UnityEngine.UI.Text rather than UILabel, and both start
		// inactive.
		requests.ReqText = Build.Add<UnityEngine.UI.Text>("Text", requests.ReqPopup);
		requests.ResponsePopup = Build.Obj("ResponsePopup", ui, false);
		requests.ResponseText = Build.Add<UnityEngine.UI.Text>("Text", requests.ResponsePopup);
	}
}
