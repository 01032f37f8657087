// Stands in for the game's CDN: serves Version.txt, the bundle list and AssetInfo.txt over HTTP on loopback port 8080.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Servers
{
	public static class Cdn
	{
		public const int Port = 8080;

		private static HttpListener s_listener;

		/// <summary>
		/// The download base the version-check reply hands out.
		/// </summary>
		public static string Url
		{
			get { return "http://" + Launcher.Host + ":" + Port + "/"; }
		}

		public static void Start()
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
			listener.Prefixes.Add("http://localhost:" + Port + "/");
			if (Launcher.Host != "127.0.0.1" && Launcher.Host != "localhost")
				listener.Prefixes.Add("http://" + Launcher.Host + ":" + Port + "/");
			listener.Start();
			s_listener = listener;
			Thread thread = new Thread(() => Serve(listener));
			thread.IsBackground = true;
			thread.Name = "Cdn";
			thread.Start();
		}

		public static void Stop()
		{
			if (s_listener != null)
			{
				try
				{
					s_listener.Stop();
					s_listener.Close();
				}
				catch (ObjectDisposedException)
				{
				}
			}
			s_listener = null;
		}

		/// <summary>
		/// The client's own version (Resources/Version.txt beside the program) so no store update is
		/// asked for; no bundles and no bundled assets, so everything loads from Resources.
		/// </summary>
		private static string Content(string name)
		{
			switch (name.ToLowerInvariant())
			{
				case "version.txt":
					string path = Launcher.ResourcePath("Version.txt");
					if (path != null)
						return File.ReadAllText(path);
					return "{\"ClientVersion\": 1, \"RevisionNumber\": 1}";
				case "bundlelist.txt":
					return "{\"bundles\": []}";
				case "assetinfo.txt":
					return "{}";
			}
			return null;
		}

		private static void Serve(HttpListener listener)
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				try
				{
					string name = context.Request.Url.AbsolutePath.Trim('/');
					int slash = name.LastIndexOf('/');
					if (slash >= 0)
						name = name.Substring(slash + 1);
					string text = Content(name);
					byte[] body = Encoding.UTF8.GetBytes(text ?? "not found");
					context.Response.StatusCode = text == null ? 404 : 200;
					context.Response.ContentType = "text/plain; charset=utf-8";
					context.Response.ContentLength64 = body.Length;
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
				}
				catch (Exception e)
				{
					Launcher.Log("CDN: " + e.Message);
				}
			}
		}
	}
}
