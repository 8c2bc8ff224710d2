/*
 * Hides one group of fill bar values by setting their canvas group alpha to 0, where group aId
 * spans GroupSize consecutive entries.
 */
using System;


using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
	public class HSHideFillBarValue : HSMonoBehaviour
	{
		public List<UnityEngine.CanvasGroup> m_ValueList;

		public int GroupSize = 1;

		public void HideValue(int aId)
		{
			Client.Logger.Log(String.Format("DEV :: HSHideFillBarValue :: HideValue:{0}", aId.ToString()));
			// With GroupSize 3, id 2 needs at least 9 entries and hides entries 6 to 8; otherwise
			// nothing changes.
			if (m_ValueList.Count > aId * GroupSize + GroupSize - 1)
			{
				for (int i = 0; i < GroupSize; ++i)
				{
					m_ValueList[aId * GroupSize + i].alpha = 0.0f;
				}
			}
		}

	}
}
