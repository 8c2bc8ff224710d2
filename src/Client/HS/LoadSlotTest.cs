/*
 * Broadcasts the HSLoadSlotGameEvent assigned in the Unity inspector each time HandleClick is
 * called.
 */
using UnityEngine;
using RENNOTIA.Client.HS;

namespace RENNOTIA.Client.HS
{
	public class LoadSlotTest : HSMonoBehaviour 
	{
		[SerializeField]
		protected HSLoadSlotGameEvent loadSlotGameEvent;

		public void HandleClick()
		{
			Broadcast(loadSlotGameEvent);
		}
	}
}
