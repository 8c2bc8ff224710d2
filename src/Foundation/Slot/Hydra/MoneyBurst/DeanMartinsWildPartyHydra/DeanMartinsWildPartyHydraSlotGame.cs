namespace RENNOTIA.Foundation.Slot.Hydra.MoneyBurst.DeanMartinsWildPartyHydra
{
	/// <summary>
	/// Dean Martin's Wild Party on the Money Burst base: five reels of three rows, the base set (0)
	/// and the free-spin set (1) paying on the game's paylines. Three or more bonus symbols in the
	/// base game start the pick'em bonus (BONUSID_PICKEM, 93): the transition opens its curtains
	/// on eleven items, the pick reveals a prize ID (1-11) and the math's PickFreeSpins entry for it
	/// is the number of free spins (BONUSID_FREE_SPINS) that follow, behind the curtains closing
	/// and opening again. When the last free spin is over the curtains close on the amount won and
	/// open on the base game.
	/// </summary>
	public class DeanMartinsWildPartyHydraSlotGame : HydraMoneyBurstSlotGame
	{
		public const int BONUSID_FREE_SPINS = 91;
		public const int BONUSID_PICKEM = 93;
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int SYMBOL_WILD = 0;
		public const int SYMBOL_BONUS = 12;
		public const int BONUS_SYMBOLS_TO_TRIGGER = 3;
		private const int ROW_COUNT = 3;
		private const float REEL_STOP_INTERVAL = 150f;

		private DeanMartinsWildPartyHydraAssetMap assetMap_DeanMartinsWildPartyHydra;
		private DeanMartinsWildPartyHydraTransition pTransition;
		private HydraSymbol[] pSymbols;
		private int[][] paylines;
		private PhantomColor[] paylineColors;

		/// <summary>
		/// The running pick'em bonus and the free spins queued behind it, whose count the pick sets.
		/// </summary>
		private BonusInformation pPickemBonus;
		private BonusInformation pPickemFreeSpins;
		private float fTransitionOutDuration;

		public DeanMartinsWildPartyHydraSlotGame() : base()
		{
		}

		public override string GetSlotName()
		{
			return "Dean Martins Wild Party Hydra";
		}

		protected override void InitializeAssetMaps()
		{
			base.InitializeAssetMaps();
			assetMap_DeanMartinsWildPartyHydra = new DeanMartinsWildPartyHydraAssetMap(atlas);
			assetMapManager.Add(assetMap_DeanMartinsWildPartyHydra);
		}

		public override void InitMathModel()
		{
			base.InitMathModel();
			mathModel = new DeanMartinsWildPartyHydraMathModel();
			mathModel.SetMathLoader(assetMap_DeanMartinsWildPartyHydra.pMaths);
			mathModel.InitMathVars();
		}

		/// <summary>
		/// Every payline of the game's configuration is bet; both sets pay on them.
		/// </summary>
		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();
			pPaylineConfigData = assetMap_DeanMartinsWildPartyHydra.pPaylineConfigData;
			paylines = pPaylineConfigData.GetPaylineShapes();
			paylineColors = pPaylineConfigData.GetPaylineColors();
			m_iNumberOfPaylines = paylines.Length;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
		}

		/// <summary>
		/// Symbol 0 is wild, 1 to 11 are the symbols the pick'em prizes show, 12 is the bonus
		/// (a scatter).
		/// </summary>
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			pSymbols = new HydraSymbol[DeanMartinsWildPartyHydraAssetMap.SYMBOL_COUNT];
			for (int i = 0; i < pSymbols.Length; i++)
			{
				pSymbols[i] = new HydraSymbol(i, assetMap_DeanMartinsWildPartyHydra.pAnims_Symbols[i], 0.16f, 0.2f);
				pSymbols[i].SetSymbolPay(mathModel.GetHydraSymbolPays(i));
			}
			pSymbols[SYMBOL_WILD].SetWildBehavior(true, true);
			pSymbols[SYMBOL_BONUS].SetWildBehavior(false, false);
			pSymbols[SYMBOL_BONUS].SetIsScatterSymbol(true);
			pSymbols[SYMBOL_BONUS].SetIsBonusSymbol(true);
		}

		protected override void InitReelSets()
		{
			InitReelSet(REEL_SET_MAIN, m_iBetPerLine, pSymbols, paylines, paylineColors, mathModel.GetReelProbsForSet(REEL_SET_MAIN));
			InitReelSet(REEL_SET_FREE, m_iBetPerLine, pSymbols, paylines, paylineColors, mathModel.GetReelProbsForSet(REEL_SET_FREE));
		}

		/// <summary>
		/// ROW_COUNT rows per reel in equal columns; the base set starts active.
		/// </summary>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylineShapes, PhantomColor[] paylineShapeColors, int[][] reelProbs)
		{
			bool bBaseSet = iSetID == REEL_SET_MAIN;
			HydraReelSet pSet = new HydraReelSet();
			pSet.SetNumberOfReels(reelProbs.Length);
			pSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			pSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			pSet.SetReelSetID(iSetID);
			pSet.AttachPaylineShapes(paylineShapes);
			pSet.AttachPaylineColors(paylineShapeColors);
			pSet.SetBetPerLine(betPerLine);
			pSet.SetPaylinesBetCount((int)m_iPaylinesBetCount);
			float fWidth = 0.8f / reelProbs.Length;
			for (int i = 0; i < reelProbs.Length; i++)
			{
				pSet.Add(new HydraSlotReel(i, symbols, reelProbs[i], ROW_COUNT, new PhantomRect(0.1f + i * fWidth, 0.15f, fWidth, 0.6f)));
			}
			pSet.AttachPaylineRenderer(new HydraPaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable));
			pSet.SetIsActive(bBaseSet);
			pSet.SetIsVisible(bBaseSet);
			pSet.SetDoBroadcastLineInfo(bBaseSet);
			pSet.Init();
			pListReelSets.Add(pSet);
		}

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			pTransition = new DeanMartinsWildPartyHydraTransition();
			pTransition.InitAssets(assetMap_DeanMartinsWildPartyHydra, null, null);
		}

		/// <summary>
		/// The free-spin cheat lands a bonus symbol on reels 0, 2 and 4 of the base set.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			pCheatWindow.ActivateFreeSpinCheat(new int[][][] { new int[][] { new int[] { 0 }, new int[] { 0 }, new int[] { 0 }, new int[] { 0 }, new int[] { 0 } } });
		}

		public override PhantomSample GetIntroMusic()
		{
			return assetMap_DeanMartinsWildPartyHydra.pSample_Intro;
		}

		/// <summary>
		/// The reels stop one after another.
		/// </summary>
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);
			HydraReelSet pSet = GetReelSet(iSetID);
			if (iReelID + 1 < pSet.GetNumberOfReels() && !m_bDoingSkillStop)
			{
				pSet.StopReel(iReelID + 1, REEL_STOP_INTERVAL);
			}
		}

		/// <summary>
		/// Three or more bonus symbols in the base game: the pick'em bonus, then its free spins.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			if (m_bDoingFreeSpins || GetNumberOfBonusSymbols(REEL_SET_MAIN) < BONUS_SYMBOLS_TO_TRIGGER)
			{
				return;
			}
			pPickemBonus = new BonusInformation();
			pPickemBonus.eTaskType = BonusRoundTasks.BONUS;
			pPickemBonus.iUniqueID = BONUSID_PICKEM;
			pPickemBonus.bNeedsToShowPaylineInfo = true;
			pPickemBonus.bNeedToShowTriggeredText = true;
			pPickemBonus.fTimeToShowTriggered = 2000f;
			SetWinningLinesForBonus(pPickemBonus, REEL_SET_MAIN);
			AddBonusToQueue(pPickemBonus, theQueue);

			pPickemFreeSpins = new BonusInformation();
			pPickemFreeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
			pPickemFreeSpins.iUniqueID = BONUSID_FREE_SPINS;
			AddBonusToQueue(pPickemFreeSpins, theQueue);
		}

		private int GetNumberOfBonusSymbols(int iSetID)
		{
			HydraReelSet pSet = GetReelSet(iSetID);
			int nBonus = 0;
			for (int iReel = 0; iReel < pSet.GetNumberOfReels(); iReel++)
			{
				nBonus += pSet.GetNumberOfSymbolsOnReel(iReel, SYMBOL_BONUS);
			}
			return nBonus;
		}

		/// <summary>
		/// The pick'em bonus opens the curtains on the pick screen.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();
			if (GetCurrentBonusID() == BONUSID_PICKEM)
			{
				pTransition.bInstaSpinsEnabled = bInstaSpinsEnabled;
				pTransition.StartPickem();
			}
		}

		/// <summary>
		/// Once the pick has been shown: the free spins it awards, the curtains closing over the
		/// pick screen, and the bonus is over.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			if (GetCurrentBonusID() != BONUSID_PICKEM || pTransition.UpdatePickem())
			{
				return;
			}
			int iFreeSpins = ((DeanMartinsWildPartyHydraMathModel)mathModel).GetFreeSpinsForPick(pTransition.GetPickemSymbol());
			pPickemFreeSpins.iFreeSpinCount = iFreeSpins;
			pPickemBonus.fTimeToTransitionOutOf = pTransition.StartTransInClosing(PhantomUtil.PhantomGetTimeMS(), iFreeSpins, BONUSID_PICKEM);
			CheckPayoutStatus();
		}

		/// <summary>
		/// The free spins play on set 1, the curtains opening on them.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			SetActiveReelSet(REEL_SET_FREE);
			pTransition.StartTransInOpening(PhantomUtil.PhantomGetTimeMS());
		}

		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			SetActiveReelSet(REEL_SET_MAIN);
		}

		/// <summary>
		/// After the last free spin the curtains close on the amount the free spins won and open
		/// on the base game; the free spins end when they have.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			fTransitionOutDuration = 0f;
			if (m_bDoingFreeSpins && !FreeSpinsRemain() && GetCurrentBonusID() == BONUSID_FREE_SPINS)
			{
				pTransition.bInstaSpinsEnabled = bInstaSpinsEnabled;
				float fNow = PhantomUtil.PhantomGetTimeMS();
				long lWon = m_i64FreeSpinWinAmount + m_lSpinWinAmount;
				float fClosing = pTransition.StartTransOutClosing(fNow, HydraUtil.GetMoneyStringFromPennies(lWon, true, m_iBetPerLine >= 100, true, 0));
				fTransitionOutDuration = fClosing + pTransition.StartTransOutOpening(fNow + fClosing);
			}
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return fTransitionOutDuration;
		}

		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			pTransition.Update();
		}

		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			pTransition.Draw();
		}
	}
}
