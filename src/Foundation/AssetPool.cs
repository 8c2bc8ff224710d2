using System.Collections.Generic;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Copies of one asset handed out one user at a time. The pool starts with iSize copies and
	/// makes another whenever all are in use; ReleaseAsset hands a copy back.
	/// </summary>
	public class AssetPool
	{
		private readonly IAsset m_Prototype;
		private readonly List<IAsset> m_Free = new List<IAsset>();
		private readonly List<IAsset> m_InUse = new List<IAsset>();

		public AssetPool(IAsset prototype, int iSize)
		{
			m_Prototype = prototype;
			for (int i = 0; i < iSize; ++i)
				m_Free.Add(prototype.CloneAsset(this));
		}

		public IAsset GetAvailableAsset()
		{
			IAsset asset;
			if (m_Free.Count > 0)
			{
				asset = m_Free[m_Free.Count - 1];
				m_Free.RemoveAt(m_Free.Count - 1);
			}
			else
				asset = m_Prototype.CloneAsset(this);
			m_InUse.Add(asset);
			return asset;
		}

		/// <summary>
		/// An asset this pool did not hand out is ignored.
		/// </summary>
		public void ReleaseAsset(IAsset asset)
		{
			if (m_InUse.Remove(asset))
			{
				asset.StopAnimating();
				m_Free.Add(asset);
			}
		}
	}
}
