// Stand-in for the game's score server (not its code): an HttpListener on a loopback address that
// keeps the scores in memory. postScore.php keeps each uid's best score and latest name,
// cronHighscores.php answers done, getnewrecord.php lists the five best as name$score$rank$uid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public class ScoreServer
{
	readonly HttpListener listener = new HttpListener();
	readonly Dictionary<string, KeyValuePair<string, int>> best = new Dictionary<string, KeyValuePair<string, int>>();

	/// <summary>Listens on http://hostPort/ until Stop.</summary>
	public static ScoreServer Start(string hostPort)
	{
		var server = new ScoreServer();
		server.listener.Prefixes.Add("http://" + hostPort + "/");
		server.listener.Start();
		new Thread(server.Serve) { IsBackground = true }.Start();
		return server;
	}

	public void Stop()
	{
		listener.Close();
	}

	void Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try { context = listener.GetContext(); }
			catch (Exception) { return; }
			var form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
			string page = context.Request.Url.AbsolutePath;
			string answer = null;
			lock (best)
			{
				if (page.EndsWith("/postScore.php") && form["uid"] != null && int.TryParse(form["score"], out int score))
				{
					KeyValuePair<string, int> kept;
					int top = best.TryGetValue(form["uid"], out kept) ? Math.Max(kept.Value, score) : score;
					best[form["uid"]] = new KeyValuePair<string, int>(form["name"] ?? "", top);
					answer = "done";
				}
				else if (page.EndsWith("/cronHighscores.php"))
				{
					answer = "done";
				}
				else if (page.EndsWith("/getnewrecord.php"))
				{
					answer = string.Join("\n", best.OrderByDescending(e => e.Value.Value).Take(5)
						.Select((e, i) => e.Value.Key + "$" + e.Value.Value + "$" + (i + 1) + "$" + e.Key));
				}
			}
			context.Response.StatusCode = answer == null ? 404 : 200;
			byte[] bytes = Encoding.UTF8.GetBytes(answer ?? "");
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}
}
