// A plain stand-in for the Photon game server, for local play. TCP on 127.0.0.1, one JSON object a
// line each way. It keeps rooms (apart for each game version), their players with actor ids from 1
// up (never reused in a room; the lowest one present is the master client), the buffered RPCs
// (replayed in order to later joiners, kept when their sender leaves), the level the master loaded
// (passed on to later joiners) and the list of open, visible rooms for the lobby. A room with no
// players is removed.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace PhotonServer
{
	public class GameServer
	{
		class Client
		{
			public TcpClient Tcp;
			public readonly BlockingCollection<string> Out = new BlockingCollection<string>();
			public string Version = "", Name = "";
			public bool Lobby;
			public Room Room;
			public int Actor;
		}

		class Room
		{
			public string Name, Version, Level;
			public int Max, NextActor = 1;
			public bool Open = true, Visible = true;
			public readonly List<Client> Players = new List<Client>();
			public readonly List<string> Buffered = new List<string>();
			public bool Full { get { return Max > 0 && Players.Count >= Max; } }
			public Client Master { get { return Players.OrderBy(p => p.Actor).FirstOrDefault(); } }
		}

		// PUN's error codes for failed joins.
		const int GameIdAlreadyExists = 32766, GameFull = 32765, GameClosed = 32764, NoRandomMatchFound = 32760, GameDoesNotExist = 32758, NotAllowed = -3;

		readonly object gate = new object();
		readonly List<Client> clients = new List<Client>();
		readonly List<Room> rooms = new List<Room>();
		TcpListener listener;

		public int Port { get; private set; }

		public GameServer(int port) { Port = port; }

		/// <summary>Listens on 127.0.0.1; with port 0 the system picks one, and Port tells which.</summary>
		public void Start()
		{
			listener = new TcpListener(IPAddress.Loopback, Port);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			new Thread(Accept) { IsBackground = true, Name = "photon accept" }.Start();
		}

		public void Stop()
		{
			listener?.Stop();
			lock (gate)
			{
				foreach (Client c in clients)
					c.Tcp.Close();
				clients.Clear();
				rooms.Clear();
			}
		}

		void Accept()
		{
			while (true)
			{
				TcpClient tcp;
				try { tcp = listener.AcceptTcpClient(); }
				catch (Exception) { return; }
				tcp.NoDelay = true;
				Client c = new Client { Tcp = tcp };
				lock (gate)
					clients.Add(c);
				new Thread(() => Write(c)) { IsBackground = true, Name = "photon write" }.Start();
				new Thread(() => Read(c)) { IsBackground = true, Name = "photon read" }.Start();
			}
		}

		void Write(Client c)
		{
			try
			{
				StreamWriter w = new StreamWriter(c.Tcp.GetStream(), new UTF8Encoding(false)) { NewLine = "\n" };
				foreach (string line in c.Out.GetConsumingEnumerable())
				{
					w.WriteLine(line);
					if (c.Out.Count == 0)
						w.Flush();
				}
			}
			catch (Exception) { }
			c.Tcp.Close();
		}

		void Read(Client c)
		{
			try
			{
				StreamReader r = new StreamReader(c.Tcp.GetStream(), Encoding.UTF8);
				string line;
				while ((line = r.ReadLine()) != null)
					lock (gate)
						Handle(c, line);
			}
			catch (Exception) { }
			lock (gate)
			{
				string version = c.Room?.Version;
				Leave(c);
				clients.Remove(c);
				if (version != null)
					SendRooms(version);
			}
			c.Out.CompleteAdding();
		}

		static void Send(Client c, string line)
		{
			try { c.Out.Add(line); }
			catch (InvalidOperationException) { }
		}

		static string Ev(string ev, Action<Utf8JsonWriter> body = null)
		{
			MemoryStream ms = new MemoryStream();
			using (Utf8JsonWriter w = new Utf8JsonWriter(ms))
			{
				w.WriteStartObject();
				w.WriteString("ev", ev);
				body?.Invoke(w);
				w.WriteEndObject();
			}
			return Encoding.UTF8.GetString(ms.ToArray());
		}

		static string Str(JsonElement m, string key) { return m.TryGetProperty(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : null; }
		static int Int(JsonElement m, string key) { return m.TryGetProperty(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : 0; }
		static bool Bool(JsonElement m, string key, bool otherwise) { return m.TryGetProperty(key, out JsonElement v) && (v.ValueKind == JsonValueKind.True || v.ValueKind == JsonValueKind.False) ? v.GetBoolean() : otherwise; }

		Room Find(string version, string name) { return rooms.FirstOrDefault(r => r.Version == version && r.Name == name); }

		void Handle(Client c, string line)
		{
			JsonDocument doc;
			try { doc = JsonDocument.Parse(line); }
			catch (JsonException) { return; }
			using (doc)
			{
				JsonElement m = doc.RootElement;
				string op = Str(m, "op");
				Room room = c.Room;
				if (op == "create" || (op != null && op.StartsWith("join")))
				{
					c.Name = Str(m, "name") ?? c.Name;
					if (room != null)
					{
						Fail(c, op, NotAllowed, "Already in a room.");
						return;
					}
				}
				switch (op)
				{
					case "hello":
						c.Version = Str(m, "version") ?? "";
						c.Name = Str(m, "name") ?? "";
						c.Lobby = Bool(m, "lobby", true);
						Send(c, Ev("welcome"));
						if (c.Lobby)
							Send(c, RoomList(c.Version));
						break;
					case "name":
						c.Name = Str(m, "name") ?? "";
						if (room != null)
							Others(c, Ev("name", w => { w.WriteNumber("id", c.Actor); w.WriteString("name", c.Name); }));
						break;
					case "create":
					case "joinOrCreate":
						string name = Str(m, "room");
						room = string.IsNullOrEmpty(name) ? null : Find(c.Version, name);
						if (room == null)
						{
							room = new Room { Name = string.IsNullOrEmpty(name) ? Guid.NewGuid().ToString() : name, Version = c.Version, Max = Int(m, "max"), Open = Bool(m, "open", true), Visible = Bool(m, "visible", true) };
							rooms.Add(room);
							Join(c, room, true);
						}
						else if (op == "create")
							Fail(c, op, GameIdAlreadyExists, "A game with the specified id already exist.");
						else
							JoinChecked(c, op, room);
						break;
					case "join":
						JoinChecked(c, op, Find(c.Version, Str(m, "room")));
						break;
					case "joinRandom":
						int max = Int(m, "max");
						room = rooms.FirstOrDefault(r => r.Version == c.Version && r.Open && r.Visible && !r.Full && (max == 0 || r.Max == max));
						if (room == null)
							Fail(c, op, NoRandomMatchFound, "No match found");
						else
							Join(c, room, false);
						break;
					case "leave":
						if (room == null)
							break;
						Leave(c);
						Send(c, Ev("left"));
						SendRooms(room.Version);
						break;
					case "props":
						if (room == null)
							break;
						// Only open and visible are kept and passed on; Photon rooms also store
						// custom room properties, which this stub drops.
						room.Open = Bool(m, "open", room.Open);
						room.Visible = Bool(m, "visible", room.Visible);
						Others(c, Ev("props", w => { w.WriteBoolean("open", room.Open); w.WriteBoolean("visible", room.Visible); }));
						SendRooms(room.Version);
						break;
					case "load":
						if (room == null)
							break;
						room.Level = Str(m, "level");
						Others(c, Ev("load", w => w.WriteString("level", room.Level)));
						break;
					case "rpc":
						if (room == null)
							break;
						string ev = Ev("rpc", w =>
						{
							w.WriteNumber("view", Int(m, "view"));
							w.WriteString("method", Str(m, "method"));
							w.WritePropertyName("args");
							if (m.TryGetProperty("args", out JsonElement args) && args.ValueKind == JsonValueKind.Array)
								args.WriteTo(w);
							else
								w.WriteRawValue("[]");
						});
						if (Str(m, "target") == "master")
							Send(room.Master, ev);
						else
						{
							Others(c, ev);
							// Entries here stay until the room itself is removed; Photon rooms by
							// default drop a leaving actor's cached events.
							if (Bool(m, "buffered", false))
								room.Buffered.Add(ev);
						}
						break;
				}
			}
		}

		void Fail(Client c, string op, int code, string msg)
		{
			Send(c, Ev("fail", w => { w.WriteString("op", op); w.WriteNumber("code", code); w.WriteString("msg", msg); }));
		}

		void JoinChecked(Client c, string op, Room room)
		{
			if (room == null)
				Fail(c, op, GameDoesNotExist, "Game does not exist");
			else if (!room.Open)
				Fail(c, op, GameClosed, "Game closed");
			else if (room.Full)
				Fail(c, op, GameFull, "Game full");
			else
				Join(c, room, false);
		}

		/// <summary>Puts the client in the room; it gets the room, then the level loaded there, then the buffered RPCs in order.</summary>
		void Join(Client c, Room room, bool created)
		{
			c.Room = room;
			c.Actor = room.NextActor++;
			room.Players.Add(c);
			Send(c, Ev("joined", w =>
			{
				w.WriteBoolean("created", created);
				w.WriteStartObject("room");
				w.WriteString("name", room.Name);
				w.WriteNumber("max", room.Max);
				w.WriteBoolean("open", room.Open);
				w.WriteBoolean("visible", room.Visible);
				w.WriteEndObject();
				w.WriteNumber("actor", c.Actor);
				w.WriteNumber("master", room.Master.Actor);
				w.WriteStartArray("players");
				foreach (Client p in room.Players)
				{
					w.WriteStartObject();
					w.WriteNumber("id", p.Actor);
					w.WriteString("name", p.Name);
					w.WriteEndObject();
				}
				w.WriteEndArray();
			}));
			Others(c, Ev("enter", w => { w.WriteNumber("id", c.Actor); w.WriteString("name", c.Name); }));
			if (room.Level != null)
				Send(c, Ev("load", w => w.WriteString("level", room.Level)));
			foreach (string rpc in room.Buffered)
				Send(c, rpc);
			SendRooms(room.Version);
		}

		/// <summary>Takes the client out of its room; the others hear who left and who is master now.</summary>
		void Leave(Client c)
		{
			Room room = c.Room;
			if (room == null)
				return;
			room.Players.Remove(c);
			c.Room = null;
			if (room.Players.Count == 0)
				rooms.Remove(room);
			else
				Others(c, Ev("exit", w => { w.WriteNumber("id", c.Actor); w.WriteNumber("master", room.Master.Actor); }), room);
		}

		void Others(Client c, string line, Room room = null)
		{
			foreach (Client p in (room ?? c.Room).Players)
				if (p != c)
					Send(p, line);
		}

		string RoomList(string version)
		{
			return Ev("rooms", w =>
			{
				w.WriteStartArray("rooms");
				foreach (Room r in rooms.Where(r => r.Version == version && r.Open && r.Visible))
				{
					w.WriteStartObject();
					w.WriteString("name", r.Name);
					w.WriteNumber("count", r.Players.Count);
					w.WriteNumber("max", r.Max);
					w.WriteBoolean("open", r.Open);
					w.WriteBoolean("visible", r.Visible);
					w.WriteEndObject();
				}
				w.WriteEndArray();
			});
		}

		/// <summary>Sends the room list to the clients of that version that are in the lobby (not in a room).</summary>
		void SendRooms(string version)
		{
			string list = RoomList(version);
			foreach (Client c in clients.Where(c => c.Version == version && c.Lobby && c.Room == null))
				Send(c, list);
		}
	}
}
