using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace ObvaTro
{
	/// <summary>
	/// Fetches and loads the game's asset bundles. InitManager reads the bundle list (a JSON
	/// BundleList, BundleSettings.bundleListFileName) from the download URL and works out which
	/// bundles are not in the local cache yet and their total size (isReadyPredownload).
	/// StartPredownload fetches those into the cache under Application.persistentDataPath, after
	/// which the manager is initialized and LoadBundle loads bundles by name from the cache. An
	/// empty list is ready and initialized at once.
	/// </summary>
	public class BundleManager : MonoSingleton<BundleManager>
	{
		public class BundleInfo
		{
			public string name;
			public long size;
			public string hash;
		}

		public class BundleList
		{
			public List<BundleInfo> bundles = new List<BundleInfo>();
		}

		public enum STATUS
		{
			NONE,
			LIST_LOADING,
			READY_PREDOWNLOAD,
			PREDOWNLOADING,
			INITIALIZED,
			ERROR,
		}

		private class LoadedBundle
		{
			public AssetBundle bundle;
			public int refCount;
		}

		private static string s_customDownloadURL = string.Empty;
		private static STATUS s_status = STATUS.NONE;
		private static string s_error = null;

		/// <summary> Download base URL handed out by the account server (the CDN path). </summary>
		public static string customDownloadURL { get { return s_customDownloadURL; } set { s_customDownloadURL = value; } }

		public static STATUS currentStatus { get { return s_status; } }
		public static string error { get { return s_error; } }
		public static bool isReadyPredownload { get { return s_status == STATUS.READY_PREDOWNLOAD || s_status == STATUS.PREDOWNLOADING || s_status == STATUS.INITIALIZED; } }
		public static bool isInitialized { get { return s_status == STATUS.INITIALIZED; } }
		public static bool isError { get { return s_status == STATUS.ERROR; } }

		private Dictionary<string, BundleInfo> m_dicBundleInfo = new Dictionary<string, BundleInfo>();
		private List<BundleInfo> m_listPreload = new List<BundleInfo>();
		private Dictionary<string, LoadedBundle> m_dicLoaded = new Dictionary<string, LoadedBundle>();

		/// <summary> Bytes StartPredownload will fetch. </summary>
		public long totalPreloadSize { get; private set; }
		/// <summary> Number of bundles StartPredownload will fetch, and how many are fetched so far. </summary>
		public int maxPreloadCount { get; private set; }
		public int curPreloadCount { get; private set; }
		/// <summary> The bundle being fetched; null when nothing is being fetched. </summary>
		public List<AsyncBundleRequest> listPreloadRequests { get; private set; }


		#region Static interface
		public static void InitManager()
		{
			Instance.Initialize();
		}

		public static void ClearManager()
		{
			if (IsInstantiated == false)
				return;

			Instance.Clear();
		}

		/// <summary>
		/// Joins the download base (customDownloadURL, else the settings' downloadURL, or the
		/// streaming assets folder when bundles ship there) and a file name with one '/'.
		/// </summary>
		public static string GetDownloadUrl(string fileName)
		{
			BundleSettings settings = BundleSettings.Load();
			string baseUrl;
			if (settings.loadFromStreamingAssets)
				baseUrl = "file://" + Application.streamingAssetsPath;
			else if (string.IsNullOrEmpty(s_customDownloadURL) == false)
				baseUrl = s_customDownloadURL;
			else
				baseUrl = settings.downloadURL ?? string.Empty;

			if (string.IsNullOrEmpty(baseUrl))
				return fileName;

			return baseUrl.TrimEnd('/') + "/" + (fileName ?? string.Empty).TrimStart('/');
		}

		/// <summary>
		/// Loads a listed bundle from the cache; each call must be matched by UnloadBundle. Returns
		/// null before initialization or for a bundle that is not listed or not cached.
		/// </summary>
		public static AssetBundle LoadBundle(string bundleName)
		{
			if (isInitialized == false)
			{
				Debug.LogErrorFormat("BundleManager.LoadBundle('{0}') - not initialized : current status is {1}.", bundleName, s_status);
				return null;
			}
			return Instance.Load(bundleName);
		}

		/// <summary>
		/// The bundle is read from the cache at once, so the request is already done.
		/// </summary>
		public static AsyncBundleRequest LoadBundleAsync(string bundleName)
		{
			AsyncBundleRequest request = new AsyncBundleRequest(bundleName);
			AssetBundle bundle = LoadBundle(bundleName);
			request.Done(bundle, bundle == null ? string.Format("BundleManager.LoadBundleAsync('{0}') - failed.", bundleName) : null);
			return request;
		}

		/// <summary>
		/// Unloads the bundle when its last LoadBundle is given back; assets already loaded from
		/// it stay.
		/// </summary>
		public static void UnloadBundle(string bundleName)
		{
			if (IsInstantiated == false)
				return;

			Instance.Unload(bundleName);
		}
		#endregion


		#region Initialize & Finalize
		void Initialize()
		{
			// Runs only from NONE; ClearManager sets NONE again for a retry.
			if (s_status != STATUS.NONE)
				return;

			s_status = STATUS.LIST_LOADING;
			s_error = null;
			StartCoroutine(CoLoadBundleList());
		}

		void Clear()
		{
			StopAllCoroutines();

			foreach (LoadedBundle loaded in m_dicLoaded.Values)
			{
				if (loaded.bundle != null)
					loaded.bundle.Unload(false);
			}
			m_dicLoaded.Clear();
			m_dicBundleInfo.Clear();
			m_listPreload.Clear();

			totalPreloadSize = 0;
			maxPreloadCount = 0;
			curPreloadCount = 0;
			listPreloadRequests = null;

			s_status = STATUS.NONE;
			s_error = null;
		}

		void SetError(string strError)
		{
			Debug.LogError(strError);
			s_error = strError;
			s_status = STATUS.ERROR;
		}

		IEnumerator CoLoadBundleList()
		{
			BundleSettings settings = BundleSettings.Load();
			string listUrl = GetDownloadUrl(settings.bundleListFileName);
			string listText;

			using (WWW www = new WWW(listUrl))
			{
				yield return www;

				if (string.IsNullOrEmpty(www.error) == false)
				{
					SetError(string.Format("BundleManager - bundle list '{0}' : {1}", listUrl, www.error));
					yield break;
				}
				listText = www.text;
			}

			BundleList list = ParseList(listText);
			if (list == null)
			{
				SetError(string.Format("BundleManager - bundle list '{0}' is not valid.", listUrl));
				yield break;
			}

			BundleList cached = settings.loadFromStreamingAssets ? null : ReadCachedList();
			foreach (BundleInfo info in list.bundles)
			{
				if (info == null || string.IsNullOrEmpty(info.name))
					continue;

				m_dicBundleInfo[info.name] = info;

				// Bundles in the streaming assets folder are never fetched.
				if (settings.loadFromStreamingAssets == false && IsCached(cached, info) == false)
				{
					m_listPreload.Add(info);
					totalPreloadSize += info.size;
				}
			}

			maxPreloadCount = m_listPreload.Count;
			curPreloadCount = 0;
			s_status = STATUS.READY_PREDOWNLOAD;
		}
		#endregion


		#region Predownload
		/// <summary>
		/// Fetches the bundles the list step found missing; with none the manager is initialized
		/// at once. Does nothing unless the list is ready.
		/// </summary>
		public void StartPredownload()
		{
			if (s_status != STATUS.READY_PREDOWNLOAD)
				return;

			if (m_listPreload.Count == 0)
			{
				s_status = STATUS.INITIALIZED;
				return;
			}

			s_status = STATUS.PREDOWNLOADING;
			StartCoroutine(CoPredownload());
		}

		IEnumerator CoPredownload()
		{
			Directory.CreateDirectory(CacheFolder);
			BundleList cached = ReadCachedList() ?? new BundleList();

			foreach (BundleInfo info in m_listPreload)
			{
				AsyncBundleRequest request = new AsyncBundleRequest(info.name);
				listPreloadRequests = new List<AsyncBundleRequest>();
				listPreloadRequests.Add(request);

				string url = GetDownloadUrl(info.name);
				using (WWW www = new WWW(url))
				{
					request.www = www;
					yield return www;

					if (string.IsNullOrEmpty(www.error) == false)
					{
						request.Done(null, www.error);
						listPreloadRequests = null;
						SetError(string.Format("BundleManager - download '{0}' : {1}", url, www.error));
						yield break;
					}

					File.WriteAllBytes(CachePath(info.name), www.bytes);
				}
				request.Done(null, null);

				// The cached list is written after each bundle, so a broken download fetches
				// only what is still missing.
				cached.bundles.RemoveAll(b => b.name == info.name);
				cached.bundles.Add(info);
				File.WriteAllText(CachedListPath, LitJson.JsonMapper.ToJson(cached));

				curPreloadCount++;
			}

			listPreloadRequests = null;
			m_listPreload.Clear();

			// One frame with every bundle fetched and no request, so the patch screen can show
			// its bar full before the manager reports initialized.
			yield return null;
			s_status = STATUS.INITIALIZED;
		}
		#endregion


		#region Cache
		string CacheFolder { get { return Path.Combine(Application.persistentDataPath, BundleSettings.Load().cacheFolderName); } }
		string CachedListPath { get { return Path.Combine(CacheFolder, BundleSettings.Load().bundleListFileName); } }

		string CachePath(string bundleName)
		{
			return Path.Combine(CacheFolder, bundleName);
		}

		/// <summary>
		/// Where LoadBundle reads a bundle from.
		/// </summary>
		string BundlePath(string bundleName)
		{
			if (BundleSettings.Load().loadFromStreamingAssets)
				return Path.Combine(Application.streamingAssetsPath, bundleName);
			return CachePath(bundleName);
		}

		static BundleList ParseList(string text)
		{
			if (string.IsNullOrEmpty(text) || text.Trim().Length == 0)
				return new BundleList();

			try
			{
				BundleList list = LitJson.JsonMapper.ToObject<BundleList>(text);
				if (list != null && list.bundles == null)
					list.bundles = new List<BundleInfo>();
				return list;
			}
			catch (LitJson.JsonException)
			{
				return null;
			}
		}

		BundleList ReadCachedList()
		{
			if (File.Exists(CachedListPath) == false)
				return null;
			return ParseList(File.ReadAllText(CachedListPath));
		}

		/// <summary>
		/// A bundle is cached when its file is there and the cached list has it with the same hash.
		/// </summary>
		bool IsCached(BundleList cached, BundleInfo info)
		{
			if (cached == null || File.Exists(CachePath(info.name)) == false)
				return false;

			foreach (BundleInfo c in cached.bundles)
			{
				if (c.name == info.name)
					return c.hash == info.hash;
			}
			return false;
		}
		#endregion


		#region Load & Unload
		AssetBundle Load(string bundleName)
		{
			LoadedBundle loaded;
			if (m_dicLoaded.TryGetValue(bundleName, out loaded))
			{
				loaded.refCount++;
				return loaded.bundle;
			}

			if (m_dicBundleInfo.ContainsKey(bundleName) == false)
			{
				Debug.LogErrorFormat("BundleManager.LoadBundle('{0}') - not in the bundle list.", bundleName);
				return null;
			}

			AssetBundle bundle = AssetBundle.LoadFromFile(BundlePath(bundleName));
			if (bundle == null)
			{
				Debug.LogErrorFormat("BundleManager.LoadBundle('{0}') - can't load '{1}'.", bundleName, BundlePath(bundleName));
				return null;
			}

			Debug.LogFormat("BundleManager.LoadBundle('{0}') - loaded from '{1}'.", bundleName, BundlePath(bundleName));
			loaded = new LoadedBundle();
			loaded.bundle = bundle;
			loaded.refCount = 1;
			m_dicLoaded[bundleName] = loaded;
			return bundle;
		}

		void Unload(string bundleName)
		{
			LoadedBundle loaded;
			if (m_dicLoaded.TryGetValue(bundleName, out loaded) == false)
				return;

			loaded.refCount--;
			if (loaded.refCount <= 0)
			{
				if (loaded.bundle != null)
					loaded.bundle.Unload(false);
				m_dicLoaded.Remove(bundleName);
			}
		}
		#endregion
	}
}
