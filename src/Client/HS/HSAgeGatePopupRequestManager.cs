/*
 * Shows the age gate popup when the player's one-time flags include "age_gate", and otherwise lets
 * the base class discard this manager.
 */
using UnityEngine;
 
namespace RENNOTIA.Client.HS
{
	public class HSAgeGatePopupRequestManager : HSPopupRequestManager {
		protected override bool ShowPopup () {
			// The null check comes first so that Contains is never called on a missing flag set;
			// closing the popup leaves the flags unchanged here.
			if(Client.OneTimeFlagsModel.flags != null && Client.OneTimeFlagsModel.flags.Contains("age_gate"))
			{ 
				Debug.Log(Client.OneTimeFlagsModel.flags.Count);

				return true;
			}
			return false;
		}	
		
		protected override void PopupClosed () {
			base.PopupClosed ();
		}
	}
}
