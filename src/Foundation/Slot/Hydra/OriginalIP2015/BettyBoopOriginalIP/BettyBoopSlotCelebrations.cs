/*
 * Adds sound choice, count-up timing and win-meter glow sprites to the base celebration flow.
 * GetCountupDuration picks a count-up length from the win in line bets and the bet's share of the
 * maximum. It also stores which bang-up sample the counter-loop and celebration calls return
 * afterwards. Outside free spins, wins at level 1 or above play a big-win loop, cheers and a
 * delayed random quip, and stopping the credit counter or meter celebration ends them. Free-spin
 * music can start after a delay queued on oe and polled in Update.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015.BettyBoopOriginalIP
{
	public class BettyBoopSlotCelebrations : HydraSlotCelebrations
	{
		public BettyBoopSlotCelebrations(bool showingCash) : base(showingCash)
		{
			// Used only as a timed queue for quip sounds. Update advances it, so queued sounds
			// fire only while Update keeps running.
			this.pSprite_SoundTimer = new PhantomSprite();
			this.bIsAwaitingFSMusicStart = false;
		}

		protected override void InitThresholdLevels()
		{
			this.fThresholds[1] = 50f;
			this.fThresholds[2] = 3.0000002E+19f;
		}

		public void SetBangups(PhantomSample[] bangupSamples)
		{
			this.pSamples_BangUp = bangupSamples;
		}

		public void SetStinger(PhantomSample pSample)
		{
			this.pSample_Stinger = pSample;
		}

		public void SetBigWinSample(PhantomSample pSample)
		{
			this.pSample_BigWinSample = pSample;
		}

		protected PhantomSample GetBigWinSample()
		{
			return this.pSample_BigWinSample;
		}

		public void SetCheersIntroSample(PhantomSample pSample)
		{
			this.pSample_CheersIntro = pSample;
		}

		public void SetQuips(PhantomSample[] quipSamples)
		{
			this.pSamples_CliffQuips = quipSamples;
			// The selector is built over the same length as the array it picks from.
			this.rwor_CliffQuipSelector = new RandomWithoutRepeat(0, quipSamples.Length);
		}

		protected override PhantomSample GetCounterLoop(int iCelebrationLevel)
		{
			// iBangupIndex holds 1 to 4 only after GetCountupDuration has run. So this must follow
			// that call, and pSamples_BangUp needs at least four entries.
			PhantomSample phantomSample = this.pSamples_BangUp[this.iBangupIndex - 1];
			if (phantomSample != null)
			{
				return phantomSample;
			}
			Debug.Log("GetCelebrationSample returning null");
			return null;
		}

		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
		{
			PhantomSample phantomSample = this.pSamples_BangUp[this.iBangupIndex - 1];
			if (phantomSample != null)
			{
				return phantomSample;
			}
			Debug.Log("GetCelebrationSample returning null");
			return null;
		}

		protected override PhantomSample GetStinger(int iCelebrationLevel)
		{
			return this.pSample_Stinger;
		}

		protected override float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			float result = 0f;
			// Integer division measures the win in line bets: 3000 at 10 per line gives 300, tier
			// 13 (over 281). A zero line bet would throw.
			long num = totalWinAmount / this.GetBetPerLine();
			int num2 = 0;
			if (num > 10000000L)
			{
				num2 = 19;
			}
			else if (num > 1500L)
			{
				num2 = 18;
			}
			else if (num > 1250L)
			{
				num2 = 17;
			}
			else if (num > 1000L)
			{
				num2 = 16;
			}
			else if (num > 800L)
			{
				num2 = 15;
			}
			else if (num > 520L)
			{
				num2 = 14;
			}
			else if (num > 281L)
			{
				num2 = 13;
			}
			else if (num > 241L)
			{
				num2 = 12;
			}
			else if (num > 201L)
			{
				num2 = 11;
			}
			else if (num > 161L)
			{
				num2 = 10;
			}
			else if (num > 129L)
			{
				num2 = 9;
			}
			else if (num > 97L)
			{
				num2 = 8;
			}
			else if (num > 65L)
			{
				num2 = 7;
			}
			else if (num > 41L)
			{
				num2 = 6;
			}
			else if (num > 33L)
			{
				num2 = 5;
			}
			else if (num > 25L)
			{
				num2 = 4;
			}
			else if (num > 17L)
			{
				num2 = 3;
			}
			else if (num > 9L)
			{
				num2 = 2;
			}
			else
			{
				num2 = 1;
			}
			// A bet above two thirds of the maximum moves up one tier and below one third moves
			// down one; tier 13 becomes 14, for 15500.
			if ((float)betAmount > (float)this.GetTotalMaxBet() * 0.6666667f)
			{
				num2++;
			}
			else if ((float)betAmount < (float)this.GetTotalMaxBet() * 0.33333334f)
			{
				num2--;
			}
			// Keeps the tier within 1 to 19: tier 1 lowered to 0 returns to 1, and tier 19 raised
			// to 20 returns to 19.
			if (num2 <= 0)
			{
				num2 = 1;
			}
			else if (num2 > 19)
			{
				num2 = 19;
			}
			switch (num2)
			{
			// Tiers 1 and 2 give no count-up time.
			case 1:
			default:
				result = 0f;
				break;
			case 2:
				result = 0f;
				break;
			case 3:
				result = 450f;
				break;
			case 4:
				result = 900f;
				break;
			case 5:
				result = 1200f;
				break;
			case 6:
				result = 1500f;
				break;
			case 7:
				result = 2400f;
				break;
			case 8:
				result = 2800f;
				break;
			case 9:
				result = 3500f;
				break;
			case 10:
				result = 3700f;
				break;
			case 11:
				result = 5400f;
				break;
			case 12:
				result = 6800f;
				break;
			case 13:
				result = 9800f;
				break;
			case 14:
				result = 15500f;
				break;
			case 15:
				result = 22250f;
				break;
			case 16:
				result = 28000f;
				break;
			case 17:
				result = 34000f;
				break;
			case 18:
				result = 39500f;
				break;
			case 19:
				result = 48000f;
				break;
			}
			// The win in whole total bets picks the sample: 15 or more gives 4, 7 to 14 gives 3, 1
			// to 6 gives 2, otherwise 1. For example, 3000 on a total bet of 250 is 12, giving 3.
			long num3 = totalWinAmount / this.GetTotalBetAmount();
			if (num3 >= 15L)
			{
				this.iBangupIndex = 4;
			}
			else if (num3 >= 7L && num3 < 15L)
			{
				this.iBangupIndex = 3;
			}
			else if (num3 >= 1L && num3 < 7L)
			{
				this.iBangupIndex = 2;
			}
			else
			{
				this.iBangupIndex = 1;
			}
			return result;
		}

		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			// Free spins and wins below level 1 keep the base payout sound.
			if (this.iCurrentCelebrationLevel < 1 || m_bDoingFreeSpins)
			{
				base.PlayPayingOutSound(m_bDoingFreeSpins);
				return;
			}
			if (!m_bDoingFreeSpins && this.iCurrentCelebrationLevel >= 1)
			{
				if (this.m_pSlotCounterLoop != null && this.pSample_BigWinSample != null)
				{
					// The big-win sample starts the counter loop only when both exist. The cheers
					// and a quip 2000 later start either way, so SetCheersIntroSample must have
					// been called.
					this.m_pSlotCounterLoop.Start(this.pSample_BigWinSample, this.GetStinger(this.iCurrentCelebrationLevel), this.GetCounterLoopBeatTime(this.iCurrentCelebrationLevel));
				}
				this.pSample_CheersIntro.Loop(75);
				this.PlayRandomCliffQuip(2000f);
			}
		}

		public override void SetFSWinFont(PhantomFont pFont_FSWin, PhantomRect pRect)
		{
			base.SetFSWinFont(pFont_FSWin, pRect);
			if (this.m_bDoingFreeSpins)
			{
				this.pSprite_WinAmount.SetMidPosition(pRect.Center());
			}
		}

		public override void StopCreditCounterLoop()
		{
			base.StopCreditCounterLoop();
			// Same condition that started the cheers in PlayPayingOutSound.
			if (!this.m_bDoingFreeSpins && this.iCurrentCelebrationLevel >= 1)
			{
				this.pSample_CheersIntro.Stop();
			}
		}

		public virtual void QueueStartFreeSpinMusic(float fStartTime)
		{
			// The dummy action acts as a timer; Update starts the music once oe reports its
			// actions complete.
			this.oe.QueueDummyAction(fStartTime, 1f);
			this.bIsAwaitingFSMusicStart = true;
		}

		public void AddWinMeterGlowTexture(PhantomTexture pTexture, PhantomRect pRect_Pos, int celebrationLevel)
		{
			// celebrationLevel indexes the array directly. The sprite starts hidden, and the
			// win-meter handlers fade it in and out over 250.
			this.pWinMeterAward_Sprite[celebrationLevel] = new PhantomSprite();
			this.pWinMeterAward_Sprite[celebrationLevel].CreateFromPhantomTexture(pTexture);
			this.pWinMeterAward_Sprite[celebrationLevel].SetMidPosition(pRect_Pos.Center());
			this.pWinMeterAward_Sprite[celebrationLevel].SetFadeLevel(0f);
		}

		protected override void HandleMainAreaCelebrations()
		{
			if (!this.m_bDoingFreeSpins)
			{
				base.HandleMainAreaCelebrations();
			}
		}

		protected override void HandleWinMeterCelebrations()
		{
			float currentTimeMs = PhantomUtil.PhantomGetTimeMS();
			// Levels without a glow sprite are skipped.
			if (!this.m_bDoingFreeSpins && this.pWinMeterAward_Sprite[this.iCurrentCelebrationLevel] != null)
			{
				this.pWinMeterAward_Sprite[this.iCurrentCelebrationLevel].QueueFade(currentTimeMs, 0f, 1f, 250f);
			}
		}

		protected override bool IsCounterLoop(int celebrationLevel)
		{
			return true;
		}

		protected override void StopWinMeterCelebrations()
		{
			float currentTimeMs = PhantomUtil.PhantomGetTimeMS();
			if (!this.m_bDoingFreeSpins && this.pWinMeterAward_Sprite[this.iCurrentCelebrationLevel] != null)
			{
				this.pWinMeterAward_Sprite[this.iCurrentCelebrationLevel].QueueFade(currentTimeMs, 1f, 0f, 250f);
			}
			if (!this.m_bDoingFreeSpins)
			{
				// A quip still queued from PlayPayingOutSound won't play after the celebration
				// ends.
				this.StopCliffQuip();
			}
		}

		public override void StopFreeSpinMusic(float fadeOutDuration)
		{
			// Clearing the queue and the flag cancels a delayed start that has not fired yet.
			this.oe.ClearActionsQueue();
			this.bIsAwaitingFSMusicStart = false;
			base.StopFreeSpinMusic(fadeOutDuration);
		}

		public override void Update()
		{
			base.Update();
			if (this.bIsAwaitingFSMusicStart && this.oe.ActionsComplete())
			{
				// The flag is cleared first, so the music starts once.
				this.bIsAwaitingFSMusicStart = false;
				this.StartFreeSpinMusic();
			}
			this.pSprite_SoundTimer.Update();
		}

		private void PlayRandomCliffQuip(float fDelay)
		{
			float phantomGetTimeMS = PhantomUtil.PhantomGetTimeMS();
			float time = phantomGetTimeMS + fDelay;
			if (this.pSamples_CliffQuips != null)
			{
				// With no quips set, pSample_CurrentQuip keeps its previous value, and nothing is
				// queued while it is null.
				this.pSample_CurrentQuip = this.pSamples_CliffQuips[this.rwor_CliffQuipSelector.GetNextIndex()];
			}
			if (this.pSample_CurrentQuip != null)
			{
				this.pSprite_SoundTimer.QueuePlaySound(time, this.pSample_CurrentQuip);
			}
		}

		private void StopCliffQuip()
		{
			if (this.pSample_CurrentQuip != null)
			{
				// Drops any queued quip first, then fades a playing one out over 250.
				this.pSprite_SoundTimer.ClearActionsQueue();
				if (this.pSample_CurrentQuip.IsPlaying())
				{
					float phantomGetTimeMS = PhantomUtil.PhantomGetTimeMS();
					this.pSprite_SoundTimer.QueueFadeOutSound(phantomGetTimeMS, 250f, this.pSample_CurrentQuip, false);
				}
			}
		}

		public void AddWinningsToAccumulator(long winnings)
		{
			float phantomGetTimeMS = PhantomUtil.PhantomGetTimeMS();
			this.m_Accumulator_winAmount.Add(winnings, 0f, phantomGetTimeMS);
		}

		private PhantomSample[] pSamples_BangUp;

		private PhantomSample pSample_Stinger;

		private PhantomSample pSample_BigWinSample;

		private PhantomSample pSample_CheersIntro;

		private PhantomSprite pSprite_SoundTimer;

		private int iBangupIndex;

		/// <summary>
		/// True from QueueStartFreeSpinMusic until Update starts the music or StopFreeSpinMusic
		/// cancels it.
		/// </summary>
		private bool bIsAwaitingFSMusicStart;

		private PhantomSample[] pSamples_CliffQuips;

		private PhantomSample pSample_CurrentQuip;

		private RandomWithoutRepeat rwor_CliffQuipSelector;
	}
}
