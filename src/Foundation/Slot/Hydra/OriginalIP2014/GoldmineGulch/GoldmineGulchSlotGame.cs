namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014.GoldmineGulch
{
	/// <summary>
	/// The Goldmine Gulch reel game: the 2014 Original IP base joined to its asset map, its math
	/// class (the controller installs the 96% one) and its controller. Two five-reel, three-row
	/// sets, Main and Free, over the math class's strips and the asset map's symbol art, paying
	/// the shared 25 Original IP lines with the math class's pays; wilds stand in on a line.
	/// Three or more bonus symbols start (or, during them, add) the math class's free spins,
	/// played on the Free set.
	/// </summary>
	public class GoldmineGulchSlotGame : OriginalIPSlotGame2014
	{
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_COUNT = 2;
		public const int NUM_OF_REELS = 5;
		public const int NUM_OF_ROWS = 3;
		public const int BONUS_FREE_SPINS = 1;

		/// <summary>
		/// The math class: PhantomMathModel-based, so it is kept here rather than in the base's
		/// mathModel. The controller sets it in its Awake; without one the 96% model is used.
		/// </summary>
		public new GoldmineGulchMathClass mathModel;

		protected GoldmineGulchAssetMap assetMap_GG;
		protected HydraSymbol[][] pSymbols = new HydraSymbol[REEL_SET_COUNT][];
		protected int[][] iSymbolPays;

		public GoldmineGulchSlotGame() : base()
		{
		}

		public override string GetSlotName()
		{
			return "Goldmine Gulch";
		}

		public override PhantomSample GetIntroMusic()
		{
			return assetMap_GG.pSample_Intro;
		}

		public override PhantomSample GetAmbientStoryboardMusicSample()
		{
			return assetMap_GG != null ? assetMap_GG.pSample_OldWestAmbiance : null;
		}

		protected override void InitializeAssetMaps()
		{
			base.InitializeAssetMaps();
			assetMap_GG = new GoldmineGulchAssetMap(atlas);
			assetMapManager.Add(assetMap_GG);
		}

		public override void InitMathModel()
		{
			base.InitMathModel();
			if (mathModel == null)
			{
				mathModel = new GoldmineGulch96Percent();
			}
			mathModel.SetMathLoader(assetMap_GG.pMathLoader);
			mathModel.InitMathVars();
			iSymbolPays = new int[PhantomMathModel.MAX_SYMBOL_COUNT][];
			for (int i = 0; i < iSymbolPays.Length; i++)
			{
				iSymbolPays[i] = new int[NUM_OF_REELS];
			}
			mathModel.InitSymbolPays(iSymbolPays);
		}

		protected override void InitPaylineConfigData()
		{
			base.InitPaylineConfigData();
			pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_25_Lines_OriginalIP"));
			m_iNumberOfPaylines = pPaylineConfigData.GetPaylineShapes().Length;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
		}

		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			PhantomRect rReel = GetRectForReel(0);
			for (int iSet = 0; iSet < REEL_SET_COUNT; iSet++)
			{
				AnimatingTileMap[] pAnims = iSet == REEL_SET_MAIN ? assetMap_GG.pAnim_StaticSymbols : assetMap_GG.pAnim_FSStaticSymbols;
				pSymbols[iSet] = new HydraSymbol[(int)SYMBOL.COUNT];
				for (int i = 0; i < (int)SYMBOL.COUNT; i++)
				{
					HydraSymbol pSymbol = new HydraSymbol(i, pAnims[i], rReel.w, rReel.h / NUM_OF_ROWS);
					pSymbol.SetSymbolPay(iSymbolPays[i]);
					pSymbol.SetSymbolRank(iSymbolRank[i]);
					// The whiskey wild (0) and the wild (16) stand in for the other symbols.
					pSymbol.SetWildBehavior(i == (int)SYMBOL.STEER || i == (int)SYMBOL.WILD, i != (int)SYMBOL.BONUS);
					pSymbol.SetIsBonusSymbol(i == (int)SYMBOL.BONUS);
					pSymbols[iSet][i] = pSymbol;
				}
			}
		}

		protected override void InitReelSets()
		{
			base.InitReelSets();
			for (int iSet = 0; iSet < REEL_SET_COUNT; iSet++)
			{
				InitReelSet(iSet, m_iBetPerLine, pSymbols[iSet], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), mathModel.GetReelProbsForSet(iSet));
			}
		}

		/// <summary>
		/// Main starts active and shown; Free waits for the free spins.
		/// </summary>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			bool bActive = iSetID == REEL_SET_MAIN;
			HydraReelSet pSet = new HydraReelSet();
			pSet.SetNumberOfReels(NUM_OF_REELS);
			pSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			pSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			pSet.SetReelSetID(iSetID);
			pSet.AttachPaylineShapes(paylines);
			pSet.AttachPaylineColors(paylineColors);
			pSet.SetBetPerLine(betPerLine);
			pSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			for (int i = 0; i < NUM_OF_REELS; i++)
			{
				HydraSlotReel pReel = new HydraSlotReel(i, symbols, reelProbs[i], NUM_OF_ROWS, GetRectForReel(i));
				pReel.SetReelStopSound(assetMap_GG.pSample_ReelStop);
				pSet.Add(pReel);
			}
			pSet.AttachPaylineRenderer(new HydraPaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable));
			pSet.SetIsActive(bActive);
			pSet.SetIsVisible(bActive);
			pSet.SetDoBroadcastLineInfo(bActive);
			pSet.Init();
			pListReelSets.Add(pSet);
		}

		/// <summary>
		/// The reels side by side over the middle of the screen (the source's layout IDs are not
		/// known).
		/// </summary>
		protected PhantomRect GetRectForReel(int iReel)
		{
			return new PhantomRect(0.1f + iReel * 0.16f, 0.15f, 0.16f, 0.6f);
		}

		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();
			reelPlateDrawable = assetMap_GG.pTexture_Reelplate;
		}

		public override void InitPaycharts()
		{
			base.InitPaycharts();
			m_pPaychartObject.AddPaychartPage(assetMap_GG.pTexture_PayglassPage1);
			m_pPaychartObject.AddPaychartPage(assetMap_GG.pTexture_PayglassPage2);
			m_pPaychartObject.AddPaychartPage(assetMap_GG.pTexture_PayglassPage3);
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			m_pSampleLeverPull = assetMap_GG.pSample_LeverPull;
		}

		/// <summary>
		/// The free-spin cheat lands a bonus symbol on every reel of each set.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			int[][][] iStops = new int[REEL_SET_COUNT][][];
			for (int iSet = 0; iSet < REEL_SET_COUNT; iSet++)
			{
				iStops[iSet] = new int[NUM_OF_REELS][];
				for (int i = 0; i < NUM_OF_REELS; i++)
				{
					iStops[iSet][i] = new int[] { GetReelSet(iSet).GetReel(i).GetRandomReelStopForDesiredLandingSymbol((int)SYMBOL.BONUS) };
				}
			}
			pCheatWindow.ActivateFreeSpinCheat(iStops);
		}

		/// <summary>
		/// The reels spin to the math class's stops.
		/// </summary>
		public override void SpinActiveReels()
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

		/// <summary>
		/// Each landed reel lets the next one stop.
		/// </summary>
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);
			if (iReelID < NUM_OF_REELS - 1 && !m_bDoingSkillStop)
			{
				GetReelSet(iSetID).StopReel(iReelID + 1, 0f);
			}
		}

		/// <summary>
		/// Bonus symbols on the set just spun start the free spins, or add to them during free
		/// spins.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			int iSetID = m_bDoingFreeSpins ? REEL_SET_FREE : REEL_SET_MAIN;
			int nBonus = 0;
			for (int i = 0; i < NUM_OF_REELS; i++)
			{
				nBonus += GetReelSet(iSetID).GetNumberOfSymbolsOnReel(i, (int)SYMBOL.BONUS);
			}
			if (m_bDoingFreeSpins)
			{
				int nMore = mathModel.GetNumberOfRetriggerFreeSpins(nBonus);
				if (nMore > 0)
				{
					AdjustNumberOfFreeSpins(nMore, true);
				}
				return;
			}
			int nFreeSpins = mathModel.GetNumberOfInitialFreeSpins(nBonus);
			if (nFreeSpins > 0)
			{
				BonusInformation pFreeSpins = new BonusInformation();
				pFreeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
				pFreeSpins.iUniqueID = BONUS_FREE_SPINS;
				pFreeSpins.iFreeSpinCount = nFreeSpins;
				pFreeSpins.bNeedsToShowPaylineInfo = true;
				pFreeSpins.bNeedToShowTriggeredText = true;
				pFreeSpins.fTimeToShowTriggered = 2000f;
				SetWinningLinesForBonus(pFreeSpins, REEL_SET_MAIN);
				AddBonusToQueue(pFreeSpins, theQueue);
			}
		}

		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			SetActiveReelSet(REEL_SET_FREE);
		}

		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			SetActiveReelSet(REEL_SET_MAIN);
		}

		/// <summary>
		/// The math class listens for spins; it stops with the game.
		/// </summary>
		public override void OnDestroy()
		{
			if (mathModel != null)
			{
				mathModel.RemoveSlotEventListeners();
			}
			base.OnDestroy();
		}
	}
}
