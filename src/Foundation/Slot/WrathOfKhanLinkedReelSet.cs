/*
 * Reel set that overrides four cheat hooks with empty bodies, so cheat requests to shift, stop or
 * set reels do nothing and never reach the base class.
 */
using UnityEngine;
using UnityEngine.Events;
namespace RENNOTIA.Foundation.Slot
{
	public class WrathOfKhanLinkedReelSet : HydraLinkedReelSet
	{
		public WrathOfKhanLinkedReelSet() : base()
		{
		}

		public override void CheatShiftReel(int reel, int symbolsToShift, float fLastYPosition)
		{
		}

		protected override void SetCheatReelStopToCurrentReelPosition(int reel)
		{
		}

		public override void SetReelsToCheat()
		{
		}

		public override void SetReelsToCheatCurrentReelPositions()
		{
		}
	}
}
