/*
 * Celebration audio controller that adds an enterprise feature mode and stingers chosen by
 * free-spin music time. Starting or stopping free-spin music sets the free-spins flag first. The
 * enterprise flag changes the spin-start reset, the payout sound and the bangup volume.
 */
using UnityEngine;
namespace RENNOTIA.Foundation.Slot
{
	public class WrathOfKhanSlotCelebrations : OriginalIPSlotCelebrations2015HD
	{
		public WrathOfKhanSlotCelebrations(bool showingCash, int iGraphicsMode) : base(showingCash, iGraphicsMode)
		{
		}

		/// <summary>
		/// These are parallel arrays: time n is the music position in ms after which stinger n
		/// applies. PickSpecialStinger expects the times in ascending order.
		/// </summary>
		public void SetSpecialFSStingers(PhantomSample[] pSamples_Stingers, float[] fTimesToCheck)
		{
			this.pSamples_Stingers = pSamples_Stingers;
			this.fTimesForStingers = fTimesToCheck;
		}

		public void StartEnterpriseFeature()
		{
			this.bDoingEnterpriseFeature = true;
		}

		public void StopEnterpriseFeature()
		{
			this.bDoingEnterpriseFeature = false;
		}

		public override void StartFreeSpinMusic()
		{
			this.SetDoingFreeSpins(true);
			base.StartFreeSpinMusic();
		}

		public override void StopFreeSpinMusic(float fadeOutDuration)
		{
			this.SetDoingFreeSpins(false);
			base.StopFreeSpinMusic(fadeOutDuration);
		}

		protected override void HandleSlotEvent(SlotEvent e)
		{
			base.HandleSlotEvent(e);
			SlotEventTypes eventType = e.eventType;
			if (eventType == SlotEventTypes.SPIN_STARTED)
			{
				// During the enterprise feature, every spin starts the win counter from zero.
				if (this.bDoingEnterpriseFeature)
				{
					this.m_Accumulator_winAmount.Reset();
				}
			}
		}

		/// <summary>
		/// Scans from the last threshold down and takes the first one the time is strictly past.
		/// Example: {0, 30000, 60000} and 45000 select index 1. A time at or below every threshold
		/// keeps the current stinger.
		/// </summary>
		private void PickSpecialStinger(float fTime)
		{
			int num = 0;
			num = this.fTimesForStingers.Length - 1;
			while (num > -1)
			{
				if (fTime > this.fTimesForStingers[num])
				{
					base.SetFreeSpinStinger(this.pSamples_Stingers[num]);
					break;
				}
				num--;
			}
		}

		public override void StopCreditCounterLoop()
		{
			float num = PhantomUtil.PhantomGetTimeMS();
			if (this.m_pSlotCounterLoop != null)
			{
				this.m_pSlotCounterLoop.Stop();
			}
			if (this.m_bDoingFreeSpins)
			{
				if (this.pSprite_FreeSpinMusicController != null && this.pSprite_FreeSpinCounterController != null)
				{
					base.FadeOutFreeSpinMusicCounter(500f);
					// The stinger is chosen from the music position and queued 250 ms ahead, but
					// only when the stinger controller is idle.
					this.PickSpecialStinger(this.pSample_FreeSpinsMusic.GetCurrentPosMS());
					if (this.pSample_FreeSpinsStinger != null && this.pSprite_FreeSpinStingerController != null && this.pSprite_FreeSpinStingerController.ActionsComplete())
					{
						this.pSprite_FreeSpinStingerController.QueuePlaySound(num + 250f, this.pSample_FreeSpinsStinger, false);
					}
				}
			}
			else if (this.pSprite_BaseCountersController != null)
			{
				Debug.Log("What");
				PhantomSample celebrationSample = this.GetCelebrationSample(this.iCurrentCelebrationLevel);
				PhantomSample celebrationStinger = this.GetCelebrationStinger(this.iCurrentCelebrationLevel);
				if (celebrationSample != null && (!this.playTrailingAudioForBangups || this.m_Accumulator_winAmount.IsAdjusting()))
				{
					base.oe.QueueFadeOutSound(num, this.fBangupFadeOutDuration, celebrationSample, false);
				}
				// The dummy action keeps the stinger controller busy for the stinger's length,
				// which blocks overlapping stingers.
				if (this.pSprite_BaseStingersController != null && !this.pSprite_BaseCountersController.ActionsComplete() && this.pSprite_BaseStingersController.ActionsComplete() && celebrationStinger != null)
				{
					base.oe.QueuePlaySound(num, celebrationStinger);
					this.pSprite_BaseStingersController.QueueDummyAction(num, celebrationStinger.GetSampleLength());
				}
			}
		}

		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			if (this.bDoingEnterpriseFeature)
			{
				base.FadeInFreeSpinMusicCounter(50f);
				base.FadeOutFreeSpinMusic(500f, (int)base.GetFreeSpinMusicVolumeDuringCountup());
				return;
			}
			base.PlayPayingOutSound(m_bDoingFreeSpins);
		}

		protected override int GetFreeSpinFadeVolumeDuringBangup()
		{
			if (this.bDoingEnterpriseFeature)
			{
				return 50;
			}
			return base.GetFreeSpinFadeVolumeDuringBangup();
		}

		private PhantomSample[] pSamples_Stingers;

		private float[] fTimesForStingers;

		private bool bDoingEnterpriseFeature;
	}
}
