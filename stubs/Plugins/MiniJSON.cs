// Stand-in for the MiniJSON plug-in: JsonEncode hands on to System.Text.Json.
using System.Text.Json;

public static class MiniJSON
{
	public static string JsonEncode(object json)
	{
		return JsonSerializer.Serialize(json);
	}
}
