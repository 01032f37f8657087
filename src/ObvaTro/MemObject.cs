namespace ObvaTro
{
	/// <summary>
	/// Holds one loaded engine object. Unload gives it back through Release, which a subclass
	/// overrides to free what it loaded the object from.
	/// </summary>
	public class MemObject
	{
		private UnityEngine.Object m_memoryObject = null;

		public UnityEngine.Object memoryObject { get { return m_memoryObject; } }

		public void SetMemoryObject(UnityEngine.Object obj)
		{
			m_memoryObject = obj;
		}

		/// <summary>
		/// Does nothing when nothing is held.
		/// </summary>
		public void Unload()
		{
			if (m_memoryObject == null)
				return;

			Release();
			m_memoryObject = null;
		}

		public virtual void Release()
		{
		}
	}
}
