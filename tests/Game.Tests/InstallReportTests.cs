using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;
using static PlayerSession;

// CallHome's install report from the Title scene, against a listener on this machine.
public class InstallReportTests
{
	/// <summary>Plays to Title, then to Parent and back to Title, with CallHome posting to a listener that answers the status.</summary>
	private static (string output, List<string> bodies) PlayTwoTitles(int status)
	{
		var free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/api/app/newInstallations/";
		free.Stop();
		var listener = new HttpListener();
		listener.Prefixes.Add(url);
		listener.Start();
		var bodies = new List<string>();
		Task.Run(() =>
		{
			while (listener.IsListening)
			{
				HttpListenerContext context = listener.GetContext();
				lock (bodies) bodies.Add(new StreamReader(context.Request.InputStream).ReadToEnd());
				context.Response.StatusCode = status;
				context.Response.Close();
			}
		});
		string output = Play("wait 1;tap parentButton;wait 1;tap backButton;wait 1", url);
		listener.Close();
		return (output, bodies);
	}

	[Fact]
	public void ReportIsPostedOnceAndNotAgainAfterSuccess()
	{
		var (output, bodies) = PlayTwoTitles(200);
		Assert.Single(bodies);
		JsonElement report = JsonDocument.Parse(bodies[0]).RootElement;
		Assert.Equal("and:packageName:com.example.wordgame", report.GetProperty("appId").GetString());
		Assert.Equal("stand-in-device-id", report.GetProperty("user").GetProperty("and:deviceId").GetString());
		JsonElement device = report.GetProperty("device");
		Assert.Equal("English", device.GetProperty("lang").GetString());
		Assert.Equal("Android OS", device.GetProperty("osName").GetString());
		Assert.Equal("Stand-in Phone", device.GetProperty("model").GetString());
		Assert.StartsWith("Android OS", device.GetProperty("osVer").GetString());
		Assert.Equal(1, Count(output, "[http] POST http://127.0.0.1:"));
	}

	[Fact]
	public void FailedReportIsRetriedAtTheNextTitle()
	{
		var (output, bodies) = PlayTwoTitles(500);
		Assert.Equal(2, bodies.Count);
		Assert.Equal(bodies[0], bodies[1]);
		InOrder(output, "[scene] Title", " 500", "[scene] Parent", "[scene] Title", " 500");
	}
}
