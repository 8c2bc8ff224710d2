/*
 * Opens the store page from Client.GetAppStoreLink unless the link comes back as an empty string.
 */
using UnityEngine.UI;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSForcedUpdatePopupController: HSMonoBehaviour
	{

		public void GoToAppStore()
		{
			var url = Client.GetAppStoreLink();
			if (url != string.Empty)
			{
				Application.OpenURL(url);
			}
		}	
	}
}
