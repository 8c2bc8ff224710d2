// Stand-in for the Original IP win celebrations' sounds: keeps which sound set plays; makes no sound.
// The celebration levels and count-up are HydraSlotCelebrations' real logic.

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Win celebrations of the Original IP games: each level (1 to 9, from the win / total bet
	/// thresholds) has its own sound set, added with AddCelebrationSample. Levels from
	/// CHOIR_WIN_LEVEL add a choir win sample when the count-up ends; the voice sample plays when
	/// free spins start.
	/// </summary>
	public class OriginalIPSlotCelebrations2014 : HydraSlotCelebrations
	{
		public const int CHOIR_WIN_LEVEL = 6;

		protected OriginalIPSlotCelebrationsSample[] pCelebrationSamples = new OriginalIPSlotCelebrationsSample[MAX_CELEBRATION_LEVELS];
		protected PhantomSample pSample_CelebrationVoice;
		protected PhantomSample[] pSamples_CelebrationWins;

		public OriginalIPSlotCelebrations2014(bool showingCash) : base(showingCash)
		{
		}

		/// <summary>
		/// Levels 1 to 9 at 0, 1, 2, 5, 10, 20, 50, 100 and 200 times the total bet.
		/// </summary>
		protected override void InitThresholdLevels()
		{
			fThresholds = new float[] { 0f, 0f, 1f, 2f, 5f, 10f, 20f, 50f, 100f, 200f };
		}

		/// <summary>
		/// Replaces the level thresholds (index = level, at most MAX_CELEBRATION_LEVELS).
		/// </summary>
		public void SetThresholds(float[] thresholds)
		{
			if (thresholds == null || thresholds.Length == 0)
				return;
			fThresholds = new float[System.Math.Min(thresholds.Length, MAX_CELEBRATION_LEVELS)];
			System.Array.Copy(thresholds, fThresholds, fThresholds.Length);
		}

		public void AddCelebrationSample(int iLevel, OriginalIPSlotCelebrationsSample sample)
		{
			pCelebrationSamples[iLevel] = sample;
		}

		public void AddCelebrationVoiceSamples(PhantomSample voice)
		{
			pSample_CelebrationVoice = voice;
		}

		public void AddCelebrationWinSamples(PhantomSample[] wins)
		{
			pSamples_CelebrationWins = wins;
		}

		/// <summary>
		/// Also picks this win's sample from the level's sound set.
		/// </summary>
		protected override float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			float fDuration = base.GetCountupDuration(betAmount, totalWinAmount);
			if (pCelebrationSamples[iCurrentCelebrationLevel] != null)
				pCelebrationSamples[iCurrentCelebrationLevel].ChooseSample();
			return fDuration;
		}

		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
		{
			OriginalIPSlotCelebrationsSample sample = pCelebrationSamples[iCelebrationLevel];
			return (sample != null) ? sample.GetSample() : base.GetCelebrationSample(iCelebrationLevel);
		}

		protected override PhantomSample GetCelebrationStinger(int iCelebrationLevel)
		{
			OriginalIPSlotCelebrationsSample sample = pCelebrationSamples[iCelebrationLevel];
			return (sample != null) ? sample.GetStinger() : base.GetCelebrationStinger(iCelebrationLevel);
		}

		protected override bool IsCounterLoop(int celebrationLevel)
		{
			OriginalIPSlotCelebrationsSample sample = pCelebrationSamples[celebrationLevel];
			return (sample != null) ? sample.IsCounterLoop() : base.IsCounterLoop(celebrationLevel);
		}

		public override void StopCreditCounterLoop()
		{
			base.StopCreditCounterLoop();
			if (!m_bDoingFreeSpins && iCurrentCelebrationLevel >= CHOIR_WIN_LEVEL && pSamples_CelebrationWins != null && pSamples_CelebrationWins.Length > 0)
			{
				PhantomSample win = pSamples_CelebrationWins[UnityEngine.Random.Range(0, pSamples_CelebrationWins.Length)];
				if (win != null)
					win.Play();
			}
		}

		protected override void HandleFreeSpinsStarted(SlotEvent e)
		{
			base.HandleFreeSpinsStarted(e);
			if (pSample_CelebrationVoice != null)
				pSample_CelebrationVoice.Play();
		}
	}
}
