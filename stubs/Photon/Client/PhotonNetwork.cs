// A plain stand-in for PUN classic's client (Photon Unity Networking), talking to the game-server
// stand-in in stubs/Photon/Server by TCP, one JSON object a line. The server's address comes from
// PhotonServerSettings.json (the path in PHOTON_SETTINGS, else the file beside the program), default
// 127.0.0.1:5055. A reader thread only queues what arrives; the hidden "PhotonMono" object hands it
// out in its Update, so every callback and RPC runs on the frame loop's thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using UnityEngine;

public static class PhotonNetwork
{
	public static bool autoJoinLobby = true;

	static string playerNameValue = "";
	static readonly PhotonPlayer local = new PhotonPlayer(-1, "", true);
	static readonly SortedDictionary<int, PhotonPlayer> players = new SortedDictionary<int, PhotonPlayer>();
	static Room currentRoom;
	internal static int masterId;
	static RoomInfo[] roomList = new RoomInfo[0];
	static bool offline;
	static Connection conn;
	static PhotonHandler handler;
	static string holdLevel;
	static int holdFrame;

	public static PhotonPlayer player { get { return local; } }
	public static bool connected { get { return offline || (conn != null && conn.ready); } }
	public static bool inRoom { get { return currentRoom != null; } }
	public static Room room { get { return currentRoom; } }
	public static PhotonPlayer[] playerList { get { return players.Values.ToArray(); } }
	public static PhotonPlayer[] otherPlayers { get { return players.Values.Where(p => p != local).ToArray(); } }
	public static PhotonPlayer masterClient { get { return players.TryGetValue(masterId, out PhotonPlayer p) ? p : null; } }
	public static bool isMasterClient { get { return offline || (inRoom && masterId == local.ID); } }
	public static RoomInfo[] GetRoomList() { return roomList.ToArray(); }

	public static string playerName
	{
		get { return playerNameValue; }
		set
		{
			value = value ?? "";
			if (value == playerNameValue)
				return;
			playerNameValue = local.nameValue = value;
			Op("name", w => w.WriteString("name", value));
		}
	}

	public static bool offlineMode
	{
		get { return offline; }
		set
		{
			if (value == offline)
				return;
			if (value && conn != null)
			{
				Debug.LogError("Can't start OFFLINE mode while connected!");
				return;
			}
			offline = value;
			ClearRoom();
			if (value)
			{
				// Unlike PUN, where turning the offline mode on only sets the local player's ID to
				// 1 and calls OnConnectedToMaster, with no room until one is created or joined,
				// this stub puts the player into an offline room at once, so inRoom is already
				// true.
				EnterOfflineRoom("offline room", null, false);
				Notify("OnConnectedToMaster");
			}
		}
	}

	public static bool ConnectUsingSettings(string gameVersion)
	{
		if (conn != null)
		{
			Debug.LogWarning("ConnectUsingSettings() failed. Can only connect while in state 'Disconnected'.");
			return false;
		}
		if (offline)
		{
			offlineMode = false;
			Debug.LogWarning("ConnectUsingSettings() disabled the offline mode. No longer offline.");
		}
		if (handler == null || !Engine.AllObjects().Contains(handler.gameObject))
		{
			GameObject go = new GameObject("PhotonMono");
			UnityEngine.Object.DontDestroyOnLoad(go);
			handler = go.AddComponent<PhotonHandler>();
		}
		string host = "127.0.0.1";
		int port = 5055;
		string path = Environment.GetEnvironmentVariable("PHOTON_SETTINGS");
		if (string.IsNullOrEmpty(path))
			path = Path.Combine(AppContext.BaseDirectory, "PhotonServerSettings.json");
		try
		{
			if (File.Exists(path))
			{
				using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path));
				if (doc.RootElement.TryGetProperty("ServerAddress", out JsonElement a))
					host = a.GetString();
				if (doc.RootElement.TryGetProperty("ServerPort", out JsonElement p))
					port = p.GetInt32();
			}
		}
		catch (Exception e) { Debug.LogError("Could not read " + path + ": " + e.Message); }
		conn = new Connection(host, port, gameVersion ?? "");
		return true;
	}

	/// <summary>Closes the connection and forgets the room, the players, the queue and the offline mode.</summary>
	public static void Disconnect()
	{
		bool was = conn != null || offline;
		conn?.Close();
		conn = null;
		offline = false;
		holdLevel = null;
		roomList = new RoomInfo[0];
		ClearRoom();
		if (was)
			Notify("OnDisconnectedFromPhoton");
	}

	public static bool JoinRandomRoom() { return JoinRandomRoom(null, 0); }
	public static bool JoinRandomRoom(ExitGames.Client.Photon.Hashtable expectedCustomRoomProperties, byte expectedMaxPlayers)
	{
		if (offline)
			return EnterOfflineRoom("offline room", null, true);
		// expectedCustomRoomProperties is ignored in this stub; PUN only matches rooms whose
		// custom properties equal the ones given. Only the player count is sent.
		return Ready("JoinRandomRoom") && Op("joinRandom", w => w.WriteNumber("max", expectedMaxPlayers));
	}

	public static bool CreateRoom(string roomName) { return CreateRoom(roomName, null, null); }
	public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		if (offline)
			return EnterOfflineRoom(roomName, roomOptions, true);
		// typedLobby is ignored in this stub; PUN creates the room in the lobby given.
		return Ready("CreateRoom") && Op("create", w => RoomFields(w, roomName, roomOptions));
	}

	public static bool JoinRoom(string roomName)
	{
		if (offline)
			return EnterOfflineRoom(roomName, null, true);
		if (string.IsNullOrEmpty(roomName))
		{
			Debug.LogError("JoinRoom failed. A roomname is required. If you don't know one, how will you join?");
			return false;
		}
		return Ready("JoinRoom") && Op("join", w => w.WriteString("room", roomName));
	}

	public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		if (offline)
			return EnterOfflineRoom(roomName, roomOptions, true);
		if (string.IsNullOrEmpty(roomName))
		{
			Debug.LogError("JoinOrCreateRoom failed. A roomname is required. If you don't know one, how will you join?");
			return false;
		}
		// typedLobby is ignored here too, unlike PUN.
		return Ready("JoinOrCreateRoom") && Op("joinOrCreate", w => RoomFields(w, roomName, roomOptions));
	}

	public static bool LeaveRoom()
	{
		if (offline)
		{
			ClearRoom();
			Notify("OnLeftRoom");
			return true;
		}
		if (!inRoom)
		{
			Debug.LogWarning("PhotonNetwork.LeaveRoom() failed: not in a room.");
			return false;
		}
		return Op("leave", null);
	}

	/// <summary>Loads the level here; the master client also has the server pass it on to the room.</summary>
	public static void LoadLevel(string levelName)
	{
		// PUN only passes the level on to the room when automaticallySyncScene is set; this stub
		// has no such setting, so the master client always passes it on.
		if (!offline && inRoom && isMasterClient)
			Op("load", w => w.WriteString("level", levelName));
		LoadHere(levelName);
	}

	static void LoadHere(string levelName)
	{
		Application.LoadLevel(levelName);
		if (Engine.SceneNames.Contains(levelName))
		{
			holdLevel = levelName;
			holdFrame = Time.frameCount;
		}
	}

	internal static void RPC(PhotonView view, string method, PhotonTargets target, object[] args)
	{
		bool toOthers = target != PhotonTargets.MasterClient;
		bool here = target == PhotonTargets.All || target == PhotonTargets.AllBuffered || (!toOthers && isMasterClient);
		if (!offline && !(here && !toOthers))
		{
			if (!inRoom)
			{
				Debug.LogWarning("RPCs can only be sent in rooms. Call of \"" + method + "\" gets executed locally only, if at all.");
				return;
			}
			string line;
			try
			{
				line = Json("rpc", w =>
				{
					w.WriteNumber("view", view.viewID);
					w.WriteString("method", method);
					w.WriteString("target", toOthers ? "others" : "master");
					w.WriteBoolean("buffered", target == PhotonTargets.AllBuffered || target == PhotonTargets.OthersBuffered);
					w.WritePropertyName("args");
					PhotonView.WriteArgs(w, args);
				});
			}
			catch (ArgumentException e)
			{
				Debug.LogError(e.Message);
				return;
			}
			conn?.Send(line);
		}
		if (here)
			view.Execute(method, args);
	}

	internal static void SendRoomProps(bool isOpen, bool isVisible)
	{
		if (!offline)
			Op("props", w => { w.WriteBoolean("open", isOpen); w.WriteBoolean("visible", isVisible); });
	}

	static bool Ready(string what)
	{
		if (conn != null && conn.ready && !inRoom)
			return true;
		Debug.LogError(what + " failed. Client is not on Master Server or not yet ready to call operations. Wait for callback: OnJoinedLobby or OnConnectedToMaster.");
		return false;
	}

	static void RoomFields(Utf8JsonWriter w, string roomName, RoomOptions options)
	{
		options = options ?? new RoomOptions();
		if (string.IsNullOrEmpty(roomName))
			w.WriteNull("room");
		else
			w.WriteString("room", roomName);
		w.WriteNumber("max", options.maxPlayers);
		w.WriteBoolean("open", options.isOpen);
		w.WriteBoolean("visible", options.isVisible);
	}

	static string Json(string op, Action<Utf8JsonWriter> body)
	{
		MemoryStream ms = new MemoryStream();
		using (Utf8JsonWriter w = new Utf8JsonWriter(ms))
		{
			w.WriteStartObject();
			w.WriteString("op", op);
			if (op == "create" || op.StartsWith("join"))
				w.WriteString("name", playerNameValue);
			body?.Invoke(w);
			w.WriteEndObject();
		}
		return Encoding.UTF8.GetString(ms.ToArray());
	}

	static bool Op(string op, Action<Utf8JsonWriter> body)
	{
		conn?.Send(Json(op, body));
		return true;
	}

	static bool EnterOfflineRoom(string roomName, RoomOptions options, bool callbacks)
	{
		ClearRoom();
		currentRoom = new Room(string.IsNullOrEmpty(roomName) ? "offline room" : roomName, options?.maxPlayers ?? 0, options?.isOpen ?? true, options?.isVisible ?? true);
		local.id = masterId = 1;
		players[1] = local;
		if (callbacks)
		{
			Notify("OnCreatedRoom");
			Notify("OnJoinedRoom");
		}
		return true;
	}

	static void ClearRoom()
	{
		currentRoom = null;
		players.Clear();
		masterId = 0;
		local.id = -1;
	}

	/// <summary>Calls the method of that name on every MonoBehaviour of the active objects, as PUN's SendMonoMessage does.</summary>
	static void Notify(string message, object arg = null)
	{
		foreach (UnityEngine.MonoBehaviour b in Engine.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<UnityEngine.MonoBehaviour>()).ToList())
			if (b && !(b is PhotonHandler))
				Engine.CallMessage(b, message, arg);
	}

	/// <summary>Hands out what the server sent, on the frame loop's thread; holds back while a level loads.</summary>
	internal static void Dispatch()
	{
		while (conn != null)
		{
			if (holdLevel != null)
			{
				if (Application.loadedLevelName != holdLevel || Time.frameCount <= holdFrame)
					return;
				holdLevel = null;
			}
			Connection c = conn;
			string line;
			lock (c.inbox)
			{
				if (c.inbox.Count == 0)
					return;
				line = c.inbox.Dequeue();
			}
			try
			{
				using JsonDocument doc = JsonDocument.Parse(line);
				Handle(c, doc.RootElement);
			}
			catch (Exception e) { Debug.LogException(e); }
		}
	}

	static void Handle(Connection c, JsonElement m)
	{
		switch (m.GetProperty("ev").GetString())
		{
			case "_connected":
				c.ready = true;
				c.Send(Json("hello", w => { w.WriteString("version", c.version); w.WriteString("name", playerNameValue); w.WriteBoolean("lobby", autoJoinLobby); }));
				Notify("OnConnectedToPhoton");
				break;
			case "_failed":
				conn = null;
				c.Close();
				Notify("OnFailedToConnectToPhoton", DisconnectCause.ExceptionOnConnect);
				Notify("OnDisconnectedFromPhoton");
				break;
			case "_dropped":
				conn = null;
				c.Close();
				roomList = new RoomInfo[0];
				ClearRoom();
				Notify("OnConnectionFail", DisconnectCause.DisconnectByServer);
				Notify("OnDisconnectedFromPhoton");
				break;
			case "welcome":
				Notify(autoJoinLobby ? "OnJoinedLobby" : "OnConnectedToMaster");
				break;
			case "rooms":
				roomList = m.GetProperty("rooms").EnumerateArray().Select(r => new RoomInfo(r.GetProperty("name").GetString(), r.GetProperty("count").GetInt32(),
					r.GetProperty("max").GetInt32(), r.GetProperty("open").GetBoolean(), r.GetProperty("visible").GetBoolean())).ToArray();
				Notify("OnReceivedRoomListUpdate");
				break;
			case "fail":
				string op = m.GetProperty("op").GetString();
				object[] codeAndMsg = { (short)m.GetProperty("code").GetInt32(), m.GetProperty("msg").GetString() };
				Debug.LogWarning(op + " failed: " + codeAndMsg[1]);
				Notify(op == "create" ? "OnPhotonCreateRoomFailed" : op == "joinRandom" ? "OnPhotonRandomJoinFailed" : "OnPhotonJoinRoomFailed", codeAndMsg);
				break;
			case "joined":
				JsonElement r0 = m.GetProperty("room");
				ClearRoom();
				currentRoom = new Room(r0.GetProperty("name").GetString(), r0.GetProperty("max").GetInt32(), r0.GetProperty("open").GetBoolean(), r0.GetProperty("visible").GetBoolean());
				local.id = m.GetProperty("actor").GetInt32();
				foreach (JsonElement p in m.GetProperty("players").EnumerateArray())
				{
					int id = p.GetProperty("id").GetInt32();
					players[id] = id == local.id ? local : new PhotonPlayer(id, p.GetProperty("name").GetString(), false);
				}
				masterId = m.GetProperty("master").GetInt32();
				if (m.GetProperty("created").GetBoolean())
					Notify("OnCreatedRoom");
				Notify("OnJoinedRoom");
				break;
			case "enter":
				PhotonPlayer entered = new PhotonPlayer(m.GetProperty("id").GetInt32(), m.GetProperty("name").GetString(), false);
				players[entered.id] = entered;
				Notify("OnPhotonPlayerConnected", entered);
				break;
			case "exit":
				// As PUN: the new master is set (and announced) before the leaving player is removed and announced.
				if (players.TryGetValue(m.GetProperty("id").GetInt32(), out PhotonPlayer gone))
				{
					int master = m.GetProperty("master").GetInt32();
					if (master != masterId)
					{
						masterId = master;
						Notify("OnMasterClientSwitched", masterClient);
					}
					players.Remove(gone.id);
					Notify("OnPhotonPlayerDisconnected", gone);
				}
				break;
			case "name":
				if (players.TryGetValue(m.GetProperty("id").GetInt32(), out PhotonPlayer named) && named != local)
					named.nameValue = m.GetProperty("name").GetString();
				break;
			case "props":
				currentRoom?.Set(m.GetProperty("open").GetBoolean(), m.GetProperty("visible").GetBoolean());
				break;
			case "rpc":
				PhotonView.Receive(m.GetProperty("view").GetInt32(), m.GetProperty("method").GetString(), PhotonView.ReadArgs(m.GetProperty("args")));
				break;
			case "load":
				LoadHere(m.GetProperty("level").GetString());
				break;
			case "left":
				ClearRoom();
				Notify("OnLeftRoom");
				Notify(autoJoinLobby ? "OnJoinedLobby" : "OnConnectedToMaster");
				break;
		}
	}

	/// <summary>One TCP connection to the server; its thread connects, then queues each line that arrives.</summary>
	sealed class Connection
	{
		public readonly Queue<string> inbox = new Queue<string>();
		public readonly string version;
		public bool ready;
		readonly TcpClient tcp = new TcpClient { NoDelay = true };
		StreamWriter writer;
		volatile bool closed;

		public Connection(string host, int port, string version)
		{
			this.version = version;
			new Thread(() => Run(host, port)) { IsBackground = true, Name = "Photon reader" }.Start();
		}

		void Run(string host, int port)
		{
			try
			{
				tcp.Connect(host, port);
				lock (this)
				{
					if (closed)
						return;
					writer = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
				}
			}
			catch (Exception)
			{
				Push("{\"ev\":\"_failed\"}");
				return;
			}
			Push("{\"ev\":\"_connected\"}");
			try
			{
				StreamReader reader = new StreamReader(tcp.GetStream(), Encoding.UTF8);
				string line;
				while ((line = reader.ReadLine()) != null)
					Push(line);
			}
			catch (Exception) { }
			Push("{\"ev\":\"_dropped\"}");
		}

		void Push(string line)
		{
			lock (inbox)
				if (!closed)
					inbox.Enqueue(line);
		}

		public void Send(string line)
		{
			lock (this)
			{
				if (writer == null || closed)
					return;
				try { writer.WriteLine(line); }
				catch (Exception) { }
			}
		}

		public void Close()
		{
			lock (this)
			{
				closed = true;
				try { tcp.Close(); }
				catch (Exception) { }
			}
		}
	}
}

/// <summary>The hidden object's script that hands out the queued messages each frame, as PUN's PhotonHandler does.</summary>
class PhotonHandler : UnityEngine.MonoBehaviour
{
	void Update() { PhotonNetwork.Dispatch(); }
}
