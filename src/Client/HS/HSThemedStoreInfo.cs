/*
 * Asset holding per-store theme settings, such as button animation, best-value color and panel
 * positions, looked up by store name.
 */
using UnityEngine;
using RENNOTIA.Client.HS;
using System;

namespace RENNOTIA.Client.HS
{
    public class HSThemedStoreInfo : ScriptableObject
    {
		[SerializeField]
		private HSThemedStoreInfoBundle[] m_storeInfos;
		public HSThemedStoreInfoBundle[] StoreInfos { get { return m_storeInfos; } }
		
		/// <summary>
		/// Returns the first bundle whose name equals storeName under case-sensitive ordinal
		/// comparison, or null when none matches.
		/// </summary>
		public HSThemedStoreInfoBundle GetStoreInfoBundle(string storeName)
		{
			for(int i = 0; i < StoreInfos.Length; ++i)
			{
				// When names repeat, the earliest entry wins.
				if(storeName == StoreInfos[i].StoreName)
				{
					return StoreInfos[i];
				}
			}
			
			return null;
		}
    }
	
	[Serializable]
	public class HSThemedStoreInfoBundle
	{
		[SerializeField]
		private string m_storeName;
		public string StoreName { get { return m_storeName; } }

		[SerializeField]
		private RuntimeAnimatorController m_buttonAnimController;
		public RuntimeAnimatorController ButtonAnimController { get { return m_buttonAnimController; } }

		/// <summary>
		/// Defaults to opaque black; both panel positions default to (0, 365, 0) until set in the
		/// inspector.
		/// </summary>
		[SerializeField]
		private Color m_bestValueColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);
		public Color BestValueColor { get { return m_bestValueColor; } }

		[SerializeField]
		private Vector3 m_sixItemPanelPosition = new Vector3(0.0f, 365.0f, 0.0f);
		public Vector3 SixItemPanelPosition { get { return m_sixItemPanelPosition; } }

		[SerializeField]
		private Vector3 m_threeItemPanelPosition = new Vector3(0.0f, 365.0f, 0.0f);
		public Vector3 ThreeItemPanelPosition { get { return m_threeItemPanelPosition; } }
	}
}
