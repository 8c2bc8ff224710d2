/*
 * ScriptableObject asset listing named layouts, each with the ordered icon sizes for a slot track
 * page. GetSizesForLayout returns the icon size list of the first layout whose name matches.
 */
using System;
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using UnityEngine.Events;


namespace RENNOTIA.Client.HS
{
	[Serializable]
	public class HSSlotTrackPageLayoutData : ScriptableObject
	{
		public HSLayoutInfo[] LayoutInfos;

		public IconSizes[] GetSizesForLayout(string type)
		{
			HSLayoutInfo info = null;
			for(int i = 0; i < LayoutInfos.Length; i ++)
			{
				// String equality here is ordinal and case-sensitive. When names are duplicated,
				// the earliest entry wins.
				if(LayoutInfos[i].LayoutName == type)
				{
					info = LayoutInfos[i];
					break;
				}
			}
			return info.IconTypeList;
		}
	}

	[Serializable]
	public class HSLayoutInfo
	{
		[SerializeField]
		string m_layoutName;
		
		[SerializeField]
		public IconSizes[] IconTypeList;
		
		public string LayoutName
		{
			get { return m_layoutName; }
			set { m_layoutName = value; }
		}
	}
}
