// Stand-in for Unity's WWW and WWWForm (Unity itself is not rebuilt): a real HTTP GET, or a POST of the form's fields.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		readonly string url;
		readonly System.Threading.Tasks.Task<HttpResponseMessage> request;
		byte[] body = new byte[0];
		string failure;
		bool finished;

		public WWW(string url)
		{
			this.url = url;
			request = client.GetAsync(url);
		}

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			request = client.PostAsync(url, new FormUrlEncodedContent(form.fields));
		}

		public static string EscapeURL(string s)
		{
			return Uri.EscapeDataString(s);
		}

		public string error { get { Wait(); return failure; } }

		public string text { get { Wait(); return System.Text.Encoding.UTF8.GetString(body); } }

		// The picture itself is not drawn: the texture is known by the name of its file.
		public Texture2D texture { get { return new Texture2D { name = url.Substring(url.LastIndexOf('/') + 1) }; } }

		internal void Wait()
		{
			if (finished)
				return;
			finished = true;
			try
			{
				HttpResponseMessage response = request.GetAwaiter().GetResult();
				body = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				if (!response.IsSuccessStatusCode)
					failure = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				failure = e.Message;
			}
		}
	}
}
