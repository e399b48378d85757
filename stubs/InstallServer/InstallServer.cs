// Stand-in for the install-report server that CallHome posts to: listens on 127.0.0.1 at the port it is given,
// prints the path and the body of each JSON POST and answers 200, or 400 to a body that isn't JSON.
using System;
using System.IO;
using System.Net;
using System.Text.Json;

public static class InstallServer
{
	public static void Main(string[] args)
	{
		var listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
		listener.Start();
		Console.WriteLine("listening on http://127.0.0.1:" + args[0] + "/");
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			string body = new StreamReader(context.Request.InputStream).ReadToEnd();
			context.Response.StatusCode = context.Request.HttpMethod != "POST" ? 405 : IsJson(body) ? 200 : 400;
			Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " + context.Response.StatusCode + " " + body);
			context.Response.Close();
		}
	}

	private static bool IsJson(string body)
	{
		try
		{
			JsonDocument.Parse(body).Dispose();
			return true;
		}
		catch (JsonException)
		{
			return false;
		}
	}
}
