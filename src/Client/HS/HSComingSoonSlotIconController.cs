/*
 * Enables the Animator on a coming-soon slot icon once the player enters the lobby. It subscribes
 * in Start and unsubscribes when destroyed.
 */
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
	internal class HSComingSoonSlotIconController : HSMonoBehaviour
	{
		protected void Start ()
		{
			this.Add<HSPlayerEnteredLobbyEvent> (HandleEnteredLobby, uint.MaxValue);
		}

		protected virtual void OnDestroy ()
		{
			this.Remove<HSPlayerEnteredLobbyEvent> (HandleEnteredLobby);
		}

		//Processed LAST to allow anything external to handle the event
		public void HandleEnteredLobby (HSPlayerEnteredLobbyEvent request)
		{
			Animator animator = GetComponent <Animator> ();
			// Icons without an Animator are left untouched.
			if (animator != null) {
				animator.enabled = true;
			}
		}
	}
}
