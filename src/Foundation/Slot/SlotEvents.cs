namespace RENNOTIA.Foundation.Slot
{
	// The SlotEvent kinds that carry data or that callers build by class. Amounts are credits as
	// longs; a denomination travels as the int form of SlotMachineDenominations.

	/// <summary>
	/// Sets the machine's credits. The interface sends it on load with both flags false.
	/// </summary>
	public class SlotEventInsertMoney : SlotEvent
	{
		public long amount;
		public int denom;
		public bool bIsTicket;
		public bool bIsRestore;

		public SlotEventInsertMoney(long amount, int denom, bool bIsTicket, bool bIsRestore) : base(SlotEventTypes.INSERT_MONEY)
		{
			this.amount = amount;
			this.denom = denom;
			this.bIsTicket = bIsTicket;
			this.bIsRestore = bIsRestore;
		}
	}

	/// <summary>
	/// The game's dashboard values. canSpin false means a spin cannot be asked for now (a skill
	/// stop was made, or the spin's payouts and rounds are playing).
	/// </summary>
	public class SlotEventDashInfo : SlotEvent
	{
		public bool canSpin;
		public long betPerLine;
		public long creditsInMachine;
		public long totalBetAmount;
		public int linesSelected;
		public long creditsWon;
		public int numberOfPaylines;
		public int numberOfFreeSpins;

		public SlotEventDashInfo(bool canSpin, long betPerLine, long creditsInMachine, long totalBetAmount, int linesSelected, long creditsWon, int numberOfPaylines, int numberOfFreeSpins)
			: base(SlotEventTypes.DASH_INFO)
		{
			this.canSpin = canSpin;
			this.betPerLine = betPerLine;
			this.creditsInMachine = creditsInMachine;
			this.totalBetAmount = totalBetAmount;
			this.linesSelected = linesSelected;
			this.creditsWon = creditsWon;
			this.numberOfPaylines = numberOfPaylines;
			this.numberOfFreeSpins = numberOfFreeSpins;
		}
	}

	public class SlotEventSetDashText : SlotEvent
	{
		public string str_DashText;

		public SlotEventSetDashText(string text) : base(SlotEventTypes.SET_DASH_TEXT)
		{
			str_DashText = text;
		}
	}

	public class SlotEventEnableInput : SlotEvent
	{
		public SlotEventEnableInput() : base(SlotEventTypes.ENABLE_INPUT) { }
	}

	public class SlotEventDisableInput : SlotEvent
	{
		public SlotEventDisableInput() : base(SlotEventTypes.DISABLE_INPUT) { }
	}

	public class SlotEventSlotBundleError : SlotEvent
	{
		public string errorMessage;

		public SlotEventSlotBundleError(string errorMessage) : base(SlotEventTypes.SLOT_BUNDLE_ERROR)
		{
			this.errorMessage = errorMessage;
		}
	}

	public class SlotEventChangeDenom : SlotEvent
	{
		public int denom;

		public SlotEventChangeDenom(int denom) : base(SlotEventTypes.CHANGE_DENOM)
		{
			this.denom = denom;
		}
	}

	/// <summary>
	/// Requests playing paylinesBet lines; bIncrement tells which button asked.
	/// </summary>
	public class SlotEventChangePaylinesBet : SlotEvent
	{
		public int paylinesBet;
		public bool bIncrement;

		public SlotEventChangePaylinesBet(int paylinesBet, bool bIncrement) : base(SlotEventTypes.CHANGE_PAYLINES_BET)
		{
			this.paylinesBet = paylinesBet;
			this.bIncrement = bIncrement;
		}
	}

	/// <summary>
	/// Requests a bet of coinsBet per line; bIncrement tells which button asked.
	/// </summary>
	public class SlotEventChangeCoinsBet : SlotEvent
	{
		public long coinsBet;
		public bool bIncrement;

		public SlotEventChangeCoinsBet(long coinsBet, bool bIncrement) : base(SlotEventTypes.CHANGE_COINS_BET)
		{
			this.coinsBet = coinsBet;
			this.bIncrement = bIncrement;
		}
	}

	/// <summary>
	/// The player's answer to a bet-change warning: true goes ahead with the change.
	/// </summary>
	public class SlotEventChangeBetWarningDecision : SlotEvent
	{
		public bool bChange;

		public SlotEventChangeBetWarningDecision(bool bChange) : base(SlotEventTypes.WARNING_DECISION)
		{
			this.bChange = bChange;
		}
	}

	public class SlotEventVetoHasBeenCalled : SlotEvent
	{
		public SlotEventVetoHasBeenCalled() : base(SlotEventTypes.VETO_HAS_BEEN_CALLED) { }
	}

	public class SlotEventInsufficientFundsBet : SlotEvent
	{
		public SlotEventInsufficientFundsBet() : base(SlotEventTypes.INSUFFICIENT_FUNDS_BET) { }
	}

	public class SlotEventRequestRepeatBetExternal : SlotEvent
	{
		public SlotEventRequestRepeatBetExternal() : base(SlotEventTypes.REQUEST_REPEAT_BET_EXTERNAL) { }
	}

	public class SlotEventRequestMaxBetExternal : SlotEvent
	{
		public SlotEventRequestMaxBetExternal() : base(SlotEventTypes.REQUEST_MAX_BET_EXTERNAL) { }
	}

	public class SlotEventRequestBetIncrementExternal : SlotEvent
	{
		public SlotEventRequestBetIncrementExternal() : base(SlotEventTypes.REQUEST_BET_INCREMENT_EXTERNAL) { }
	}

	public class SlotEventRequestBetDecrementExternal : SlotEvent
	{
		public SlotEventRequestBetDecrementExternal() : base(SlotEventTypes.REQUEST_BET_DECREMENT_EXTERNAL) { }
	}

	public class SlotEventRequestPayglassExternal : SlotEvent
	{
		public SlotEventRequestPayglassExternal() : base(SlotEventTypes.REQUEST_PAYGLASS_EXTERNAL) { }
	}

	public class SlotEventRequestPayglassNextPageExternal : SlotEvent
	{
		public SlotEventRequestPayglassNextPageExternal() : base(SlotEventTypes.REQUEST_PAYGLASS_NEXT_PAGE_EXTERNAL) { }
	}

	public class SlotEventRequestPayglassPreviousPageExternal : SlotEvent
	{
		public SlotEventRequestPayglassPreviousPageExternal() : base(SlotEventTypes.REQUEST_PAYGLASS_PREVIOUS_PAGE_EXTERNAL) { }
	}

	public class SlotEventRequestPayglassReturnToGameExternal : SlotEvent
	{
		public SlotEventRequestPayglassReturnToGameExternal() : base(SlotEventTypes.REQUEST_PAYGLASS_RETURN_TO_GAME_EXTERNAL) { }
	}

	/// <summary>
	/// Sent as a spin begins. With bShowTriggeredInfoText set, the dashboard shows triggeredText,
	/// or a default line when it is empty.
	/// </summary>
	public class SlotEventSpinStarted : SlotEvent
	{
		public bool bFreeSpin;
		public bool bShowTriggeredInfoText;
		public string triggeredText;
		public bool bDisplayBonusReelsInPlay;

		public SlotEventSpinStarted(bool bFreeSpin, bool bShowTriggeredInfoText = false, string triggeredText = "", bool bDisplayBonusReelsInPlay = false)
			: base(SlotEventTypes.SPIN_STARTED)
		{
			this.bFreeSpin = bFreeSpin;
			this.bShowTriggeredInfoText = bShowTriggeredInfoText;
			this.triggeredText = triggeredText ?? string.Empty;
			this.bDisplayBonusReelsInPlay = bDisplayBonusReelsInPlay;
		}
	}

	/// <summary>
	/// One paying line: the paying symbol's rank and how many symbols (or the reel reached) paid.
	/// </summary>
	public class SlotEventLinePay : SlotEvent
	{
		public int symbolRank;
		public int numberOfSymbols;
		public bool bAnyWay;

		public SlotEventLinePay(int symbolRank, int numberOfSymbols, bool bAnyWay) : base(SlotEventTypes.LINE_PAY)
		{
			this.symbolRank = symbolRank;
			this.numberOfSymbols = numberOfSymbols;
			this.bAnyWay = bAnyWay;
		}
	}

	public class SlotEventScatterPay : SlotEvent
	{
		public int symbolRank;
		public int numberOfSymbols;

		public SlotEventScatterPay(int symbolRank, int numberOfSymbols) : base(SlotEventTypes.SCATTER_PAY)
		{
			this.symbolRank = symbolRank;
			this.numberOfSymbols = numberOfSymbols;
		}
	}

	/// <summary>
	/// Sent when the win count-up begins, with the amount about to be paid.
	/// </summary>
	public class SlotEventStartPayouts : SlotEvent
	{
		public long creditsPaid;
		public long creditsBet;
		public int denom;
		public bool bDreamWorldOdds;
		public bool bDoingFreeSpins;
		public bool bPaidForSpin;

		public SlotEventStartPayouts(long creditsPaid, long creditsBet, int denom, bool bDreamWorldOdds, bool bDoingFreeSpins, bool bPaidForSpin)
			: base(SlotEventTypes.START_PAYOUTS)
		{
			this.creditsPaid = creditsPaid;
			this.creditsBet = creditsBet;
			this.denom = denom;
			this.bDreamWorldOdds = bDreamWorldOdds;
			this.bDoingFreeSpins = bDoingFreeSpins;
			this.bPaidForSpin = bPaidForSpin;
		}
	}

	/// <summary>
	/// A payout credited to the player. The interface adds creditsPaid to AccumulatedPayout unless
	/// bDoingFreeSpins is set.
	/// </summary>
	public class SlotEventPayout : SlotEvent
	{
		public int gameType;
		public long creditsPaid;
		public long creditsBet;
		public int denom;
		public bool bDreamWorldOdds;
		public bool bDoingFreeSpins;
		public bool bPaidForSpin;

		public SlotEventPayout(int gameType, long creditsPaid, long creditsBet, int denom, bool bDreamWorldOdds, bool bDoingFreeSpins, bool bPaidForSpin)
			: base(SlotEventTypes.PAYOUT)
		{
			this.gameType = gameType;
			this.creditsPaid = creditsPaid;
			this.creditsBet = creditsBet;
			this.denom = denom;
			this.bDreamWorldOdds = bDreamWorldOdds;
			this.bDoingFreeSpins = bDoingFreeSpins;
			this.bPaidForSpin = bPaidForSpin;
		}
	}

	public class SlotEventFreeSpinsTriggered : SlotEvent
	{
		public int uniqueBonusID;

		public SlotEventFreeSpinsTriggered(int uniqueBonusID) : base(SlotEventTypes.FREE_SPINS_TRIGGERED)
		{
			this.uniqueBonusID = uniqueBonusID;
		}
	}

	public class SlotEventFreeSpinsStarted : SlotEvent
	{
		public SlotEventFreeSpinsStarted() : base(SlotEventTypes.FREE_SPINS_STARTED) { }
	}

	public class SlotEventFreeSpinsEnded : SlotEvent
	{
		public int bonusID;

		public SlotEventFreeSpinsEnded(int bonusID) : base(SlotEventTypes.FREE_SPINS_ENDED)
		{
			this.bonusID = bonusID;
		}
	}

	/// <summary>
	/// A bonus begins. With bShowTriggeredInfoText set, the dashboard shows triggeredText, or
	/// "Bonus!" when it is empty.
	/// </summary>
	public class SlotEventBonusStarted : SlotEvent
	{
		public int bonusID;
		public bool bShowTriggeredInfoText;
		public string triggeredText;

		public SlotEventBonusStarted(int bonusID, bool bShowTriggeredInfoText = false, string triggeredText = "") : base(SlotEventTypes.BONUS_STARTED)
		{
			this.bonusID = bonusID;
			this.bShowTriggeredInfoText = bShowTriggeredInfoText;
			this.triggeredText = triggeredText ?? string.Empty;
		}
	}

	/// <summary>
	/// A game-specific happening, told apart by specialEventID.
	/// </summary>
	public class SlotEventSlotSpecialEvent : SlotEvent
	{
		public int specialEventID;
		public long value;

		public SlotEventSlotSpecialEvent(int specialEventID, long value) : base(SlotEventTypes.SLOT_SPECIAL_EVENT)
		{
			this.specialEventID = specialEventID;
			this.value = value;
		}
	}

	/// <summary>
	/// An award outside the line pays; the listener acknowledges it with
	/// SlotEventSpecialAwardAcknowledged.
	/// </summary>
	public class SlotEventSpecialAward : SlotEvent
	{
		public long awardAmount;

		public SlotEventSpecialAward(long awardAmount) : base(SlotEventTypes.SPECIAL_AWARD)
		{
			this.awardAmount = awardAmount;
		}
	}

	public class SlotEventSpecialAwardAcknowledged : SlotEvent
	{
		public SlotEventSpecialAwardAcknowledged() : base(SlotEventTypes.SPECIAL_AWARD_ACKNOWLEDGED) { }
	}

	public class SlotEventSetShowCashOrCredits : SlotEvent
	{
		public bool bShowCash;

		public SlotEventSetShowCashOrCredits(bool bShowCash) : base(SlotEventTypes.TOGGLE_SHOW_CASH_CREDITS)
		{
			this.bShowCash = bShowCash;
		}
	}

	public class SlotEventDoCashout : SlotEvent
	{
		public SlotEventDoCashout() : base(SlotEventTypes.CASH_OUT) { }
	}
}
