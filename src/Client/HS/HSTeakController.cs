/*
 * Registers OnLogin for the login-complete broadcast at start; OnLogin has an empty body.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSTeakController : SGClientMonoBehaviour<HSClient>
	{
		protected string iOSPushToken;

		protected void Start()
		{
			Add<HSLoginCompleteBroadcastRequest>(OnLogin, uint.MaxValue);
		}

		protected void OnLogin(HSLoginCompleteBroadcastRequest e)
		{
		}
	}
}
