// Stand-in for the 2015 HD Original IP win celebrations' sounds: keeps which sounds play, their
// volumes and timers; makes no sound. The celebration levels and count-up are real.
namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The 2015 HD Original IP celebrations. Sounds are timed on controller sprites: the base
	/// counter controller runs for the length of a base-game count-up, the stinger controllers for
	/// a stinger's length. In free spins the music is ducked to GetFreeSpinFadeVolumeDuringBangup
	/// while the free-spin counter plays, then the counter fades, the music comes back up and the
	/// free-spin stinger plays. The win meter glow can be switched off.
	/// </summary>
	public class OriginalIPSlotCelebrations2015HD : OriginalIPSlotCelebrations2014
	{
		protected int iGraphicsMode;
		protected bool bWinMeterCelebrationsActive = true;
		protected float fLastCountupDuration = 0f;

		protected PhantomSprite pSprite_BaseCountersController = new PhantomSprite();
		protected PhantomSprite pSprite_BaseStingersController = new PhantomSprite();
		protected PhantomSprite pSprite_FreeSpinMusicController = new PhantomSprite();
		protected PhantomSprite pSprite_FreeSpinCounterController = new PhantomSprite();
		protected PhantomSprite pSprite_FreeSpinStingerController = new PhantomSprite();

		public OriginalIPSlotCelebrations2015HD(bool showingCash, int iGraphicsMode) : base(showingCash)
		{
			this.iGraphicsMode = iGraphicsMode;
		}

		public void SetWinMeterCelebrationsActive(bool bActive)
		{
			bWinMeterCelebrationsActive = bActive;
		}

		public void SetFreeSpinStinger(PhantomSample pSample)
		{
			pSample_FreeSpinsStinger = pSample;
		}

		protected override float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			fLastCountupDuration = base.GetCountupDuration(betAmount, totalWinAmount);
			return fLastCountupDuration;
		}

		protected virtual int GetFreeSpinFadeVolumeDuringBangup()
		{
			return (int)GetFreeSpinMusicVolumeDuringCountup();
		}

		protected void FadeInFreeSpinMusicCounter(float fDuration)
		{
			if (pSample_FreeSpinsCounter != null)
				pSprite_FreeSpinCounterController.QueueFadeInSound(PhantomUtil.PhantomGetTimeMS(), fDuration, pSample_FreeSpinsCounter, true, 100);
			pSprite_FreeSpinCounterController.Update();
		}

		protected void FadeOutFreeSpinMusicCounter(float fDuration)
		{
			pSprite_FreeSpinCounterController.ClearActionsQueue();
			if (pSample_FreeSpinsCounter != null && pSample_FreeSpinsCounter.IsPlaying())
				pSprite_FreeSpinCounterController.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), fDuration, pSample_FreeSpinsCounter);
			pSprite_FreeSpinCounterController.Update();
		}

		/// <summary>
		/// Ducks the free-spin music to iToVolume (0 to 100); fDuration only shapes the original's ramp.
		/// </summary>
		protected void FadeOutFreeSpinMusic(float fDuration, int iToVolume)
		{
			if (pSample_FreeSpinsMusic != null && pSample_FreeSpinsMusic.IsPlaying())
				pSample_FreeSpinsMusic.SetVolume(iToVolume);
		}

		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			if (m_bDoingFreeSpins)
			{
				FadeOutFreeSpinMusic(fBangupFadeOutDuration, GetFreeSpinFadeVolumeDuringBangup());
				FadeInFreeSpinMusicCounter(50f);
				return;
			}
			base.PlayPayingOutSound(m_bDoingFreeSpins);
			pSprite_BaseCountersController.ClearActionsQueue();
			pSprite_BaseCountersController.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), fLastCountupDuration);
		}

		public override void StopCreditCounterLoop()
		{
			float fNow = PhantomUtil.PhantomGetTimeMS();
			if (m_bDoingFreeSpins)
			{
				m_pSlotCounterLoop.Stop();
				FadeOutFreeSpinMusicCounter(fBangupFadeOutDuration);
				if (pSample_FreeSpinsMusic != null && pSample_FreeSpinsMusic.IsPlaying())
					pSample_FreeSpinsMusic.SetVolume(100f);
				if (pSample_FreeSpinsStinger != null && pSprite_FreeSpinStingerController.ActionsComplete())
				{
					pSprite_FreeSpinStingerController.QueuePlaySound(fNow, pSample_FreeSpinsStinger);
					pSprite_FreeSpinStingerController.QueueDummyAction(fNow, pSample_FreeSpinsStinger.GetSampleLength());
					pSprite_FreeSpinStingerController.Update();
				}
				return;
			}
			base.StopCreditCounterLoop();
			pSprite_BaseStingersController.ClearActionsQueue();
			PhantomSample stinger = GetCelebrationStinger(iCurrentCelebrationLevel);
			if (stinger != null)
				pSprite_BaseStingersController.QueueDummyAction(fNow, stinger.GetSampleLength());
			pSprite_BaseCountersController.ClearActionsQueue();
		}

		protected override void HandleWinMeterCelebrations()
		{
			if (bWinMeterCelebrationsActive)
				base.HandleWinMeterCelebrations();
		}

		public override void StopFreeSpinMusic(float fadeOutDuration)
		{
			pSprite_FreeSpinCounterController.ClearActionsQueue();
			pSprite_FreeSpinStingerController.ClearActionsQueue();
			base.StopFreeSpinMusic(fadeOutDuration);
		}

		public override void Update()
		{
			base.Update();
			pSprite_BaseCountersController.Update();
			pSprite_BaseStingersController.Update();
			pSprite_FreeSpinMusicController.Update();
			pSprite_FreeSpinCounterController.Update();
			pSprite_FreeSpinStingerController.Update();
		}
	}
}
