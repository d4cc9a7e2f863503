// Stand-in for MiniJSON (JSON to and from plain .NET objects), handing the parsing and writing to System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		// Objects become Dictionary<string, object>, arrays List<object>, whole numbers long, other numbers double; bad JSON gives null.
		public static object Deserialize(string json)
		{
			if (json == null) return null;
			try
			{
				using JsonDocument doc = JsonDocument.Parse(json);
				return ToObject(doc.RootElement);
			}
			catch (JsonException) { return null; }
		}

		static object ToObject(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					Dictionary<string, object> dict = new Dictionary<string, object>();
					foreach (JsonProperty p in e.EnumerateObject()) dict[p.Name] = ToObject(p.Value);
					return dict;
				case JsonValueKind.Array:
					List<object> list = new List<object>();
					foreach (JsonElement item in e.EnumerateArray()) list.Add(ToObject(item));
					return list;
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: return e.TryGetInt64(out long l) ? (object)l : e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}

		// Dictionaries, lists and arrays, strings, bools, numbers and null as JSON; any other object as the JSON string of its ToString().
		public static string Serialize(object obj)
		{
			using MemoryStream stream = new MemoryStream();
			using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
				Write(writer, obj);
			return Encoding.UTF8.GetString(stream.ToArray());
		}

		static void Write(Utf8JsonWriter w, object obj)
		{
			switch (obj)
			{
				case null: w.WriteNullValue(); break;
				case string s: w.WriteStringValue(s); break;
				case bool b: w.WriteBooleanValue(b); break;
				case float f: w.WriteNumberValue(f); break;
				case double d: w.WriteNumberValue(d); break;
				case decimal m: w.WriteNumberValue(m); break;
				case ulong u: w.WriteNumberValue(u); break;
				case sbyte or byte or short or ushort or int or uint or long: w.WriteNumberValue(Convert.ToInt64(obj)); break;
				case IDictionary dict:
					w.WriteStartObject();
					foreach (DictionaryEntry entry in dict) { w.WritePropertyName(entry.Key.ToString()); Write(w, entry.Value); }
					w.WriteEndObject();
					break;
				case IList list:
					w.WriteStartArray();
					foreach (object item in list) Write(w, item);
					w.WriteEndArray();
					break;
				default: w.WriteStringValue(obj.ToString()); break;
			}
		}
	}
}
