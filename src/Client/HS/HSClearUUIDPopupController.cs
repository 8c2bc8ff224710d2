/*
 * Erases the stored device UUID and then every PlayerPrefs key.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSClearUUIDPopupController : HSMonoBehaviour {

		public void ClearUIID()
		{
			Client.Device.DeleteDeviceUUID();
			PlayerPrefs.DeleteAll();
		}
	}
}
