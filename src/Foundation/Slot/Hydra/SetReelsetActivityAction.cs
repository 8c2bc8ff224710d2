/*
 * Deferred action that applies the active, visible and line-info broadcast flags to a reelset
 * together, for use as a reelset mover start or end action.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra
{
	public class SetReelsetActivityAction : IReelsetMoveAction {
		HydraReelSet pSet;
		bool bIsActive;
		bool bIsVisible;
		bool bDoBroadcast;
		
		public SetReelsetActivityAction(HydraReelSet _pSet, bool _bIsActive, bool _bIsVisible, bool _bDoBroadcast)
		{
			pSet = _pSet;
			bIsActive = _bIsActive;
			bIsVisible = _bIsVisible;
			bDoBroadcast = _bDoBroadcast;
		}
		
		#region IReelsetMoveAction implementation
		public void PerformAction ()
		{
			pSet.SetIsActive(bIsActive);
			pSet.SetIsVisible(bIsVisible);
			pSet.SetDoBroadcastLineInfo(bDoBroadcast);
		}
		#endregion
	}
}
