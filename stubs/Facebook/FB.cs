// A plain stand-in for the Facebook SDK (a sign-in service, not rebuilt): the calls that the game
// makes. The accounts and their friends come from accounts.json (the setting FB_ACCOUNTS names
// another file); the setting FB_ACCOUNT names the id of the account that signs in, and an account
// that the file doesn't hold is refused as a cancelled sign-in. Callbacks run on the next frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Facebook.Unity;
using UnityEngine;

public static class FB
{
	class Account
	{
		public string id { get; set; }
		public string name { get; set; }
		public string email { get; set; }
		public string country { get; set; }
		public string[] friends { get; set; }
	}

	static Account signedIn;

	public static bool IsLoggedIn { get { return signedIn != null; } }
	public static string UserId { get { return signedIn?.id ?? string.Empty; } }

	static List<Account> Accounts()
	{
		string path = Environment.GetEnvironmentVariable("FB_ACCOUNTS") ?? Path.Combine(AppContext.BaseDirectory, "accounts.json");
		return JsonSerializer.Deserialize<List<Account>>(File.ReadAllText(path));
	}

	public static void Init(InitDelegate onInitComplete)
	{
		Engine.Post(() => onInitComplete?.Invoke());
	}

	public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
	{
		string wanted = Environment.GetEnvironmentVariable("FB_ACCOUNT");
		signedIn = Accounts().FirstOrDefault(a => a.id == wanted);
		Result result = new Result { Cancelled = signedIn == null, RawResult = signedIn == null ? "{\"cancelled\":true}" : "{\"user_id\":\"" + signedIn.id + "\"}" };
		Engine.Post(() => callback?.Invoke(result));
	}

	public static void Logout() { signedIn = null; }

	/// <summary>The Graph calls "/me?fields=..." (id, name, email, country) and "/me/friends" ({"data":[{"id","name"}]}).</summary>
	public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
	{
		Result result = new Result();
		if (signedIn == null)
			result.Error = "not signed in";
		else if (query.StartsWith("/me/friends"))
		{
			List<Account> all = Accounts();
			var friends = signedIn.friends.Select(id => all.FirstOrDefault(a => a.id == id)).Where(a => a != null).Select(a => new { a.id, a.name });
			result.RawResult = JsonSerializer.Serialize(new { data = friends });
		}
		else
			result.RawResult = JsonSerializer.Serialize(new { signedIn.id, signedIn.name, signedIn.email, signedIn.country });
		Engine.Post(() => callback?.Invoke(result));
	}

	public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds, int? maxRecipients, string data, string title, FacebookDelegate<IAppRequestResult> callback)
	{
		Result result = new Result();
		if (signedIn == null)
			result.Error = "not signed in";
		else
		{
			result.To = (to ?? new string[0]).Where(t => !string.IsNullOrEmpty(t)).Take(maxRecipients ?? int.MaxValue).ToList();
			result.RequestID = Guid.NewGuid().ToString("N");
			result.RawResult = JsonSerializer.Serialize(new { request = result.RequestID, to = result.To, message, title, data });
		}
		Engine.Post(() => callback?.Invoke(result));
	}

	class Result : ILoginResult, IGraphResult, IAppRequestResult
	{
		public string Error { get; set; }
		public bool Cancelled { get; set; }
		public string RawResult { get; set; }
		public string RequestID { get; set; }
		public IEnumerable<string> To { get; set; }
	}
}

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod { GET, POST, DELETE }

	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
	}

	public interface ILoginResult : IResult { }
	public interface IGraphResult : IResult { }

	public interface IAppRequestResult : IResult
	{
		string RequestID { get; }
		IEnumerable<string> To { get; }
	}
}
