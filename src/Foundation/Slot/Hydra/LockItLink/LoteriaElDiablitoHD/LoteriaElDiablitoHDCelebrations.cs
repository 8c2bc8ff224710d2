/*
 * Adjusts the base Hydra win celebrations around free-spin bonuses. A free-spins-triggered handler
 * stores the bonus ID, and the overrides treat free spins as active only when that ID is 1. A
 * free-spins-ended event with bonus ID 3 arms a one-shot flag that makes the next countup instant
 * and clears its sample index.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LoteriaElDiablitoHD
{
	public class LoteriaElDiablitoHDCelebrations : HydraSlotCelebrations
	{
		/// <summary>
		/// Read by GetPayoutThreshold but cleared only by GetCountupDuration, so it stays set until
		/// a duration is requested.
		/// </summary>
		bool bShouldNextCountupBeInstant;

		/// <summary>
		/// Stays -1 until the first trigger event and is not reset when free spins end.
		/// </summary>
		int iFreeSpinID = -1;

		public LoteriaElDiablitoHDCelebrations( bool bShowingCash ) : base( bShowingCash )
		{
		}
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			base.PlayPayingOutSound(m_bDoingFreeSpins && iFreeSpinID == 1);
		}

		public override void StopCelebrations()
		{
			bool bDoingFreeSpins = m_bDoingFreeSpins;
			// Masks the flag for the base call, then restores it so the free-spin state is
			// unchanged afterwards.
			SetDoingFreeSpins(m_bDoingFreeSpins && iFreeSpinID == 1);
			base.StopCelebrations();
			SetDoingFreeSpins( bDoingFreeSpins );
		}

		protected override int GetPayoutThreshold( long betAmount, long winAmount )
		{
			if (bShouldNextCountupBeInstant || (m_bDoingFreeSpins && iFreeSpinID == 1))
            {
				return 0;
            }

			return base.GetPayoutThreshold( betAmount, winAmount );
		}

		protected override float GetCountupDuration( long betAmount, long totalWinAmount )
		{
			if( bShouldNextCountupBeInstant )
			{
				// With index -1 the sample and stinger getters return null for this win.
				iBangupSampleIndex = -1;
				bShouldNextCountupBeInstant = false;
				return 0;
			}
			return base.GetCountupDuration( betAmount, totalWinAmount );
		}

		public float GetCountupDurationAccessor( long totalWinAmount )
		{
			// Uses the current total bet; like any duration request, it consumes a pending instant
			// countup.
			return GetCountupDuration( GetTotalBetAmount(), totalWinAmount );
		}
		public PhantomSample GetCelebrationSampleAccessor ()
		{
			return GetCelebrationSample( 0 );
		}

		protected override PhantomSample GetCelebrationSample( int iCelebrationLevel )
		{
			if( pSamples_BaseCounters != null && iBangupSampleIndex != -1)
			{
				// Scales the bang-up index onto the sample array: index 2 of 5 win amounts with 10
				// samples gives 2/5*10 = 4. The level argument is ignored.
				int iIndexToPlay = (int)(iBangupSampleIndex / (float)(iWinAmounts.Length)*(float)(pSamples_BaseCounters.Length));
				if( pSamples_BaseCounters[iIndexToPlay] != null )
                {
					return pSamples_BaseCounters[iIndexToPlay];
                }
			}
			return null;
		}

		protected override PhantomSample GetCelebrationStinger( int iCelebrationLevel )
		{
			if( pSamples_BaseStingers != null && iBangupSampleIndex != -1 )
			{
				int iIndexToPlay = (int)(iBangupSampleIndex / (float)(iWinAmounts.Length) * (float)(pSamples_BaseStingers.Length));
				if( pSamples_BaseStingers[iIndexToPlay] != null )
				{
					return pSamples_BaseStingers[iIndexToPlay];
				}
			}
			return null;
		}

		public override void AddSlotEventListeners()
		{
			base.AddSlotEventListeners();
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_TRIGGERED, HandleFreeSpinsTriggered);
		}

		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_TRIGGERED, HandleFreeSpinsTriggered);
		}

		protected void HandleFreeSpinsTriggered(SlotEvent e)
		{
			iFreeSpinID = (e as SlotEventFreeSpinsTriggered).uniqueBonusID;
		}

		protected override void HandleFreeSpinsEnded(SlotEvent e)
		{
			base.HandleFreeSpinsEnded(e);
			int iBonusID = (e as SlotEventFreeSpinsEnded).bonusID;
			if( iBonusID == 3)
            {
				bShouldNextCountupBeInstant = true;
            }
		}

		protected override void HandleFreeSpinsStarted(SlotEvent e)
		{
			// No big win banners for free spins
			ResetWinOffset();
			SetDoingFreeSpins( true );
		}
	}
}
