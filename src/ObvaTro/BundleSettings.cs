using UnityEngine;

namespace ObvaTro
{
	/// <summary>
	/// Asset bundle settings shipped with the game as Resources/BundleSettings.json.
	/// loadFromStreamingAssets reads the bundle list and the bundles from the streaming assets
	/// folder with no version check or download; otherwise they come from the download URL (the
	/// CDN path the account server hands out, else downloadURL) and are cached under
	/// Application.persistentDataPath/cacheFolderName.
	/// </summary>
	public class BundleSettings
	{
		public const string RESOURCE_NAME = "BundleSettings";

		public bool loadFromStreamingAssets = false;
		public string downloadURL = string.Empty;
		public string bundleListFileName = "BundleList.txt";
		public string cacheFolderName = "Bundles";

		private static BundleSettings s_settings = null;

		/// <summary>
		/// Read once; a missing resource gives the defaults above.
		/// </summary>
		public static BundleSettings Load()
		{
			if (s_settings == null)
			{
				TextAsset text = Resources.Load<TextAsset>(RESOURCE_NAME);
				if (text != null && !string.IsNullOrEmpty(text.text))
					s_settings = LitJson.JsonMapper.ToObject<BundleSettings>(text.text);

				if (s_settings == null)
				{
					Debug.LogWarning("BundleSettings - resource '" + RESOURCE_NAME + "' not found, defaults used.");
					s_settings = new BundleSettings();
				}
			}
			return s_settings;
		}
	}
}
