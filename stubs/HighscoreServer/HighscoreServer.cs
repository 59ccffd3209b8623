// Stand-in for the game's highscore server: a plain server on loopback that keeps, in memory, each score it is
// posted (form fields name, score, mail) and answers GET with the list, best first, one "name<TAB>score" line each.
// Run: dotnet run --project stubs/HighscoreServer [-- PORT], 8765 by default (the playerOverview prefab's url).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

public static class HighscoreServer
{
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? int.Parse(args[0]) : 8765);
		Console.WriteLine("highscore server listening on http://localhost:" + (args.Length > 0 ? args[0] : "8765") + "/");
		Thread.Sleep(Timeout.Infinite);
	}

	public static HttpListener Start(int port)
	{
		List<KeyValuePair<string, int>> scores = new List<KeyValuePair<string, int>>();
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://localhost:" + port + "/");
		listener.Start();
		new Thread(() =>
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (HttpListenerException) { return; }
				if (context.Request.HttpMethod == "POST")
				{
					Dictionary<string, string> form = new StreamReader(context.Request.InputStream).ReadToEnd().Split('&')
						.Select(p => p.Split('=')).ToDictionary(p => WebUtility.UrlDecode(p[0]), p => WebUtility.UrlDecode(p.Length > 1 ? p[1] : ""));
					int score;
					if (form.ContainsKey("name") && int.TryParse(form.GetValueOrDefault("score"), out score))
						lock (scores) scores.Add(new KeyValuePair<string, int>(form["name"], score));
					else context.Response.StatusCode = 400;
				}
				string list;
				lock (scores) list = string.Concat(scores.OrderByDescending(s => s.Value).Select(s => s.Key + "\t" + s.Value + "\n"));
				byte[] body = Encoding.UTF8.GetBytes(list);
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}) { IsBackground = true }.Start();
		return listener;
	}
}
