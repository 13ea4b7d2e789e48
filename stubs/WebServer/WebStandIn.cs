// A plain in-memory stand-in for the game's web server (the dominosAPI/ and gameAPI/ .php
// endpoints), used to run the game locally. It keeps users, Facebook friend lists, requests,
// heartbeats and game reports in memory, and answers the JSON fields that the game's scripts
// read, in the JSON types they read them as. Facebook picture URLs get a blank white PNG.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace WebServer
{
	public class User
	{
		public int Id { get; internal set; }
		public string Name { get; internal set; }
		public string Fbid { get; internal set; }	// empty for a guest
		public string Email { get; internal set; }
		public string Country { get; internal set; }
		public string AccountType { get; internal set; }
		public string DeviceId { get; internal set; }
	}

	public class FriendRequest
	{
		public const string Pending = "0", Accepted = "1", Declined = "2";
		public int Id { get; internal set; }
		public string FromFbid { get; internal set; }
		public string ToFbid { get; internal set; }
		public string RoomName { get; internal set; }
		public string LobbyName { get; internal set; }
		public string Status { get; internal set; }	// Pending, Accepted or Declined
	}

	public class WebStandIn
	{
		// OnlineStatus reports every 600 s; a minute more is allowed before a user counts as offline.
		public const int OnlineSeconds = 600 + 60;

		readonly object sync = new object();
		readonly List<User> users = new List<User>();
		readonly Dictionary<int, List<string>> friendFbids = new Dictionary<int, List<string>>();
		readonly List<FriendRequest> requests = new List<FriendRequest>();
		readonly Dictionary<int, DateTime> lastOnline = new Dictionary<int, DateTime>();
		readonly Dictionary<string, int> gameReports = new Dictionary<string, int>();
		int nextUserId = 1, nextRequestId = 1;
		HttpListener listener;
		static readonly byte[] picture = BlankPng(16, 16);

		public WebStandIn(int port) { Port = port; }

		public int Port { get; private set; }

		// Copies taken under the lock: users, friend fbids by user id, requests, last
		// check_online_status time by user id, send_game_status reports by fbid.
		public List<User> Users { get { lock (sync) return new List<User>(users); } }
		public Dictionary<int, List<string>> FriendFbids { get { lock (sync) return friendFbids.ToDictionary(kv => kv.Key, kv => new List<string>(kv.Value)); } }
		public List<FriendRequest> Requests { get { lock (sync) return new List<FriendRequest>(requests); } }
		public Dictionary<int, DateTime> LastOnline { get { lock (sync) return new Dictionary<int, DateTime>(lastOnline); } }
		public Dictionary<string, int> GameReports { get { lock (sync) return new Dictionary<string, int>(gameReports); } }

		public void Start()
		{
			listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
			listener.Start();
			HttpListener l = listener;
			Task.Run(() => Loop(l));
		}

		public void Stop()
		{
			if (listener != null)
				listener.Close();
			listener = null;
		}

		async Task Loop(HttpListener l)
		{
			while (l.IsListening)
			{
				HttpListenerContext context;
				try { context = await l.GetContextAsync(); }
				catch (Exception) { return; }
				_ = Task.Run(() => Serve(context));
			}
		}

		void Serve(HttpListenerContext context)
		{
			try
			{
				string path = context.Request.Url.AbsolutePath;
				string name = path.Substring(path.LastIndexOf('/') + 1);
				if (name == "picture")
				{
					Send(context, 200, "image/png", picture);
					return;
				}
				Dictionary<string, string> fields = Fields(context.Request);
				object answer;
				lock (sync)
					answer = Answer(name, fields);
				if (answer == null)
					Send(context, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
				else
					Send(context, 200, "application/json", JsonSerializer.SerializeToUtf8Bytes(answer));
			}
			catch (Exception e)
			{
				try { Send(context, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message)); }
				catch (Exception) { }
			}
		}

		// Called under the lock. Returns null for an unknown endpoint.
		object Answer(string endpoint, Dictionary<string, string> f)
		{
			switch (endpoint)
			{
				case "guest_user.php":
				{
					User u = AddUser("", "", "", "", "guest", Get(f, "device_id"));
					u.Name = "Guest" + u.Id;
					return new { flag = 1, userId = u.Id, username = u.Name };
				}
				case "registeruser.php":
				{
					User u = UserByFbid(Get(f, "fbid"));
					if (u != null)
						return new { flag = 3, userid = u.Id };
					u = AddUser(Get(f, "name"), Get(f, "fbid"), Get(f, "email"), Get(f, "country"), Get(f, "accounttype"), "");
					return new { flag = 1, userid = u.Id };
				}
				case "send_fb_friendlist.php":
				{
					User u = UserById(Get(f, "user_id"));
					if (u == null)
						return new { flag = 0 };
					friendFbids[u.Id] = Get(f, "fb_friends_id").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).ToList();
					return new { flag = 1, count = friendFbids[u.Id].Count };
				}
				case "check_online_status.php":
				{
					User u = UserById(Get(f, "user_id"));
					if (u == null)
						return new { flag = 0 };
					lastOnline[u.Id] = DateTime.UtcNow;
					return new { flag = 1 };
				}
				case "get_new_fr_request.php":
				{
					User u = UserById(Get(f, "id"));
					List<object> data = requests
						.Where(r => u != null && u.Fbid != "" && r.ToFbid == u.Fbid && r.Status == FriendRequest.Pending)
						.Select(r => (object)new { frrequest_id = r.Id.ToString(), senderid = r.FromFbid, status = r.Status, name = NameOf(r.FromFbid), room_name = r.RoomName, lobby_name = r.LobbyName })
						.ToList();
					return new { count = data.Count, friends_request_data = data };
				}
				case "create_request.php":
				{
					FriendRequest r = new FriendRequest { Id = nextRequestId++, FromFbid = Get(f, "from_user_fbid"), ToFbid = Get(f, "to_user_fbid"), RoomName = Get(f, "room_name"), LobbyName = Get(f, "lobby_name"), Status = FriendRequest.Pending };
					requests.Add(r);
					return new { request_id = r.Id.ToString() };
				}
				case "accdecline_frrequest.php":
				{
					FriendRequest r = RequestById(Get(f, "request_id"));
					if (r == null || r.Status != FriendRequest.Pending)
						return new { flag = 0 };
					r.Status = Get(f, "accept_decline") == "1" ? FriendRequest.Accepted : FriendRequest.Declined;
					return new { flag = 1, request_id = r.Id.ToString(), status = r.Status };
				}
				case "get_fr_request.php":
				{
					User u = UserById(Get(f, "id"));
					List<string> fbids;
					if (u == null || !friendFbids.TryGetValue(u.Id, out fbids))
						fbids = new List<string>();
					List<object> data = new List<object>();
					foreach (User friend in fbids.Select(UserByFbid).Where(x => x != null))
					{
						bool online = lastOnline.TryGetValue(friend.Id, out DateTime t) && (DateTime.UtcNow - t).TotalSeconds <= OnlineSeconds;
						data.Add(new { name = friend.Name, fbid = friend.Fbid, user_status = online ? "Online" : "Offline", is_online = online ? "1" : "0" });
					}
					return new { count = data.Count, allfriends_request_data = data };
				}
				case "get_request_status.php":
				{
					FriendRequest r = RequestById(Get(f, "request_id"));
					return new { data = new { is_accepted = r == null ? FriendRequest.Pending : r.Status, username = r == null ? "" : NameOf(r.ToFbid) } };
				}
				case "delete_request.php":
					return new { flag = requests.Remove(RequestById(Get(f, "request_id"))) ? 1 : 0 };
				case "send_game_status.php":
				{
					string fbid = Get(f, "user_fbid");
					gameReports[fbid] = gameReports.GetValueOrDefault(fbid) + 1;
					return new { flag = 1, count = gameReports[fbid] };
				}
				case "get_user_profile.php":
				{
					string name = NameOf(Get(f, "fbid"));
					return new { name = name, userData = new { name = name, fbid = Get(f, "fbid") } };
				}
			}
			return null;
		}

		User AddUser(string name, string fbid, string email, string country, string accountType, string deviceId)
		{
			User u = new User { Id = nextUserId++, Name = name, Fbid = fbid, Email = email, Country = country, AccountType = accountType, DeviceId = deviceId };
			users.Add(u);
			return u;
		}

		User UserById(string id) { return users.Find(u => u.Id.ToString() == id); }
		User UserByFbid(string fbid) { return fbid == "" ? null : users.Find(u => u.Fbid == fbid); }
		FriendRequest RequestById(string id) { return requests.Find(r => r.Id.ToString() == id); }
		string NameOf(string fbid) { User u = UserByFbid(fbid); return u == null ? "" : u.Name; }

		static string Get(Dictionary<string, string> f, string key) { return f.TryGetValue(key, out string v) ? v.Trim() : ""; }

		// Query string first, then the url-encoded form body, which wins on a repeated name.
		static Dictionary<string, string> Fields(HttpListenerRequest request)
		{
			Dictionary<string, string> f = new Dictionary<string, string>();
			string body = "";
			if (request.HasEntityBody)
				using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
					body = reader.ReadToEnd();
			foreach (string pair in (request.Url.Query.TrimStart('?') + "&" + body).Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				int eq = pair.IndexOf('=');
				f[WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq))] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
			}
			return f;
		}

		static void Send(HttpListenerContext context, int status, string contentType, byte[] body)
		{
			context.Response.StatusCode = status;
			context.Response.ContentType = contentType;
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}

		// A white RGB PNG: 8-bit samples, each row a filter byte 0 and then the pixels.
		static byte[] BlankPng(int width, int height)
		{
			int row = 1 + 3 * width;
			byte[] raw = new byte[row * height];
			for (int i = 0; i < raw.Length; i++)
				raw[i] = (byte)(i % row == 0 ? 0 : 255);
			MemoryStream idat = new MemoryStream();
			using (ZLibStream z = new ZLibStream(idat, CompressionLevel.Optimal, true))
				z.Write(raw, 0, raw.Length);
			byte[] ihdr = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian(ihdr.AsSpan(0), width);
			BinaryPrimitives.WriteInt32BigEndian(ihdr.AsSpan(4), height);
			ihdr[8] = 8;	// bit depth
			ihdr[9] = 2;	// colour type RGB
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", idat.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		// Length, type, data, and the CRC32 of type and data.
		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] b = new byte[12 + data.Length];
			BinaryPrimitives.WriteInt32BigEndian(b, data.Length);
			Encoding.ASCII.GetBytes(type, 0, 4, b, 4);
			data.CopyTo(b, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= b[i];
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			BinaryPrimitives.WriteUInt32BigEndian(b.AsSpan(8 + data.Length), ~crc);
			s.Write(b, 0, b.Length);
		}
	}
}
