/*
 * Tracks slot timing and spin state for analytics. StartService hooks slot interface events and
 * typed messages. Each start handler stamps Time.time into a DeltaTime field, and the matching
 * completion handler turns it into a duration, broadcasting an analytics event at each step. The
 * spin-complete handler adds win, jackpot, cash wheel and pick-a-prize properties before
 * broadcasting. Bonus, free-spin and auto-spin handlers keep public flags and counters, and the
 * bonus state is cleared one frame after the bonus ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using RENNOTIA.Client;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client.HS {
    [JsonObject(MemberSerialization.OptIn)]
	public class HSSlotGameService : SGSlotGameService {
		/// <summary>
		/// Start stamp for the current download in Time.time seconds. SlotDownloadTime is the
		/// elapsed value, so a start at 3.0 and completion at 8.5 gives 5.5.
		/// </summary>
		public float SlotDownloadDeltaTime;
		public float SlotDownloadTime;
		/// <summary>
		/// Same stamp and duration pair for slot loading.
		/// </summary>
		public float SlotLoadDeltaTime;
		public float SlotLoadTime;
		/// <summary>
		/// SpinDeltaTime is the start of the last non-free spin and SpinTime its duration up to
		/// submit completion or failure, so their sum is when that spin finished.
		/// </summary>
		public float SpinDeltaTime;
		public float SpinTime;
		/// <summary>
		/// Covers only the submit round trip from initiated to complete, and is set to -1 when a
		/// submit fails.
		/// </summary>
		public float SpinLatencyDeltaTime;
		public float SpinLatencyTime;
        /// <summary>
        /// Gap between the end of the previous spin and the start of the current non-free spin.
        /// </summary>
        public float TimeSinceLastSpin;
        /// <summary>
        /// Set when a bonus starts and cleared one frame after it ends. Payouts add to
        /// BonusCoinsAwarded only while it is true.
        /// </summary>
        public bool IsBonusRound;
        public long BonusCoinsAwarded;
        public bool IsAutoSpin;
        public int AutoSpinCount;
        public bool IsFreeSpin;
        public int FreeSpinCount;
 
        /// <summary>
        /// base.StartService runs first; then listeners are attached to the slot interface, and
        /// handlers for typed spin-submit and download messages are registered with Add.
        /// </summary>
        public override void StartService() {
            base.StartService();

            Interface.OnLoadStarted.AddListener(HandleOnLoadStarted);
            Interface.OnLoaded.AddListener(HandleOnLoadComplete);
			Interface.OnSpinStarted.AddListener(HandleSpinStartedEvent);
			Interface.OnPayout.AddListener(HandleSpinPayoutEvent);
			Interface.OnInsufficentFunds.AddListener(HandleInsufficentFundsEvent);
            Interface.OnIsDoingFreeSpinsUpdated.AddListener(HandleFreeSpinUpdateEvent);
            Interface.OnIsAutoSpinningUpdated.AddListener(HandleAutoSpinUpdateEvent);
            Interface.OnFreeSpinsRemainingUpdated.AddListener(HandleFreeSpinRemainingUpdateEvent);
            Interface.OnAutoSpinsRemainingUpdated.AddListener(HandleAutoSpinRemainingUpdateEvent);
            Interface.OnBonusStarted.AddListener(HandleBonusStartedEvent);
            Interface.OnBonusEnded.AddListener(HandleBonusEndedEvent);
            Add<HSSpinSubmitInitiated>(HandleSpinSubmitInitiatedEvent);
			Add<HSSpinSubmitComplete>(HandleSpinSubmitCompleteEvent);
			Add<HSSpinSubmitFailed>(HandleSpinSubmitFailedEvent);
			Add<HSGameDownloadStartedEvent>(HandleOnDownloadStarted);
			Add<HSGameDownloadCompleteEvent>(HandleOnDownloadComplete);
			Add<HSGameDownloadCanceledEvent>(HandleOnDownloadCancelled);
			Add<HSGameDownloadFailedEvent>(HandleOnDownloadFailed);
		}
		
		#region [HSGameDownload Events]
		protected void HandleOnDownloadStarted(HSGameDownloadStartedEvent e) {
			// Records only the start time; the duration is computed when the download completes.
			SlotDownloadDeltaTime = Time.time;
			Broadcast(new HSAnalyticsEvent("SlotDownloadStarted"));
		}
		
		protected void HandleOnDownloadComplete(HSGameDownloadCompleteEvent e) {
			// Elapsed time since the start stamp. If no start was seen the stamp is 0, and this
			// equals Time.time.
			SlotDownloadTime = Time.time - SlotDownloadDeltaTime;
			Broadcast(new HSAnalyticsEvent("SlotDownloadCompleted"));
		}
		
		protected void HandleOnDownloadCancelled(HSGameDownloadCanceledEvent e) {
			// A cancelled download reports no duration, so the time is reset to 0 rather than
			// measured.
			SlotDownloadTime = 0;
			Broadcast(new HSAnalyticsEvent("SlotDownloadCancelled"));
		}
		
		protected void HandleOnDownloadFailed(HSGameDownloadFailedEvent e) {
			// A failed download also resets the duration to 0.
			SlotDownloadTime = 0;
			Broadcast(new HSAnalyticsEvent("SlotDownloadFailed"));
		}
		#endregion
		
		#region [HSSlotGame Events]
		protected void HandleOnLoadStarted(RENNOTIA.Foundation.Slot.ISGSlotGameInterface slotInterface) {
			// Stamp that HandleOnLoadComplete subtracts from.
			SlotLoadDeltaTime = Time.time;
			Broadcast(new HSAnalyticsEvent("SlotLoadStarted"));
		}
		
		protected void HandleOnLoadComplete(RENNOTIA.Foundation.Slot.ISGSlotGameInterface slotInterface)
		{
			// A load started at 12.0 and finished at 15.2 gives 3.2 seconds.
			SlotLoadTime = Time.time - SlotLoadDeltaTime;
			Broadcast(new HSAnalyticsEvent("SlotLoadCompleted"));
		}
		
        /// <summary>
        /// Method responsible for all event handling for spins, note this method will only handle
        /// events for non free spins, Freespins are ignored.
        /// </summary>
        /// <param name="slot">The SlotInterface</param>
		protected void HandleSpinStartedEvent(RENNOTIA.Foundation.Slot.ISGSlotGameInterface slot)
		{
            // Only fire these events if this is NOT a freespin
            if (!slot.IsDoingFreeSpins)
            {
                // A previous spin that started at 10.0 and took 2.5 ended at 12.5, so a new spin
                // at 20.0 gives 7.5. Before any spin both fields are 0, and the result equals
                // Time.time.
                TimeSinceLastSpin = Time.time - (SpinDeltaTime + SpinTime);
                // Free spins skip this block, so during free spins the stamp keeps the last
                // non-free spin's start.
                SpinDeltaTime = Time.time;
                Broadcast(new HSAnalyticsEvent("SpinStarted"));
            }
        }

        /// <summary>
        /// Method responsible for all event handling for payouts, this method is only called for
        /// individual winning lines, not the overall spin win.
        /// </summary>
        /// <param name="slot">The SlotInterface</param>
        /// <param name="payout">The SlotPayout</param>
        protected void HandleSpinPayoutEvent(RENNOTIA.Foundation.Slot.ISGSlotGameInterface slot, SlotPayout payout)
        {
            // Only if we are in the bonus game do we care about these events
            if (IsBonusRound)
            {
                // Accumulates the credits of each winning line, so lines of 50 and 120 during one
                // bonus give 170.
                BonusCoinsAwarded += payout.Credits;
                Log("SLOT --- HandleSpinPayoutEvent() called - IsBonusRound:true, BonusCoinsAwarded:" + BonusCoinsAwarded);
            }
        }

		protected void HandleSpinSubmitInitiatedEvent(HSSpinSubmitInitiated e) {
			// Start stamp for submit latency, read by the complete handler.
			SpinLatencyDeltaTime = Time.time;
		}
		
		protected void HandleSpinSubmitCompleteEvent(HSSpinSubmitComplete e) {
			// Latency covers only the submit, while SpinTime runs from the spin start stamp.
			SpinLatencyTime = Time.time - SpinLatencyDeltaTime;
			SpinTime = Time.time - SpinDeltaTime;
			HSAnalyticsEvent spinCompletedEvent = new HSAnalyticsEvent("SpinCompleted");
			// Integer division of a long truncates, so 250 gives 2 and 99 gives 0.
			spinCompletedEvent.SetProperty("win_amount", e.WinAmount/100);

            // Figure out if this is a pjm bet.
            if (SGMonoBehaviourSingleton<HSClient>.Instance.JackpotController != null)
            {
                // The jackpot lookup is keyed by the running interface's game ID.
                if (SGMonoBehaviourSingleton<HSClient>.Instance.JackpotController.IsGameHasJackpot(this.Interface.Info.ID))
                {
                    long thisBet = this.Interface.BetPerLine;
                    long minBet = SGMonoBehaviourSingleton<HSClient>.Instance.JackpotController.GetJackpotMinimumBet(this.Interface.Info.ID);
                    // True when the per-line bet is at or above the jackpot minimum, for example
                    // 50 against 40. pbet is left unset when there is no controller or the game
                    // has no jackpot.
                    spinCompletedEvent.SetProperty("pbet", (thisBet >= minBet));

                }
            }

            // Check if this is a CashWheel minimum bet.
            bool isCWMinBet = false;
            // Cash wheel instances are keyed by the loaded slot's ID as text.
            if(SGMonoBehaviourSingleton<HSClient>.Instance.CashWheel.Instances != null)
            {
                if(SGMonoBehaviourSingleton<HSClient>.Instance.CashWheel.Instances.ContainsKey(SGMonoBehaviourSingleton<HSClient>.Instance.HSPlayer.slotToLoadData.Id.ToString()))
                {
                    HSCashWheelInstanceModel cashWheelData = SGMonoBehaviourSingleton<HSClient>.Instance.CashWheel.Instances[SGMonoBehaviourSingleton<HSClient>.Instance.HSPlayer.slotToLoadData.Id.ToString()];
                    spinCompletedEvent.SetProperty("is_cash_wheel", true);
                    // The minimum is per line, so it is scaled by the slot's bet lines (100 times
                    // 20 lines is 2000) and compared with the total bet.
                    long minBet = cashWheelData.MinimumBet * SGMonoBehaviourSingleton<HSClient>.Instance.HSPlayer.slotToLoadData.BetLines;
                    if (SGMonoBehaviourSingleton<HSClient>.Instance.Slots.Interface.TotalBet >= minBet)
                    {
                        isCWMinBet = true;
                        spinCompletedEvent.SetProperty("cash_wheel_bet", true);
                    }
                }
                else
                {
                    // is_cash_wheel is always set; it is false when there are no instances or none
                    // for this slot.
                    spinCompletedEvent.SetProperty("is_cash_wheel", false);
                }
            }
            else
            {
                spinCompletedEvent.SetProperty("is_cash_wheel", false);
            }

            // cash_wheel_bet is always written, and is false unless the scaled minimum was met.
            if (!isCWMinBet)
            {
                spinCompletedEvent.SetProperty("cash_wheel_bet", false);
            }

            // Check if this is a Pick a Prize minimum bet.
            bool isPAPMinBet = false;
            HSPickAPrizeInstanceModel papData = null;
            // Same check for pick-a-prize, but papData is kept so the false case below can tell
            // whether an instance existed.
            if (SGMonoBehaviourSingleton<HSClient>.Instance.PickAPrize.Instances != null)
            {
                if (SGMonoBehaviourSingleton<HSClient>.Instance.PickAPrize.Instances.ContainsKey(SGMonoBehaviourSingleton<HSClient>.Instance.HSPlayer.slotToLoadData.Id.ToString()))
                {
                    papData = SGMonoBehaviourSingleton<HSClient>.Instance.PickAPrize.Instances[SGMonoBehaviourSingleton<HSClient>.Instance.HSPlayer.slotToLoadData.Id.ToString()];
                    spinCompletedEvent.SetProperty("is_pap", true);
                    long minBet = papData.MinimumBet * SGMonoBehaviourSingleton<HSClient>.Instance.HSPlayer.slotToLoadData.BetLines;
                    if (SGMonoBehaviourSingleton<HSClient>.Instance.Slots.Interface.TotalBet >= minBet)
                    {
                        isPAPMinBet = true;
                        spinCompletedEvent.SetProperty("pap_bet", true);
                    }
                }
                else
                {
                    spinCompletedEvent.SetProperty("is_pap", false);
                }
            }
            else
            {
                spinCompletedEvent.SetProperty("is_pap", false);
            }

            // Unlike cash_wheel_bet, pap_bet is written only when this slot has a pick-a-prize
            // instance; otherwise the property is absent.
            if (!isPAPMinBet && (papData != null))
            {
                spinCompletedEvent.SetProperty("pap_bet", false);
            }

            // Lets send the spin completed event now.
			Broadcast(spinCompletedEvent);
            // Win events follow SpinCompleted and fire only for a positive win. A big win sends
            // SpinBigWin instead of SpinWin, not both.
            if (e.WinAmount > 0) {
                if (e.IsBigWin) {
                    Broadcast(new HSAnalyticsEvent("SpinBigWin"));
                } else {
                    Broadcast(new HSAnalyticsEvent("SpinWin"));
                }
            }
		}
		
		protected void HandleSpinSubmitFailedEvent(HSSpinSubmitFailed e) {
			// -1 marks latency as unavailable for a failed submit, while SpinTime is still
			// measured from the spin start.
			SpinLatencyTime = -1;
			SpinTime = Time.time - SpinDeltaTime;
			Broadcast(new HSAnalyticsEvent("SpinFailed"));
		}
		
        /// <summary>
        /// This method is responsible for all analytics of Insufficent Funds events.
        /// </summary>
        /// <param name="slotInterface">The ISGSlotGameInterface</param>
		protected virtual void HandleInsufficentFundsEvent(ISGSlotGameInterface slotInterface) {
			// Negative credits report SpinNegativeBet only.
			if(Client.Player.Credits < 0) {
				Broadcast(new HSAnalyticsEvent("SpinNegativeBet"));
			} else {
				// Subtracts the total bet for the first entry of BetAmounts. With 500 credits and
				// a 300 total, 200 remain, so SpinLowCoins is sent and then SpinOutOfCoins; with 0
				// credits only SpinOutOfCoins is sent.
				if((Client.Player.Credits - Client.Slots.Interface.Slot.GetTotalBetAmountGivenLineBet(Client.Slots.Interface.BetAmounts[0])) > 0){
					Broadcast(new HSAnalyticsEvent("SpinLowCoins"));
				}
				Broadcast(new HSAnalyticsEvent("SpinOutOfCoins"));
			}
		}
        #endregion

        #region [Bonus Round Event Handling]
        /// <summary>
        /// Method responsible for event handling when a bonus starts
        /// </summary>
        /// <param name="slot">The SlotInterface</param>
        protected void HandleBonusStartedEvent(ISGSlotGameInterface slot)
        {
            // Turns on payout accumulation. BonusCoinsAwarded is not reset here, only one frame
            // after the bonus ends.
            IsBonusRound = true;
            Log("SLOT --- HandleBonusStartedEvent() called");
        }

        /// <summary>
        /// Method responsible for event handling when a bonus ends
        /// </summary>
        /// <param name="slot">The SlotInterface</param>
        protected void HandleBonusEndedEvent(ISGSlotGameInterface slot)
        {
            Log("SLOT --- HandleBonusEndedEvent() called: IsBonusRound:" + IsBonusRound + " BonusCoinsAwarded:" + BonusCoinsAwarded);
            // Runs the reset as a coroutine so both values survive until the next frame.
            StartCoroutine(UpdateBonusEnded());
        }

        /// <summary>
        /// This IENumerator is kind of a dirty little bit, we have to defer resetting
        /// the IsBonusRound and BonusCoinsAwarded vars due to a legacy problem in that
        /// the OnBonusEnded event that ISGSlotGameInterface raises is raised prior
        /// to a number of tasks that check the GetIsStartBonusInGameReelCombo check,
        /// which will fail if those are reset.
        /// </summary>
        /// <returns></returns>
        private IEnumerator UpdateBonusEnded()
        {
            // yield return null resumes on the next frame before anything is cleared.
            yield return null;
            IsBonusRound = false;
            BonusCoinsAwarded = 0;
        }
        #endregion

        #region [Free Spin and Auto Spin Event Handling]
        /// <summary>
        /// Handler for free spin event updates, note that it takes a boolean value indicating if freespins are
        /// now active or not, and will reset the FreeSpinCount if freespin is deactivated
        /// </summary>
        /// <param name="state">The boolean state of the freespins status</param>
        protected void HandleFreeSpinUpdateEvent(bool state)
        {
            // The counter is zeroed only on deactivation; while active, it keeps whatever the
            // remaining-count handler last set.
            IsFreeSpin = state;

            if(!state)
            {
                FreeSpinCount = 0;
            }
        }

        /// <summary>
        /// Handler for free spin event updates, note that it takes a integer value indicating how many freespins remain
        /// </summary>
        /// <param name="count">The integer value of remaining free spins</param>
        protected void HandleFreeSpinRemainingUpdateEvent(int count)
        {
            // Overwrites rather than decrements, so the count is taken as the interface reports
            // it.
            FreeSpinCount = count;
        }

        /// <summary>
        /// Handler for auto spin event updates, note that it takes a boolean value indicating if auto spin is
        /// now active or not, and will reset the AutoSpinCount if autospin is deactivated
        /// </summary>
        /// <param name="state">The boolean state of the autospins status</param>
        protected void HandleAutoSpinUpdateEvent(bool state)
        {
            // Mirrors the free-spin handler for auto spin.
            IsAutoSpin = state;

            if (!state)
            {
                AutoSpinCount = 0;
            }
        }

        /// <summary>
        /// Handler for auto spin event updates, note that it takes a integer value indicating how many autospins remain
        /// </summary>
        /// <param name="count">The integer value of remaining autospins</param>
        protected void HandleAutoSpinRemainingUpdateEvent(int count)
        {
            // Overwrites rather than decrements, as for free spins.
            AutoSpinCount = count;
        }
        #endregion
	}
	
	/// <summary>
	/// Typed messages for spin submits. The first two carry no data and act only as keys for the
	/// Add registrations.
	/// </summary>
	public class HSSpinSubmitInitiated {}
	public class HSSpinSubmitFailed {}
	public class HSSpinSubmitComplete {
		/// <summary>
		/// Only winAmount and minBet are required; the three flags default to false.
		/// </summary>
		public HSSpinSubmitComplete(long winAmount, long minBet, bool isBigWin = false, bool isBonusRound = false, bool isFreeSpin = false) {
			WinAmount = winAmount;
			MinBet = minBet;
            IsBigWin = isBigWin;
            IsBonusRound = isBonusRound;
            IsFreeSpin = isFreeSpin;
		}
		/// <summary>
		/// The complete handler divides this by 100 with integer division before reporting it as
		/// win_amount.
		/// </summary>
		public long WinAmount { get; set; }
		public long MinBet { get; set; }
        public bool IsBigWin { get; set; }
        public bool IsBonusRound { get; set; }
        public bool IsFreeSpin { get; set; }
	}
}
