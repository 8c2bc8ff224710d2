/*
 * Restarts a reelset mover from its start rectangles, schedules its move after a delay, and hands
 * it to a mover list for updating.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra
{
	public class BeginSeparateReelsetMoveAction : IReelsetMoveAction {
		ReelsetMover mover;
		ReelsetMoverList list;
		float fStartDelay;
		float fMoveDuration;
		
		public BeginSeparateReelsetMoveAction(ReelsetMover _mover, ReelsetMoverList _list, float _fStartDelay, float _fMoveDuration)
		{
			mover = _mover;
			list = _list;
			fStartDelay = _fStartDelay;
			fMoveDuration = _fMoveDuration;
		}
		
		#region IReelsetMoveAction implementation
		public void PerformAction ()
		{
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			mover.ResetReelsetToStart();
			// The delay is added to the current time, so the mover's start timer holds the move
			// back by fStartDelay.
			mover.Start(fStartTime + fStartDelay, fMoveDuration);
			list.AddMover(mover);
		}
		#endregion
	}
}
