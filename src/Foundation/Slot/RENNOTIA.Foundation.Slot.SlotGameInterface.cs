/*
 * Serves as the abstract base of a slot dashboard, turning player actions such as spin, bet and
 * payline changes, help pages and cash out into broadcasts on SlotEventDispatcher, and mirroring
 * game state into its properties from the slot events it listens to. The constructor registers
 * nothing: a subclass calls AddSlotEventListeners and later Deinit, which removes the same
 * handlers. Auto-spin is driven by IsAutoSpinning and AutoSpinsRemaining, where -1 is never
 * counted down: StartAutoSpinning requests the first spin and each ENABLE_INPUT event continues
 * the run through ContinueAutoSpinning. SPIN_STARTED raises IsSpinning and IsSpinInProgress,
 * SPIN_ENDED lowers the first, and READY_FOR_NEW_SPIN lowers the second and calls the subclass's
 * SubmitSpin.
 */
using UnityEngine;
using Facebook.MiniJSON;



namespace RENNOTIA.Foundation.Slot
{
  public abstract class SlotGameInterface : ISlotGameDashboard
  {
    public virtual long DefaultBet { get; protected set; }
    public virtual long[] BetAmounts { get; protected set; }
    public virtual long Bankroll { get; protected set; }
    public virtual long BetPerLine { get; protected set; }
    /// <summary>
    /// True when BetPerLine equals the first entry of BetAmounts; a null or empty BetAmounts makes
    /// this getter throw.
    /// </summary>
    public virtual bool IsMinBet { get { bool min_bet = false;
                                                        if (BetAmounts[0] == BetPerLine) {
                                                            min_bet = true;
                                                        }
                                                        return min_bet; }
                                                    }
    /// <summary>
    /// Compares the stored DefaultBet with BetPerLine, which is refreshed from DASH_INFO events.
    /// </summary>
    public virtual bool IsDefaultBet { get { bool default_bet = false;
                                                          if (DefaultBet == BetPerLine) {
                                                              default_bet = true;
                                                          }
                                                          return default_bet; }
                                                        }
    /// <summary>
    /// True when BetPerLine equals the last entry of BetAmounts; like IsMinBet it needs a non-empty
    /// array.
    /// </summary>
    public virtual bool IsMaxBet { get { bool max_bet = false;
                                                     if (BetAmounts[BetAmounts.Length - 1] == BetPerLine) {
                                                       max_bet = true;
                                                     }
                                                     return max_bet; }
    }
    public virtual long TotalBet { get; protected set; }
    public virtual long WinAmount { get; protected set; }
    public virtual int PlayedPaylines { get; protected set; }
    public virtual int TotalPaylines { get; protected set; }
    public virtual bool IsDoingFreeSpins { get; protected set; }
    public virtual int FreeSpinsRemaining { get; protected set; }
    public virtual string LeftMessage { get; protected set; }
    public virtual string CenterMessage { get; protected set; }
    public virtual string RightMessage { get; protected set; }
    public virtual string SlotBundleError { get; protected set; }
    public virtual bool DashboardEnabled { get; protected set; }
    public virtual bool IsAutoSpinning { get; protected set; }
    public virtual int AutoSpinsRemaining { get; protected set; }
    public virtual bool IsViewingPaycharts { get; protected set; }
    public virtual bool IsSpinning { get; protected set; }
    public virtual bool IsSpinInProgress { get; protected set; }
    public virtual bool IsDoingSkillStop { get; protected set; }
    public virtual bool UseBonusDashboard { get; set; }
    public virtual bool IsDashboardVisible { get; set; }
    /// <summary>
    /// Read from a static configuration flag on each access, so it changes for every instance at
    /// once.
    /// </summary>
    public virtual bool EnableDuringPaychartViewing { get { return RENNOTIA.Foundation.Slot.Hydra.HydraReelSlotGame.CONFIG_DashboardControlsPaycharts; } }
    /// <summary>
    /// The setter writes two static flags, so enabling cheats here also lets cheat input work
    /// without the Alt key, across all games.
    /// </summary>
    public virtual bool CheatsEnabled { get { return PhantomGame.CONFIG_IsCheatingEnabled; } set { SlotGame.CONFIG_handleCheatInputWithoutAltKey = value; PhantomGame.CONFIG_IsCheatingEnabled = value; } }

    protected abstract void SubmitSpin();

    /// <summary>
    /// Held as an int and cast to SlotMachineDenominations when formatting; HandleDenomChanged
    /// updates it.
    /// </summary>
    protected int m_eCurrentDenomination;
    /// <summary>
    /// Chooses between cash and credit display in formatted amounts; ToggleCashMode flips it and
    /// broadcasts the new choice.
    /// </summary>
    protected bool m_bUsingCash = true;
    /// <summary>
    /// Set once the winning-line total for the current pay has been summed, so later lines in the
    /// same cycle don't add again.
    /// </summary>
    protected bool bCountedThisPay;
    /// <summary>
    /// Running total shown in RightMessage; zeroed when a spin, a bonus or free spins end or start
    /// as handled below.
    /// </summary>
    protected long totalCredits;

    protected SlotGameInterface() {

      // Listener registration is left to the subclass through AddSlotEventListeners.
      IsDashboardVisible = true;
    }

    public virtual void InsertMoney(long bankroll) {
      // Bankroll is not changed here; it follows the creditsInMachine value of the next DASH_INFO
      // event.
      SlotEventDispatcher.Broadcast(new SlotEventInsertMoney(bankroll, m_eCurrentDenomination, false, false));
    }

    public virtual void Spin() {
      // The veto result is ignored; pressing Spin while auto-spinning then calls AutoSpin, which
      // sees IsAutoSpinning and stops the run.
      SlotEventDispatcher.VetoableBroadcast(new SlotEventRequestRepeatBetExternal());
      if (IsAutoSpinning) {
        AutoSpin(-1);
      }
    }

    /// <summary>
    /// Acts as a toggle: stops a running auto-spin, otherwise starts one only when no spin is in
    /// progress; -1 asks for an unbounded run.
    /// </summary>
    public virtual void AutoSpin(int count = -1) {

      if (!IsAutoSpinning) {
        if (!IsSpinInProgress) {
          StartAutoSpinning(count);
        }
      }
      else {
        StopAutoSpinning();
      }
    }

    /// <summary>
    /// With a count of 1 the first allowed request drops AutoSpinsRemaining to 0 and clears
    /// IsAutoSpinning at once; a denied request leaves the flag set and the count untouched, and a
    /// count of 0 or below -1 sets the flag without requesting a spin.
    /// </summary>
    public virtual void StartAutoSpinning(int nAutoSpins) {
      IsAutoSpinning = true;

      AutoSpinsRemaining = nAutoSpins;

      if (AutoSpinsRemaining > 0 || AutoSpinsRemaining == -1) {
        VetoResult result = SlotEventDispatcher.VetoableBroadcast(new SlotEventRequestRepeatBetExternal());
        if (result != VetoResult.DENIED) {
          if (AutoSpinsRemaining != -1) {
            AutoSpinsRemaining--;
            if (AutoSpinsRemaining == 0) {
              IsAutoSpinning = false;
            }
          }

          AutoSpinTriggered();
        }
      }
    }

    /// <summary>
    /// Hook called only after the first spin request of StartAutoSpinning was not denied.
    /// </summary>
    public virtual void AutoSpinTriggered() {
    }

    public virtual void StopAutoSpinning() {
      IsAutoSpinning = false;
      // An unbounded run keeps -1, so a later RestartAutoSpinning continues without a limit.
      if (AutoSpinsRemaining != -1) { AutoSpinsRemaining = 0; }
    }

    public virtual void PauseAutoSpinning() {
      // Leaves AutoSpinsRemaining as it is, so RestartAutoSpinning resumes with the same count.
      IsAutoSpinning = false;
    }

    public virtual void RestartAutoSpinning() {
      IsAutoSpinning = true;
      // Requests the next spin immediately instead of waiting for an ENABLE_INPUT event.
      ContinueAutoSpinning();
    }

    public virtual void ShowHelp() {
      // Opening help goes through a vetoable broadcast, while the page and return requests below
      // are plain broadcasts.
      SlotEventDispatcher.VetoableBroadcast(new SlotEventRequestPayglassExternal());
    }
    public virtual void PreviousHelpPage() {
      SlotEventDispatcher.Broadcast(new SlotEventRequestPayglassPreviousPageExternal());
    }
    public virtual void HideHelp() {
      SlotEventDispatcher.Broadcast(new SlotEventRequestPayglassReturnToGameExternal());
    }
    public virtual void NextHelpPage() {
      SlotEventDispatcher.Broadcast(new SlotEventRequestPayglassNextPageExternal());
    }

    public virtual void CashOut() {
      SlotEventDispatcher.Broadcast(new SlotEventDoCashout());
    }
    public virtual void Reset() {

      // Clears only the state flags; messages, bet values and AutoSpinsRemaining keep their
      // values.
      IsAutoSpinning = false;
      IsDoingFreeSpins = false;
      IsDoingSkillStop = false;
      IsSpinInProgress = false;
      IsSpinning = false;
      IsViewingPaycharts = false;
    }

    public virtual void AcknowledgeSpecialAward() {
      SlotEventDispatcher.Broadcast(new SlotEventSpecialAwardAcknowledged());
    }
    public virtual void ToggleCashMode() {
      m_bUsingCash = !m_bUsingCash;

      //Send message to Meter Manager
      SlotEventDispatcher.Broadcast(new SlotEventSetShowCashOrCredits(m_bUsingCash));
    }

    public virtual void IncrementBet() {
      SlotEventDispatcher.VetoableBroadcast(new SlotEventRequestBetIncrementExternal());
    }

    public virtual void DecrementBet() {
      SlotEventDispatcher.VetoableBroadcast(new SlotEventRequestBetDecrementExternal());
    }

    /// <summary>
    /// Increment the paylines by one line.  If that would go over the TotalPaylines, wrap back around to the one line.
    /// </summary>
    public virtual void IncrementPaylines() {

      int iTempPaylines = PlayedPaylines;
      // With 20 total lines and 20 played, the pre-increment gives 21 and wraps to 1;
      // PlayedPaylines itself changes only when the next DASH_INFO arrives.
      if (++iTempPaylines > TotalPaylines) { iTempPaylines = 1; }

      SlotEventDispatcher.VetoableBroadcast(new SlotEventChangePaylinesBet(iTempPaylines, true));
    }

    public virtual void DecrementPayline() {

      int iTempPaylines = PlayedPaylines;
      // With 1 line played, 0 wraps to TotalPaylines; the false flag marks a decrease in the
      // broadcast.
      if (--iTempPaylines < 1) { iTempPaylines = TotalPaylines; }

      SlotEventDispatcher.VetoableBroadcast(new SlotEventChangePaylinesBet(iTempPaylines, false));
    }

    public virtual void MaxBet() {
      SlotEventDispatcher.VetoableBroadcast(new SlotEventRequestMaxBetExternal());
    }

    /// <summary>
    /// Checks in a fixed order, so the bonus dashboard (2) wins over free spins (1), which wins
    /// over paycharts (3); 0 is the base game.
    /// </summary>
    protected virtual int GetMode() {
      if (UseBonusDashboard) { return 2; }
      if (IsDoingFreeSpins) { return 1; }
      if (IsViewingPaycharts) { return 3; }
      return 0;
    }

    /// <summary>
    /// Returns an abbreviated money string when asked, otherwise a credits or cash string that may
    /// lose its last three characters by meter type.
    /// </summary>
    protected string FormatText(int iMeterType, long fAmount, bool bUseAbbreviation) {
      string strAmount = null;
      if (bUseAbbreviation) {
        // Adding 100 for the 1 dollar/denom type.
        bool bMoney = BetPerLine >= 100;
        return PhantomUtil.GetAbbreviatedMoneyStringFromPennies(fAmount, bMoney, true, 1);
      }
      else {
        // Passes the negation of CONFIG_usingCredits to GetCreditsString.
        strAmount = PhantomSlotUtil.GetCreditsString(fAmount, (SlotMachineDenominations)m_eCurrentDenomination, m_bUsingCash, false, !SlotGame.CONFIG_usingCredits, BetPerLine);
        
        // The following hack is to overcome the fact that these credits string do not set
        // "use half dollar abbreviation" to false. This is intentional. However, meters need to pivot on
        // this HACK below, where when we get above the total number of credits that would
        // fit in the meter field we abbreviate.
        //
        // This hack appears to pivot on the INCREMENTAL DENOM VALUE (do not know why)
        // Granite games will commonly have increments at either 1 or 2 cents
        // This causes EGMs to 'abbreviate' their credits display (chopping 3 digits)
        // This does not happen on dual denom games because the denom jumps from 1 to 5 or 25 cents.
        //
        if (iMeterType == 2) {
          // Meter type 2 cuts only in cash mode and only when the amount exceeds 100000000.
          if (fAmount > 100000000 && m_bUsingCash) {
            strAmount = strAmount.Substring(0, strAmount.Length - 3);
          }
        }
        else {
          // Every other meter type cuts whenever BetPerLine is at least 100, whatever the amount;
          // a string shorter than three characters would make Substring throw.
          if (BetPerLine >= 100) {
            strAmount = strAmount.Substring(0, strAmount.Length - 3);
          }
        }
        return strAmount;
      }
    }
    /// <summary>
    /// Called when a spin or free spins start and when winning lines are cleared.
    /// </summary>
    protected virtual void ClearMessages() {
      LeftMessage = null;
      CenterMessage = null;
      RightMessage = null;
    }

    /// <summary>
    /// Runs from HandleEnableInput and RestartAutoSpinning: with a count of 3 each allowed request
    /// gives 2, 1, then 0, which ends the run; a denied request ends it at once and zeroes a
    /// bounded count, and a count of 0 does nothing.
    /// </summary>
    protected void ContinueAutoSpinning() {

      if (AutoSpinsRemaining > 0 || AutoSpinsRemaining == -1) {
        VetoResult result = SlotEventDispatcher.VetoableBroadcast(new SlotEventRequestRepeatBetExternal());
        if (result == VetoResult.DENIED) {
          IsAutoSpinning = false;
          if (AutoSpinsRemaining != -1) { AutoSpinsRemaining = 0; }
        }
        else {
          if (AutoSpinsRemaining != -1) {
            AutoSpinsRemaining--;
            if (AutoSpinsRemaining == 0) {
              IsAutoSpinning = false;
            }
          }
        }
      }
    }

    protected virtual void SpinSubmitted(bool submitted) {
      // This class listens for ENABLE_INPUT itself, so the broadcast can also drive the next
      // auto-spin through HandleEnableInput.
      SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
    }


    #region CONFIGURE EVENT LISTENERS

    /// <summary>
    /// Every pair added here has a matching removal in Deinit; a new listener needs both, or it
    /// stays registered after teardown.
    /// </summary>
    protected virtual void AddSlotEventListeners() {
      
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.DASH_INFO, HandleDashInfo);
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_STARTED, HandleBonusStarted);
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_ENDED, HandleBonusEnded);
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_PAYCHARTS, HandleShowPaycharts);
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CLOSE_PAYCHARTS, HandleClosePaycharts);
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_TRIGGERED, HandleFreeSpinsTriggered);
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_STARTED, HandleFreeSpinsStarted);
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, HandleFreeSpinsEnded);
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.WARNING_DECISION, HandleWarningDecision);
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.VETO_HAS_BEEN_CALLED, HandleVetoHasBeenCalled);
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.TOGGLE_SHOW_CASH_CREDITS, HandleToggleShowCashCredits);

      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, HandleNewWinningLine);
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CHANGE_DENOM, HandleDenomChanged);

      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, HandleSpinStarted);
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_ENDED, HandleSpinEnded);
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.READY_FOR_NEW_SPIN, HandleReadyForNewSpin);

      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CLEAR_WINNING_LINES, HandleClearWinningLines);
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SET_DASH_TEXT, HandleSetDashText);

      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FINISHED_LOADING, HandleFinishedLoading);

      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.ENABLE_INPUT, HandleEnableInput);
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.DISABLE_INPUT, HandleDisableInput);

      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.PAYOUT, HandlePayout);
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SCATTER_PAY, HandleScatterPayout);
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.LINE_PAY, HandleLinePayout);
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.INSUFFICIENT_FUNDS_BET, HandleInsuffientFunds);
      // CASH_OUT also registers a veto callback, HandleCashoutVeto, next to the normal handler.
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CASH_OUT, HandleCashout, HandleCashoutVeto);
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPECIAL_AWARD, HandleSpecialAward);
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SLOT_BUNDLE_ERROR, HandleSlotBundleError);
    }

    /// <summary>
    /// Removes exactly the handlers AddSlotEventListeners added, including the cash-out veto
    /// callback.
    /// </summary>
    public virtual void Deinit() {
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.DASH_INFO, HandleDashInfo);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.BONUS_STARTED, HandleBonusStarted);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.BONUS_ENDED, HandleBonusEnded);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_PAYCHARTS, HandleShowPaycharts);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CLOSE_PAYCHARTS, HandleClosePaycharts);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_TRIGGERED, HandleFreeSpinsTriggered);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_STARTED, HandleFreeSpinsStarted);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, HandleFreeSpinsEnded);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.WARNING_DECISION, HandleWarningDecision);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.VETO_HAS_BEEN_CALLED, HandleVetoHasBeenCalled);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.TOGGLE_SHOW_CASH_CREDITS, HandleToggleShowCashCredits);

      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CHANGE_DENOM, HandleDenomChanged);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, HandleNewWinningLine);

      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_STARTED, HandleSpinStarted);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_ENDED, HandleSpinEnded);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.READY_FOR_NEW_SPIN, HandleReadyForNewSpin);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CLEAR_WINNING_LINES, HandleClearWinningLines);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SET_DASH_TEXT, HandleSetDashText);

      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FINISHED_LOADING, HandleFinishedLoading);

      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.ENABLE_INPUT, HandleEnableInput);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.DISABLE_INPUT, HandleDisableInput);

      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.PAYOUT, HandlePayout);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SCATTER_PAY, HandleScatterPayout);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.LINE_PAY, HandleLinePayout);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.INSUFFICIENT_FUNDS_BET, HandleInsuffientFunds);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CASH_OUT, HandleCashout, HandleCashoutVeto);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPECIAL_AWARD, HandleSpecialAward);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SLOT_BUNDLE_ERROR, HandleSlotBundleError);
    }

    #endregion
    #region HANDLE EVENT 

    public virtual void HandleDashInfo(SlotEvent e) {
      // A direct cast, so an event of another type throws instead of being skipped.
      SlotEventDashInfo dashInfo = (SlotEventDashInfo)e;

      // The dash reports skill stop as the inverse of canSpin.
      IsDoingSkillStop = !dashInfo.canSpin;
      bool update = false;
      bool mustFormat = false;

      // A changed bet per line forces Bankroll, TotalBet and WinAmount to be reassigned even if
      // their values match.
      if (dashInfo.betPerLine != BetPerLine) {
        mustFormat = true;
        BetPerLine = dashInfo.betPerLine;
        update = true;
      }
      if (dashInfo.creditsInMachine != Bankroll || mustFormat) {
        Bankroll = dashInfo.creditsInMachine;
        update = true;
      }
      if (dashInfo.totalBetAmount != TotalBet || mustFormat) {
        TotalBet = dashInfo.totalBetAmount;
        update = true;
      }
      // linesSelected is cast to int before comparing with PlayedPaylines.
      if ((int)dashInfo.linesSelected != PlayedPaylines) {
        PlayedPaylines = (int)dashInfo.linesSelected;
        update = true;
      }
      if (dashInfo.creditsWon != WinAmount || mustFormat) {
        WinAmount = dashInfo.creditsWon;
        update = true;
      }
      if (dashInfo.numberOfPaylines != TotalPaylines) {
        TotalPaylines = dashInfo.numberOfPaylines;
        update = true;
      }
      if (dashInfo.numberOfFreeSpins != FreeSpinsRemaining) {
        FreeSpinsRemaining = dashInfo.numberOfFreeSpins;
        update = true;
      }
      if (update) {

      }
    }

    public virtual void HandleBonusStarted(SlotEvent e) {
      // Resets the win accumulation so the bonus's winning lines are totalled from zero.
      bCountedThisPay = false;
      totalCredits = 0;
      string strIfNoneOfReasonsThatUsed = string.Empty;
      SlotEventBonusStarted bonusStarted = e as SlotEventBonusStarted;
      if (bonusStarted.bShowTriggeredInfoText) {
        // Only an exact empty string gets the default text; a null triggeredText is not equal to
        // string.Empty and is passed through as null.
        if (bonusStarted.triggeredText == string.Empty) {
          strIfNoneOfReasonsThatUsed = "Bonus!";
        }
        else {
          strIfNoneOfReasonsThatUsed = bonusStarted.triggeredText;
        }
      }
      CenterMessage = strIfNoneOfReasonsThatUsed;
    }

    public virtual void HandleBonusEnded(SlotEvent e) {

    }

    public virtual void HandleShowPaycharts(SlotEvent e) {
      IsViewingPaycharts = true;
      // Whether the dashboard stays usable and visible while paycharts show follows the static
      // CONFIG_DashboardControlsPaycharts flag.
      DashboardEnabled = EnableDuringPaychartViewing; //There's a special place they can work on these, but it's not this button.
      IsDashboardVisible = EnableDuringPaychartViewing; //Again, special place.
    }

    public virtual void HandleClosePaycharts(SlotEvent e) {
      IsViewingPaycharts = false;
      // Closing restores both unconditionally, whatever the configuration was.
      DashboardEnabled = true; //There's a special place they can work on these, but it's not this button.
      IsDashboardVisible = true; //Again, special place.
    }

    public virtual void HandleFreeSpinsStarted(SlotEvent e) {
      // Sets the free-spin flag that GetMode checks after the bonus dashboard.
      IsDoingFreeSpins = true;
      ClearMessages();
      SlotEventFreeSpinsStarted freeSpins = e as SlotEventFreeSpinsStarted;
      freeSpins.ToString();
    }
    public virtual void HandleFreeSpinsEnded(SlotEvent e) {
      IsDoingFreeSpins = false;
      // Only totalCredits is reset here; bCountedThisPay keeps its value until the next spin or
      // bonus starts.
      totalCredits = 0;
      SlotEventFreeSpinsEnded freeSpins = e as SlotEventFreeSpinsEnded;
      freeSpins.ToString();
    }

    public virtual void HandleWarningDecision(SlotEvent e) {
      //virtual-the areas where you'd most likely handle this don't use the Dash although some do.
    }

    public virtual void HandleVetoHasBeenCalled(SlotEvent e) {
      //virtual-the areas where you'd most likely handle this don't use the Dash although some do.
    }

    public virtual void HandleToggleShowCashCredits(SlotEvent e) {

    }

    public virtual void HandleDenomChanged(SlotEvent e) {
      SlotEventChangeDenom denomChanged = (SlotEventChangeDenom)e;
      // Takes effect on the next formatted amount, such as the Total Paid message.
      m_eCurrentDenomination = (int)denomChanged.denom;
    }

    public virtual void HandleNewWinningLine(SlotEvent e) {
      SlotEventShowWinningLine newWinLineInfo = (SlotEventShowWinningLine)e;

      if (newWinLineInfo.winningLines.Size() > 0) {
        
        if (newWinLineInfo.currentShowingIndex > -1) {

          // LeftMessage always shows the text of the line being shown, even when the total is not
          // recomputed.
          LeftMessage = newWinLineInfo.winningLines[newWinLineInfo.currentShowingIndex].text;

          // Sums once per pay: with lines worth 5, 10 and 20, showing index 0 adds 35 and sets
          // bCountedThisPay, and later indexes or a return to index 0 add nothing; a zero total
          // makes the loop run again on each event.
          if ((newWinLineInfo.currentShowingIndex == 0 && bCountedThisPay == false) || totalCredits == 0) {
            bCountedThisPay = true;
            //We have a new list of winning lines. Add up the credits and show in the center
            for (int iEachWin = 0; iEachWin < newWinLineInfo.winningLines.Size(); iEachWin++) {
              totalCredits += newWinLineInfo.winningLines[iEachWin].creditsWon;
            }
          }
          RightMessage = "Total Paid: " + PhantomSlotUtil.GetCreditsString(totalCredits, (SlotMachineDenominations)m_eCurrentDenomination, m_bUsingCash, false, SlotGame.CONFIG_usingCredits, BetPerLine);
        }
      }
    }

    public virtual void HandleFreeSpinsTriggered(SlotEvent e) {
    }

    public virtual void HandleSpinStarted(SlotEvent e) {
      // Resetting both lets the first winning line of this spin start a new total.
      totalCredits = 0;
      bCountedThisPay = false;

      IsSpinning = true;
      IsSpinInProgress = true;
      ClearMessages();

      string strIfNoneOfReasonsThatUsed = string.Empty;
      SlotEventSpinStarted spinStarted = e as SlotEventSpinStarted;
      if (spinStarted.bShowTriggeredInfoText) {
        if (spinStarted.triggeredText == string.Empty) {
          // An empty triggeredText shows the bonus-reels text only for a free spin that asks for
          // it, otherwise the good-luck text; with bShowTriggeredInfoText off the message becomes
          // empty.
          if (spinStarted.bFreeSpin && spinStarted.bDisplayBonusReelsInPlay) {
            strIfNoneOfReasonsThatUsed = "Bonus Reels In Play";
          }
          else {
            strIfNoneOfReasonsThatUsed = "Good Luck";
          }
        }
        else {
          strIfNoneOfReasonsThatUsed = spinStarted.triggeredText;
        }
      }
      CenterMessage = strIfNoneOfReasonsThatUsed;
    }

    public virtual void HandleSpinEnded(SlotEvent e) {
      // IsSpinInProgress stays true until READY_FOR_NEW_SPIN, so AutoSpin cannot start a run in
      // between.
      IsSpinning = false;
    }

    public virtual void HandleReadyForNewSpin(SlotEvent e) {
      // Cleared before SubmitSpin so the subclass sees no spin in progress when it submits.
      IsSpinInProgress = false;
      SubmitSpin();
    }

    public virtual void HandleClearWinningLines(SlotEvent e) {
      ClearMessages();
    }

    public virtual void HandleSetDashText(SlotEvent e) {
      // Expects SlotEventSetDashText; another event type leaves the cast null and the next line
      // throws.
      SlotEventSetDashText dashText = e as SlotEventSetDashText;
      CenterMessage = dashText.str_DashText;
    }

    public virtual void HandleFinishedLoading(SlotEvent e) {

    }

    public virtual void HandleEnableInput(SlotEvent e) {
      // Each ENABLE_INPUT during an auto-spin run requests the next spin.
      if (IsAutoSpinning) {
        ContinueAutoSpinning();
      }
    }

    public virtual void HandleDisableInput(SlotEvent e) {

    }

    protected virtual void HandlePayout(SlotEvent payout) {

    }

    protected virtual void HandleScatterPayout(SlotEvent payout) {

    }

    protected virtual void HandleLinePayout(SlotEvent payout) {

    }

    protected virtual void HandleInsuffientFunds(SlotEvent cashout) {
    }

    protected virtual void HandleCashout(SlotEvent cashout) {

    }

    protected virtual VetoVote HandleCashoutVeto(SlotEvent cashout) {
      // The base class never blocks a cash-out; a subclass overrides this to vote otherwise.
      return VetoVote.ALLOW;
    }

    protected virtual void HandleSpecialAward(SlotEvent award) {
    }

    protected virtual void HandleSlotBundleError(SlotEvent errorEvt) {
      var errorEvent = errorEvt as SlotEventSlotBundleError;
      // Stores the message for display; nothing clears it in this class.
      SlotBundleError = errorEvent.errorMessage;
    }

    #endregion
  }
}
