/*
 * Wraps a loaded SlotGame behind an event-driven interface. Each overridden dashboard setter
 * writes the base value only when it changes and then raises a matching UnityEvent, so listeners
 * hear only real changes. DoLoad is a coroutine: it instantiates the slot prefab, sets the
 * bankroll and bet table, hands this object to the prefab's controller, and reports progress every
 * frame until assets finish or Slot is gone. Slot event handlers run the base handler first and
 * then forward the result as an interface event. A coarse State is recomputed from the bonus,
 * free-spin, paychart and auto-spin flags, while SpinState follows the submit, spin and skill-stop
 * steps.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation
{
	public class SGSlotGameInterface : SlotGameInterface, ISGSlotGameControllerInterface, ISGSlotGameInterface, ISlotGameDashboard
	{
		/// <summary>
		/// Closed subclasses give each event property a concrete type to create in the constructor.
		/// Being private, they are seen from outside only through their UnityEvent base types.
		/// </summary>
		private class BoolEvent : UnityEvent<bool> { }
		private class IntEvent : UnityEvent<int> { }
		private class FloatEvent : UnityEvent<float> { }
		private class LongEvent : UnityEvent<long> { }
		private class StringEvent : UnityEvent<string> { }

		private class StateChangeEvent : UnityEvent<ISGSlotGameInterface, ISGSlotGameInterfaceState, ISGSlotGameInterfaceState> { }
		private class SpinStateChangeEvent : UnityEvent<ISGSlotGameInterface, ISGSlotGameInterfaceSpinState> { }

		private class InterfaceEvent : UnityEvent<ISGSlotGameInterface> { }
		private class LoadProgressEvent : UnityEvent<ISGSlotGameInterface, float> { }
		private class LoadExceptionEvent : UnityEvent<ISGSlotGameInterface, Exception> { }
		private class SubmitSpinEvent : UnityEvent<ISGSlotGameInterface, UnityAction<bool>> { }
		private class SpinSubmittedEvent : UnityEvent<ISGSlotGameInterface, bool> { }
		private class LinePayEvent : UnityEvent<ISGSlotGameInterface, SlotLinePay> { }
		private class ScatterPayEvent : UnityEvent<ISGSlotGameInterface, SlotScatterPay> { }
		private class PayoutEvent : UnityEvent<ISGSlotGameInterface, SlotPayout> { }
		private class SpecialAwardEvent : UnityEvent<ISGSlotGameInterface, long, UnityAction> { }

        /// <summary>
        /// Backing field for State; it is written only through the State setter.
        /// </summary>
        private ISGSlotGameInterfaceState m_state;
		public ISGSlotGameInterfaceState State
		{
            get { return m_state; }
            // The event is raised before m_state is assigned, so listeners get (this, new, old),
            // and reading State inside a listener still returns the old value.
            private set
			{
                if (value != State)
				{
					OnStateChanged.Invoke(this, value, m_state);
                    m_state = value;
				}
			}
		}

        private ISGSlotGameInterfaceSpinState m_spinState;
        public ISGSlotGameInterfaceSpinState SpinState
		{
            get { return m_spinState; }
            // Unlike State, the field is assigned first, so a listener that reads SpinState sees
            // the new value; the event carries no previous state.
            private set
			{
                if (value != SpinState)
				{
                    m_spinState = value;
					OnSpinStateChanged.Invoke(this, value);
				}
			}
		}

		public UnityEvent<long> OnBankrollUpdated { get; private set; }
		public UnityEvent<long> OnBetPerLineUpdated { get; private set; }
		public UnityEvent<long> OnTotalBetUpdated { get; private set; }
		public UnityEvent<long> OnWinAmountUpdated { get; private set; }
		public UnityEvent<int> OnPlayedPaylinesUpdated { get; private set; }
		public UnityEvent<int> OnTotalPaylinesUpdated { get; private set; }
		public UnityEvent<bool> OnIsDoingFreeSpinsUpdated { get; private set; }
		public UnityEvent<int> OnFreeSpinsRemainingUpdated { get; private set; }
		public UnityEvent<string> OnLeftMessageUpdated { get; private set; }
		public UnityEvent<string> OnCenterMessageUpdated { get; private set; }
		public UnityEvent<string> OnRightMessageUpdated { get; private set; }
		public UnityEvent<string> OnSlotBundleErrorUpdated { get; private set; }
		public UnityEvent<bool> OnDashboardEnabledUpdated { get; private set; }
		public UnityEvent<bool> OnIsAutoSpinningUpdated { get; private set; }
		public UnityEvent<int> OnAutoSpinsRemainingUpdated { get; private set; }
		public UnityEvent<bool> OnIsViewingPaychartsUpdated { get; private set; }
		public UnityEvent<bool> OnIsSpinningUpdated { get; private set; }
		public UnityEvent<bool> OnIsSpinInProgressUpdated { get; private set; }
		public UnityEvent<bool> OnIsDoingSkillStopUpdated { get; private set; }
		public UnityEvent<bool> OnUseBonusDashboardUpdated { get; private set; }
		public UnityEvent<bool> OnIsDashboardVisibleUpdated { get; private set; }
		public UnityEvent<bool> OnIsMaxBetUpdated { get; private set; }
		public UnityEvent<bool> OnIsMinBetUpdated { get; private set; }

		public UnityEvent<ISGSlotGameInterface> OnSpinStarted { get; private set; }
		public UnityEvent<ISGSlotGameInterface> OnSpinEnded { get; private set; }
		public UnityEvent<ISGSlotGameInterface, SlotLinePay> OnLinePayout { get; private set; }
		public UnityEvent<ISGSlotGameInterface, SlotScatterPay> OnScatterPayout { get; private set; }
		public UnityEvent<ISGSlotGameInterface, SlotPayout> OnPayout { get; private set; }
		public UnityEvent<ISGSlotGameInterface, UnityAction<bool>> OnDoSubmitSpin { get; private set; }
		public UnityEvent<ISGSlotGameInterface, bool> OnSpinSubmitted { get; private set; }
		public UnityEvent<ISGSlotGameInterface> OnInsufficentFunds { get; private set; }
		public UnityEvent<ISGSlotGameInterface> OnCashoutRequest { get; private set; }
		public UnityEvent<ISGSlotGameInterface> OnCashoutResponse { get; private set; }
		public UnityEvent<ISGSlotGameInterface, long, UnityAction> OnSpecialAward { get; private set; }
		public UnityEvent<ISGSlotGameInterface> OnSpecialAwardAcknowledged { get; private set; }
        public UnityEvent<ISGSlotGameInterface> OnBonusStarted { get; private set; }
        public UnityEvent<ISGSlotGameInterface> OnBonusEnded { get; private set; }
		public UnityEvent<ISGSlotGameInterface> OnReadyForNewSpin { get; private set; }

		/// <summary>
		/// The checks run in priority order, and the first flag that holds wins. With the bonus
		/// dashboard and free spins both on, State becomes Bonus. While paycharts are viewed and
		/// EnableDuringPaychartViewing is false, State is Normal even during auto spin, because the
		/// paychart branch is reached first.
		/// </summary>
		protected virtual void UpdateState()
		{
			if (UseBonusDashboard)
			{
				State = ISGSlotGameInterfaceState.Bonus;
			} else if (IsDoingFreeSpins) {
				State = ISGSlotGameInterfaceState.FreeSpin;
			} else if (IsViewingPaycharts) {
				State = EnableDuringPaychartViewing ? ISGSlotGameInterfaceState.Paychart : ISGSlotGameInterfaceState.Normal;
			} else if (IsAutoSpinning) {
				State = ISGSlotGameInterfaceState.AutoSpin;
			} else {
				State = ISGSlotGameInterfaceState.Normal;
			}
		}

		/// <summary>
		/// Slot may be null here and is set later by DoLoad. Every event object is created in this
		/// constructor, so the setters and handlers below can call Invoke without null checks.
		/// </summary>
		public SGSlotGameInterface(SlotGame slot = null)
			: base()
		{
			Slot = slot;

			OnStateChanged = new StateChangeEvent();
			OnSpinStateChanged = new SpinStateChangeEvent();

			OnLoadStarted = new InterfaceEvent();
			OnLoadProgress = new LoadProgressEvent();
			OnLoadException = new LoadExceptionEvent();
			OnLoaded = new InterfaceEvent();

			OnBankrollUpdated = new LongEvent();
			OnBetPerLineUpdated = new LongEvent();
			OnTotalBetUpdated = new LongEvent();
			OnWinAmountUpdated = new LongEvent();
			OnPlayedPaylinesUpdated = new IntEvent();
			OnTotalPaylinesUpdated = new IntEvent();
			OnIsDoingFreeSpinsUpdated = new BoolEvent();
			OnFreeSpinsRemainingUpdated = new IntEvent();
			OnLeftMessageUpdated = new StringEvent();
			OnCenterMessageUpdated = new StringEvent();
			OnRightMessageUpdated = new StringEvent();
			OnSlotBundleErrorUpdated = new StringEvent();
			OnDashboardEnabledUpdated = new BoolEvent();
			OnIsAutoSpinningUpdated = new BoolEvent();
			OnAutoSpinsRemainingUpdated = new IntEvent();
			OnIsViewingPaychartsUpdated = new BoolEvent();
			OnIsSpinningUpdated = new BoolEvent();
			OnIsSpinInProgressUpdated = new BoolEvent();
			OnIsDoingSkillStopUpdated = new BoolEvent();
			OnUseBonusDashboardUpdated = new BoolEvent();
			OnIsDashboardVisibleUpdated = new BoolEvent();
			OnIsMaxBetUpdated = new BoolEvent();
			OnIsMinBetUpdated = new BoolEvent();

			OnReadyForNewSpin = new InterfaceEvent();
			OnSpinStarted = new InterfaceEvent();
			OnSpinEnded = new InterfaceEvent();
			OnLinePayout = new LinePayEvent();
			OnScatterPayout = new ScatterPayEvent();
			OnPayout = new PayoutEvent();
			OnDoSubmitSpin = new SubmitSpinEvent();
			OnSpinSubmitted = new SpinSubmittedEvent();
			OnInsufficentFunds = new InterfaceEvent();
			OnCashoutRequest = new InterfaceEvent();
			OnCashoutResponse = new InterfaceEvent();
			OnSpecialAward = new SpecialAwardEvent();
			OnSpecialAwardAcknowledged = new InterfaceEvent();
			OnBonusStarted = new InterfaceEvent();
			OnBonusEnded = new InterfaceEvent();
		}

		public SlotGame Slot { get; protected set; }

		public SGSlotGameInfo Info { get; protected set; }

		/// <summary>
		/// This is false before DoLoad, while assets are still loading, after a failed load, and
		/// after Unload.
		/// </summary>
		public bool IsLoaded { get { return Slot != null && Slot.doneLoadingAssets; } }

		public float LoadProgress { get; protected set; }

		private bool m_enabled = false;

		public bool Enabled
		{
			get { return m_enabled; }
			set { m_enabled = value; }
		}

		public bool Visible { get; set; }

		/// <summary>
		/// Holds the sum of creditsPaid from payouts outside free spins since the last spin
		/// submission. It is reset to zero in DoLoad and in SpinSubmitted.
		/// </summary>
		private long accumulatedPayout;

		public long AccumulatedPayout
		{
			get { return accumulatedPayout; }
			set { accumulatedPayout = value; }
		}

		/// <summary>
		/// Holds a snapshot of the cameras that existed before the slot prefab was created;
		/// ShouldSlotHandleInput casts rays through them.
		/// </summary>
		public Camera[] NonSlotCameras { get; set; }

		public UnityEvent<ISGSlotGameInterface, ISGSlotGameInterfaceState, ISGSlotGameInterfaceState> OnStateChanged { get; private set; }

		public UnityEvent<ISGSlotGameInterface, ISGSlotGameInterfaceSpinState> OnSpinStateChanged { get; private set; }

		public UnityEvent<ISGSlotGameInterface> OnLoadStarted { get; private set; }

		public UnityEvent<ISGSlotGameInterface, float> OnLoadProgress { get; private set; }

		public UnityEvent<ISGSlotGameInterface, Exception> OnLoadException { get; private set; }

		public UnityEvent<ISGSlotGameInterface> OnLoaded { get; private set; }


		/// <summary>
		/// This ascending table is used when DoLoad gets no betAmounts; _DEFAULT_BET is one of its
		/// entries.
		/// </summary>
		private static readonly long[] _DEFAULT_BET_AMOUNTS_PENNIES = new long[] {
			10, 25, 50, 100, 200, 500, 1000, 1500, 2000, 2500, 5000, 10000, 15000, 20000, 25000, 30000, 50000, 75000, 100000, 150000, 200000, 250000, 300000, 350000, 400000, 450000, 500000, 550000, 600000, 650000, 700000, 750000, 800000, 850000, 900000, 950000, 1000000, 1050000, 1100000, 1150000, 1200000, 1250000, 1300000, 1350000, 1400000, 1450000, 1500000, 1550000, 1600000, 1650000
		};

		private const long _DEFAULT_BET = 10000;

		/// <summary>
		/// This must run as a coroutine, because it yields one frame per progress report. Failures
		/// are reported through OnLoadException rather than thrown. Listeners are attached before
		/// Info is set.
		/// </summary>
		public IEnumerator DoLoad(SGSlotGameInfo info, long bankroll = 10000000000, long bet = _DEFAULT_BET, long[] betAmounts = null)
		{
			// A second load while Info is set leaves the current slot untouched and ends at once.
			// Unload clears Info so that a new load can start.
			if (Info != null) { 
				OnLoadException.Invoke(this, new SGException("Cannot Load Two Slots Simultaniously.  Currently loaded slot \"" + Info.Name + "\"."));
				yield break;
			}

			AddSlotEventListeners();
			Info = info;

			// Store a reference to the non slot game cameras
			NonSlotCameras = new Camera[Camera.allCamerasCount];
			// The snapshot has to be taken before Instantiate, so that cameras brought in by the
			// slot prefab are not counted as non-slot cameras.
			Camera.allCameras.CopyTo(NonSlotCameras, 0);

			OnLoadStarted.Invoke(this);

			// An assigned SlotPrefab takes precedence; otherwise the prefab is loaded from
			// Resources by path.
			GameObject prefab = (info.SlotPrefab == null ? Resources.Load(info.SlotPrefabResourcesPath) : info.SlotPrefab) as GameObject;
			GameObject instance = UnityEngine.Object.Instantiate(prefab) as GameObject;

			instance.name = "ParentObject";
			// Slot must be set before the next two calls, because SetBetPerLineAmounts forwards
			// the table to Slot.
			Slot = instance.GetComponent<SlotGame>();

			InsertMoney(bankroll);
			SetBetPerLineAmounts(betAmounts != null ? betAmounts : _DEFAULT_BET_AMOUNTS_PENNIES, bet);

			AccumulatedPayout = 0;

			// Assigning SlotInterface links the prefab's controller back to this object; the later
			// Visible and Enabled writes go through this link.
			ISGSlotGameController controller = instance.GetIComponent<ISGSlotGameController>();
			controller.SlotInterface = this;

			while (Slot != null && !Slot.doneLoadingAssets)
			{
				// Progress is read from InitCoroutineQueue, not from the slot. If Slot turns null
				// during the wait, the loop ends and the load is reported as failed, using
				// SlotBundleError.
				LoadProgress = InitCoroutineQueue.Progress();
				OnLoadProgress.Invoke(this, LoadProgress);
				yield return null;
			}

			// We failed to load the Bundle...
			if (Slot == null)
			{
				OnLoadException.Invoke(this, new SGSlotCachedAssetBundleException(this.SlotBundleError));
			}
			else
			{
				// controller.SlotInterface was set to this object above, so these lines set this
				// object's Visible and Enabled before the slot component itself is enabled.
				controller.SlotInterface.Visible = true;
				controller.SlotInterface.Enabled = true;
				Slot.enabled = true;

				OnLoaded.Invoke(this);
			}
		}
		/// <summary>
		/// The table is stored here and also pushed to the slot, so Slot must already be set;
		/// calling this before DoLoad assigns Slot would fail on the null reference.
		/// </summary>
		public virtual void SetBetPerLineAmounts(long[] denominations, long defaultBet)
		{
			DefaultBet = defaultBet;
			BetAmounts = denominations;
			Slot.SetBetPerLineAmounts(new PhantomArrayList<long>(denominations), defaultBet);
		}

		/// <summary>
		/// currentBetIndex must be a valid index into BetAmounts, or the array access throws. The
		/// same table is re-sent with the chosen entry as default, and then the base IncrementBet
		/// and DecrementBet run in that order.
		/// </summary>
		public virtual void SetBet(int currentBetIndex)
		{
			SetBetPerLineAmounts(BetAmounts, BetAmounts[currentBetIndex]);
			IncrementBet();
			DecrementBet();
		}

		/// <summary>
		/// Returns false when a 2D ray from the mouse position through any snapshot camera hits a
		/// collider, so UI under the pointer takes the click. Destroyed cameras compare equal to
		/// null in Unity and are skipped. Before DoLoad the snapshot is null and the method returns
		/// true.
		/// </summary>
		public virtual bool ShouldSlotHandleInput()
		{
            if (NonSlotCameras != null)
            {
                foreach (Camera cam in NonSlotCameras)
                {
                    if (cam == null) continue;

                    // Raycast at this camera...
                    Ray ray = cam.ScreenPointToRay(Input.mousePosition);
                    RaycastHit2D screenClick = Physics2D.Raycast(ray.origin, ray.direction, cam.farClipPlane);
                    if (screenClick.collider != null)
                    {
                        return false;
                    }
                }
            }
			return true;
		}

		/// <summary>
		/// The event dispatcher is shut down first. The slot object is destroyed only when both
		/// Slot and Info are set. Info is cleared in every case, so after a failed load (Slot null)
		/// a new DoLoad is allowed.
		/// </summary>
		public void Unload()
		{
			SlotEventDispatcher.DeInit();
			if (Slot != null && Info != null)
			{
				Slot.FlushAllTextures();
				UnityEngine.Object.Destroy(Slot.gameObject);
				Info = null;
				Slot = null;
			}
			Info = null;
			InitCoroutineQueue.Clear();
		}

		/// <summary>
		/// Only the setter is overridden. Assigning the current value raises nothing; a different
		/// value updates the base and then notifies listeners. Most of the setters below follow
		/// this pattern.
		/// </summary>
		public override long Bankroll
		{
			protected set {
				if (value != Bankroll) {
					base.Bankroll = value;
					OnBankrollUpdated.Invoke(value);
				}
			}
		}

		/// <summary>
		/// IsMaxBet and IsMinBet are read before and after the write, so their events fire only
		/// when they flip. For example, stepping down from the top table entry turns IsMaxBet from
		/// true to false and raises OnIsMaxBetUpdated(false).
		/// </summary>
		public override long BetPerLine
		{
			protected set {
				if (value != BetPerLine) {
					bool wasMaxBet = IsMaxBet;
					bool wasMinBet = IsMinBet;
					base.BetPerLine = value;
					OnBetPerLineUpdated.Invoke(value);
					if (wasMaxBet != IsMaxBet) {
						OnIsMaxBetUpdated.Invoke(IsMaxBet);
					}
					if (wasMinBet != IsMinBet) {
						OnIsMinBetUpdated.Invoke(IsMinBet);
					}
				}
			}
		}

		public override long TotalBet
		{
			protected set {
				if (value != TotalBet) {
					base.TotalBet = value;
					OnTotalBetUpdated.Invoke(value);
				}
			}
		}

		public override long WinAmount
		{
			protected set {
				if (value != WinAmount) {
					base.WinAmount = value;
					OnWinAmountUpdated.Invoke(value);
				}
			}
		}

		public override int PlayedPaylines
		{
			protected set {
				if (value != PlayedPaylines) {
					base.PlayedPaylines = value;
					OnPlayedPaylinesUpdated.Invoke(value);
				}
			}
		}

		public override int TotalPaylines
		{
			protected set {
				if (value != TotalPaylines) {
					base.TotalPaylines = value;
					OnTotalPaylinesUpdated.Invoke(value);
				}
			}
		}

		/// <summary>
		/// UpdateState runs before the flag event, so OnStateChanged reaches listeners before
		/// OnIsDoingFreeSpinsUpdated.
		/// </summary>
		public override bool IsDoingFreeSpins
		{
			protected set {
				if (value != IsDoingFreeSpins) {
					base.IsDoingFreeSpins = value;
					UpdateState();
					OnIsDoingFreeSpinsUpdated.Invoke(value);
				}
			}
		}

		public override int FreeSpinsRemaining
		{
			protected set
			{
                // Zero is always written and always announced, even when the count is already
                // zero; every other value is announced only when it changes.
                if (value != FreeSpinsRemaining || value == 0)
                {
					base.FreeSpinsRemaining = value;
					OnFreeSpinsRemainingUpdated.Invoke(value);
				}
			}
		}

		public override string LeftMessage
		{
			protected set {
				if (value != LeftMessage) {
					base.LeftMessage = value;
					OnLeftMessageUpdated.Invoke(value);
				}
			}
		}

		public override string CenterMessage
		{
			protected set {
				if (value != CenterMessage) {
					base.CenterMessage = value;
					OnCenterMessageUpdated.Invoke(value);
				}
			}
		}

		public override string RightMessage
		{
			protected set {
				if (value != RightMessage) {
					base.RightMessage = value;
					OnRightMessageUpdated.Invoke(value);
				}
			}
		}

		public override string SlotBundleError
		{
			protected set {
				if (value != SlotBundleError) {
					base.SlotBundleError = value;
					OnSlotBundleErrorUpdated.Invoke(value);
				}
			}
		}

		public override bool DashboardEnabled
		{
			protected set {
				if (value != DashboardEnabled) {
					base.DashboardEnabled = value;
					OnDashboardEnabledUpdated.Invoke(value);
				}
			}
		}

		/// <summary>
		/// Changing this flag can move State between AutoSpin and Normal through UpdateState.
		/// </summary>
		public override bool IsAutoSpinning
		{
			protected set {
				if (value != IsAutoSpinning) {
					base.IsAutoSpinning = value;
					UpdateState();
					OnIsAutoSpinningUpdated.Invoke(value);
				}
			}
		}

		public override int AutoSpinsRemaining
		{
			protected set {
				if (value != AutoSpinsRemaining) {
					base.AutoSpinsRemaining = value;
					OnAutoSpinsRemainingUpdated.Invoke(value);
				}
			}
		}

		/// <summary>
		/// UpdateState runs after the base value is written, so it sees the new flag.
		/// </summary>
		public override bool IsViewingPaycharts
		{
			protected set {
				if (value != IsViewingPaycharts) {
					base.IsViewingPaycharts = value;
					UpdateState();
					OnIsViewingPaychartsUpdated.Invoke(value);
				}
			}
		}

		/// <summary>
		/// The spin flag drives SpinState directly: true gives Spinning and false gives Idle.
		/// </summary>
		public override bool IsSpinning
		{
			protected set {
				if (value != IsSpinning) {
					base.IsSpinning = value;
					SpinState = value ? ISGSlotGameInterfaceSpinState.Spinning : ISGSlotGameInterfaceSpinState.Idle;
					OnIsSpinningUpdated.Invoke(value);
				}
			}
		}

		public override bool IsSpinInProgress
		{
			protected set {
				if (value != IsSpinInProgress) {
					base.IsSpinInProgress = value;
					OnIsSpinInProgressUpdated.Invoke(value);
				}
			}
		}

		public override bool IsDoingSkillStop
		{
			protected set {
				if (value != IsDoingSkillStop) {
					base.IsDoingSkillStop = value;
					// Turning skill stop on sets Stopping. Turning it off leaves SpinState as it
					// is, so a later IsSpinning or submit change has to move it back.
					SpinState = value ? ISGSlotGameInterfaceSpinState.Stopping : SpinState;
					OnIsDoingSkillStopUpdated.Invoke(value);
				}
			}
		}

		/// <summary>
		/// This setter is public, unlike the protected ones above, so outside code can switch the
		/// bonus dashboard. Through UpdateState it takes priority over all other states.
		/// </summary>
		public override bool UseBonusDashboard
		{
			set {
				if (value != UseBonusDashboard) {
					base.UseBonusDashboard = value;
					UpdateState();
					OnUseBonusDashboardUpdated.Invoke(value);
				}
			}
		}
		/// <summary>
		/// This setter is also public; outside code can show or hide the dashboard.
		/// </summary>
		public override bool IsDashboardVisible
		{
			set
			{
				if (value != IsDashboardVisible)
				{
					base.IsDashboardVisible = value;
					if (OnIsDashboardVisibleUpdated != null)
					{
						OnIsDashboardVisibleUpdated.Invoke(value);
					}
				}
			}
		}

		public override void MaxBet()
		{
			base.MaxBet();
		}

		/// <summary>
		/// OnCashoutRequest fires as soon as the base cash-out call returns; OnCashoutResponse
		/// comes separately through HandleCashout.
		/// </summary>
		public override void CashOut()
		{
			base.CashOut();
			OnCashoutRequest.Invoke(this);
		}

		public sealed override void HandleSpinStarted(SlotEvent e)
		{
			base.HandleSpinStarted(e);
			OnSpinStarted.Invoke(this);
		}

		public override void HandleSpinEnded(SlotEvent e)
		{
			base.HandleSpinEnded(e);
			OnSpinEnded.Invoke(this);
		}

		public override void HandleReadyForNewSpin(SlotEvent e)
		{
			base.HandleReadyForNewSpin(e);
			OnReadyForNewSpin.Invoke(this);
		}

		/// <summary>
		/// SpinState stays Submitting until SpinSubmitted runs. A listener on OnDoSubmitSpin gets
		/// SpinSubmitted as its callback and must call it with the outcome to finish the
		/// submission.
		/// </summary>
		protected sealed override void SubmitSpin()
		{
			SpinState = ISGSlotGameInterfaceSpinState.Submitting;

			if (OnDoSubmitSpin != null)
			{
				OnDoSubmitSpin.Invoke(this, SpinSubmitted);
			} else
			{
				SpinSubmitted(true);
			}
		}

		/// <summary>
		/// Whether the spin was accepted or refused, the accumulated payout is cleared and
		/// SpinState goes back to Idle.
		/// </summary>
		protected sealed override void SpinSubmitted(bool submitted)
		{
			base.SpinSubmitted(submitted);
			OnSpinSubmitted.Invoke(this, submitted);

			AccumulatedPayout = 0;
			SpinState = ISGSlotGameInterfaceSpinState.Idle;
		}

		/// <summary>
		/// The event must be a SlotEventPayout. Payouts during free spins are dropped entirely: no
		/// base handling, no accumulation, and no OnPayout. For example, payouts of 50 and then 20
		/// credits between submissions leave AccumulatedPayout at 70.
		/// </summary>
		protected sealed override void HandlePayout(SlotEvent payout)
		{
			SlotEventPayout payoutEvent = payout as SlotEventPayout;
			if (!payoutEvent.bDoingFreeSpins)
			{
				base.HandlePayout(payout);
				// Push this on to accumulate...
				AccumulatedPayout += payoutEvent.creditsPaid;
				OnPayout.Invoke(this, new SlotPayout(payoutEvent));
			}
		}

		protected sealed override void HandleScatterPayout(SlotEvent payout)
		{
			base.HandleScatterPayout(payout);
			OnScatterPayout.Invoke(this, new SlotScatterPay(payout as SlotEventScatterPay));
		}

		protected sealed override void HandleLinePayout(SlotEvent payout)
		{
			base.HandleLinePayout(payout);
			OnLinePayout.Invoke(this, new SlotLinePay(payout as SlotEventLinePay));
		}

		protected sealed override void HandleInsuffientFunds(SlotEvent cashout)
		{
			base.HandleInsuffientFunds(cashout);
			OnInsufficentFunds.Invoke(this);
		}

		protected override void HandleCashout(SlotEvent cashout)
		{
			base.HandleCashout(cashout);
			OnCashoutResponse.Invoke(this);
		}

		protected override VetoVote HandleCashoutVeto(SlotEvent cashout)
		{
			return base.HandleCashoutVeto(cashout);
		}

		/// <summary>
		/// Listeners get the award amount and a callback. Calling the callback acknowledges the
		/// award through the base implementation, not this class's override, and then raises
		/// OnSpecialAwardAcknowledged.
		/// </summary>
		protected sealed override void HandleSpecialAward(SlotEvent award)
		{
			base.HandleSpecialAward(award);
			SlotEventSpecialAward specialAward = award as SlotEventSpecialAward;
			OnSpecialAward.Invoke(this, specialAward.awardAmount, () => {
				base.AcknowledgeSpecialAward();
				OnSpecialAwardAcknowledged.Invoke(this);
			});
		}

		public sealed override void HandleBonusStarted(SlotEvent bonus)
		{
			base.HandleBonusStarted(bonus);
			OnBonusStarted.Invoke(this);
		}

		public sealed override void HandleBonusEnded(SlotEvent bonus)
		{
			base.HandleBonusEnded(bonus);
			OnBonusEnded.Invoke(this);
		}

		/// <summary>
		/// This goes through the overridden Bankroll setter, so OnBankrollUpdated fires only if the
		/// value differs.
		/// </summary>
		public void UpdateBankrollExternal(long bankroll) 
		{
			Bankroll = bankroll;
		}

		/// <summary>
		/// Slot must be set, which happens in DoLoad, before this is called.
		/// </summary>
		public long GetTotalBetAmountGivenLineBet(long lineBet) {
			return Slot.GetTotalBetAmountGivenLineBet(lineBet);
		}


	}
}
