// Stand-in for JsonFx's JsonFx.Json.JsonWriter (JsonFx is not served by NuGet): writes dictionaries, lists, arrays and plain values as JSON, handing the writing on to System.Text.Json.
using System.Text.Json;

namespace JsonFx.Json
{
	public class JsonWriter
	{
		public static string Serialize(object value)
		{
			return JsonSerializer.Serialize(value);
		}
	}
}
