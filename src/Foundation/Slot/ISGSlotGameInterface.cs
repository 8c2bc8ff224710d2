/*
 * Defines the full contract for driving and observing one slot game from the client: its mode and
 * spin-stage enums, loading, dashboard values and the spin lifecycle. DoLoad returns an
 * IEnumerator for running as a coroutine, and load progress, completion and failure are reported
 * through the OnLoad events. Value changes and spin stages come through UnityEvent properties
 * rather than return values. It also inherits the dashboard getters and commands, so one object
 * serves both as controls and as a source of events.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Foundation.Slot {

	/// <summary>
	/// Spin stages reported by SpinState and passed to OnSpinStateChanged handlers.
	/// </summary>
	public enum ISGSlotGameInterfaceSpinState {
		Idle,
		Spinning,
		Stopping,
		RollingUp,
		Submitting
	}

	/// <summary>
	/// Overall modes reported by State; OnStateChanged passes the interface and two values of this
	/// type.
	/// </summary>
	public enum ISGSlotGameInterfaceState {
		Hidden,
		Normal,
		FreeSpin,
		Bonus,
		AutoSpin,
		Paychart
	}

	public interface ISGSlotGameInterface : ISGSlotGameControllerInterface, ISlotGameDashboard {
		
		ISGSlotGameInterfaceState State { get; }
		ISGSlotGameInterfaceSpinState SpinState { get; }

		SlotGame Slot { get; }
		SGSlotGameInfo Info { get; }
		bool IsLoaded { get; }
		float LoadProgress { get; }

		/// <summary>
		/// Enabled and Visible are also declared by ISGSlotGameControllerInterface, so in C# one
		/// public pair of properties satisfies both declarations.
		/// </summary>
		bool Enabled { get; set; }
		bool Visible { get; set; }

		long AccumulatedPayout { get; }

		UnityEvent<ISGSlotGameInterface, ISGSlotGameInterfaceState, ISGSlotGameInterfaceState> OnStateChanged { get; }
		UnityEvent<ISGSlotGameInterface, ISGSlotGameInterfaceSpinState> OnSpinStateChanged { get; }

		UnityEvent<ISGSlotGameInterface> OnLoadStarted { get; }
		UnityEvent<ISGSlotGameInterface, float> OnLoadProgress { get; }
		UnityEvent<ISGSlotGameInterface, Exception> OnLoadException { get; }
		UnityEvent<ISGSlotGameInterface> OnLoaded { get; }

		/// <summary>
		/// Each Updated event is typed to match the dashboard property of the same name: long for
		/// Bankroll, int for paylines, bool for the flags, string for the messages.
		/// </summary>
		UnityEvent<long> OnBankrollUpdated { get; }
		UnityEvent<long> OnBetPerLineUpdated { get; }
		UnityEvent<long> OnTotalBetUpdated { get; }
		UnityEvent<long> OnWinAmountUpdated { get; }
		UnityEvent<int> OnPlayedPaylinesUpdated { get; }
		UnityEvent<int> OnTotalPaylinesUpdated { get; }
		UnityEvent<bool> OnIsDoingFreeSpinsUpdated { get; }
		UnityEvent<int> OnFreeSpinsRemainingUpdated { get; }
		UnityEvent<string> OnLeftMessageUpdated { get; }
		UnityEvent<string> OnCenterMessageUpdated { get; }
		UnityEvent<string> OnRightMessageUpdated { get; }
		UnityEvent<string> OnSlotBundleErrorUpdated { get; }
		UnityEvent<bool> OnDashboardEnabledUpdated { get; }
		UnityEvent<bool> OnIsAutoSpinningUpdated { get; }
		UnityEvent<int> OnAutoSpinsRemainingUpdated { get; }
		UnityEvent<bool> OnIsViewingPaychartsUpdated { get; }
		UnityEvent<bool> OnIsSpinningUpdated { get; }
		UnityEvent<bool> OnIsSpinInProgressUpdated { get; }
		UnityEvent<bool> OnIsDoingSkillStopUpdated { get; }
		UnityEvent<bool> OnIsDashboardVisibleUpdated { get; }
		UnityEvent<bool> OnIsMaxBetUpdated { get; }
		UnityEvent<bool> OnIsMinBetUpdated { get; }

		UnityEvent<ISGSlotGameInterface> OnReadyForNewSpin { get; }
		UnityEvent<ISGSlotGameInterface> OnSpinStarted { get; }
		UnityEvent<ISGSlotGameInterface> OnSpinEnded { get; }
		UnityEvent<ISGSlotGameInterface, SlotLinePay> OnLinePayout { get; }
		UnityEvent<ISGSlotGameInterface, SlotScatterPay> OnScatterPayout { get; }
		UnityEvent<ISGSlotGameInterface, SlotPayout> OnPayout { get; }
		/// <summary>
		/// Handlers receive a UnityAction&lt;bool&gt; along with the interface; OnSpinSubmitted
		/// also carries a bool.
		/// </summary>
		UnityEvent<ISGSlotGameInterface, UnityAction<bool>> OnDoSubmitSpin { get; }
		UnityEvent<ISGSlotGameInterface, bool> OnSpinSubmitted { get; }
		UnityEvent<ISGSlotGameInterface> OnInsufficentFunds { get; } // called when we submit a spin relying on the UI count
		UnityEvent<ISGSlotGameInterface> OnCashoutRequest { get; }
		UnityEvent<ISGSlotGameInterface> OnCashoutResponse { get; }
		/// <summary>
		/// Handlers receive the interface, a long amount and a UnityAction.
		/// </summary>
		UnityEvent<ISGSlotGameInterface, long, UnityAction> OnSpecialAward { get; }
		UnityEvent<ISGSlotGameInterface> OnSpecialAwardAcknowledged { get; }
		UnityEvent<ISGSlotGameInterface> OnBonusStarted { get; }
		UnityEvent<ISGSlotGameInterface> OnBonusEnded { get; }

		/// <summary>
		/// The default bankroll of 10,000,000,000 is past int's maximum of 2,147,483,647, so these
		/// parameters must be long; betAmounts defaults to null.
		/// </summary>
		IEnumerator DoLoad(SGSlotGameInfo info, long bankroll = 10000000000, long bet = 100000, long[] betAmounts = null);
		/// <summary>
		/// Takes the per-line denominations with a default bet, while SetBet selects by an int
		/// index.
		/// </summary>
		void SetBetPerLineAmounts(long[] denominations, long defaultBet);
		void SetBet(int index);
		/// <summary>
		/// Also declared by ISGSlotGameControllerInterface, so one public method covers both
		/// declarations.
		/// </summary>
		bool ShouldSlotHandleInput();
		void UpdateBankrollExternal(long bankroll);
		void Unload();
		/// <summary>
		/// Returns a total bet as a long for a given per-line bet.
		/// </summary>
		long GetTotalBetAmountGivenLineBet(long lineBet);
	}
}
