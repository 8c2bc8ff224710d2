// Stand-in for the Phantom (pre-Hydra) slot celebrations base: the drawing hooks draw nothing;
// the payout handling and the count-up duration are real.
namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Base of the older games' win celebrations. HandleSlotEvent hands a PAYOUT to
	/// HandleSlotPaidOut, which works out the count-up duration (GetCountupDuration) and passes it
	/// to SetPayoutDurationInfo; FINISHED_PAYOUT ends the win-meter celebrations. A subclass
	/// registers HandleSlotEvent for the events it wants and draws its own sprites.
	/// </summary>
	public class SlotCelebrationsManager
	{
		/// <summary>
		/// Count-up length per win size: a win of at least WIN_RATIOS[i] times the bet counts up
		/// for COUNTUP_DURATIONS[i] milliseconds.
		/// </summary>
		static readonly long[] WIN_RATIOS = new long[] { 0, 1, 2, 5, 10, 25, 50, 100 };
		static readonly float[] COUNTUP_DURATIONS = new float[] { 500f, 1000f, 1500f, 2500f, 4000f, 6000f, 9000f, 12000f };

		public SlotCelebrationsManager()
		{
		}

		public virtual void Update()
		{
		}

		public virtual void DrawMainAreaCelebrations()
		{
		}

		public virtual void DrawWinMeterCelebrations()
		{
		}

		public virtual void HandleSlotEvent(SlotEvent e)
		{
			switch (e.eventType)
			{
				case SlotEventTypes.PAYOUT:
					SlotEventPayout payout = (SlotEventPayout)e;
					HandleSlotPaidOut(payout.gameType, payout.creditsPaid, payout.creditsBet, (SlotMachineDenominations)payout.denom, payout.bDreamWorldOdds, payout.bDoingFreeSpins, payout.bPaidForSpin);
					break;
				case SlotEventTypes.FINISHED_PAYOUT:
					StopWinMeterCelebrations();
					break;
			}
		}

		/// <summary>
		/// A win of 0 celebrates nothing.
		/// </summary>
		public virtual void HandleSlotPaidOut(int gameType, long credits, long betAmount, SlotMachineDenominations denom, bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin)
		{
			if (credits <= 0)
				return;
			SetPayoutDurationInfo(GetCountupDuration(betAmount, credits), 0, credits, betAmount);
		}

		public virtual float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			long ratio = (betAmount > 0) ? totalWinAmount / betAmount : 0;
			float fDuration = COUNTUP_DURATIONS[0];
			for (int i = 0; i < WIN_RATIOS.Length; i++)
			{
				if (ratio >= WIN_RATIOS[i])
					fDuration = COUNTUP_DURATIONS[i];
			}
			return fDuration;
		}

		public virtual void SetPayoutDurationInfo(float fDuration, long iStartValue, long iWinValue, long totalBet)
		{
		}

		public virtual void StopWinMeterCelebrations()
		{
		}

		public virtual void FlushAllTextures(float fTime)
		{
		}
	}
}
