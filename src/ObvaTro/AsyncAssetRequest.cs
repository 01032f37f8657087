using System.Collections.Generic;

namespace ObvaTro
{
	/// <summary>
	/// Base of the asset requests of AssetManager.LoadAssetAsync. Every request is polled by
	/// UpdateRequests (from AssetManager's Update) until its managed asset is loaded or failed.
	/// </summary>
	public abstract class AsyncAssetRequest
	{
		private static List<AsyncAssetRequest> s_listRequests = new List<AsyncAssetRequest>();

		public string name { get; private set; }
		public bool isDone { get; protected set; }
		public string error { get; protected set; }
		public float progress { get; protected set; }

		protected AsyncAssetRequest(string name)
		{
			this.name = name;
			s_listRequests.Add(this);
		}

		/// <summary>
		/// Returns true once the request is finished.
		/// </summary>
		protected abstract bool Update();

		public static void UpdateRequests()
		{
			for (int i = s_listRequests.Count - 1; i >= 0; --i)
			{
				if (s_listRequests[i].Update())
					s_listRequests.RemoveAt(i);
			}
		}

		public static void ClearRequests()
		{
			s_listRequests.Clear();
		}
	}
}
