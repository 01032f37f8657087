// Stand-in for the Unity engine (UnityEngine): WWW, a download over HTTP (HttpClient) or from a file:// path.
// The host of an http(s) URL is replaced by GAME_SERVER_HOST (default 127.0.0.1), keeping the port.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

		readonly string m_Url;
		volatile bool m_Done;
		byte[] m_Bytes = new byte[0];
		string m_Error;
		Dictionary<string, string> m_ResponseHeaders = new Dictionary<string, string>();
		AssetBundle m_Bundle;

		public WWW(string url) : this(url, null, null)
		{
		}

		public WWW(string url, byte[] postData) : this(url, postData, null)
		{
		}

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			m_Url = url;
			if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				ReadFile(url);
				return;
			}
			Task.Run(() => Download(MapHost(url), postData, headers));
		}

		// http(s)://anyhost:port/path -> http(s)://GAME_SERVER_HOST:port/path
		internal static string MapHost(string url)
		{
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
			{
				return url;
			}
			string host = Environment.GetEnvironmentVariable("GAME_SERVER_HOST");
			UriBuilder b = new UriBuilder(uri);
			b.Host = string.IsNullOrEmpty(host) ? "127.0.0.1" : host;
			return b.Uri.ToString();
		}

		void ReadFile(string url)
		{
			string path;
			try
			{
				path = new Uri(url).LocalPath;
			}
			catch (UriFormatException)
			{
				path = url.Substring("file://".Length);
			}
			try
			{
				m_Bytes = File.ReadAllBytes(path);
			}
			catch (Exception e)
			{
				m_Error = "Couldn't open file " + path + ": " + e.Message;
			}
			m_Done = true;
		}

		async Task Download(string url, byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				using (HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url))
				{
					if (postData != null)
					{
						request.Content = new ByteArrayContent(postData);
					}
					if (headers != null)
					{
						foreach (KeyValuePair<string, string> h in headers)
						{
							if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
							{
								request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
							}
						}
					}
					using (HttpResponseMessage response = await s_Client.SendAsync(request).ConfigureAwait(false))
					{
						m_Bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
						foreach (KeyValuePair<string, IEnumerable<string>> h in response.Headers)
						{
							m_ResponseHeaders[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
						}
						m_ResponseHeaders["STATUS"] = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
						if (!response.IsSuccessStatusCode)
						{
							m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
						}
					}
				}
			}
			catch (Exception e)
			{
				m_Error = e.Message;
			}
			m_Done = true;
		}

		public override bool keepWaiting
		{
			get { return !m_Done; }
		}

		public string url
		{
			get { return m_Url; }
		}

		public bool isDone
		{
			get { return m_Done; }
		}

		public float progress
		{
			// Progress jumps from 0 straight to 1 when the request finishes, while Unity reports
			// the fraction downloaded in between.
			get { return m_Done ? 1f : 0f; }
		}

		public string error
		{
			get { return m_Done ? m_Error : null; }
		}

		public byte[] bytes
		{
			get { return m_Done ? m_Bytes : new byte[0]; }
		}

		public string text
		{
			get
			{
				byte[] b = bytes;
				int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(b, skip, b.Length - skip);
			}
		}

		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}

		/// <summary>
		/// Dispose does nothing here, so a running download goes on to its end, whereas Unity's
		/// Dispose aborts the request.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
