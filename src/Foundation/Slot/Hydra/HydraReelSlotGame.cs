namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// Base of the Hydra reel games. The class is split over three files: this one holds the
	/// shared settings, the state, the loading and the bet and credit handling;
	/// HydraReelSlotGame.Spin.cs the spin, the payout and the bonus queue; HydraReelSlotGame.Frame.cs
	/// the per-frame update, the drawing layers, the paycharts and the hooks games override.
	///
	/// Loading: Awake sets up the pre-asset variables, the asset maps (InitializeAssetMaps) and the
	/// event listeners; Start loads the maps, and once all of them are in, InitSlot runs the Init*
	/// steps in order and sets doneLoadingAssets. Credits arrive with INSERT_MONEY, the bet table
	/// with SetBetPerLineAmounts.
	///
	/// A spin (REQUEST_REPEAT_BET_EXTERNAL, vetoed by GetVetoVote): the total bet leaves the
	/// credits, SPIN_STARTED goes out and every active reel set spins to the math model's stops.
	/// When all reels are at rest, SetSlotToPayout pays the lines and scatters of the active sets,
	/// the game queues its bonus rounds around the payout (AddPrePayBonusRoundsToQueue, a PAYOUT
	/// task, AddPostPayBonusRoundsToQueue), and the queue is worked through: a payout credits the
	/// win and counts it up, a bonus runs InitBonus/UpdateBonus until the game calls
	/// CheckPayoutStatus, a free-spins task plays its spins with the rest of the queue held back.
	/// Then READY_FOR_NEW_SPIN goes out. Times are milliseconds on the PhantomUtil clock.
	/// </summary>
	public abstract partial class HydraReelSlotGame : SlotGame
	{
		#region Shared settings
		/// <summary>
		/// The graphics modes CONFIG_GraphicsMode takes, as ints so that an int, a cast
		/// SlotBaseGame.E_GRAPHICS_MODE and these constants can all be assigned to it.
		/// </summary>
		public static class GraphicsMode
		{
			public const int HD = (int)SlotBaseGame.E_GRAPHICS_MODE.HD;
		}

		/// <summary>
		/// Handed to the celebrations the base creates.
		/// </summary>
		public static int CONFIG_GraphicsMode = GraphicsMode.HD;
		/// <summary>
		/// The dashboard stays usable while the paycharts are shown.
		/// </summary>
		public static bool CONFIG_DashboardControlsPaycharts = false;
		/// <summary>
		/// The reels are still drawn under an open paychart.
		/// </summary>
		public static bool CONFIG_ShouldRenderGameBehindPaycharts = false;
		public static bool CONFIG_UsingInGameDashboard = true;
		public static bool CONFIG_UsingMouseOvers = true;
		public static bool CONFIG_bDisplayButtonMouseOvers = true;
		/// <summary>
		/// The bet per line a game starts with until the slot interface sets the bet.
		/// </summary>
		public static long CONFIG_defaultBetPerLine = 1;
		/// <summary>
		/// The games' symbol limit. Yahtzee places its Chance tally by this value: its layout
		/// entry 256 is the stretched tally.
		/// </summary>
		public const int MAX_SYMBOL_COUNT = 256;
		#endregion

		#region Bonus tasks
		/// <summary>
		/// One task of the bonus queue. eTaskType says what the base does with it: PAYOUT credits
		/// line.creditsWon; BONUS shows the trigger for fTimeToShowTriggered, then runs
		/// InitBonus/UpdateBonus (GetCurrentBonusID gives iUniqueID) until the game calls
		/// CheckPayoutStatus, pays m_i64BonusWinAmount and waits fTimeToTransitionOutOf; FREE_SPINS
		/// shows the trigger, runs m_TaskQueue first when m_bUsePayoutTaskQueue is set, then plays
		/// iFreeSpinCount free spins. line is the win the task shows (bNeedsToShowPaylineInfo).
		/// </summary>
		public class BonusInformation
		{
			public int iUniqueID;
			public BonusRoundTasks eTaskType = BonusRoundTasks.BONUS;
			public WinningLineInfo line = new WinningLineInfo();
			public float fTimeToShowTriggered;
			public float fTimeToTransitionOutOf;
			public bool bNeedsToShowPaylineInfo;
			public bool bNeedToShowTriggeredText;
			public bool bHideHUDItems;
			public bool m_bUsePayoutTaskQueue;
			public bool bAddBonusOnlyPayoutEvent;
			public int iFreeSpinCount;
			public PhantomArrayList<BonusInformation> m_TaskQueue = new PhantomArrayList<BonusInformation>();

			public BonusInformation()
			{
			}
		}

		/// <summary>
		/// What a running FREE_SPINS task keeps of the spin that triggered it, restored when its
		/// free spins end.
		/// </summary>
		private class FreeSpinsRound
		{
			public BonusInformation bonus;
			public PhantomArrayList<BonusInformation> outerQueue;
			public bool bWasDoingFreeSpins;
			public int iOuterFreeSpins;
			public long lOuterFreeSpinWin;
		}

		/// <summary>
		/// GetCurrentBonusID when no bonus runs.
		/// </summary>
		public const int NO_BONUS_ID = 0;
		#endregion

		#region State
		public PhantomArrayList<HydraReelSet> pListReelSets = new PhantomArrayList<HydraReelSet>();
		public HydraPhantomMathModel mathModel;

		protected Atlas atlas;
		protected AssetMapManager assetMapManager;
		public HydraBaseAssetMap assetMap_HydraBase;

		public long m_iCredits;
		public long m_iBetPerLine = CONFIG_defaultBetPerLine;
		public long m_iMaxBetPerLine;
		public int m_iNumberOfPaylines = 1;
		public long m_iPaylinesBetCount = 1;
		/// <summary>
		/// Extra bet, in bets per line, some games add to the total bet.
		/// </summary>
		public long m_iFeatureBet;
		public int m_eCurrentDenomination = (int)SlotMachineDenominations.DENOM_1_CENT;
		public bool bDreamWorld;
		public bool m_bShowAsCash = true;
		protected PhantomArrayList<long> m_pBetPerLineAmounts = new PhantomArrayList<long>();

		public GameStates m_eGameState = GameStates.INSERTING_MONEY;
		public bool m_bDoingFreeSpins;
		public bool m_bDoingSkillStop;
		public bool m_bDoingAnticipation;
		public int m_iNumberOfFreeSpins;
		public int m_iLastFreeSpinsID = NO_BONUS_ID;
		/// <summary>
		/// The win of the free-spins round under way.
		/// </summary>
		public long m_i64FreeSpinWinAmount;
		/// <summary>
		/// A bonus's award; paid (and cleared) when the bonus ends.
		/// </summary>
		public long m_i64BonusWinAmount;
		/// <summary>
		/// The win of the spin that triggered the free spins, which their tally adds in.
		/// </summary>
		public long iFreeSpinWinOffset;
		/// <summary>
		/// The win the dashboard shows: everything this spin (and its free spins) paid so far.
		/// </summary>
		protected long m_lWinAmount;
		/// <summary>
		/// What the last SetSlotToPayout found on the reels.
		/// </summary>
		protected long m_lSpinWinAmount;

		public PhantomArrayList<BonusInformation> m_BonusQueue = new PhantomArrayList<BonusInformation>();
		/// <summary>
		/// The running bonuses, innermost last: a free-spins task stays here for its spins.
		/// </summary>
		public PhantomArrayList<BonusInformation> m_CurrentBonusStack = new PhantomArrayList<BonusInformation>();
		private readonly PhantomArrayList<FreeSpinsRound> m_pFreeSpinsRounds = new PhantomArrayList<FreeSpinsRound>();
		/// <summary>
		/// Set by CheckPayoutStatus; the frame update then moves the queue on.
		/// </summary>
		public bool m_bNeedToCheckPayoutStatus;
		/// <summary>
		/// When the trigger or transition being shown ends.
		/// </summary>
		private float m_fStateEndTime;
		/// <summary>
		/// The free-spins task whose trigger and own tasks are running, and the next of its tasks.
		/// </summary>
		private BonusInformation m_pFreeSpinsStarting;
		private int m_iFreeSpinsSubTask;
		/// <summary>
		/// The free spins left of the round the starting one is nested in.
		/// </summary>
		private int m_iOuterFreeSpins;
		/// <summary>
		/// The spin's payout task until it pays, and the symbols its pay was worked out on.
		/// </summary>
		private BonusInformation m_pSpinPayout;
		private string m_sSpinPayWindow;
		/// <summary>
		/// The end of a free-spins round, announced once the spin that started it is done.
		/// </summary>
		private SlotEventFreeSpinsEnded m_pFreeSpinsEnded;

		/// <summary>
		/// The time reel 0 spins before it stops (the others stop one after another).
		/// </summary>
		protected float fFirstNorvaTixDuration = 1000f;
		protected float m_fSkillStopDelay = 0f;
		public float m_fPaylineCycleRate = 2000f;
		public float m_fPaylineChangedTimer;
		public bool bAllowLineChanging = true;

		public PaylineConfigData pPaylineConfigData;
		public PaylineConfiguration pPaylineConfiguration;
		public PhantomArrayList<PhantomRect> pList_HydraBaseCoords = new PhantomArrayList<PhantomRect>();
		public PhantomSprite spriteReelPlate;
		public PhantomSprite spriteFreeSpinReelPlate;
		public PhantomTexture reelPlateDrawable;
		public PhantomTexture freeSpinReelPlateDrawable;
		/// <summary>
		/// A black box over the whole view, hidden; games fade it in behind their overlays.
		/// </summary>
		public PhantomSprite pSprite_BlackBox;
		public HydraSlotCelebrations pSlotCelebrationManager;
		public HydraPaychart m_pPaychartObject;
		public int m_iNumberOfPaycharts;
		public HydraCheatWindow pCheatWindow;
		public HydraChangeBetWarningInterface pSlotChangeBetWarningInterface;
		#endregion

		public HydraReelSlotGame() : base()
		{
		}

		#region Loading
		/// <summary>
		/// The pre-asset variables, the asset maps and the listeners; INSERT_MONEY and the bet table
		/// can arrive from here on.
		/// </summary>
		public override void Awake()
		{
			base.Awake();
			m_eGameState = GameStates.INSERTING_MONEY;
			InitPreAssetVariables();
			atlas = new Atlas();
			assetMapManager = new AssetMapManager(HandleAllAssetMapsLoaded);
			InitializeAssetMaps();
			AddSlotEventListeners();
		}

		/// <summary>
		/// Loads the asset maps once every component on the object is awake (the controller sets
		/// the CONFIG_ settings in its Awake).
		/// </summary>
		protected virtual void Start()
		{
			if (assetMapManager.Size() == 0)
			{
				HandleAllAssetMapsLoaded();
			}
			else
			{
				assetMapManager.LoadAssetMaps();
			}
		}

		/// <summary>
		/// Creates the maps the game loads; the base adds the shared Hydra map. Games add theirs
		/// after calling the base.
		/// </summary>
		protected virtual void InitializeAssetMaps()
		{
			assetMap_HydraBase = new HydraBaseAssetMap(atlas);
			assetMapManager.Add(assetMap_HydraBase);
		}

		private void HandleAllAssetMapsLoaded()
		{
			if (!doneLoadingAssets)
			{
				InitSlot();
			}
		}

		/// <summary>
		/// The post-asset steps in the order they depend on each other, then the game is ready.
		/// </summary>
		private void InitSlot()
		{
			// The bet the slot interface gave while the assets loaded stands, whatever default
			// the Init steps set.
			long lBetPerLine = m_iBetPerLine;
			InitCoords();
			InitBaseGameCoords();
			InitMathModel();
			InitPaylineConfigData();
			InitPaylineRenderer();
			InitSymbolRanks();
			InitSymbolLists();
			InitReelSets();
			InitPhantomTextures();
			InitPhantomSprites();
			InitButtons();
			InitInfotexts();
			InitPaycharts();
			InitCelebrations();
			InitChangeBetWarningInterface();
			InitCheatWindow();
			InitSlotAnalytics();
			InitPostAssetVariables();

			foreach (HydraReelSet pSet in pListReelSets)
			{
				pSet.SetPaylinesBetCount((int)m_iPaylinesBetCount);
			}
			SetBetPerLine(lBetPerLine);
			m_eGameState = GameStates.PLACING_BETS;
			doneLoadingAssets = true;
			SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.FINISHED_LOADING));
			UpdateDashInfo();

			PhantomSample pIntro = GetIntroMusic();
			if (pIntro != null)
			{
				pIntro.Play();
			}
			StartAmbientAndStoryboardMusic(0f);
		}

		public virtual void InitPreAssetVariables()
		{
		}

		/// <summary>
		/// The shared layout list, pList_HydraBaseCoords, indexed by HydraSlotCoords.
		/// </summary>
		protected virtual void InitCoords()
		{
			pList_HydraBaseCoords.Clear();
			for (int i = 0; i < (int)HydraSlotCoords.COUNT; i++)
			{
				pList_HydraBaseCoords.Add(new PhantomRect(0f, 0f, 1f, 1f));
			}
		}

		protected virtual void InitBaseGameCoords()
		{
		}

		/// <summary>
		/// Games create mathModel here, give it its loader and call InitMathVars.
		/// </summary>
		public virtual void InitMathModel()
		{
		}

		protected virtual void InitPaylineConfigData()
		{
		}

		/// <summary>
		/// Games set their payline configuration and counts here.
		/// </summary>
		public virtual void InitPaylineRenderer()
		{
		}

		protected virtual void InitSymbolRanks()
		{
		}

		protected virtual void InitSymbolLists()
		{
		}

		/// <summary>
		/// Games call InitReelSet once per set.
		/// </summary>
		protected virtual void InitReelSets()
		{
		}

		/// <summary>
		/// Games build the set and add it to pListReelSets.
		/// </summary>
		protected virtual void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
		}

		public virtual void InitPhantomTextures()
		{
		}

		public virtual void InitPhantomSprites()
		{
			spriteReelPlate = reelPlateDrawable != null ? new PhantomSprite(reelPlateDrawable) : new PhantomSprite();
			spriteFreeSpinReelPlate = freeSpinReelPlateDrawable != null ? new PhantomSprite(freeSpinReelPlateDrawable) : new PhantomSprite();
			spriteFreeSpinReelPlate.SetFadeLevel(0f);
			pSprite_BlackBox = assetMap_HydraBase != null ? PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, new PhantomPoint(0.5f, 0.5f), 0f) : new PhantomSprite();
			pSprite_BlackBox.SetColor(new PhantomColor(0f, 0f, 0f, 1f));
			pSprite_BlackBox.SetFadeLevel(0f);
		}

		public virtual void InitButtons()
		{
		}

		public virtual void InitInfotexts()
		{
		}

		public virtual void InitPaycharts()
		{
			m_pPaychartObject = new HydraPaychart();
			if (assetMap_HydraBase != null)
			{
				m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_help);
			}
		}

		/// <summary>
		/// The default win celebrations; games replace pSlotCelebrationManager or set it up after
		/// calling the base. Its listeners are added once the game is ready.
		/// </summary>
		public virtual void InitCelebrations()
		{
			pSlotCelebrationManager = new HydraSlotCelebrations(m_bShowAsCash);
		}

		/// <summary>
		/// A plain warning popup; games give it their art or replace it.
		/// </summary>
		protected virtual void InitChangeBetWarningInterface()
		{
			pSlotChangeBetWarningInterface = new HydraChangeBetWarningInterface(assetMap_HydraBase != null ? assetMap_HydraBase.pTexture_whiteBox : null);
		}

		protected virtual void InitCheatWindow()
		{
			pCheatWindow = new HydraCheatWindow();
			pCheatWindow.cheatReelsHandler = CheatReels;
		}

		/// <summary>
		/// Runs last: reel sets, celebrations and everything else exist.
		/// </summary>
		public virtual void InitPostAssetVariables()
		{
			if (pSlotCelebrationManager != null)
			{
				pSlotCelebrationManager.AddSlotEventListeners();
			}
		}

		protected override void InitSlotAnalytics()
		{
			slotAnalytics = new HydraSlotAnalytics();
		}

		protected override void RecordSlotAnalyticsThisSpin()
		{
		}

		public override void SetCustomGameSettings()
		{
		}

		/// <summary>
		/// Hands the free-spin cheat's stops to the reel sets while cheating is on: the next spin
		/// lands on them.
		/// </summary>
		private void CheatReels(int[][][] iReelStops)
		{
			if (!CONFIG_IsCheatingEnabled)
			{
				return;
			}
			for (int i = 0; i < iReelStops.Length && i < pListReelSets.Size(); i++)
			{
				if (iReelStops[i] != null)
				{
					pListReelSets[i].CheatAllReels(iReelStops[i]);
					pListReelSets[i].SetReelsToCheat();
				}
			}
		}

		/// <summary>
		/// Drops the listeners, the math model's and the celebrations' too.
		/// </summary>
		public override void OnDestroy()
		{
			StopAllAmbientSounds();
			RemoveSlotEventListeners();
			if (mathModel != null)
			{
				mathModel.RemoveSlotEventListeners();
			}
			if (pSlotCelebrationManager != null)
			{
				pSlotCelebrationManager.RemoveSlotEventListeners();
			}
			base.OnDestroy();
		}

		public override void FlushAllTextures()
		{
			base.FlushAllTextures();
			if (assetMapManager != null)
			{
				assetMapManager.UnloadAssetMaps();
			}
		}
		#endregion

		#region Reel sets
		public HydraReelSet GetReelSet(int iSetID)
		{
			return pListReelSets.At(iSetID);
		}

		/// <summary>
		/// Makes one reel set the active, shown one that broadcasts its lines; the others rest.
		/// </summary>
		protected void SetActiveReelSet(int iSetID)
		{
			for (int i = 0; i < pListReelSets.Size(); i++)
			{
				GetReelSet(i).SetIsActive(i == iSetID);
				GetReelSet(i).SetIsVisible(i == iSetID);
				GetReelSet(i).SetDoBroadcastLineInfo(i == iSetID);
			}
		}

		public PhantomPoint GetSymbolMidPosition(int iSetID, int iReel, int iRow)
		{
			return GetReelSet(iSetID).GetSymbolMidPosition(iReel, iRow);
		}

		/// <summary>
		/// The area the active reel sets cover (the whole view without reels).
		/// </summary>
		public PhantomRect GetReelPlateDrawRect()
		{
			foreach (HydraReelSet pSet in pListReelSets)
			{
				if (pSet.GetIsActive() && pSet.GetNumberOfReels() > 0)
				{
					return pSet.GetClipRect();
				}
			}
			return new PhantomRect(0f, 0f, 1f, 1f);
		}
		#endregion

		#region Credits and bets
		public override long GetBankroll()
		{
			return m_iCredits;
		}

		/// <summary>
		/// The bet of a spin: bet per line times the lines bet, plus the feature bet when asked.
		/// </summary>
		public long GetTotalBetAmount(bool bIncludeFeatureBet)
		{
			return GetTotalBetAmountGivenLineBet(m_iBetPerLine, bIncludeFeatureBet);
		}

		public long GetMaxTotalBetAmount(bool bIncludeFeatureBet)
		{
			return GetTotalBetAmountGivenLineBet(GetMaxBetPerLine(), bIncludeFeatureBet);
		}

		public override long GetTotalBetAmountGivenLineBet(long lLineBet)
		{
			return GetTotalBetAmountGivenLineBet(lLineBet, true);
		}

		private long GetTotalBetAmountGivenLineBet(long lLineBet, bool bIncludeFeatureBet)
		{
			return lLineBet * m_iPaylinesBetCount + (bIncludeFeatureBet ? lLineBet * m_iFeatureBet : 0);
		}

		public override bool IsAMaxBetSpin()
		{
			return m_iBetPerLine >= GetMaxBetPerLine();
		}

		private long GetMaxBetPerLine()
		{
			return m_pBetPerLineAmounts.Size() > 0 ? m_pBetPerLineAmounts.Last() : m_iBetPerLine;
		}

		/// <summary>
		/// The bet table (kept sorted) and the bet to use now; a game still loading is set to it when
		/// its loading ends (InitSlot), since the games' SetBetPerLine overrides use their assets.
		/// </summary>
		public override void SetBetPerLineAmounts(PhantomArrayList<long> amountsArray, long newDefaultBetPerLine)
		{
			m_pBetPerLineAmounts = new PhantomArrayList<long>(amountsArray);
			m_pBetPerLineAmounts.Sort();
			m_iMaxBetPerLine = GetMaxBetPerLine();
			ApplyBetScaling(m_pBetPerLineAmounts, newDefaultBetPerLine);
			if (doneLoadingAssets)
			{
				SetBetPerLine(newDefaultBetPerLine);
			}
			else
			{
				m_iBetPerLine = newDefaultBetPerLine;
			}
		}

		public override void AddBetPerLineAmount(long amount)
		{
			if (!m_pBetPerLineAmounts.Contains(amount))
			{
				m_pBetPerLineAmounts.Add(amount);
				m_pBetPerLineAmounts.Sort();
			}
			m_iMaxBetPerLine = GetMaxBetPerLine();
		}

		/// <summary>
		/// The next bet of the table above the current one (the top stays the top).
		/// </summary>
		public long GetNextBetPerLineAmount()
		{
			foreach (long amount in m_pBetPerLineAmounts)
			{
				if (amount > m_iBetPerLine)
				{
					return amount;
				}
			}
			return m_iBetPerLine;
		}

		public long GetPreviousBetPerLineAmount()
		{
			for (int i = m_pBetPerLineAmounts.Size() - 1; i >= 0; i--)
			{
				if (m_pBetPerLineAmounts[i] < m_iBetPerLine)
				{
					return m_pBetPerLineAmounts[i];
				}
			}
			return m_iBetPerLine;
		}

		/// <summary>
		/// The bet per line of the next spins, on every reel set too.
		/// </summary>
		public virtual void SetBetPerLine(long lNewBetPerLineAmount)
		{
			m_iBetPerLine = lNewBetPerLineAmount;
			foreach (HydraReelSet pSet in pListReelSets)
			{
				pSet.SetBetPerLine(lNewBetPerLineAmount);
			}
			if (pSlotCelebrationManager != null)
			{
				pSlotCelebrationManager.SetTotalMaxBet(GetMaxTotalBetAmount(true));
			}
			UpdateDashInfo();
		}

		/// <summary>
		/// How many paylines (from the first) the next spins bet, 1 to m_iNumberOfPaylines.
		/// </summary>
		protected void SetPaylinesBetCount(long lPaylines)
		{
			m_iPaylinesBetCount = System.Math.Max(1L, System.Math.Min(lPaylines, (long)System.Math.Max(1, m_iNumberOfPaylines)));
			foreach (HydraReelSet pSet in pListReelSets)
			{
				pSet.SetPaylinesBetCount((int)m_iPaylinesBetCount);
			}
			UpdateDashInfo();
		}

		/// <summary>
		/// Tells the dashboard the bet, the credits, the win, the lines and the free spins left;
		/// from the end of loading on (the slot interface sends the credits before the bet table).
		/// A spin can be asked for while the game waits for one and while the reels turn (a skill
		/// stop), not while the spin's payouts and rounds play: the dashboard holds its buttons.
		/// </summary>
		protected void UpdateDashInfo()
		{
			if (!doneLoadingAssets)
			{
				return;
			}
			SlotEventDispatcher.Broadcast(new SlotEventDashInfo(
				!m_bDoingSkillStop && (m_eGameState == GameStates.SPINNING_REELS || m_eGameState == GameStates.PLACING_BETS),
				m_iBetPerLine,
				m_iCredits,
				GetTotalBetAmount(true),
				(int)m_iPaylinesBetCount,
				m_bDoingFreeSpins ? m_i64FreeSpinWinAmount + iFreeSpinWinOffset : m_lWinAmount,
				m_iNumberOfPaylines,
				m_iNumberOfFreeSpins));
		}

		/// <summary>
		/// A bet change clears the last win from the meter once the spin is over.
		/// </summary>
		public void MaybeConsiderThinkingAboutPossiblyResettingAccumulator()
		{
			if (m_eGameState == GameStates.PLACING_BETS && m_lWinAmount != 0)
			{
				m_lWinAmount = 0;
				if (pSlotCelebrationManager != null)
				{
					pSlotCelebrationManager.ResetWinAmount();
				}
				UpdateDashInfo();
			}
		}
		#endregion

		#region Bet-change warning
		/// <summary>
		/// Whether a bet change of this kind asks the player first (the warning interface must
		/// exist). The base never warns.
		/// </summary>
		public virtual bool WarnOnBetChangeTypeRequest(SlotBetChangeTypes type, long value)
		{
			return false;
		}

		/// <summary>
		/// A max-bet request that changes the bet.
		/// </summary>
		public bool WarnOnMaxBetRequest(SlotBetChangeTypes type)
		{
			return type == SlotBetChangeTypes.MAX_BET && GetTotalBetAmount(true) != GetMaxTotalBetAmount(true);
		}

		public bool IsChangeBetWarningInterfaceVisible()
		{
			return pSlotChangeBetWarningInterface != null && pSlotChangeBetWarningInterface.IsActive();
		}

		/// <summary>
		/// Shows the warning, which keeps the change; WARNING_DECISION makes or drops it.
		/// </summary>
		public void ShowChangeBetWarningInterface(SlotBetChangeTypes type, long value)
		{
			if (pSlotChangeBetWarningInterface != null)
			{
				pSlotChangeBetWarningInterface.Show(type, value);
			}
		}

		/// <summary>
		/// The player's answer to the warning: yes drops the progress it warned of (ResetSavedData)
		/// and makes the change it asked about.
		/// </summary>
		public virtual void HandleWarningDecision(SlotEvent e)
		{
			SlotEventChangeBetWarningDecision decision = e as SlotEventChangeBetWarningDecision;
			if (pSlotChangeBetWarningInterface == null)
			{
				return;
			}
			pSlotChangeBetWarningInterface.Hide();
			if (decision == null || !decision.bChange)
			{
				return;
			}
			ResetSavedData();
			long lValue = pSlotChangeBetWarningInterface.GetChangeValue();
			switch (pSlotChangeBetWarningInterface.GetChangeType())
			{
				case SlotBetChangeTypes.BET_PER_LINE:
					SetBetPerLine(lValue);
					break;
				case SlotBetChangeTypes.MAX_BET:
					SetBetPerLine(GetMaxBetPerLine());
					break;
				case SlotBetChangeTypes.PAYLINE_BET_COUNT:
					SetPaylinesBetCount(lValue);
					break;
				case SlotBetChangeTypes.DENOM:
					m_eCurrentDenomination = (int)lValue;
					UpdateDashInfo();
					break;
			}
		}
		#endregion
	}
}
