// Stand-in for SimpleJSON (JSON node tree with indexers), on System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string json)
		{
			using JsonDocument doc = JsonDocument.Parse(json);
			return new JSONNode(doc.RootElement.Clone());
		}
	}

	public class JSONNode
	{
		readonly JsonElement element;

		internal JSONNode(JsonElement element) => this.element = element;

		// A missing key gives an empty node: its Value is "" and it can be indexed further.
		public JSONNode this[string key] =>
			new JSONNode(element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out JsonElement child) ? child : default);

		public string Value => element.ValueKind switch
		{
			JsonValueKind.String => element.GetString(),
			JsonValueKind.Number or JsonValueKind.True or JsonValueKind.False => element.GetRawText(),
			_ => "",
		};
	}
}
