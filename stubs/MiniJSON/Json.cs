// Stand-in for MiniJSON: JSON text to and from plain dictionaries, lists, numbers, strings and bools, done by System.Text.Json.
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		static readonly JsonSerializerOptions sWriteOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		// Objects become Dictionary<string, object>, arrays List<object>, whole numbers long,
		// other numbers double. Text that is not JSON gives null.
		public static object Deserialize(string json)
		{
			if(json == null)
			{
				return null;
			}
			try
			{
				using(JsonDocument document = JsonDocument.Parse(json))
				{
					return ToPlain(document.RootElement);
				}
			}
			catch(JsonException)
			{
				return null;
			}
		}

		public static string Serialize(object obj)
		{
			return JsonSerializer.Serialize(obj, sWriteOptions);
		}

		static object ToPlain(JsonElement inElement)
		{
			switch(inElement.ValueKind)
			{
			case JsonValueKind.Object:
				Dictionary<string, object> dict = new Dictionary<string, object>();
				foreach(JsonProperty property in inElement.EnumerateObject())
				{
					dict[property.Name] = ToPlain(property.Value);
				}
				return dict;
			case JsonValueKind.Array:
				List<object> list = new List<object>();
				foreach(JsonElement item in inElement.EnumerateArray())
				{
					list.Add(ToPlain(item));
				}
				return list;
			case JsonValueKind.String:
				return inElement.GetString();
			case JsonValueKind.Number:
				long whole;
				if(inElement.TryGetInt64(out whole))
				{
					return whole;
				}
				return inElement.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}
	}
}
