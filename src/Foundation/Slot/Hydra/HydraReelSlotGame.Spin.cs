namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The spin of a Hydra reel game: the requests the dashboard sends and their vetoes, the spin
	/// itself, the payout and the bonus queue with its free spins.
	/// </summary>
	public abstract partial class HydraReelSlotGame
	{
		#region Listeners
		/// <summary>
		/// The dashboard's requests (vetoed by GetVetoVote), the money, the warning answer and the
		/// game's own spin and line events. Games add theirs after calling the base.
		/// </summary>
		public virtual void AddSlotEventListeners()
		{
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.INSERT_MONEY, HandleInsertMoney);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_REPEAT_BET_EXTERNAL, HandleRepeatBetRequest, GetVetoVote);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_MAX_BET_EXTERNAL, HandleMaxBetRequest, GetVetoVote);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_BET_INCREMENT_EXTERNAL, HandleBetChangeRequest, GetVetoVote);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_BET_DECREMENT_EXTERNAL, HandleBetChangeRequest, GetVetoVote);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CHANGE_COINS_BET, HandleBetChangeRequest, GetVetoVote);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_LINE_INCREMENT_EXTERNAL, HandleBetChangeRequest, GetVetoVote);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_LINE_DECREMENT_EXTERNAL, HandleBetChangeRequest, GetVetoVote);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CHANGE_PAYLINES_BET, HandleBetChangeRequest, GetVetoVote);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CHANGE_DENOM, HandleBetChangeRequest, GetVetoVote);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_EXTERNAL, HandlePayglassRequest, GetVetoVote);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_NEXT_PAGE_EXTERNAL, HandlePayglassNextPage);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_PREVIOUS_PAGE_EXTERNAL, HandlePayglassPreviousPage);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_RETURN_TO_GAME_EXTERNAL, HandlePayglassReturnToGame);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.WARNING_DECISION, HandleWarningDecision);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, HandleSpinStarted);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, HandleShowWinningLine);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CASH_OUT, HandleCashOutRequest, GetVetoVote);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.TOGGLE_SHOW_CASH_CREDITS, HandleToggleShowCash);
		}

		public virtual void RemoveSlotEventListeners()
		{
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.INSERT_MONEY, HandleInsertMoney);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_REPEAT_BET_EXTERNAL, HandleRepeatBetRequest, GetVetoVote);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_MAX_BET_EXTERNAL, HandleMaxBetRequest, GetVetoVote);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_BET_INCREMENT_EXTERNAL, HandleBetChangeRequest, GetVetoVote);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_BET_DECREMENT_EXTERNAL, HandleBetChangeRequest, GetVetoVote);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CHANGE_COINS_BET, HandleBetChangeRequest, GetVetoVote);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_LINE_INCREMENT_EXTERNAL, HandleBetChangeRequest, GetVetoVote);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_LINE_DECREMENT_EXTERNAL, HandleBetChangeRequest, GetVetoVote);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CHANGE_PAYLINES_BET, HandleBetChangeRequest, GetVetoVote);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CHANGE_DENOM, HandleBetChangeRequest, GetVetoVote);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_EXTERNAL, HandlePayglassRequest, GetVetoVote);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_NEXT_PAGE_EXTERNAL, HandlePayglassNextPage);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_PREVIOUS_PAGE_EXTERNAL, HandlePayglassPreviousPage);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_RETURN_TO_GAME_EXTERNAL, HandlePayglassReturnToGame);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.WARNING_DECISION, HandleWarningDecision);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_STARTED, HandleSpinStarted);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, HandleShowWinningLine);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CASH_OUT, HandleCashOutRequest, GetVetoVote);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.TOGGLE_SHOW_CASH_CREDITS, HandleToggleShowCash);
		}

		/// <summary>
		/// INSERT_MONEY sets the machine's credits (a refund sends the whole new balance).
		/// </summary>
		private void HandleInsertMoney(SlotEvent e)
		{
			SlotEventInsertMoney insert = (SlotEventInsertMoney)e;
			m_iCredits = insert.amount;
			m_eCurrentDenomination = insert.denom;
			UpdateDashInfo();
		}

		private void HandleToggleShowCash(SlotEvent e)
		{
			m_bShowAsCash = ((SlotEventSetShowCashOrCredits)e).bShowCash;
		}
		#endregion

		#region Requests and vetoes
		/// <summary>
		/// The vote on every request the dashboard makes. A request the game cannot take now is
		/// denied (a running count-up is finished instead, and a spin without the credits for it
		/// sends INSUFFICIENT_FUNDS_BET); a spin request while the reels turn passes when a skill
		/// stop is possible. A bet change (not a spin or other request) the game wants confirmed
		/// shows the warning and is denied until the player answers.
		/// </summary>
		public virtual VetoVote GetVetoVote(SlotEvent e)
		{
			if (IsChangeBetWarningInterfaceVisible())
			{
				return VetoVote.DENY;
			}
			SlotBetChangeTypes changeType = SlotBetChangeTypes.NONE;
			long changeValue = 0;

			switch (e.eventType)
			{
				case SlotEventTypes.REQUEST_REPEAT_BET_EXTERNAL:
				case SlotEventTypes.REQUEST_MAX_BET_EXTERNAL:
				{
					bool bMax = e.eventType == SlotEventTypes.REQUEST_MAX_BET_EXTERNAL;
					if (!(bMax ? OkToFireMaxBet() : OkToFireRepeatBet()))
					{
						if (m_eGameState == GameStates.SHOWING_PAYOUTS)
						{
							AwardRemainingCredits();
						}
						long lNeeded = bMax ? GetMaxTotalBetAmount(true) : GetTotalBetAmount(true);
						if (m_eGameState == GameStates.PLACING_BETS && m_iCredits < lNeeded && IsCountupAndSpinCompleted())
						{
							SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
						}
						if (!OkayToDoSkillStop())
						{
							return VetoVote.DENY;
						}
					}
					else
					{
						MaybeConsiderThinkingAboutPossiblyResettingAccumulator();
					}
					if (bMax && GetTotalBetAmount(true) != GetMaxTotalBetAmount(true))
					{
						changeType = SlotBetChangeTypes.MAX_BET;
					}
					break;
				}
				case SlotEventTypes.REQUEST_BET_INCREMENT_EXTERNAL:
				case SlotEventTypes.REQUEST_BET_DECREMENT_EXTERNAL:
				case SlotEventTypes.CHANGE_COINS_BET:
				{
					bool bOk = e.eventType == SlotEventTypes.REQUEST_BET_INCREMENT_EXTERNAL ? OkToFireBetOneCredit()
						: e.eventType == SlotEventTypes.REQUEST_BET_DECREMENT_EXTERNAL ? OkToFireBetOneLessCredit()
						: (OkToFireBetOneCredit() || OkToFireBetOneLessCredit());
					if (!bOk)
					{
						return DenyDuringPayout();
					}
					MaybeConsiderThinkingAboutPossiblyResettingAccumulator();
					changeType = SlotBetChangeTypes.BET_PER_LINE;
					changeValue = GetRequestedBetPerLine(e);
					break;
				}
				case SlotEventTypes.REQUEST_LINE_INCREMENT_EXTERNAL:
				case SlotEventTypes.REQUEST_LINE_DECREMENT_EXTERNAL:
				case SlotEventTypes.CHANGE_PAYLINES_BET:
				{
					bool bOk = e.eventType == SlotEventTypes.REQUEST_LINE_INCREMENT_EXTERNAL ? OkToFireBetOnePayline()
						: e.eventType == SlotEventTypes.REQUEST_LINE_DECREMENT_EXTERNAL ? OkToFireBetOneLessPayline()
						: (OkToFireBetOnePayline() || OkToFireBetOneLessPayline());
					if (!bAllowLineChanging || !bOk)
					{
						return DenyDuringPayout();
					}
					MaybeConsiderThinkingAboutPossiblyResettingAccumulator();
					changeType = SlotBetChangeTypes.PAYLINE_BET_COUNT;
					changeValue = GetRequestedPaylines(e);
					break;
				}
				case SlotEventTypes.CHANGE_DENOM:
					changeType = SlotBetChangeTypes.DENOM;
					changeValue = ((SlotEventChangeDenom)e).denom;
					break;
				case SlotEventTypes.REQUEST_PAYGLASS_EXTERNAL:
					if (!OkToShowOrChangePaychart())
					{
						return VetoVote.DENY;
					}
					break;
				case SlotEventTypes.CASH_OUT:
					if (!OkToFireCashOut())
					{
						return VetoVote.DENY;
					}
					break;
			}

			if (changeType != SlotBetChangeTypes.NONE && WarnOnBetChangeTypeRequest(changeType, changeValue) && pSlotChangeBetWarningInterface != null)
			{
				ShowChangeBetWarningInterface(changeType, changeValue);
				return VetoVote.DENY;
			}
			return VetoVote.ALLOW;
		}

		/// <summary>
		/// A bet change during a count-up ends the count-up; the change itself is refused.
		/// </summary>
		private VetoVote DenyDuringPayout()
		{
			if (m_eGameState == GameStates.SHOWING_PAYOUTS)
			{
				AwardRemainingCredits();
			}
			return VetoVote.DENY;
		}

		private long GetRequestedBetPerLine(SlotEvent e)
		{
			switch (e.eventType)
			{
				case SlotEventTypes.REQUEST_BET_INCREMENT_EXTERNAL:
					return GetNextBetPerLineAmount();
				case SlotEventTypes.REQUEST_BET_DECREMENT_EXTERNAL:
					return GetPreviousBetPerLineAmount();
				default:
					return ((SlotEventChangeCoinsBet)e).coinsBet;
			}
		}

		/// <summary>
		/// One line more or less wraps round between 1 and all lines.
		/// </summary>
		private long GetRequestedPaylines(SlotEvent e)
		{
			switch (e.eventType)
			{
				case SlotEventTypes.REQUEST_LINE_INCREMENT_EXTERNAL:
					return m_iPaylinesBetCount >= m_iNumberOfPaylines ? 1 : m_iPaylinesBetCount + 1;
				case SlotEventTypes.REQUEST_LINE_DECREMENT_EXTERNAL:
					return m_iPaylinesBetCount <= 1 ? m_iNumberOfPaylines : m_iPaylinesBetCount - 1;
				default:
					return ((SlotEventChangePaylinesBet)e).paylinesBet;
			}
		}

		/// <summary>
		/// A paid spin: idle, loaded, no free spins running and the credits for the total bet.
		/// </summary>
		public virtual bool OkToFireRepeatBet()
		{
			return IsIdle() && m_iCredits >= GetTotalBetAmount(true);
		}

		public virtual bool OkToFireMaxBet()
		{
			return IsIdle() && m_iCredits >= GetMaxTotalBetAmount(true);
		}

		public virtual bool OkToFireBetOneCredit()
		{
			return IsIdle();
		}

		public virtual bool OkToFireBetOneLessCredit()
		{
			return IsIdle();
		}

		public virtual bool OkToFireBetOnePayline()
		{
			return IsIdle();
		}

		public virtual bool OkToFireBetOneLessPayline()
		{
			return IsIdle();
		}

		public virtual bool OkToShowOrChangePaychart()
		{
			return IsIdle();
		}

		public virtual bool OkToFireCashOut()
		{
			return IsIdle();
		}

		private bool IsIdle()
		{
			return doneLoadingAssets && m_eGameState == GameStates.PLACING_BETS && !m_bDoingFreeSpins && IsCountupAndSpinCompleted();
		}

		/// <summary>
		/// A spin request: stops the reels when they turn and skill stops are on, otherwise spins.
		/// </summary>
		private void HandleRepeatBetRequest(SlotEvent e)
		{
			if (OkayToDoSkillStop())
			{
				DoSkillStop();
			}
			else if (OkToFireRepeatBet())
			{
				StartSpin(false);
			}
		}

		/// <summary>
		/// Max bet: the highest bet per line of the table, then a spin.
		/// </summary>
		private void HandleMaxBetRequest(SlotEvent e)
		{
			if (OkayToDoSkillStop())
			{
				DoSkillStop();
				return;
			}
			SetBetPerLine(GetMaxBetPerLine());
			if (OkToFireRepeatBet())
			{
				StartSpin(false);
			}
		}

		private void HandleBetChangeRequest(SlotEvent e)
		{
			switch (e.eventType)
			{
				case SlotEventTypes.CHANGE_DENOM:
					m_eCurrentDenomination = ((SlotEventChangeDenom)e).denom;
					UpdateDashInfo();
					break;
				case SlotEventTypes.REQUEST_LINE_INCREMENT_EXTERNAL:
				case SlotEventTypes.REQUEST_LINE_DECREMENT_EXTERNAL:
				case SlotEventTypes.CHANGE_PAYLINES_BET:
					SetPaylinesBetCount(GetRequestedPaylines(e));
					break;
				default:
					SetBetPerLine(GetRequestedBetPerLine(e));
					break;
			}
		}

		private void HandleCashOutRequest(SlotEvent e)
		{
			DoCashOut(false);
		}

		/// <summary>
		/// Cashing out ends a running count-up; the credits stay with the player.
		/// </summary>
		protected virtual void DoCashOut(bool bLeaveSlot)
		{
			AwardRemainingCredits();
		}
		#endregion

		#region Spin
		/// <summary>
		/// A spin: a paid one takes the total bet from the credits, a free one uses up a free
		/// spin; then SPIN_STARTED (the math model builds this spin's strips on it) and the reels.
		/// </summary>
		private void StartSpin(bool bFreeSpin)
		{
			ResetSpinBasedVariables();
			if (bFreeSpin)
			{
				m_iNumberOfFreeSpins--;
			}
			else
			{
				m_iCredits -= GetTotalBetAmount(true);
				m_lWinAmount = 0;
				iFreeSpinWinOffset = 0;
				RecordSlotAnalyticsThisSpin();
			}
			PreSpinCleanUp();
			ClearOverlaysAndSetSymbolTypes();
			m_eGameState = GameStates.SPINNING_REELS;
			SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(bFreeSpin, true, GetEncouragementText(), bFreeSpin));
			UpdateDashInfo();
			SpinActiveReels();
		}

		/// <summary>
		/// Clears the last spin's wins and flags.
		/// </summary>
		protected virtual void ResetSpinBasedVariables()
		{
			m_bDoingSkillStop = false;
			m_bDoingAnticipation = false;
			m_lSpinWinAmount = 0;
			m_i64BonusWinAmount = 0;
			ClearWinningLines();
		}

		public virtual void PreSpinCleanUp()
		{
		}

		public virtual void ClearOverlaysAndSetSymbolTypes()
		{
		}

		public virtual string GetEncouragementText()
		{
			return string.Empty;
		}

		/// <summary>
		/// Every active reel set spins to the math model's stops.
		/// </summary>
		public virtual void SpinActiveReels()
		{
			foreach (HydraReelSet pSet in pListReelSets)
			{
				if (pSet.GetIsActive())
				{
					pSet.m_bInstaSpinsEnabled = bInstaSpinsEnabled;
					pSet.SpinAllReels(fFirstNorvaTixDuration, mathModel);
				}
			}
		}

		public void SetFirstNorvaTixDuration(float fDuration)
		{
			fFirstNorvaTixDuration = fDuration;
		}

		/// <summary>
		/// A reel of set iSetID came to rest. Games stop the next reel here.
		/// </summary>
		public virtual void HandleReelLandedEvent(int iSetID, int iReelID)
		{
		}

		protected virtual bool AreAnyReelsSpinning()
		{
			foreach (HydraReelSet pSet in pListReelSets)
			{
				if (pSet.GetIsActive() && !pSet.AllReelsAreDoneSpinning())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Called every frame while the reels spin: once all are at rest the spin is evaluated.
		/// </summary>
		public virtual void UpdateSpinningReelsState()
		{
			if (m_eGameState == GameStates.SPINNING_REELS && !AreAnyReelsSpinning())
			{
				HandleAllReelsStopped();
			}
		}

		/// <summary>
		/// Skill stops need SlotGame.CONFIG_enableSkillStops and reels still turning.
		/// </summary>
		public bool OkayToDoSkillStop()
		{
			if (!CONFIG_enableSkillStops || m_eGameState != GameStates.SPINNING_REELS || m_bDoingSkillStop)
			{
				return false;
			}
			foreach (HydraReelSet pSet in pListReelSets)
			{
				if (pSet.GetIsActive() && pSet.OkayToDoSkillStop())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The turning reels land at once (after m_fSkillStopDelay).
		/// </summary>
		public virtual void DoSkillStop()
		{
			m_bDoingSkillStop = true;
			foreach (HydraReelSet pSet in pListReelSets)
			{
				if (pSet.GetIsActive())
				{
					pSet.DoSkillStop(m_fSkillStopDelay);
				}
			}
			UpdateDashInfo();
		}

		/// <summary>
		/// SPIN_ENDED and the dash info (no spin can be asked for until this one is done), the
		/// wins of the reels, then the queue: the game's pre-pay rounds, the payout of the wins
		/// (worked out again when it is reached if those rounds changed the symbols), the game's
		/// post-pay rounds.
		/// </summary>
		private void HandleAllReelsStopped()
		{
			m_eGameState = GameStates.SHOWING_PAYLINES_BEFORE_PAYOUTS;
			SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.SPIN_ENDED));
			UpdateDashInfo();
			SetupPostSpinVariables();
			SetSlotToPayout(true, true, false);
			m_sSpinPayWindow = GetActiveSymbols();
			AddPrePayBonusRoundsToQueue(m_BonusQueue);
			m_pSpinPayout = new BonusInformation();
			m_pSpinPayout.eTaskType = BonusRoundTasks.PAYOUT;
			m_pSpinPayout.line.creditsWon = m_lSpinWinAmount;
			m_BonusQueue.PushBack(m_pSpinPayout);
			AddPostPayBonusRoundsToQueue(m_BonusQueue);
			AdvanceBonusQueue();
		}

		/// <summary>
		/// The spin's payout pays what the reels show when it is reached (or when free spins
		/// start before it and change the reels): when a round before it changed the symbols the
		/// pay was worked out on (wilds put on the reels), the lines are found again.
		/// </summary>
		private void FinishSpinPay()
		{
			BonusInformation pPayout = m_pSpinPayout;
			m_pSpinPayout = null;
			if (pPayout == null || GetActiveSymbols() == m_sSpinPayWindow)
			{
				return;
			}
			foreach (HydraReelSet pSet in pListReelSets)
			{
				if (pSet.GetIsActive())
				{
					pSet.ClearWinningLines();
				}
			}
			SetSlotToPayout(true, true, false);
			pPayout.line.creditsWon = m_lSpinWinAmount;
		}

		/// <summary>
		/// The symbol IDs the active reel sets show, row by row.
		/// </summary>
		private string GetActiveSymbols()
		{
			System.Text.StringBuilder symbols = new System.Text.StringBuilder();
			foreach (HydraReelSet pSet in pListReelSets)
			{
				for (int iReel = 0; pSet.GetIsActive() && iReel < pSet.GetNumberOfReels(); iReel++)
				{
					for (int iRow = 1; iRow <= pSet.GetNumberOfVisibleRowsForReel(iReel); iRow++)
					{
						symbols.Append(pSet.GetSymbolImageIndex(iReel, iRow)).Append(',');
					}
				}
				symbols.Append(';');
			}
			return symbols.ToString();
		}

		public virtual void SetupPostSpinVariables()
		{
		}

		/// <summary>
		/// Works out what the active reel sets pay: their paylines (LINE_PAY per win), their
		/// scatters (pay x total bet, SCATTER_PAY per win) and, with bDoBonusOnlyPayout, pays
		/// m_i64BonusWinAmount at once. The line and scatter total is what the spin's payout task
		/// pays.
		/// </summary>
		public virtual void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{
			if (bDoPaylinePayouts || bDoScatterPayouts)
			{
				long lFound = 0;
				foreach (HydraReelSet pSet in pListReelSets)
				{
					if (!pSet.GetIsActive())
					{
						continue;
					}
					long lBefore = pSet.GetWinningLinesTotal();
					if (bDoPaylinePayouts)
					{
						pSet.DoPaylinePayouts();
					}
					if (bDoScatterPayouts)
					{
						pSet.SetScatterPayout(GetTotalBetAmount(DoesScatterIncludeFeatureBet()), m_iBetPerLine, m_bDoingFreeSpins);
					}
					lFound += pSet.GetWinningLinesTotal() - lBefore;
				}
				m_lSpinWinAmount = lFound;
			}
			if (bDoBonusOnlyPayout && m_i64BonusWinAmount > 0)
			{
				long lBonusWin = m_i64BonusWinAmount;
				m_i64BonusWinAmount = 0;
				PayCredits(lBonusWin);
				SlotEventDispatcher.Broadcast(new SlotEventSetDashText(GetBonusPaidText(lBonusWin)));
			}
		}

		public virtual bool DoesScatterIncludeFeatureBet()
		{
			return false;
		}

		/// <summary>
		/// The multiplier every win of the reel sets is multiplied by.
		/// </summary>
		public virtual int GetMultiplierForPayout()
		{
			return 1;
		}

		public virtual string GetBonusPaidText(long credits)
		{
			return "Bonus paid: " + HydraUtil.GetMoneyStringFromPennies(credits, true, m_iBetPerLine >= 100, true, 0);
		}

		/// <summary>
		/// A win: into the credits (into the free-spins round win during free spins), then
		/// START_PAYOUTS (the count-up) and PAYOUT.
		/// </summary>
		private void PayCredits(long lWin)
		{
			if (lWin <= 0)
			{
				return;
			}
			if (m_bDoingFreeSpins)
			{
				m_i64FreeSpinWinAmount += lWin;
			}
			else
			{
				m_iCredits += lWin;
				m_lWinAmount += lWin;
			}
			long lBet = GetTotalBetAmount(true);
			SlotEventDispatcher.Broadcast(new SlotEventStartPayouts(lWin, lBet, m_eCurrentDenomination, bDreamWorld, m_bDoingFreeSpins, PaidForSpin()));
			SlotEventDispatcher.Broadcast(new SlotEventPayout(0, lWin, lBet, m_eCurrentDenomination, bDreamWorld, m_bDoingFreeSpins, PaidForSpin()));
			UpdateDashInfo();
		}

		/// <summary>
		/// Whether the current spin was paid for (not a free spin).
		/// </summary>
		public bool PaidForSpin()
		{
			return !m_bDoingFreeSpins;
		}

		/// <summary>
		/// What the spin (and its free spins) has paid so far.
		/// </summary>
		public long GetTotalWinAmount()
		{
			return m_lWinAmount;
		}

		/// <summary>
		/// The spin is over (reels at rest) and no count-up runs.
		/// </summary>
		protected virtual bool IsCountupAndSpinCompleted()
		{
			if (m_eGameState == GameStates.SPINNING_REELS || AreAnyReelsSpinning())
			{
				return false;
			}
			return pSlotCelebrationManager == null || !pSlotCelebrationManager.IsCountingUp();
		}

		public bool NeedToAwardRemainingCredits()
		{
			return m_eGameState == GameStates.SHOWING_PAYOUTS && pSlotCelebrationManager != null && pSlotCelebrationManager.IsCountingUp();
		}

		/// <summary>
		/// Ends the count-up: the whole win shows at once.
		/// </summary>
		public void AwardRemainingCredits()
		{
			if (pSlotCelebrationManager != null)
			{
				pSlotCelebrationManager.AwardRemainingCredits();
			}
		}

		/// <summary>
		/// Everything of the spin is done: READY_FOR_NEW_SPIN (the slot interface then submits the
		/// spin). The winning lines keep cycling until the next spin.
		/// </summary>
		private void FinishSpin()
		{
			AnnounceFreeSpinsEnded();
			m_eGameState = GameStates.PLACING_BETS;
			PostSpinCleanup();
			UpdateDashInfo();
			SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.READY_FOR_NEW_SPIN));
		}

		protected virtual void PostSpinCleanup()
		{
		}
		#endregion

		#region Bonus queue
		/// <summary>
		/// Games queue the rounds that come before the spin's payout.
		/// </summary>
		protected virtual void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
		}

		/// <summary>
		/// Games queue the rounds that come after the spin's payout.
		/// </summary>
		protected virtual void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
		}

		public void AddBonusToQueue(BonusInformation pBonusInfo, PhantomArrayList<BonusInformation> theQueue)
		{
			theQueue.PushBack(pBonusInfo);
		}

		/// <summary>
		/// The innermost running bonus (a free-spins task during its spins), NO_BONUS_ID when none.
		/// </summary>
		public int GetCurrentBonusID()
		{
			return m_CurrentBonusStack.Size() > 0 ? m_CurrentBonusStack.Last().iUniqueID : NO_BONUS_ID;
		}

		/// <summary>
		/// The game's signal that the running bonus is done; the next frame ends it (pays
		/// m_i64BonusWinAmount, waits fTimeToTransitionOutOf) and moves on.
		/// </summary>
		public void CheckPayoutStatus()
		{
			m_bNeedToCheckPayoutStatus = true;
		}

		/// <summary>
		/// A signal given while the bonus's trigger still shows waits for the bonus; one given
		/// between spins starts the bonuses the game queued (a game's own bonus button); one given
		/// while no bonus runs is otherwise dropped.
		/// </summary>
		private void ProcessPayoutStatus()
		{
			if (m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED)
			{
				return;
			}
			m_bNeedToCheckPayoutStatus = false;
			if (m_eGameState == GameStates.PLACING_BETS && m_BonusQueue.Size() > 0 && m_CurrentBonusStack.Size() == 0)
			{
				AdvanceBonusQueue();
				return;
			}
			if (m_eGameState != GameStates.DOING_BONUS || m_CurrentBonusStack.Size() == 0)
			{
				return;
			}
			BonusInformation pBonus = m_CurrentBonusStack.Last();
			if (pBonus.bAddBonusOnlyPayoutEvent || m_i64BonusWinAmount > 0)
			{
				SetSlotToPayout(false, false, true);
			}
			m_eGameState = GameStates.TRANSITION_OUT_OF_BONUS;
			m_fStateEndTime = PhantomUtil.PhantomGetTimeMS() + GetWaitTime(pBonus.fTimeToTransitionOutOf);
		}

		/// <summary>
		/// The next task of the queue; with the queue empty, the next free spin, the end of the
		/// free spins or the end of the spin.
		/// </summary>
		private void AdvanceBonusQueue()
		{
			while (m_BonusQueue.Size() > 0)
			{
				BonusInformation pTask = m_BonusQueue.PopFront();
				switch (pTask.eTaskType)
				{
					case BonusRoundTasks.PAYOUT:
						StartPayoutTask(pTask);
						return;
					case BonusRoundTasks.BONUS:
						StartBonusTask(pTask);
						return;
					case BonusRoundTasks.FREE_SPINS:
						StartFreeSpinsTask(pTask);
						return;
				}
			}
			if (m_pFreeSpinsRounds.Size() > 0)
			{
				if (FreeSpinsRemain())
				{
					StartSpin(true);
				}
				else
				{
					m_eGameState = GameStates.TRANSITION_OUT_OF_FREE_SPINS;
					m_fStateEndTime = PhantomUtil.PhantomGetTimeMS() + GetWaitTime(m_pFreeSpinsRounds.Last().bonus.fTimeToTransitionOutOf + GetTransitionOutOfFreeSpinModeDuration());
				}
				return;
			}
			FinishSpin();
		}

		private float GetWaitTime(float fDuration)
		{
			return bInstaSpinsEnabled ? 0f : fDuration;
		}

		/// <summary>
		/// Pays the win and shows its lines; the queue moves on when the count-up is over.
		/// </summary>
		private void StartPayoutTask(BonusInformation pTask)
		{
			if (pTask == m_pSpinPayout)
			{
				FinishSpinPay();
			}
			if (pTask.line.creditsWon <= 0)
			{
				AdvanceBonusQueue();
				return;
			}
			m_eGameState = GameStates.SHOWING_PAYOUTS;
			PayCredits(pTask.line.creditsWon);
			StartPaylineCycling(0);
			if (bInstaSpinsEnabled)
			{
				AwardRemainingCredits();
			}
		}

		private void StartBonusTask(BonusInformation pTask)
		{
			m_bNeedToCheckPayoutStatus = false;
			m_CurrentBonusStack.PushBack(pTask);
			if (pTask.bNeedsToShowPaylineInfo)
			{
				StartPaylineCycling(0);
			}
			SetTriggeredBonusSymbolsToAnimate(pTask.line);
			SlotEventDispatcher.Broadcast(new SlotEventBonusStarted(pTask.iUniqueID, pTask.bNeedToShowTriggeredText, string.Empty));
			InitBonusTriggered();
			m_eGameState = GameStates.SHOWING_BONUS_TRIGGERED;
			m_fStateEndTime = PhantomUtil.PhantomGetTimeMS() + GetWaitTime(pTask.fTimeToShowTriggered);
		}

		/// <summary>
		/// After the transition out: BONUS_ENDED, then the free spins being started or the queue.
		/// </summary>
		private void EndBonusTask()
		{
			m_CurrentBonusStack.RemoveAt(m_CurrentBonusStack.Size() - 1);
			SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.BONUS_ENDED));
			if (m_pFreeSpinsStarting != null)
			{
				ContinueFreeSpinsStart();
			}
			else
			{
				AdvanceBonusQueue();
			}
		}

		/// <summary>
		/// The round's count is set now: the round's own tasks may change it before its spins.
		/// </summary>
		private void StartFreeSpinsTask(BonusInformation pTask)
		{
			m_CurrentBonusStack.PushBack(pTask);
			m_pFreeSpinsStarting = pTask;
			m_iFreeSpinsSubTask = 0;
			m_iOuterFreeSpins = m_iNumberOfFreeSpins;
			m_iNumberOfFreeSpins = pTask.iFreeSpinCount;
			if (pTask.bNeedsToShowPaylineInfo)
			{
				StartPaylineCycling(0);
			}
			SetTriggeredBonusSymbolsToAnimate(pTask.line);
			SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsTriggered(pTask.iUniqueID));
			InitFreeSpinsTriggered();
			m_eGameState = GameStates.SHOWING_FREE_SPINS_TRIGGERED;
			m_fStateEndTime = PhantomUtil.PhantomGetTimeMS() + GetWaitTime(pTask.fTimeToShowTriggered);
		}

		/// <summary>
		/// The free-spins task's own tasks first (m_bUsePayoutTaskQueue), then its spins.
		/// </summary>
		private void ContinueFreeSpinsStart()
		{
			BonusInformation pFreeSpins = m_pFreeSpinsStarting;
			if (pFreeSpins.m_bUsePayoutTaskQueue && m_iFreeSpinsSubTask < pFreeSpins.m_TaskQueue.Size())
			{
				StartBonusTask(pFreeSpins.m_TaskQueue[m_iFreeSpinsSubTask++]);
				return;
			}
			m_pFreeSpinsStarting = null;
			BeginFreeSpins(pFreeSpins);
		}

		/// <summary>
		/// The rest of the queue waits while the free spins play; the round's win starts afresh
		/// and it plays the count its task gave or its own tasks set.
		/// </summary>
		private void BeginFreeSpins(BonusInformation pFreeSpins)
		{
			FinishSpinPay();
			AnnounceFreeSpinsEnded();
			FreeSpinsRound round = new FreeSpinsRound();
			round.bonus = pFreeSpins;
			round.outerQueue = new PhantomArrayList<BonusInformation>(m_BonusQueue);
			round.bWasDoingFreeSpins = m_bDoingFreeSpins;
			round.iOuterFreeSpins = m_iOuterFreeSpins;
			round.lOuterFreeSpinWin = m_i64FreeSpinWinAmount;
			m_pFreeSpinsRounds.PushBack(round);
			m_BonusQueue.Clear();

			if (!m_bDoingFreeSpins)
			{
				SetFreeSpinWinOffset();
			}
			m_i64FreeSpinWinAmount = 0;
			m_bDoingFreeSpins = true;
			m_iLastFreeSpinsID = pFreeSpins.iUniqueID;
			ClearWinningLines();
			ResetFreeSpinSpecificVariables();
			CalibrateFreeSpins();
			SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsStarted());
			UpdateDashInfo();
			AdvanceBonusQueue();
		}

		/// <summary>
		/// The round is over: back to the reels it came from, FREE_SPINS_ENDED, the round's win
		/// paid (into the outer round when nested), then the queue it held back. The end of an
		/// outermost round is announced once that queue is done too (the dashboard keeps the
		/// free-spins state, and its buttons held, until the spin is submitted).
		/// </summary>
		private void EndFreeSpins()
		{
			FreeSpinsRound round = m_pFreeSpinsRounds.Last();
			m_pFreeSpinsRounds.RemoveAt(m_pFreeSpinsRounds.Size() - 1);
			long lRoundWin = m_i64FreeSpinWinAmount;

			ClearWinningLines();
			CalibrateNormalSpins();
			m_CurrentBonusStack.Remove(round.bonus);
			m_bDoingFreeSpins = round.bWasDoingFreeSpins;
			m_iNumberOfFreeSpins = round.iOuterFreeSpins;
			m_i64FreeSpinWinAmount = round.lOuterFreeSpinWin;
			ResetFreeSpinSpecificVariables();
			if (!m_bDoingFreeSpins)
			{
				FadeBackToBaseReelPlate(GetTransitionOutOfFreeSpinsFadeDuration());
			}
			m_pFreeSpinsEnded = new SlotEventFreeSpinsEnded(round.bonus.iUniqueID);
			if (m_bDoingFreeSpins)
			{
				AnnounceFreeSpinsEnded();
				m_i64FreeSpinWinAmount += lRoundWin;
			}
			else
			{
				iFreeSpinWinOffset = 0;
				if (lRoundWin > 0)
				{
					m_iCredits += lRoundWin;
					m_lWinAmount += lRoundWin;
					SlotEventDispatcher.Broadcast(new SlotEventPayout(0, lRoundWin, GetTotalBetAmount(true), m_eCurrentDenomination, bDreamWorld, false, PaidForSpin()));
				}
			}
			UpdateDashInfo();
			m_BonusQueue.AddRange(round.outerQueue);
			AdvanceBonusQueue();
		}

		private void AnnounceFreeSpinsEnded()
		{
			SlotEventFreeSpinsEnded pEnded = m_pFreeSpinsEnded;
			m_pFreeSpinsEnded = null;
			if (pEnded != null)
			{
				SlotEventDispatcher.Broadcast(pEnded);
			}
		}

		public bool FreeSpinsRemain()
		{
			return m_iNumberOfFreeSpins > 0;
		}

		public void SetNumberOfFreeSpins(int iNumberOfFreeSpins)
		{
			m_iNumberOfFreeSpins = iNumberOfFreeSpins;
			UpdateDashInfo();
		}

		/// <summary>
		/// Adds (or with a negative amount takes away) free spins; a retrigger is announced with
		/// FREE_SPINS_TRIGGERED.
		/// </summary>
		public void AdjustNumberOfFreeSpins(int iAmount, bool bRetrigger)
		{
			m_iNumberOfFreeSpins = System.Math.Max(0, m_iNumberOfFreeSpins + iAmount);
			if (bRetrigger)
			{
				SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsTriggered(GetCurrentBonusID()));
			}
			UpdateDashInfo();
		}

		/// <summary>
		/// The free-spins tally starts from the win of the spin that triggered them.
		/// </summary>
		public void SetFreeSpinWinOffset()
		{
			iFreeSpinWinOffset = m_lSpinWinAmount;
		}

		/// <summary>
		/// A line listing the bonus symbols the set shows (added to the set when the bonus shows its
		/// payline), kept as the bonus's line.
		/// </summary>
		protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			HydraReelSet pSet = GetReelSet(iSetIDToQuery);
			PhantomArrayList<HydraSymbol> pSymbols = new PhantomArrayList<HydraSymbol>();
			WinningLineInfo pLine = new WinningLineInfo();
			pLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			for (int iReel = 0; iReel < pSet.GetNumberOfReels(); iReel++)
			{
				for (int iRow = 1; iRow <= pSet.GetNumberOfVisibleRowsForReel(iReel); iRow++)
				{
					HydraSymbol pSymbol = pSet.GetHydraSymbolImage(iReel, iRow);
					if (pSymbol.IsBonusSymbol())
					{
						pLine.AddSymbolOfInterest(iReel, iRow);
						pLine.SetWinningHydraSymbol(pSymbol);
						pSymbols.Add(pSymbol);
					}
				}
			}
			pLine.winningSymbolCount = pSymbols.Size();
			pLine.SetSymbolsInPayline(pSymbols);
			pLine.payboxColor = GetBonusPayboxColor();
			if (pBonusInfo.bNeedsToShowPaylineInfo)
			{
				pSet.AddWinningLine(pLine);
			}
			pBonusInfo.line = pLine;
		}

		public PhantomColor GetBonusPayboxColor()
		{
			return new PhantomColor(0xfd / (float)0xff, 0x8c / (float)0xff, 0f, 1f);
		}

		/// <summary>
		/// The symbols of a triggered bonus's line animate while its trigger shows.
		/// </summary>
		protected virtual void SetTriggeredBonusSymbolsToAnimate(WinningLineInfo line)
		{
			if (line != null)
			{
				line.SetAllWinningSymbolsToAnimate();
			}
		}

		public virtual void InitBonusTriggered()
		{
		}

		public virtual void InitFreeSpinsTriggered()
		{
		}

		/// <summary>
		/// The running bonus starts (GetCurrentBonusID says which).
		/// </summary>
		public virtual void InitBonus()
		{
		}

		/// <summary>
		/// Every frame of the running bonus; the game calls CheckPayoutStatus when it is done.
		/// </summary>
		public virtual void UpdateBonus()
		{
		}

		public virtual void HandleBonusInput()
		{
		}

		/// <summary>
		/// The free spins start: the base shows the free-spin reel plate.
		/// </summary>
		public virtual void CalibrateFreeSpins()
		{
			if (spriteReelPlate != null && spriteFreeSpinReelPlate != null)
			{
				spriteReelPlate.SetFadeLevel(0f);
				spriteFreeSpinReelPlate.SetFadeLevel(1f);
			}
		}

		public virtual void CalibrateNormalSpins()
		{
		}

		public virtual void ResetFreeSpinSpecificVariables()
		{
		}

		/// <summary>
		/// Cross-fades from the free-spin reel plate back to the base one.
		/// </summary>
		public virtual void FadeBackToBaseReelPlate(float fDuration)
		{
			if (spriteReelPlate != null && spriteFreeSpinReelPlate != null)
			{
				float fTime = PhantomUtil.PhantomGetTimeMS();
				spriteReelPlate.QueueFade(fTime, spriteReelPlate.GetFadeLevel(), 1f, fDuration);
				spriteFreeSpinReelPlate.QueueFade(fTime, spriteFreeSpinReelPlate.GetFadeLevel(), 0f, fDuration);
			}
		}

		protected virtual float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 0f;
		}

		protected virtual float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return 500f;
		}
		#endregion
	}
}
