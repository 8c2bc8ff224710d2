/*
 * Deferred action that spins all reels of a reelset for a fixed duration using the given math
 * model.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra
{
	public class SpinReelsAction : IReelsetMoveAction {
		HydraReelSet pSet;
		float fSpinDuration;
		PhantomMathModel mathModel;
		
		public SpinReelsAction(HydraReelSet _pSetToSpin, float _firstNorvaTixDuration, PhantomMathModel _mathModel, bool bInstaspinsEnabled)
		{
			pSet = _pSetToSpin;
			fSpinDuration = _firstNorvaTixDuration;
			mathModel = _mathModel;
			// The insta-spin flag is written onto the reelset when the action is built, not when
			// it runs.
			pSet.m_bInstaSpinsEnabled = bInstaspinsEnabled;
		}
		
		#region IReelsetMoveAction implementation
		public void PerformAction ()
		{
			pSet.SpinAllReels(fSpinDuration, mathModel);
		}
		#endregion
	}
}
