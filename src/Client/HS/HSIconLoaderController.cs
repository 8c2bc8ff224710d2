/*
 * Gives each player ID a random icon from the inspector list and caches the chosen index, so a
 * player keeps the same picture across calls; player ID 0 or an empty list gets the default
 * picture.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using RENNOTIA.Client;

namespace RENNOTIA.Client.HS
{
	public class HSIconLoaderController : HSMonoBehaviour
	{
		public List<Sprite> m_IconList;
		public Sprite m_DefaultPlayerPicture;
		private Dictionary<int, int> mRandomIconId;

	    public Sprite GetRandomIconID(int aPlayerID)
	    {
			if (mRandomIconId == null)
			{
				mRandomIconId = new Dictionary<int, int>();
			}

	        if (m_IconList == null || m_IconList.Count == 0 || aPlayerID == 0)
	        {
	            return m_DefaultPlayerPicture;
	        }
			
			int randomId;
			bool found = mRandomIconId.TryGetValue(aPlayerID, out randomId);

			// A missing entry leaves randomId at 0 and is rolled; a cached index past the list,
			// e.g. 4 after the list shrank to 3 icons, is re-rolled too.
			if (!found || randomId >= m_IconList.Count)
			{
				mRandomIconId[aPlayerID] = randomId = UnityEngine.Random.Range(0, m_IconList.Count);
			}
			
	        return m_IconList[randomId];
	    }
	}
}
