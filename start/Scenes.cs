using UnityEngine;

/// <summary>The scenes of the game, built in code, in the order of the build settings.</summary>
public static class Scenes
{
	public const string Settings = "\u0010settingScreen";

	public static void Register()
	{
		Engine.AddScene("loginScreen", LoginScreen);
		Engine.AddScene(Settings, SettingsScene);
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
		GameScenes.TileSets();
	}

	static void Facebook1v1()
	{
		GameObject gameplay = Build.Obj("GameplayScene", Build.Obj("UI Root"));
		GameScenes.Table<DistributePoses>(gameplay, 28, game =>
		{
			game.player2name = game.oppoName = Build.Label("oppoName", gameplay);
			game.opponentTimer = (UISprite)game._opponentTimer.foregroundWidget;
		});
	}

	static void Random1v1()
	{
		GameObject gameplay = GameScenes.RandomLobby(out randomGameManager lobby);
		GameScenes.Table<DistributePoses>(gameplay, 28, game =>
		{
			game.myName = lobby.myGameName;
			game.player2name = lobby.myOppoName;
			game.opponentTimer = (UISprite)game._opponentTimer.foregroundWidget;
		});
	}

	static void LoginScreen()
	{
		GameObject ui = Build.Obj("UI Root");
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
		server.textMessage = Build.Popup("PopUp", server.gameObject, out server.popUp);
		server.click = sound.click;
	}

	static void SettingsScene()
	{
		GameObject ui = Build.Obj("UI Root");
		Build.Add<settingScreenScript>("settingScreenScript", ui);
		SettingsScreen settings = Build.Add<SettingsScreen>("SettingsScreen", ui);
		settings.playerName = new[] { Build.Label("PlayerName", ui) };
		settings.dominoColorBtn = Build.Options(ui, out settings.DominoSprite, "BlackDominos", "WhiteDominos");
		settings.spotStyleBTn = Build.Options(ui, out settings.spotStyleSprite, "MonotoneSpot", "ColoredSpot");
		settings.soundEffectBTN = Build.Options(ui, out settings.soundEffectSprite, "SoundOn", "SoundOff");
		settings.tableColorBTN = Build.Options(ui, out settings.tableColorSprite, "TableColor3", "TableColor1", "TableColor2");

		checkFriendRequest requests = Build.Add<checkFriendRequest>("checkFriendRequest", ui);
		requests.ReqPopup = Build.Obj("RequestPopup", ui, false);
		requests.ReqText = Build.Add<UnityEngine.UI.Text>("Text", requests.ReqPopup);
		requests.ResponsePopup = Build.Obj("ResponsePopup", ui, false);
		requests.ResponseText = Build.Add<UnityEngine.UI.Text>("Text", requests.ResponsePopup);
	}
}
