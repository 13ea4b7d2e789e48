// Stand-in for the Unity engine: WWW and WWWForm doing real HTTP. The setting DOMINOES_WEB
// (default http://127.0.0.1:8080) receives every request, whatever host the URL names: the path
// and the query string are kept.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value ?? string.Empty)); }
		public void AddField(string name, int value) { AddField(name, value.ToString()); }
		public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value)))); } }
	}

	public sealed class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		readonly Task task;
		byte[] body;
		string failure;

		public string url { get; private set; }

		public WWW(string url) : this(url, (WWWForm)null) { }

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			Uri target = Redirect(url);
			task = Task.Run(async () =>
			{
				try
				{
					HttpResponseMessage r = form == null
						? await client.GetAsync(target)
						: await client.PostAsync(target, new FormUrlEncodedContent(form.fields));
					body = await r.Content.ReadAsByteArrayAsync();
					if (!r.IsSuccessStatusCode)
						failure = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
				catch (Exception e)
				{
					body = new byte[0];
					failure = e.InnerException?.Message ?? e.Message;
				}
			});
		}

		static Uri Redirect(string url)
		{
			Uri original = new Uri(url);
			Uri web = new Uri(Environment.GetEnvironmentVariable("DOMINOES_WEB") ?? "http://127.0.0.1:8080");
			return new Uri(web.GetLeftPart(UriPartial.Authority) + original.PathAndQuery);
		}

		public bool isDone { get { return task.IsCompleted; } }
		public string error { get { return isDone ? failure : null; } }
		public byte[] bytes { get { return isDone ? body : new byte[0]; } }
		public string text { get { return isDone ? Encoding.UTF8.GetString(body) : string.Empty; } }
		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(8, 8) { name = url };
				t.LoadImage(bytes);
				return t;
			}
		}
		/// <summary>
		/// Empty: the request keeps running, whereas Unity's Dispose aborts a WWW that is still in
		/// progress.
		/// </summary>
		public void Dispose() { }
	}
}
