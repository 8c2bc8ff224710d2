// Stand-in for the Hydra win celebrations' presentation: award sprites, particles and sounds keep
// their state and draw nothing. The count-up, its duration and the celebration level are real.
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Win celebrations of a reel game. On START_PAYOUTS the win is counted up on the win meter
	/// (m_Accumulator_winAmount) over GetCountupDuration, at the celebration level GetPayoutThreshold
	/// gives (win / total bet against fThresholds), with its sounds, meter glow and main-area
	/// particles. When the count-up ends the counter loop stops; SPIN_STARTED ends a running
	/// celebration at once and, outside free spins, clears the meter. Free spins keep adding to the
	/// meter. The owner calls AddSlotEventListeners once built, Update every frame, the Draw*
	/// methods when drawing, and RemoveSlotEventListeners when done. Times are milliseconds on the
	/// PhantomUtil clock.
	/// </summary>
	public class HydraSlotCelebrations
	{
		/// <summary>
		/// Main-area particle systems are added per celebration level; CELEBRATION is level 1.
		/// </summary>
		public enum ParticleSystemChannel
		{
			NONE = 0,
			CELEBRATION = 1,
		}

		public const int MAX_CELEBRATION_LEVELS = 10;

		/// <summary>
		/// Default count-up table: a win of more than iWinAmounts[i] times the bet per line counts
		/// up for fCountupDurations[i].
		/// </summary>
		static readonly int[] DEFAULT_WIN_AMOUNTS = new int[] { 0, 9, 17, 25, 33, 41, 65, 97, 129, 161, 201, 241, 281, 520, 800, 1000, 1250, 1500, 10000000 };
		static readonly float[] DEFAULT_COUNTUP_DURATIONS = new float[] { 0f, 0f, 450f, 900f, 1200f, 1500f, 2400f, 2800f, 3500f, 3700f, 5400f, 6800f, 9800f, 15500f, 22250f, 28000f, 34000f, 39500f, 48000f };

		protected int iCurrentCelebrationLevel = 0;
		/// <summary>
		/// Level i is reached by a win of at least fThresholds[i] times the total bet.
		/// </summary>
		protected float[] fThresholds;
		protected int[] iWinAmounts;
		protected float[] fCountupDurations;
		/// <summary>
		/// The row of the count-up table the last GetCountupDuration chose; -1 before any.
		/// </summary>
		protected int iBangupSampleIndex = -1;

		protected CreditAccumulator m_Accumulator_winAmount;
		protected HydraSlotCounterLoop m_pSlotCounterLoop;
		/// <summary>
		/// Timer sprite the celebration sounds are queued on.
		/// </summary>
		protected PhantomSprite oe;
		protected PhantomSprite pSprite_WinAmount;
		protected PhantomSprite[] pWinMeterAward_Sprite = new PhantomSprite[MAX_CELEBRATION_LEVELS];
		protected PhantomSprite[] pMainAreaAward_Sprite = new PhantomSprite[MAX_CELEBRATION_LEVELS];
		protected PhantomSprite[] pMainAreaParticle_Sprite = new PhantomSprite[MAX_CELEBRATION_LEVELS];
		protected PhantomSample[] pSample_ParticleLoopSamples = new PhantomSample[MAX_CELEBRATION_LEVELS];

		protected PhantomSample[] pSamples_BaseCounters;
		protected PhantomSample[] pSamples_BaseStingers;
		protected PhantomSample pSample_FreeSpinsMusic;
		protected PhantomSample pSample_FreeSpinsCounter;
		protected PhantomSample pSample_FreeSpinsStinger;

		protected bool m_bDoingFreeSpins = false;
		protected bool bShowingCash;
		protected bool bShowCelebrations = true;
		protected bool bUsesCounterloop = false;
		protected bool playTrailingAudioForBangups = false;
		protected float fBangupFadeOutDuration = 250f;
		protected float fFreeSpinMusicFadeInDuration = 0f;
		/// <summary>
		/// Free-spin music volume (0 to 100) while a free-spin win counts up.
		/// </summary>
		protected float FreeSpinVolumeDuringCountup = 50f;

		bool[] bParticleLoops = new bool[MAX_CELEBRATION_LEVELS];
		float[] fParticleLoopDelays = new float[MAX_CELEBRATION_LEVELS];
		float fNextParticleLoopTime = -1f;
		bool bCountingUp = false;
		bool bListening = false;
		long lBetPerLine = 0;
		long lTotalBet = 0;
		long lTotalMaxBet = 0;

		public HydraSlotCelebrations(bool showingCash)
		{
			bShowingCash = showingCash;
			oe = new PhantomSprite();
			pSprite_WinAmount = new PhantomSprite();
			m_Accumulator_winAmount = new CreditAccumulator(pSprite_WinAmount);
			m_Accumulator_winAmount.SetShowAsCash(showingCash);
			m_pSlotCounterLoop = new HydraSlotCounterLoop();
			fThresholds = new float[] { 0f, 10f, 25f, 75f, float.MaxValue };
			iWinAmounts = DEFAULT_WIN_AMOUNTS;
			fCountupDurations = DEFAULT_COUNTUP_DURATIONS;
			InitThresholdLevels();
		}

		/// <summary>
		/// Hook for subclasses to change fThresholds; runs in the constructor.
		/// </summary>
		protected virtual void InitThresholdLevels()
		{
		}

		#region set up
		public void SetThreshold(int iLevel, float fRatioToTotalBet)
		{
			fThresholds[iLevel] = fRatioToTotalBet;
		}

		/// <summary>
		/// Either array may be null to keep the current one.
		/// </summary>
		public void SetWinAmountsAndCountupDurations(int[] winAmounts, float[] countupDurations)
		{
			if (winAmounts != null)
				iWinAmounts = winAmounts;
			if (countupDurations != null)
				fCountupDurations = countupDurations;
		}

		public void InitBaseSamples(PhantomSample[] counters, PhantomSample[] stingers)
		{
			pSamples_BaseCounters = counters;
			pSamples_BaseStingers = stingers;
		}

		public void InitFreeSpinSamples(PhantomSample music, PhantomSample counter, PhantomSample stinger)
		{
			pSample_FreeSpinsMusic = music;
			pSample_FreeSpinsCounter = counter;
			pSample_FreeSpinsStinger = stinger;
		}

		/// <summary>
		/// The particle system plays in the main area when a win reaches iLevel.
		/// </summary>
		public void AddMainParticleSystem(NewPhantomParticleSystem particleSystem, int iLevel)
		{
			pMainAreaParticle_Sprite[iLevel] = PhantomSpriteFactory.CreateParticleSprite(particleSystem, new PhantomPoint(0.5f, 0.5f), 1f, false, false);
		}

		/// <summary>
		/// While the celebration lasts the level's particles restart every fDelay.
		/// </summary>
		public void SetMainAreaParticleSystemToLoopWithDelay(int iLevel, bool bLoop, float fDelay)
		{
			bParticleLoops[iLevel] = bLoop;
			fParticleLoopDelays[iLevel] = fDelay;
		}

		public void SetUsesCounterloop(bool bUses)
		{
			bUsesCounterloop = bUses;
		}

		public void SetPlayTrailingAudioForBangups(bool bPlay)
		{
			playTrailingAudioForBangups = bPlay;
		}

		public void SetBangupFadeOutDuration(float fDuration)
		{
			fBangupFadeOutDuration = fDuration;
		}

		public void SetFreeSpinMusicFadeInDuration(float fDuration)
		{
			fFreeSpinMusicFadeInDuration = fDuration;
		}

		/// <summary>
		/// With celebrations off a win is shown at once, without sounds or awards.
		/// </summary>
		public void SetShowCelebrations(bool bShow)
		{
			bShowCelebrations = bShow;
		}

		public bool GetShowCelebrations()
		{
			return bShowCelebrations;
		}

		/// <summary>
		/// The game's largest total bet, which GetTotalMaxBet reports (the current total bet until set).
		/// </summary>
		public void SetTotalMaxBet(long totalMaxBet)
		{
			lTotalMaxBet = totalMaxBet;
		}

		public void SetDoingFreeSpins(bool bDoingFreeSpins)
		{
			m_bDoingFreeSpins = bDoingFreeSpins;
		}

		public virtual void SetFSWinFont(PhantomFont pFont_FSWin, PhantomRect pRect)
		{
			pSprite_WinAmount.CreateFromText(pSprite_WinAmount.GetText(), pFont_FSWin);
			pSprite_WinAmount.SetMidPosition(pRect.Center());
			pSprite_WinAmount.SetDrawWithinWidth(pRect.w);
		}
		#endregion

		#region slot events
		public virtual void AddSlotEventListeners()
		{
			if (bListening)
				return;
			bListening = true;
			foreach (SlotEventTypes eType in ListenedEvents)
				SlotEventDispatcher.AddSlotEventListener(eType, HandleSlotEvent);
		}

		public virtual void RemoveSlotEventListeners()
		{
			if (!bListening)
				return;
			bListening = false;
			foreach (SlotEventTypes eType in ListenedEvents)
				SlotEventDispatcher.RemoveSlotEventListener(eType, HandleSlotEvent);
		}

		static readonly SlotEventTypes[] ListenedEvents = new SlotEventTypes[] {
			SlotEventTypes.DASH_INFO, SlotEventTypes.SPIN_STARTED, SlotEventTypes.START_PAYOUTS,
			SlotEventTypes.FREE_SPINS_STARTED, SlotEventTypes.FREE_SPINS_ENDED, SlotEventTypes.TOGGLE_SHOW_CASH_CREDITS };

		protected virtual void HandleSlotEvent(SlotEvent e)
		{
			switch (e.eventType)
			{
				case SlotEventTypes.DASH_INFO:
					SlotEventDashInfo dashInfo = (SlotEventDashInfo)e;
					lBetPerLine = dashInfo.betPerLine;
					lTotalBet = dashInfo.totalBetAmount;
					break;
				case SlotEventTypes.SPIN_STARTED:
					StopCelebrations();
					if (!m_bDoingFreeSpins)
						m_Accumulator_winAmount.Reset();
					break;
				case SlotEventTypes.START_PAYOUTS:
					StartPayout((SlotEventStartPayouts)e);
					break;
				case SlotEventTypes.FREE_SPINS_STARTED:
					HandleFreeSpinsStarted(e);
					break;
				case SlotEventTypes.FREE_SPINS_ENDED:
					HandleFreeSpinsEnded(e);
					break;
				case SlotEventTypes.TOGGLE_SHOW_CASH_CREDITS:
					bShowingCash = ((SlotEventSetShowCashOrCredits)e).bShowCash;
					m_Accumulator_winAmount.SetShowAsCash(bShowingCash);
					break;
			}
		}

		/// <summary>
		/// Any celebration still running ends first (its win shown in full); a win of 0 starts none.
		/// </summary>
		void StartPayout(SlotEventStartPayouts e)
		{
			if (e.creditsPaid <= 0)
				return;
			if (e.creditsBet > 0)
				lTotalBet = e.creditsBet;
			StopCelebrations();

			iCurrentCelebrationLevel = Mathf.Clamp(GetPayoutThreshold(lTotalBet, e.creditsPaid), 0, MAX_CELEBRATION_LEVELS - 1);
			float fDuration = GetCountupDuration(lTotalBet, e.creditsPaid);
			if (!bShowCelebrations || fDuration < 0f)
				fDuration = 0f;
			m_Accumulator_winAmount.Add(e.creditsPaid, fDuration, PhantomUtil.PhantomGetTimeMS());
			m_Accumulator_winAmount.Update();
			if (fDuration > 0f)
			{
				bCountingUp = true;
				PlayPayingOutSound(m_bDoingFreeSpins);
				HandleWinMeterCelebrations();
				HandleMainAreaCelebrations();
			}
		}

		protected virtual void HandleFreeSpinsStarted(SlotEvent e)
		{
			ResetWinOffset();
			SetDoingFreeSpins(true);
		}

		protected virtual void HandleFreeSpinsEnded(SlotEvent e)
		{
			SetDoingFreeSpins(false);
		}
		#endregion

		#region count-up
		/// <summary>
		/// The level: the highest i with win / total bet at or above fThresholds[i] (0 without a bet).
		/// </summary>
		protected virtual int GetPayoutThreshold(long betAmount, long winAmount)
		{
			float fRatio = (betAmount > 0) ? winAmount / (float)betAmount : 0f;
			int iLevel = 0;
			for (int i = 0; i < fThresholds.Length; i++)
			{
				if (fRatio >= fThresholds[i])
					iLevel = i;
			}
			return iLevel;
		}

		/// <summary>
		/// The row of the count-up table is the last i whose iWinAmounts[i] the win, in bets per
		/// line, is above (row 0 at least); it is kept in iBangupSampleIndex.
		/// </summary>
		protected virtual float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			long betPerLine = GetBetPerLine();
			long multiplier = (betPerLine > 0) ? totalWinAmount / betPerLine : totalWinAmount;
			int iRow = 0;
			for (int i = 1; i < iWinAmounts.Length; i++)
			{
				if (multiplier > iWinAmounts[i])
					iRow = i;
			}
			iBangupSampleIndex = iRow;
			if (fCountupDurations == null || fCountupDurations.Length == 0)
				return 0f;
			return fCountupDurations[Mathf.Min(iRow, fCountupDurations.Length - 1)];
		}

		protected long GetBetPerLine()
		{
			return lBetPerLine;
		}

		protected long GetTotalBetAmount()
		{
			return lTotalBet;
		}

		protected long GetTotalMaxBet()
		{
			return (lTotalMaxBet > 0) ? lTotalMaxBet : lTotalBet;
		}

		/// <summary>
		/// True from a celebrated win's start until its count-up ends or is stopped.
		/// </summary>
		public bool IsCountingUp()
		{
			return bCountingUp;
		}

		public long GetCurrentValue()
		{
			return m_Accumulator_winAmount.GetCurrentValue();
		}

		/// <summary>
		/// Counts iAmount up on the win meter without any celebration.
		/// </summary>
		public void DoPrePayCountup(long iAmount, float fDuration, float fStartTime)
		{
			m_Accumulator_winAmount.Add(iAmount, fDuration, fStartTime);
		}

		/// <summary>
		/// Advances the win meter; a celebrated count-up that has ended stops its counter loop.
		/// </summary>
		public void UpdateAccumulator()
		{
			m_Accumulator_winAmount.Update();
			if (bCountingUp && !m_Accumulator_winAmount.IsAdjusting() && m_Accumulator_winAmount.adjustmentList.Size() == 0)
			{
				bCountingUp = false;
				StopCreditCounterLoop();
			}
		}

		/// <summary>
		/// Shows the whole win at once and ends the counter loop.
		/// </summary>
		public void AwardRemainingCredits()
		{
			m_Accumulator_winAmount.Finish();
			if (bCountingUp)
			{
				bCountingUp = false;
				StopCreditCounterLoop();
			}
		}

		public void ResetWinAmount()
		{
			m_Accumulator_winAmount.Reset();
		}

		/// <summary>
		/// The win meter starts again from 0 (free spins count their round from here).
		/// </summary>
		protected void ResetWinOffset()
		{
			m_Accumulator_winAmount.Reset();
		}

		public virtual void StopCelebrations()
		{
			AwardRemainingCredits();
			StopWinMeterCelebrations();
			StopMainAreaCelebrations();
		}
		#endregion

		#region sounds
		protected virtual bool IsCounterLoop(int celebrationLevel)
		{
			return bUsesCounterloop;
		}

		protected virtual PhantomSample GetCelebrationSample(int iCelebrationLevel)
		{
			return PickFromTable(pSamples_BaseCounters);
		}

		protected virtual PhantomSample GetCelebrationStinger(int iCelebrationLevel)
		{
			return PickFromTable(pSamples_BaseStingers);
		}

		protected virtual PhantomSample GetCounterLoop(int iCelebrationLevel)
		{
			return GetCelebrationSample(iCelebrationLevel);
		}

		protected virtual PhantomSample GetStinger(int iCelebrationLevel)
		{
			return GetCelebrationStinger(iCelebrationLevel);
		}

		/// <summary>
		/// The sample for the count-up table row, rows past the end taking the last sample.
		/// </summary>
		PhantomSample PickFromTable(PhantomSample[] samples)
		{
			if (samples == null || samples.Length == 0 || iBangupSampleIndex < 0)
				return null;
			return samples[Mathf.Min(iBangupSampleIndex, samples.Length - 1)];
		}

		/// <summary>
		/// 0: a stinger follows the loop at once.
		/// </summary>
		protected float GetCounterLoopBeatTime(int iCelebrationLevel)
		{
			return 0f;
		}

		/// <summary>
		/// In free spins the music is lowered and the free-spin counter loops; otherwise the level's
		/// counter loop or celebration sample plays.
		/// </summary>
		protected virtual void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			if (m_bDoingFreeSpins)
			{
				if (pSample_FreeSpinsMusic != null && pSample_FreeSpinsMusic.IsPlaying())
					pSample_FreeSpinsMusic.SetVolume(GetFreeSpinMusicVolumeDuringCountup());
				if (pSample_FreeSpinsCounter != null)
					pSample_FreeSpinsCounter.Loop();
				return;
			}
			if (bUsesCounterloop && IsCounterLoop(iCurrentCelebrationLevel))
			{
				PhantomSample loop = GetCounterLoop(iCurrentCelebrationLevel);
				if (loop != null)
				{
					m_pSlotCounterLoop.Start(loop, GetStinger(iCurrentCelebrationLevel), GetCounterLoopBeatTime(iCurrentCelebrationLevel));
					return;
				}
			}
			PhantomSample sample = GetCelebrationSample(iCurrentCelebrationLevel);
			if (sample != null)
			{
				oe.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), sample, IsCounterLoop(iCurrentCelebrationLevel));
				oe.Update();
			}
		}

		/// <summary>
		/// The paying-out sound ends: the free-spin counter stops and the music comes back up, or the
		/// counter loop ends with its stinger, or the celebration sample fades (unless trailing
		/// audio is on) and the level's stinger plays.
		/// </summary>
		public virtual void StopCreditCounterLoop()
		{
			float fNow = PhantomUtil.PhantomGetTimeMS();
			if (m_bDoingFreeSpins)
			{
				if (pSample_FreeSpinsCounter != null)
					pSample_FreeSpinsCounter.Stop();
				if (pSample_FreeSpinsMusic != null && pSample_FreeSpinsMusic.IsPlaying())
					pSample_FreeSpinsMusic.SetVolume(100f);
				if (pSample_FreeSpinsStinger != null)
					oe.QueuePlaySound(fNow, pSample_FreeSpinsStinger);
			}
			else if (m_pSlotCounterLoop.IsRunning())
			{
				m_pSlotCounterLoop.Stop();
			}
			else
			{
				PhantomSample sample = GetCelebrationSample(iCurrentCelebrationLevel);
				if (sample != null && sample.IsPlaying() && !playTrailingAudioForBangups)
					oe.QueueFadeOutSound(fNow, fBangupFadeOutDuration, sample);
				PhantomSample stinger = GetCelebrationStinger(iCurrentCelebrationLevel);
				if (stinger != null)
					oe.QueuePlaySound(fNow, stinger);
			}
			oe.Update();
		}

		public virtual float GetFreeSpinMusicVolumeDuringCountup()
		{
			return FreeSpinVolumeDuringCountup;
		}

		public virtual void StartFreeSpinMusic()
		{
			if (pSample_FreeSpinsMusic == null)
				return;
			pSample_FreeSpinsMusic.Loop();
			if (fFreeSpinMusicFadeInDuration > 0f)
				pSample_FreeSpinsMusic.SetFadeIn(fFreeSpinMusicFadeInDuration);
		}

		public virtual void StopFreeSpinMusic(float fadeOutDuration)
		{
			if (pSample_FreeSpinsCounter != null)
				pSample_FreeSpinsCounter.Stop();
			if (pSample_FreeSpinsMusic != null && pSample_FreeSpinsMusic.IsPlaying())
			{
				if (fadeOutDuration > 0f)
					pSample_FreeSpinsMusic.SetFadeOut(fadeOutDuration);
				else
					pSample_FreeSpinsMusic.Stop();
			}
		}
		#endregion

		#region awards
		protected virtual void HandleWinMeterCelebrations()
		{
			PhantomSprite glow = pWinMeterAward_Sprite[iCurrentCelebrationLevel];
			if (glow != null)
				glow.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 1f, 250f);
		}

		protected virtual void StopWinMeterCelebrations()
		{
			PhantomSprite glow = pWinMeterAward_Sprite[iCurrentCelebrationLevel];
			if (glow != null)
			{
				glow.ClearActionsQueue();
				glow.SetFadeLevel(0f);
			}
		}

		/// <summary>
		/// Levels from 1 show their main-area award and particles.
		/// </summary>
		protected virtual void HandleMainAreaCelebrations()
		{
			if (iCurrentCelebrationLevel < 1)
				return;
			PhantomSprite award = pMainAreaAward_Sprite[iCurrentCelebrationLevel];
			if (award != null)
			{
				award.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 1f, 250f);
				award.StartAnimation();
			}
			HandleMainAreaParticles();
		}

		protected virtual void HandleMainAreaParticles()
		{
			PhantomSprite particles = pMainAreaParticle_Sprite[iCurrentCelebrationLevel];
			if (particles != null)
			{
				particles.SetFadeLevel(1f);
				particles.StartAnimation();
				fNextParticleLoopTime = bParticleLoops[iCurrentCelebrationLevel] ? PhantomUtil.PhantomGetTimeMS() + fParticleLoopDelays[iCurrentCelebrationLevel] : -1f;
			}
			if (pSample_ParticleLoopSamples[iCurrentCelebrationLevel] != null)
				pSample_ParticleLoopSamples[iCurrentCelebrationLevel].Loop();
		}

		protected virtual void StopMainAreaCelebrations()
		{
			fNextParticleLoopTime = -1f;
			PhantomSprite award = pMainAreaAward_Sprite[iCurrentCelebrationLevel];
			if (award != null)
			{
				award.ClearActionsQueue();
				award.SetFadeLevel(0f);
			}
			PhantomSprite particles = pMainAreaParticle_Sprite[iCurrentCelebrationLevel];
			if (particles != null)
				particles.StopAnimation();
			if (pSample_ParticleLoopSamples[iCurrentCelebrationLevel] != null)
				pSample_ParticleLoopSamples[iCurrentCelebrationLevel].Stop();
		}
		#endregion

		#region update and draw
		public virtual void Update()
		{
			oe.Update();
			m_pSlotCounterLoop.Update();
			UpdateAccumulator();
			pSprite_WinAmount.Update();
			if (fNextParticleLoopTime >= 0f && PhantomUtil.PhantomGetTimeMS() >= fNextParticleLoopTime && pMainAreaParticle_Sprite[iCurrentCelebrationLevel] != null)
			{
				pMainAreaParticle_Sprite[iCurrentCelebrationLevel].StartAnimation();
				fNextParticleLoopTime += Mathf.Max(1f, fParticleLoopDelays[iCurrentCelebrationLevel]);
			}
			for (int i = 0; i < MAX_CELEBRATION_LEVELS; i++)
			{
				if (pWinMeterAward_Sprite[i] != null) pWinMeterAward_Sprite[i].Update();
				if (pMainAreaAward_Sprite[i] != null) pMainAreaAward_Sprite[i].Update();
				if (pMainAreaParticle_Sprite[i] != null) pMainAreaParticle_Sprite[i].Update();
			}
		}

		public virtual void DrawMainAreaCelebrations()
		{
			for (int i = 0; i < MAX_CELEBRATION_LEVELS; i++)
			{
				if (pMainAreaAward_Sprite[i] != null) pMainAreaAward_Sprite[i].Draw();
				if (pMainAreaParticle_Sprite[i] != null) pMainAreaParticle_Sprite[i].Draw();
			}
		}

		public virtual void DrawWinMeterCelebrations()
		{
			for (int i = 0; i < MAX_CELEBRATION_LEVELS; i++)
			{
				if (pWinMeterAward_Sprite[i] != null) pWinMeterAward_Sprite[i].Draw();
			}
			pSprite_WinAmount.Draw();
		}
		#endregion
	}
}
