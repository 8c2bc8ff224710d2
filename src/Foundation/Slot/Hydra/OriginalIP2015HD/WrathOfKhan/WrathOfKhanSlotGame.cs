namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.WrathOfKhan
{
	/// <summary>
	/// The Wrath of Khan reel game: the 2015 HD Original IP base joined to its math model,
	/// celebrations, enums, controller and the asset map of its coordinates and math data. Two
	/// five-reel, four-row sets, Main and Free, over the math model's strips, paying the shared
	/// 40 Original IP lines with the math data's pays; the wild and the free-spin wild (the ship
	/// debris) stand in on a line. Three or more bonus symbols start the free spins the math data
	/// awards for that count (Free_Spins_Awarded), played on the Free set, whose strips the math
	/// model rewrites at each free spin with the debris of the ships recorded as exploded; the
	/// list starts empty with each round. During free spins bonus symbols add more.
	/// Not joined, as their rules are not in the source: the Enterprise (Warp) feature reels,
	/// which the linked reel set and reels are for, and which ships explode.
	/// </summary>
	public class WrathOfKhanSlotGame : OriginalIPSlotGame2015HD
	{
		public const string FREE_SPINS_AWARDED = "Free_Spins_Awarded";
		public const int MIN_BONUS_SYMBOLS = 3;
		/// <summary>
		/// Symbol IDs on the strips run up to the last ship piece.
		/// </summary>
		public const int STRIP_SYMBOL_COUNT = WrathOfKhanSlotEnums.SYMBOL_D_7 + 1;

		protected WrathOfKhanAssetMap assetMap_WOK;
		protected HydraSymbol[] pSymbols = new HydraSymbol[STRIP_SYMBOL_COUNT];
		protected int[] iFreeSpinsAwarded;

		public WrathOfKhanSlotGame() : base()
		{
		}

		public override string GetSlotName()
		{
			return "Wrath of Khan";
		}

		protected override void InitializeAssetMaps()
		{
			base.InitializeAssetMaps();
			assetMap_WOK = new WrathOfKhanAssetMap(atlas);
			assetMapManager.Add(assetMap_WOK);
		}

		public override void InitMathModel()
		{
			base.InitMathModel();
			mathModel = new WrathOfKhanMathModel();
			mathModel.SetMathLoader(assetMap_WOK.pMathLoader);
			mathModel.InitMathVars();
			iFreeSpinsAwarded = assetMap_WOK.pMathLoader.GetValueList(FREE_SPINS_AWARDED);
		}

		protected override void InitPaylineConfigData()
		{
			base.InitPaylineConfigData();
			pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_40_Lines_OriginalIP"));
			m_iNumberOfPaylines = pPaylineConfigData.GetPaylineShapes().Length;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
		}

		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			PhantomRect rReel = assetMap_WOK.pCoordLoader.GetRect(WrathOfKhanSlotEnums.COORDS_Reel1);
			for (int i = 0; i < STRIP_SYMBOL_COUNT; i++)
			{
				HydraSymbol pSymbol = new HydraSymbol(i, null, rReel.w, rReel.h / WrathOfKhanSlotEnums.NUM_OF_ROWS);
				pSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				pSymbol.SetSymbolRank(iSymbolRank[i]);
				pSymbol.SetWildBehavior(i == WrathOfKhanSlotEnums.SYMBOL_WILD || i == WrathOfKhanSlotEnums.SYMBOL_FSWILD, i != WrathOfKhanSlotEnums.SYMBOL_BONUS);
				pSymbol.SetIsBonusSymbol(i == WrathOfKhanSlotEnums.SYMBOL_BONUS);
				pSymbols[i] = pSymbol;
			}
		}

		protected override void InitReelSets()
		{
			base.InitReelSets();
			InitReelSet(WrathOfKhanSlotEnums.REEL_SET_MAIN, m_iBetPerLine, pSymbols, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), mathModel.GetReelProbsForSet(WrathOfKhanSlotEnums.REEL_SET_MAIN));
			InitReelSet(WrathOfKhanSlotEnums.REEL_SET_FREE, m_iBetPerLine, pSymbols, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), mathModel.GetReelProbsForSet(WrathOfKhanSlotEnums.REEL_SET_FREE));
		}

		/// <summary>
		/// Main starts active and shown; Free waits for the free spins.
		/// </summary>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			bool bActive = iSetID == WrathOfKhanSlotEnums.REEL_SET_MAIN;
			HydraReelSet pSet = new HydraReelSet();
			pSet.SetNumberOfReels(WrathOfKhanSlotEnums.NUM_OF_REELS);
			pSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			pSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			pSet.SetReelSetID(iSetID);
			pSet.AttachPaylineShapes(paylines);
			pSet.AttachPaylineColors(paylineColors);
			pSet.SetBetPerLine(betPerLine);
			pSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			for (int i = 0; i < WrathOfKhanSlotEnums.NUM_OF_REELS; i++)
			{
				// The reel coordinates run from reel 5 (lowest ID) to reel 1.
				HydraSlotReel pReel = new HydraSlotReel(i, symbols, reelProbs[i], WrathOfKhanSlotEnums.NUM_OF_ROWS, assetMap_WOK.pCoordLoader.GetRect(WrathOfKhanSlotEnums.COORDS_Reel1 - i));
				pReel.SetReelStopSound(assetMap_HydraBase.pSample_reelstop);
				pSet.Add(pReel);
			}
			pSet.AttachPaylineRenderer(new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable));
			pSet.SetIsActive(bActive);
			pSet.SetIsVisible(bActive);
			pSet.SetDoBroadcastLineInfo(bActive);
			pSet.Init();
			pListReelSets.Add(pSet);
		}

		/// <summary>
		/// The game's celebrations; it has no stingers of its own for the free spins.
		/// </summary>
		public override void InitCelebrations()
		{
			WrathOfKhanSlotCelebrations pCelebrations = new WrathOfKhanSlotCelebrations(m_bShowAsCash, CONFIG_GraphicsMode);
			pCelebrations.SetSpecialFSStingers(new PhantomSample[0], new float[0]);
			pSlotCelebrationManager = pCelebrations;
		}

		/// <summary>
		/// The free-spin cheat lands a bonus symbol on every reel of the Main set.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			int[][] iStops = new int[WrathOfKhanSlotEnums.NUM_OF_REELS][];
			for (int i = 0; i < WrathOfKhanSlotEnums.NUM_OF_REELS; i++)
			{
				iStops[i] = new int[] { GetReelSet(WrathOfKhanSlotEnums.REEL_SET_MAIN).GetReel(i).GetRandomReelStopForDesiredLandingSymbol(WrathOfKhanSlotEnums.SYMBOL_BONUS) };
			}
			pCheatWindow.ActivateFreeSpinCheat(new int[][][] { iStops });
		}

		/// <summary>
		/// Each landed reel lets the next one stop.
		/// </summary>
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);
			if (iReelID < WrathOfKhanSlotEnums.NUM_OF_REELS - 1 && !m_bDoingSkillStop)
			{
				GetReelSet(iSetID).StopReel(iReelID + 1, 0f);
			}
		}

		/// <summary>
		/// The free spins the math data awards for n bonus symbols; none past its list.
		/// </summary>
		public int GetFreeSpinsAwarded(int nBonusSymbols)
		{
			return nBonusSymbols >= 0 && nBonusSymbols < iFreeSpinsAwarded.Length ? iFreeSpinsAwarded[nBonusSymbols] : 0;
		}

		/// <summary>
		/// Bonus symbols on the set just spun start the free spins, or add to them during free
		/// spins.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			HydraReelSet pSet = GetReelSet(m_bDoingFreeSpins ? WrathOfKhanSlotEnums.REEL_SET_FREE : WrathOfKhanSlotEnums.REEL_SET_MAIN);
			int nBonus = 0;
			for (int i = 0; i < WrathOfKhanSlotEnums.NUM_OF_REELS; i++)
			{
				nBonus += pSet.GetNumberOfSymbolsOnReel(i, WrathOfKhanSlotEnums.SYMBOL_BONUS);
			}
			int nFreeSpins = nBonus >= MIN_BONUS_SYMBOLS ? GetFreeSpinsAwarded(nBonus) : 0;
			if (nFreeSpins <= 0)
			{
				return;
			}
			if (m_bDoingFreeSpins)
			{
				AdjustNumberOfFreeSpins(nFreeSpins, true);
				return;
			}
			BonusInformation pFreeSpins = new BonusInformation();
			pFreeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
			pFreeSpins.iUniqueID = WrathOfKhanSlotEnums.BONUS_FREE_SPINS;
			pFreeSpins.iFreeSpinCount = nFreeSpins;
			pFreeSpins.bNeedsToShowPaylineInfo = true;
			pFreeSpins.bNeedToShowTriggeredText = true;
			pFreeSpins.fTimeToShowTriggered = 2000f;
			SetWinningLinesForBonus(pFreeSpins, WrathOfKhanSlotEnums.REEL_SET_MAIN);
			AddBonusToQueue(pFreeSpins, theQueue);
		}

		/// <summary>
		/// A new round starts with no ship exploded, on the Free set.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			(mathModel as WrathOfKhanMathModel).ResetShipExplodedList();
			SetActiveReelSet(WrathOfKhanSlotEnums.REEL_SET_FREE);
		}

		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			SetActiveReelSet(WrathOfKhanSlotEnums.REEL_SET_MAIN);
		}

		private void SetActiveReelSet(int iSetID)
		{
			for (int i = 0; i < pListReelSets.Size(); i++)
			{
				GetReelSet(i).SetIsActive(i == iSetID);
				GetReelSet(i).SetIsVisible(i == iSetID);
				GetReelSet(i).SetDoBroadcastLineInfo(i == iSetID);
			}
		}
	}
}
