// Stand-in for the Unity engine (UnityEngine): WWW and WWWForm, a real HTTP exchange through
// System.Net.Http. A coroutine that yields a WWW resumes once it is done.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		StringBuilder fields = new StringBuilder();
		public Dictionary<string, string> headers = new Dictionary<string, string>
		{
			{ "Content-Type", "application/x-www-form-urlencoded" }
		};

		public void AddField(string fieldName, string value)
		{
			this.fields.Append((this.fields.Length > 0 ? "&" : string.Empty) + Uri.EscapeDataString(fieldName) + "=" + Uri.EscapeDataString(value));
		}

		public byte[] data
		{
			get { return Encoding.UTF8.GetBytes(this.fields.ToString()); }
		}
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient();
		volatile bool done;
		public string text;
		public string error;

		/// <summary>A GET, or a POST when postData is given.</summary>
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (postData != null)
			{
				request.Content = new ByteArrayContent(postData);
			}
			foreach (KeyValuePair<string, string> header in headers ?? new Dictionary<string, string>())
			{
				if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value) && request.Content != null)
				{
					request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
				}
			}
			Task.Run(() => this.Send(request));
		}

		public WWW(string url, WWWForm form) : this(url, form.data, form.headers)
		{
		}

		async Task Send(HttpRequestMessage request)
		{
			try
			{
				HttpResponseMessage response = await client.SendAsync(request);
				this.text = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode)
				{
					this.error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				this.error = e.Message;
			}
			this.done = true;
		}

		public bool isDone
		{
			get { return this.done; }
		}

		public void Dispose()
		{
		}
	}
}
