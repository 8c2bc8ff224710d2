using UnityEngine;

namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// Toggle between two button types, one for closed state, other for open state of container.
	/// </summary>
	public class HSLoyaltyToggleButtonController : HSMonoBehaviour
	{
		public GameObject[] collapseObjects;
		public GameObject[] openObjects;

		private bool collapsed = false;

		/// <summary>
		/// Collapses the objects.
		/// </summary>
		public void CollapseObjects()
		{
			foreach (var obj in collapseObjects)
				obj.SetActive (false);
			foreach (var obj in openObjects)
				obj.SetActive (true);

			collapsed = true;
		}

		/// <summary>
		/// Opens the objects.
		/// </summary>
		public void OpenObjects()
		{
			foreach (var obj in openObjects)
				obj.SetActive (false);
			foreach (var obj in collapseObjects)
				obj.SetActive (true);

			collapsed = false;
		}

		/// <summary>
		/// Toggles open/close objects.
		/// </summary>
		public void ToggleObjects()
		{
			// Toggling flips each object from its current activeInHierarchy. An object hidden by
			// an inactive parent counts as off and is switched on.
			foreach (var obj in collapseObjects)
				obj.SetActive (!obj.activeInHierarchy);
			foreach (var obj in openObjects)
				obj.SetActive (!obj.activeInHierarchy);

			collapsed = !collapsed;
		}
	}
}
