// Stand-in for UnityEngine.WWW (Unity engine): a real HTTP GET, or POST when data is given, done at once (synchronously).
// Every request goes to GAME_SERVER (default http://127.0.0.1:5080), keeping only the path and query of the URL given.
using System;
using System.Net.Http;
using System.Net.Http.Headers;

namespace UnityEngine
{
	public sealed class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

		public byte[] bytes { get; private set; } = new byte[0];
		public string error { get; private set; }
		public int size { get { return bytes.Length; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

		public WWW(string url) : this(url, null) { }

		public WWW(string url, byte[] postData)
		{
			string server = Environment.GetEnvironmentVariable("GAME_SERVER") ?? "http://127.0.0.1:5080";
			var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, server.TrimEnd('/') + new Uri(url).PathAndQuery);
			if (postData != null)
			{
				request.Content = new ByteArrayContent(postData);
				request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
			}
			try
			{
				HttpResponseMessage response = client.Send(request);
				bytes = response.Content.ReadAsByteArrayAsync().Result;
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
	}
}
