using RENNOTIA.Client;
using System;
using UnityEngine;
using UnityEngine.Scripting;
using UnityEngine.Serialization;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Data asset for one slot game: name, id, prefab and the asset bundles it downloads.
	/// </summary>
	[Serializable]
	public class SGSlotGameInfo : ScriptableObject, IComparable
	{
		[SerializeField]
		private string m_name;
		[SerializeField]
		private int m_id;
		/// <summary>
		/// Keeps values that were serialised under the old field name.
		/// </summary>
		[FormerlySerializedAs("m_assetBundles")]
		[SerializeField]
		private string[] m_assetBundleNames;

		[HideInInspector]
		[SerializeField]
		private string m_slotPrefabResourcesPath;
        [SerializeField]
        public GameObject SlotPrefab;

		/// <summary>
		/// Gets or sets the name of the slot.
		/// </summary>
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}
		
		/// <summary>
		/// Gets or sets the ID of the slot.
		/// </summary>
		public int ID
		{
			get { return m_id; }
			set { m_id = value; }
		}

		/// <summary>
		/// Gets or sets the asset bundles
		/// </summary>
		public SGSlotAssetBundleManifest[] AssetBundles { get; set; }

		public string[] AssetBundleNames
		{
			get { return m_assetBundleNames; }
			set { m_assetBundleNames = value; }
		}

		public string SlotPrefabResourcesPath
		{
			get { return m_slotPrefabResourcesPath; }
			set { m_slotPrefabResourcesPath = value; }
		}
		
		/// <summary>
		/// Gets if all of the asset bundles for this slot are cached.
		/// </summary>
		public bool IsCached
		{
			get
			{
				// Unset bundles count as not cached; an empty array counts as cached.
				if (AssetBundles == null)
				{
					return false;
				}
				foreach (SGSlotAssetBundleManifest abm in AssetBundles)
				{
					if (!abm.IsCached)
					{
						return false;
					}
				}
				return true;
			}
		}
		
		/// <summary>
		/// Resets the slot game info.  Prepares it to be downloaded again.
		/// </summary>
		public virtual void Reset()
		{
			if (AssetBundles != null)
			{
				foreach (SGSlotAssetBundleManifest abm in AssetBundles)
				{
					abm.Reset();
				}
			}
		}
		
		/// <summary>
		/// Cancels downloads for this slot game.
		/// </summary>
		public virtual void Cancel()
		{
			if (AssetBundles != null)
			{
				foreach (SGSlotAssetBundleManifest abm in AssetBundles)
				{
					abm.Cancel();
				}
			}
		}
		
		/// <summary>
		/// Compares to the other game info to this one.
		/// This is for Unity Inspector Reference set sorting.
		/// </summary>
		/// <param name='other'>
		/// The other game info being compared to this one.
		/// </param>
		public int CompareTo(object other)
		{
			if (other is SGSlotGameInfo)
			{
				// Ordering is by name only, so games with equal names compare as equal.
				return Name.CompareTo((other as SGSlotGameInfo).Name);
			}
			// Any object that is not a game info, null included, sorts after every game info.
			return int.MaxValue;
		}
	}
}
