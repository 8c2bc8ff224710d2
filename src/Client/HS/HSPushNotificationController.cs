using UnityEngine;

namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// Empty component; it only lets the object be placed in a scene.
	/// </summary>
	public class HSPushNotificationController : HSMonoBehaviour {

	    public HSPushNotificationController()
	    {
	    }
	}
}
