using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using Xunit;

// The tests share the one PlusConnector, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The server stand-in with the shipped data file on a free port of 127.0.0.1, and
/// PlusConnector.Instance configured and started against it as a game would.
/// </summary>
static class Setup
{
	public static GameServer SERVER = new GameServer(Path.Combine(AppContext.BaseDirectory, "data.json"));
	public static string ROOT = Start(SERVER);
	public static PlusConnector PLUS = Configure();

	public static string Start(GameServer SERVER)
	{
		var PROBE = new TcpListener(IPAddress.Loopback, 0);
		PROBE.Start();
		int PORT = ((IPEndPoint)PROBE.LocalEndpoint).Port;
		PROBE.Stop();
		SERVER.Start(PORT);
		return "http://127.0.0.1:" + PORT + "/";
	}

	static PlusConnector Configure()
	{
		var PLUS = PlusConnector.Instance;
		PLUS.setAppid(7);
		PLUS.setAppPassword("pw");
		PLUS.setAppVersion("1.2.3");
		PLUS.setAppVersionCode(1);
		PLUS.setMarketCode(20);
		PLUS.setPlatform(PlusConnector.PlatformID.Android);
		PLUS.setDeviceCountry("KR");
		PLUS.setDeviceLanguage("KO");
		PLUS.setScreenWidth(720);
		PLUS.setScreenHeight(1280);
		PLUS.setRootIP(ROOT);
		PLUS.doInit();
		return PLUS;
	}

	/// <summary>
	/// The last request that reached the server, which must have gone to PATH.
	/// </summary>
	public static JObject Sent(string PATH)
	{
		var REQ = SERVER.m_RequestLog.Last();
		Assert.Equal(PATH, (string)REQ["path"]);
		return REQ;
	}
}
