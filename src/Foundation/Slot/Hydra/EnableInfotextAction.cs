/*
 * Deferred action that turns an info text on or off when a reelset mover performs its start or end
 * actions.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra
{
	public class EnableInfotextAction : IReelsetMoveAction {
		HydraInfotext infotext;
		bool enabled;
		
		public EnableInfotextAction(HydraInfotext _infotext, bool _bEnable)
		{
			infotext = _infotext;
			enabled = _bEnable;
		}
		
		#region IReelsetMoveAction implementation
		public void PerformAction ()
		{
			infotext.SetEnabled(enabled);
		}
		#endregion
	}
}
