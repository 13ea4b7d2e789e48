// A small replacement for the Boomlagoon JSON plug-in, handing the parsing on to System.Text.Json.
// Only the members that the game calls.
using System.Text.Json;

namespace Boomlagoon.JSON
{
	public class JSONValue
	{
		internal readonly JsonElement element;
		internal JSONValue(JsonElement element) { this.element = element; }
		internal string Str { get { return element.ValueKind == JsonValueKind.String ? element.GetString() : element.GetRawText(); } }
		internal double Number { get { return element.GetDouble(); } }
		/// <summary>The value's JSON text: a string keeps its quotes.</summary>
		public override string ToString() { return element.GetRawText(); }
	}

	public class JSONArray
	{
		readonly JsonElement element;
		internal JSONArray(JsonElement element) { this.element = element; }
		public int Length { get { return element.GetArrayLength(); } }
		public JSONValue this[int index] { get { return new JSONValue(element[index]); } }
		public override string ToString() { return element.GetRawText(); }
	}

	public class JSONObject
	{
		readonly JsonElement element;
		JSONObject(JsonElement element) { this.element = element; }

		/// <summary>The object in the text, or null when the text is not a JSON object.</summary>
		public static JSONObject Parse(string text)
		{
			try
			{
				JsonElement e = JsonDocument.Parse(text).RootElement;
				return e.ValueKind == JsonValueKind.Object ? new JSONObject(e) : null;
			}
			catch (JsonException)
			{
				return null;
			}
		}

		public bool ContainsKey(string key) { return element.TryGetProperty(key, out _); }
		public JSONValue GetValue(string key) { return element.TryGetProperty(key, out JsonElement v) ? new JSONValue(v) : null; }
		public string GetString(string key) { return GetValue(key)?.Str; }
		public double GetNumber(string key) { return GetValue(key)?.Number ?? double.NaN; }
		public JSONArray GetArray(string key) { return element.TryGetProperty(key, out JsonElement v) && v.ValueKind == JsonValueKind.Array ? new JSONArray(v) : null; }
		public override string ToString() { return element.GetRawText(); }
	}
}
