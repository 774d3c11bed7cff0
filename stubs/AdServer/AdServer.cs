// Stand-in for the game's ad server (not rebuilt): a small HTTP server on 127.0.0.1. It answers
// /tvgame/get_ad.php with JSON result, message and ad_url (result 1: show an ad, 0: don't) and
// serves a blank PNG at ad_url. Requests may come to it as a proxy, with absolute URLs, which is
// how the scripts reach it under http_proxy=http://127.0.0.1:PORT.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public sealed class AdServer : IDisposable
{
	static readonly byte[] blankPng = Convert.FromBase64String(
		"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=");

	readonly TcpListener listener;
	readonly string result;
	public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

	/// <summary>Listens on 127.0.0.1 at the port (0: any free port) and answers with that result.</summary>
	public AdServer(int port, string result)
	{
		this.result = result;
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		new Thread(serve) { IsBackground = true }.Start();
	}

	public static void Main(string[] args)
	{
		if (args.Length < 2)
		{
			Console.Error.WriteLine("usage: dotnet run --project stubs/AdServer -- PORT RESULT");
			return;
		}
		AdServer server = new AdServer(int.Parse(args[0]), args[1]);
		Console.WriteLine("ad server on 127.0.0.1:" + server.Port + ", result " + args[1]);
		Thread.Sleep(Timeout.Infinite);
	}

	/// <summary>Answers each connection on its own, so that one that sends no whole request holds up no other.</summary>
	void serve()
	{
		while (true)
		{
			TcpClient client;
			try { client = listener.AcceptTcpClient(); }
			catch (Exception) { return; } // stopped
			ThreadPool.QueueUserWorkItem(_ =>
			{
				using (client)
				{
					try { answer(client.GetStream()); }
					catch (Exception) { }
				}
			});
		}
	}

	void answer(NetworkStream stream)
	{
		StreamReader reader = new StreamReader(stream, Encoding.ASCII);
		string[] request = (reader.ReadLine() ?? "").Split(' ');
		string host = "127.0.0.1:" + Port, line;
		while (!string.IsNullOrEmpty(line = reader.ReadLine()))
		{
			if (line.StartsWith("Host:", StringComparison.OrdinalIgnoreCase)) host = line.Substring(5).Trim();
		}
		string path = request.Length > 1 ? request[1] : "/";
		if (path.StartsWith("http://") && Uri.TryCreate(path, UriKind.Absolute, out Uri absolute))
		{
			host = absolute.Authority;
			path = absolute.AbsolutePath;
		}
		if (path == "/tvgame/get_ad.php")
		{
			string message = result == "1" ? "show the ad" : "no ad";
			string json = "{\"result\":\"" + result + "\",\"message\":\"" + message + "\",\"ad_url\":\"http://" + host + "/tvgame/ad.png\"}";
			send(stream, "200 OK", "application/json", Encoding.UTF8.GetBytes(json));
		}
		else if (path == "/tvgame/ad.png") send(stream, "200 OK", "image/png", blankPng);
		else send(stream, "404 Not Found", "text/plain", Encoding.UTF8.GetBytes("not found"));
	}

	static void send(NetworkStream stream, string status, string type, byte[] body)
	{
		byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
		stream.Write(head, 0, head.Length);
		stream.Write(body, 0, body.Length);
	}

	public void Dispose() { listener.Stop(); }
}
