namespace ObvaTro
{
	/// <summary>
	/// Loads one managed asset of AssetManager in the background. asset is set when isDone is true
	/// and error is empty.
	/// </summary>
	public class AssetRequest<T> : AsyncAssetRequest where T : UnityEngine.Object
	{
		private AssetManager.ManagedAsset m_managedAsset;
		private bool m_bStarted;

		public T asset { get; private set; }

		public AssetRequest(string name) : base(name)
		{
		}

		protected override bool Update()
		{
			if (m_managedAsset == null)
			{
				m_managedAsset = AssetManager.ManagedAsset.GetManagedAsset(name);
				if (m_managedAsset == null)
				{
					error = string.Format("AssetRequest<{0}>('{1}') - not exist asset.", typeof(T), name);
					isDone = true;
					return true;
				}
			}

			if (!m_bStarted)
			{
				m_managedAsset.LoadAsync<T>();
				m_bStarted = true;
			}

			progress = m_managedAsset.progress;

			if (m_managedAsset.asset != null)
			{
				asset = m_managedAsset.asset as T;
				progress = 1f;
				isDone = true;
			}
			else if (!string.IsNullOrEmpty(m_managedAsset.error))
			{
				error = m_managedAsset.error;
				isDone = true;
			}
			return isDone;
		}
	}
}
