namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.EmpireGold
{
	/// <summary>
	/// The Empire Gold reel game: the 2015 HD Original IP base joined to its asset map, math
	/// model, enums and controller. Two six-reel, four-row sets, Main and Free, over the math
	/// model's strips and the asset map's symbol art, paying the asset map's paylines with the
	/// math model's pays; the eight wild pieces stand in on a line. The strips' clump markers land
	/// as reveal symbols, which the mystery reveal then turns into the spin's reveal choice (a red
	/// or green tall wild piece, or symbol A or B) before the lines are paid. The reels showing a
	/// whole tall wild are the bonus symbols: the math model's uniform table (one colour) or mixed
	/// table (both) gives the free spins for their count, played on the Free set with the math
	/// model's free-spin multiplier; during free spins they add more.
	/// </summary>
	public class EmpireGoldSlotGame : OriginalIPSlotGame2015HD
	{
		protected EmpireGoldAssetMap assetMap_EG;
		protected HydraSymbol[] pSymbols_Main = new HydraSymbol[EmpireGoldSlotEnums.SYMBOL_COUNT];
		protected HydraSymbol[] pSymbols_Free = new HydraSymbol[EmpireGoldSlotEnums.SYMBOL_COUNT];

		public EmpireGoldSlotGame() : base()
		{
		}

		public override string GetSlotName()
		{
			return "Empire Gold";
		}

		public override PhantomSample GetIntroMusic()
		{
			return assetMap_EG.pSample_EM2Intro;
		}

		public override PhantomSample GetAmbientStoryboardMusicSample()
		{
			return assetMap_EG != null ? assetMap_EG.pSample_EM2StoryboardAmb : null;
		}

		protected override void InitializeAssetMaps()
		{
			base.InitializeAssetMaps();
			assetMap_EG = new EmpireGoldAssetMap(atlas);
			assetMapManager.Add(assetMap_EG);
		}

		public override void InitMathModel()
		{
			base.InitMathModel();
			mathModel = new EmpireGoldMathModel();
			mathModel.SetMathLoader(assetMap_EG.pMathLoader);
			mathModel.InitMathVars();
		}

		protected override void InitPaylineConfigData()
		{
			base.InitPaylineConfigData();
			pPaylineConfigData = assetMap_EG.pPaylineData;
			m_iNumberOfPaylines = pPaylineConfigData.GetPaylineShapes().Length;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
		}

		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			PhantomRect rSymbol = assetMap_EG.pCoordLoader.GetRect(EmpireGoldSlotEnums.COORDS_SymbolSize);
			for (int i = 0; i < EmpireGoldSlotEnums.SYMBOL_COUNT; i++)
			{
				pSymbols_Main[i] = NewSymbol(i, assetMap_EG.pAnims_Main[i], rSymbol);
				pSymbols_Free[i] = NewSymbol(i, assetMap_EG.pAnims_Free[i], rSymbol);
			}
		}

		private HydraSymbol NewSymbol(int i, AnimatingTileMap pAnim, PhantomRect rSymbol)
		{
			HydraSymbol pSymbol = new HydraSymbol(i, pAnim, rSymbol.w, rSymbol.h);
			pSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
			pSymbol.SetSymbolRank(iSymbolRank[i]);
			pSymbol.SetWildBehavior(i <= EmpireGoldSlotEnums.SYMBOL_WILD_GREEN4, true);
			return pSymbol;
		}

		protected override void InitReelSets()
		{
			base.InitReelSets();
			InitReelSet(EmpireGoldSlotEnums.REEL_SET_MAIN, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), mathModel.GetReelProbsForSet(EmpireGoldSlotEnums.REEL_SET_MAIN));
			InitReelSet(EmpireGoldSlotEnums.REEL_SET_FREE, m_iBetPerLine, pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), mathModel.GetReelProbsForSet(EmpireGoldSlotEnums.REEL_SET_FREE));
		}

		/// <summary>
		/// Main starts active and shown; Free waits for the free spins.
		/// </summary>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			bool bActive = iSetID == EmpireGoldSlotEnums.REEL_SET_MAIN;
			HydraReelSet pSet = new HydraReelSet();
			pSet.SetNumberOfReels(EmpireGoldSlotEnums.REELS_COUNT);
			pSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			pSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			pSet.SetReelSetID(iSetID);
			pSet.AttachPaylineShapes(paylines);
			pSet.AttachPaylineColors(paylineColors);
			pSet.SetBetPerLine(betPerLine);
			pSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			for (int i = 0; i < EmpireGoldSlotEnums.REELS_COUNT; i++)
			{
				// The reel coordinates run from reel 6 (lowest ID) to reel 1.
				HydraSlotReel pReel = new HydraSlotReel(i, symbols, reelProbs[i], EmpireGoldSlotEnums.ROWS_COUNT, assetMap_EG.pCoordLoader.GetRect(EmpireGoldSlotEnums.COORDS_Reel1 - i));
				pReel.SetReelStopSound(assetMap_HydraBase.pSample_reelstop);
				pSet.Add(pReel);
			}
			pSet.AttachReelFrameSprite(PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_EG.pAEComp_BG_ReelFrame_AECompData, new PhantomPoint(0.5f, 0.5f), 1f));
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
			foreach (AnimatingAEComposition aeComp in assetMap_EG.pAEComps_HelpPages)
			{
				m_pPaychartObject.AddPaychartPageSprite(PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, new PhantomPoint(0.5f, 0.5f), 1f));
			}
		}

		/// <summary>
		/// The reveal cheat picks the next reveal choice, one after another.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			pCheatWindow.AddCustomCheat("Next Reveal Choice", HandleRevealCheat, false);
		}

		private void HandleRevealCheat(ButtonEvent e)
		{
			EmpireGoldMathModel pMath = mathModel as EmpireGoldMathModel;
			pMath.CheatRevealArrayID = pMath.CheatRevealArrayID + 1;
		}

		/// <summary>
		/// Each landed reel lets the next one stop.
		/// </summary>
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);
			if (iReelID < EmpireGoldSlotEnums.REELS_COUNT - 1 && !m_bDoingSkillStop)
			{
				GetReelSet(iSetID).StopReel(iReelID + 1, 0f);
			}
		}

		/// <summary>
		/// The mystery reveal: every reveal symbol shown becomes what this spin's choice makes of
		/// it, before the lines are paid.
		/// </summary>
		public override void SetupPostSpinVariables()
		{
			base.SetupPostSpinVariables();
			EmpireGoldMathModel pMath = mathModel as EmpireGoldMathModel;
			HydraReelSet pSet = GetReelSet(GetSpinSetID());
			bool bRevealed = false;
			for (int iReel = 0; iReel < pSet.GetNumberOfReels(); iReel++)
			{
				for (int iRow = 1; iRow <= pSet.GetNumberOfVisibleRowsForReel(iReel); iRow++)
				{
					int iSymbol = pSet.GetSymbolImageIndex(iReel, iRow);
					if (iSymbol >= EmpireGoldSlotEnums.SYMBOL_REVEAL1 && iSymbol <= EmpireGoldSlotEnums.SYMBOL_REVEAL4)
					{
						pSet.SetSymbolType(iReel, iRow, pMath.GetRevealSymbolIndex(iSymbol));
						bRevealed = true;
					}
				}
			}
			if (bRevealed)
			{
				assetMap_EG.pSample_EM2Reveal.Play();
			}
		}

		private int GetSpinSetID()
		{
			return m_bDoingFreeSpins ? EmpireGoldSlotEnums.REEL_SET_FREE : EmpireGoldSlotEnums.REEL_SET_MAIN;
		}

		/// <summary>
		/// Free-spin wins are multiplied by the math model's free-spin multiplier.
		/// </summary>
		public override int GetMultiplierForPayout()
		{
			return m_bDoingFreeSpins ? (mathModel as EmpireGoldMathModel).GetFreeSpinMultiplier() : base.GetMultiplierForPayout();
		}

		/// <summary>
		/// The reels showing a whole tall wild after the reveal start the free spins the math model
		/// awards for their count (mixed when both colours show), or add to them during free spins.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			HydraReelSet pSet = GetReelSet(GetSpinSetID());
			int nWildReels = 0;
			bool bRed = false;
			bool bGreen = false;
			for (int iReel = 0; iReel < pSet.GetNumberOfReels(); iReel++)
			{
				bool bWhole = true;
				for (int iRow = 1; iRow <= pSet.GetNumberOfVisibleRowsForReel(iReel); iRow++)
				{
					bWhole &= pSet.GetSymbolImageIndex(iReel, iRow) <= EmpireGoldSlotEnums.SYMBOL_WILD_GREEN4;
				}
				if (bWhole)
				{
					nWildReels++;
					bRed |= pSet.GetSymbolImageIndex(iReel, 1) <= EmpireGoldSlotEnums.SYMBOL_WILD_RED4;
					bGreen |= pSet.GetSymbolImageIndex(iReel, 1) >= EmpireGoldSlotEnums.SYMBOL_WILD_GREEN1;
				}
			}
			int nFreeSpins = (mathModel as EmpireGoldMathModel).GetNumberOfFreeSpins(nWildReels, bRed && bGreen);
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
			pFreeSpins.iUniqueID = EmpireGoldSlotEnums.BONUS_FREE_SPINS;
			pFreeSpins.iFreeSpinCount = nFreeSpins;
			pFreeSpins.bNeedToShowTriggeredText = true;
			pFreeSpins.fTimeToShowTriggered = 2000f;
			AddBonusToQueue(pFreeSpins, theQueue);
		}

		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			SetActiveReelSet(EmpireGoldSlotEnums.REEL_SET_FREE);
		}

		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			SetActiveReelSet(EmpireGoldSlotEnums.REEL_SET_MAIN);
		}
	}
}
