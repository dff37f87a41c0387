// Stand-in for Unity's WWW and WWWForm (not Unity's code): posts the form, url-encoded, with
// HttpClient when constructed. The setting WWW_HOST (host:port) sends the request there instead of
// to the URL's own host, with the same path.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public string text { get; private set; } = "";
		public string error { get; private set; }

		public WWW(string url, WWWForm form)
		{
			string host = Environment.GetEnvironmentVariable("WWW_HOST");
			if (!string.IsNullOrEmpty(host)) url = "http://" + host + new Uri(url).PathAndQuery;
			try
			{
				using (HttpResponseMessage response = client.PostAsync(url, new FormUrlEncodedContent(form.fields)).GetAwaiter().GetResult())
				{
					string body = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
					if (response.IsSuccessStatusCode) text = body;
					else error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}
}
