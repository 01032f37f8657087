using UnityEngine;

namespace ObvaTro
{
	/// <summary>
	/// A bundle being fetched or loaded by BundleManager. While a download runs its progress is
	/// the download's; isDone is set when the bundle is loaded or the request failed (error).
	/// </summary>
	public class AsyncBundleRequest
	{
		public string bundleName { get; private set; }
		public AssetBundle assetBundle { get; private set; }
		public string error { get; private set; }
		public bool isDone { get; private set; }

		internal WWW www;

		public AsyncBundleRequest(string bundleName)
		{
			this.bundleName = bundleName;
		}

		public float progress
		{
			get
			{
				if (isDone)
					return 1f;
				return (www != null) ? www.progress : 0f;
			}
		}

		internal void Done(AssetBundle bundle, string strError)
		{
			assetBundle = bundle;
			error = strError;
			isDone = true;
			www = null;
		}
	}
}
