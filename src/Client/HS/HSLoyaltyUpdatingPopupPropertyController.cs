using System.Collections;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// Listen for data updates, set any properties using extensions of LoyaltyUpdatingPopupPropertyController.
	/// </summary>
	public class HSLoyaltyUpdatingPopupPropertyController : HSLoyaltyPopupPropertyController
	{
		/// <summary>
		/// Add listener for loyalty data changes.
		/// </summary>
		public override void Start()
		{
			base.Start ();
			Client.LoyaltyPlayerInfoModel.Value.OnUpdated.AddListener (OnLoyaltyInfoChanged);
		}

		/// <summary>
		/// Handles loyalty model info changed.
		/// </summary>
		protected void OnLoyaltyInfoChanged()
		{
			StartCoroutine (HandleLoyaltyInfoChange ());
		}

		/// <summary>
		/// Waits for 1+ frame to process the data change.
		/// </summary>
		protected IEnumerator HandleLoyaltyInfoChange()
		{
			// Waiting one frame lets the model finish updating before the properties are read.
			yield return null;
			SetupLoyaltyPopupProperties ();
		}

		/// <summary>
		/// Remove listener.
		/// </summary>
		public void OnDestroy()
		{
			Client.LoyaltyPlayerInfoModel.Value.OnUpdated.RemoveListener (OnLoyaltyInfoChanged);
		}
	}
}
