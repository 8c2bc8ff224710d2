/*
 * Drives a test bar on a MonoBehaviour. Its handlers broadcast a loyalty reload event, set the
 * lockingChange flag on the client's loyalty player status, and switch between two groups of
 * GameObjects.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSLoyaltyTestBarController : HSMonoBehaviour
	{
		public GameObject[] collapseObjects;
		public GameObject[] openObjects;
		public void HandleTestReloadClicked()
		{
			Broadcast(new HSTestLoyaltyReloadEvent());
		}

		public void HandleSetLockingChangeClicked()
		{
			Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.lockingChange = true;
		}

		/// <summary>
		/// CollapseBar and OpenBar mirror each other: collapsing hides collapseObjects and shows
		/// openObjects, and opening does the reverse.
		/// </summary>
		public void CollapseBar()
		{
			foreach(GameObject o in collapseObjects)
			{
				o.SetActive(false);
			}
			foreach(GameObject o in openObjects)
			{
				o.SetActive(true);
			}
		}

		public void OpenBar()
		{
			foreach(GameObject o in collapseObjects)
			{
				o.SetActive(true);
			}
			foreach(GameObject o in openObjects)
			{
				o.SetActive(false);
			}
		}
	}
}
