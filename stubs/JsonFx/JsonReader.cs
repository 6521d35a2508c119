// Stand-in for JsonFx's JsonFx.Json.JsonReader (JsonFx is not served by NuGet): reads JSON into Dictionary<string, object>, arrays and plain values, handing the parsing on to System.Text.Json.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace JsonFx.Json
{
	public class JsonReader
	{
		/// <summary>
		/// Reads one JSON value: an object becomes a Dictionary&lt;string, object&gt;; an array whose
		/// items share one type becomes an array of that type (int[], string[],
		/// Dictionary&lt;string, object&gt;[]), any other array an object[]; a whole number becomes an
		/// int, or a long past int's range, any other number a double.
		/// </summary>
		public static object Deserialize(string value)
		{
			using (JsonDocument doc = JsonDocument.Parse(value))
				return Read(doc.RootElement);
		}

		private static object Read(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					Dictionary<string, object> dict = new Dictionary<string, object>();
					foreach (JsonProperty p in e.EnumerateObject())
						dict[p.Name] = Read(p.Value);
					return dict;
				case JsonValueKind.Array:
					List<object> items = new List<object>();
					Type type = null;
					bool mixed = false;
					foreach (JsonElement item in e.EnumerateArray())
					{
						object v = Read(item);
						items.Add(v);
						if (v == null || (type != null && v.GetType() != type))
							mixed = true;
						else
							type = v.GetType();
					}
					Array array = Array.CreateInstance(mixed || type == null ? typeof(object) : type, items.Count);
					for (int i = 0; i < items.Count; i++)
						array.SetValue(items[i], i);
					return array;
				case JsonValueKind.String:
					return e.GetString();
				case JsonValueKind.Number:
					int n;
					long l;
					if (e.TryGetInt32(out n))
						return n;
					if (e.TryGetInt64(out l))
						return l;
					return e.GetDouble();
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
