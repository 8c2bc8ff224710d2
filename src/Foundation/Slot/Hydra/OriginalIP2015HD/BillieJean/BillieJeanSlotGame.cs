namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.BillieJean
{
	/// <summary>
	/// The Billie Jean reel game: the 2015 HD Original IP base joined to its asset map, math
	/// model, enums and controller. Two five-reel, three-row sets, Main and Free, over the math
	/// model's strips and the asset map's symbol art, paying the shared 25 Original IP lines.
	/// The wild bonus the math model rolls at each spin (every free spin has one) turns its
	/// places into bonus wilds once the reels land, before the lines are paid. MIN_BONUS_FG or
	/// more bonus symbols start the math model's free spins (FSCount), played on the Free set;
	/// during them they add more.
	/// </summary>
	public class BillieJeanSlotGame : OriginalIPSlotGame2015HD
	{
		protected BillieJeanAssetMap assetMap_BJ;
		protected HydraSymbol[][] pSymbols = new HydraSymbol[BillieJeanSlotEnums.REEL_SET_COUNT][];

		public BillieJeanSlotGame() : base()
		{
		}

		public override string GetSlotName()
		{
			return "Billie Jean";
		}

		public override PhantomSample GetIntroMusic()
		{
			return assetMap_BJ.pSample_BJIntro;
		}

		public override PhantomSample GetAmbientStoryboardMusicSample()
		{
			return assetMap_BJ != null ? assetMap_BJ.pSample_BJStoryboardAmb : null;
		}

		protected override void InitializeAssetMaps()
		{
			base.InitializeAssetMaps();
			assetMap_BJ = new BillieJeanAssetMap(atlas);
			assetMapManager.Add(assetMap_BJ);
		}

		public override void InitMathModel()
		{
			base.InitMathModel();
			mathModel = new BillieJeanMathModel();
			mathModel.SetMathLoader(assetMap_BJ.pMathLoader);
			mathModel.InitMathVars();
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
			PhantomRect rSymbol = assetMap_BJ.pCoordLoader.GetRect(BillieJeanSlotEnums.COORDS_SymbolSize);
			for (int iSet = 0; iSet < BillieJeanSlotEnums.REEL_SET_COUNT; iSet++)
			{
				AnimatingTileMap[] pAnims = iSet == BillieJeanSlotEnums.REEL_SET_MAIN ? assetMap_BJ.pAnims_Main : assetMap_BJ.pAnims_Free;
				pSymbols[iSet] = new HydraSymbol[BillieJeanSlotEnums.SYMBOL_COUNT];
				for (int i = 0; i < BillieJeanSlotEnums.SYMBOL_COUNT; i++)
				{
					HydraSymbol pSymbol = new HydraSymbol(i, pAnims[i], rSymbol.w, rSymbol.h);
					pSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
					pSymbol.SetSymbolRank(iSymbolRank[i]);
					pSymbol.SetWildBehavior(i == BillieJeanSlotEnums.SYMBOL_WILD || i == BillieJeanSlotEnums.SYMBOL_BONUS_WILD, i != BillieJeanSlotEnums.SYMBOL_BONUS);
					pSymbol.SetIsBonusSymbol(i == BillieJeanSlotEnums.SYMBOL_BONUS);
					pSymbols[iSet][i] = pSymbol;
				}
			}
		}

		protected override void InitReelSets()
		{
			base.InitReelSets();
			for (int iSet = 0; iSet < BillieJeanSlotEnums.REEL_SET_COUNT; iSet++)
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
			bool bActive = iSetID == BillieJeanSlotEnums.REEL_SET_MAIN;
			HydraReelSet pSet = new HydraReelSet();
			pSet.SetNumberOfReels(BillieJeanSlotEnums.REELS_COUNT);
			pSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			pSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			pSet.SetReelSetID(iSetID);
			pSet.AttachPaylineShapes(paylines);
			pSet.AttachPaylineColors(paylineColors);
			pSet.SetBetPerLine(betPerLine);
			pSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			for (int i = 0; i < BillieJeanSlotEnums.REELS_COUNT; i++)
			{
				// The reel coordinates run from reel 5 (lowest ID) to reel 1.
				HydraSlotReel pReel = new HydraSlotReel(i, symbols, reelProbs[i], BillieJeanSlotEnums.ROWS_COUNT, assetMap_BJ.pCoordLoader.GetRect(BillieJeanSlotEnums.COORDS_Reel1 - i));
				pReel.SetReelStopSound(assetMap_BJ.pSample_BJReelStop);
				pSet.Add(pReel);
			}
			pSet.AttachReelFrameSprite(PhantomSpriteFactory.CreateAnimatingAECompSprite(bActive ? assetMap_BJ.pAEComp_BG_ReelFrame_AECompData : assetMap_BJ.pAEComp_FG_ReelFrame_AECompData, new PhantomPoint(0.5f, 0.5f), 1f));
			pSet.AttachPaylineRenderer(new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable));
			pSet.SetIsActive(bActive);
			pSet.SetIsVisible(bActive);
			pSet.SetDoBroadcastLineInfo(bActive);
			pSet.Init();
			pListReelSets.Add(pSet);
		}

		public override void InitPaycharts()
		{
			base.InitPaycharts();
			foreach (AnimatingAEComposition aeComp in assetMap_BJ.pAEComps_Paytables)
			{
				m_pPaychartObject.AddPaychartPageSprite(PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, new PhantomPoint(0.5f, 0.5f), 1f));
			}
		}

		/// <summary>
		/// The free-spin cheat lands a bonus symbol on every reel of each set; the wild-bonus
		/// cheat makes the next spins roll the wild bonus.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			int[][][] iStops = new int[BillieJeanSlotEnums.REEL_SET_COUNT][][];
			for (int iSet = 0; iSet < BillieJeanSlotEnums.REEL_SET_COUNT; iSet++)
			{
				iStops[iSet] = new int[BillieJeanSlotEnums.REELS_COUNT][];
				for (int i = 0; i < BillieJeanSlotEnums.REELS_COUNT; i++)
				{
					iStops[iSet][i] = new int[] { GetReelSet(iSet).GetReel(i).GetRandomReelStopForDesiredLandingSymbol(BillieJeanSlotEnums.SYMBOL_BONUS) };
				}
			}
			pCheatWindow.ActivateFreeSpinCheat(iStops);
			pCheatWindow.AddCustomCheat("Toggle Wild Bonus", HandleWildBonusCheat, true);
		}

		private void HandleWildBonusCheat(ButtonEvent e)
		{
			BillieJeanMathModel pMath = mathModel as BillieJeanMathModel;
			pMath.bCheatWildBonus = !pMath.bCheatWildBonus;
			pCheatWindow.SetCheatTextColor(pCheatWindow.GetLastCustomButtonIndex(), pMath.bCheatWildBonus);
		}

		/// <summary>
		/// Each landed reel lets the next one stop.
		/// </summary>
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);
			if (iReelID < BillieJeanSlotEnums.REELS_COUNT - 1 && !m_bDoingSkillStop)
			{
				GetReelSet(iSetID).StopReel(iReelID + 1, 0f);
			}
		}

		/// <summary>
		/// The wild bonus: its places on the set just spun show bonus wilds before the lines are
		/// paid.
		/// </summary>
		public override void SetupPostSpinVariables()
		{
			base.SetupPostSpinVariables();
			BillieJeanMathModel pMath = mathModel as BillieJeanMathModel;
			if (!pMath.bDoWildBonus)
			{
				return;
			}
			HydraReelSet pSet = GetReelSet(GetActiveReelSetID());
			foreach (SlotSymbolPosition pWild in pMath.sspWildList)
			{
				pSet.SetSymbolType(pWild.reel, pWild.row, BillieJeanSlotEnums.SYMBOL_BONUS_WILD);
			}
			if (pMath.sspWildList.Count > 0)
			{
				assetMap_BJ.pSample_FGCreateWilds.Play();
			}
		}

		protected int GetActiveReelSetID()
		{
			return m_bDoingFreeSpins ? BillieJeanSlotEnums.REEL_SET_FREE : BillieJeanSlotEnums.REEL_SET_MAIN;
		}

		/// <summary>
		/// Bonus symbols on the set just spun start the free spins, or add to them during free
		/// spins.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			HydraReelSet pSet = GetReelSet(GetActiveReelSetID());
			int nBonus = 0;
			for (int i = 0; i < BillieJeanSlotEnums.REELS_COUNT; i++)
			{
				nBonus += pSet.GetNumberOfSymbolsOnReel(i, BillieJeanSlotEnums.SYMBOL_BONUS);
			}
			if (nBonus < BillieJeanSlotEnums.MIN_BONUS_FG)
			{
				return;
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
			BonusInformation pFreeSpins = new BonusInformation();
			pFreeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
			pFreeSpins.iUniqueID = BillieJeanSlotEnums.BONUS_FREE_SPINS;
			pFreeSpins.iFreeSpinCount = mathModel.GetNumberOfInitialFreeSpins(nBonus);
			pFreeSpins.bNeedsToShowPaylineInfo = true;
			pFreeSpins.bNeedToShowTriggeredText = true;
			pFreeSpins.fTimeToShowTriggered = 2000f;
			SetWinningLinesForBonus(pFreeSpins, BillieJeanSlotEnums.REEL_SET_MAIN);
			AddBonusToQueue(pFreeSpins, theQueue);
		}

		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			SetActiveReelSet(BillieJeanSlotEnums.REEL_SET_FREE);
		}

		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			SetActiveReelSet(BillieJeanSlotEnums.REEL_SET_MAIN);
		}
	}
}
