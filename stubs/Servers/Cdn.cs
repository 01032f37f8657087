// Stands in for the game's CDN: serves Version.txt, the bundle list, AssetInfo.txt and the bundles over HTTP on loopback
// port 8080. The bundles are the game-data views (Resources/00_Resource_GameData), made when the CDN starts: one bundle
// per folder two names down (Prefab/UI, Prefab/Char_3D, ...), a zip (the engine stand-in's AssetBundle) of the views
// under it, each entry named by its asset path ("Assets/00_Resource_GameData/Prefab/UI/Lobby/Panel/Home.prefab", the
// view's text).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using LitJson;

namespace Servers
{
	public static class Cdn
	{
		public const int Port = 8080;

		/// <summary>
		/// The folder of the game's data, the part of Resources/ that the client asks the asset list for.
		/// </summary>
		public const string GameData = "00_Resource_GameData";

		private static HttpListener s_listener;
		private static Dictionary<string, byte[]> s_bundles = new Dictionary<string, byte[]>();
		private static string s_bundleList = "{\"bundles\": []}";
		private static string s_assetInfo = "{}";

		/// <summary>
		/// The download base the version-check reply hands out.
		/// </summary>
		public static string Url
		{
			get { return "http://" + Launcher.Host + ":" + Port + "/"; }
		}

		public static void Start()
		{
			MakeBundles();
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
		/// Packs the game data's view files (*.prefab.txt) into bundles, one per folder two names down (with what is under
		/// it): "Prefab/UI/Lobby/Panel/Home" goes in "prefab_ui". Writes the bundle list (name, size, and as the version
		/// a hash of the bundle's bytes: a bundle the client keeps with the same hash is not fetched again) and the asset
		/// list (each view's managed name, the path the game asks for, "00_Resource_GameData/Prefab/UI/Lobby/Panel/Home.prefab",
		/// with its bundle and asset path).
		/// </summary>
		private static void MakeBundles()
		{
			SortedDictionary<string, List<string>> groups = new SortedDictionary<string, List<string>>(StringComparer.Ordinal);
			string version = Launcher.ResourcePath("Version.txt");
			string root = version == null ? null : Path.Combine(Path.GetDirectoryName(version), GameData);
			if (root != null && Directory.Exists(root))
			{
				string[] views = Directory.GetFiles(root, "*.prefab.txt", SearchOption.AllDirectories);
				Array.Sort(views, StringComparer.Ordinal);
				foreach (string view in views)
				{
					string[] folders = Path.GetRelativePath(root, Path.GetDirectoryName(view)).Replace('\\', '/').Split('/');
					string name = folders[0] == "." ? GameData : string.Join("_", folders, 0, Math.Min(2, folders.Length));
					name = name.ToLowerInvariant();
					if (!groups.ContainsKey(name))
						groups[name] = new List<string>();
					groups[name].Add(view);
				}
			}

			Dictionary<string, byte[]> bundles = new Dictionary<string, byte[]>();
			JsonData list = new JsonData();
			list.SetJsonType(JsonType.Array);
			JsonData assets = new JsonData();
			assets.SetJsonType(JsonType.Object);
			foreach (KeyValuePair<string, List<string>> group in groups)
			{
				MemoryStream zip = new MemoryStream();
				using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
				{
					foreach (string view in group.Value)
					{
						string managedName = GameData + "/" + Path.GetRelativePath(root, view).Replace('\\', '/');
						managedName = managedName.Substring(0, managedName.Length - ".txt".Length);
						string assetPath = "Assets/" + managedName;
						ZipArchiveEntry entry = archive.CreateEntry(assetPath);
						// A fixed time, so that the same views make the same bytes (and hash) at each start.
						entry.LastWriteTime = new DateTimeOffset(1980, 1, 1, 0, 0, 0, TimeSpan.Zero);
						using (Stream s = entry.Open())
						{
							byte[] text = File.ReadAllBytes(view);
							s.Write(text, 0, text.Length);
						}
						JsonData asset = new JsonData();
						asset["bundleName"] = group.Key;
						asset["assetPath"] = assetPath;
						asset["managedName"] = managedName;
						assets[managedName] = asset;
					}
				}
				byte[] bytes = zip.ToArray();
				bundles[group.Key] = bytes;
				JsonData info = new JsonData();
				info["name"] = group.Key;
				info["size"] = (long)bytes.Length;
				info["hash"] = Convert.ToHexString(SHA1.HashData(bytes)).ToLowerInvariant();
				list.Add(info);
			}
			JsonData bundleList = new JsonData();
			bundleList["bundles"] = list;
			s_bundles = bundles;
			s_bundleList = bundleList.ToJson();
			s_assetInfo = assets.ToJson();
			Launcher.Log("CDN: " + bundles.Count + " bundles of " + assets.Count + " game-data views" + (root == null ? "" : " from " + root));
		}

		/// <summary>
		/// The client's own version (Resources/Version.txt beside the program) so no store update is
		/// asked for; the bundle list, the asset list and the bundles made at the start.
		/// </summary>
		private static byte[] Content(string name)
		{
			switch (name.ToLowerInvariant())
			{
				case "version.txt":
					string path = Launcher.ResourcePath("Version.txt");
					if (path != null)
						return File.ReadAllBytes(path);
					return Encoding.UTF8.GetBytes("{\"ClientVersion\": 1, \"RevisionNumber\": 1}");
				case "bundlelist.txt":
					return Encoding.UTF8.GetBytes(s_bundleList);
				case "assetinfo.txt":
					return Encoding.UTF8.GetBytes(s_assetInfo);
			}
			byte[] bundle;
			if (s_bundles.TryGetValue(name, out bundle))
			{
				if (Launcher.Verbose)
					Launcher.Log("CDN: bundle " + name + " (" + bundle.Length + " bytes)");
				return bundle;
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
					byte[] content = Content(name);
					byte[] body = content ?? Encoding.UTF8.GetBytes("not found");
					context.Response.StatusCode = content == null ? 404 : 200;
					context.Response.ContentType = s_bundles.ContainsKey(name) ? "application/octet-stream" : "text/plain; charset=utf-8";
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
