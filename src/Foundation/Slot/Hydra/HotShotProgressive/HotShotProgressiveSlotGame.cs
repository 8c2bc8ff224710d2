namespace RENNOTIA.Foundation.Slot.Hydra.HotShotProgressive
{
	/// <summary>
	/// Hot Shot Progressive: the main game (set 0, five reels of three rows on the game's
	/// paylines, drawn with the animated paybox renderer) and the five three-reel mini games
	/// (sets 1 to 5: Blazing Sevens, Diamond Line, Double Jackpot, Triple Jackpot, Blazing Sevens
	/// 7x Pay), one row each. Every set stops where its weighted reel stops say. The main game's
	/// symbols (0-11) pay by line from pay table 0; a mini game pays its three symbols' combination
	/// from the math model's table times the bet per line. The source does not say what starts a
	/// mini game, so all of them spin with the main reels. The game's art is not in the source.
	/// </summary>
	public class HotShotProgressiveSlotGame : HydraReelSlotGame
	{
		public const int REEL_SET_MAIN = 0;
		public const int NUMBER_OF_REEL_SETS = 6;
		public const int SYMBOL_COUNT = 48;
		private const int MAIN_ROWS = 3;
		private const int MINI_ROWS = 1;
		private const float REEL_STOP_INTERVAL = 150f;

		private HotShotProgressiveAssetMap pAssetMap_HotShot;
		private HotShotProgressiveMathModel pMathModel_HotShot;
		private HydraSymbol[] pSymbols;
		private int[][] paylines;
		private PhantomColor[] paylineColors;

		public HotShotProgressiveSlotGame() : base()
		{
		}

		public override string GetSlotName()
		{
			return "Hot Shot Progressive";
		}

		/// <summary>
		/// The game's own model (a PhantomMathModel, not the Hydra one the base keeps).
		/// </summary>
		public HotShotProgressiveMathModel GetMathModel()
		{
			return pMathModel_HotShot;
		}

		protected override void InitializeAssetMaps()
		{
			base.InitializeAssetMaps();
			pAssetMap_HotShot = new HotShotProgressiveAssetMap(atlas);
			assetMapManager.Add(pAssetMap_HotShot);
		}

		public override void InitMathModel()
		{
			base.InitMathModel();
			pMathModel_HotShot = new HotShotProgressiveMathModel();
			pMathModel_HotShot.SetMathLoader(pAssetMap_HotShot.pMaths);
			pMathModel_HotShot.InitMathVars();
		}

		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();
			pPaylineConfigData = pAssetMap_HotShot.pPaylineConfigData;
			paylines = pPaylineConfigData.GetPaylineShapes();
			paylineColors = pPaylineConfigData.GetPaylineColors();
			m_iNumberOfPaylines = paylines.Length;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
		}

		/// <summary>
		/// One prototype per symbol ID of all six sets; the main game's carry pay table 0.
		/// </summary>
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			int[][] pays = pAssetMap_HotShot.pMaths.GetSymbolPayArray(0);
			pSymbols = new HydraSymbol[SYMBOL_COUNT];
			for (int i = 0; i < pSymbols.Length; i++)
			{
				pSymbols[i] = new HydraSymbol(i, null, 0.16f, 0.2f);
				if (i < pays.Length)
				{
					pSymbols[i].SetSymbolPay(pays[i]);
				}
			}
		}

		protected override void InitReelSets()
		{
			for (int iSetID = 0; iSetID < NUMBER_OF_REEL_SETS; iSetID++)
			{
				bool bMain = iSetID == REEL_SET_MAIN;
				InitReelSet(iSetID, m_iBetPerLine, pSymbols, bMain ? paylines : new int[0][], paylineColors, pMathModel_HotShot.GetReelProbsForSet(iSetID));
			}
		}

		/// <summary>
		/// The main set fills the lower part of the view; the mini games sit in a row above it.
		/// </summary>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylineShapes, PhantomColor[] paylineShapeColors, int[][] reelProbs)
		{
			bool bMain = iSetID == REEL_SET_MAIN;
			HydraReelSet pSet = new HydraReelSet();
			pSet.SetNumberOfReels(reelProbs.Length);
			pSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			pSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			pSet.SetReelSetID(iSetID);
			pSet.AttachPaylineShapes(paylineShapes);
			pSet.AttachPaylineColors(paylineShapeColors);
			pSet.SetBetPerLine(betPerLine);
			pSet.SetPaylinesBetCount((int)m_iPaylinesBetCount);
			float fSetWidth = bMain ? 0.8f : 0.16f;
			float fSetX = bMain ? 0.1f : 0.1f + (iSetID - 1) * 0.16f;
			float fReelWidth = fSetWidth / reelProbs.Length;
			for (int i = 0; i < reelProbs.Length; i++)
			{
				PhantomRect rect = bMain ? new PhantomRect(fSetX + i * fReelWidth, 0.35f, fReelWidth, 0.5f) : new PhantomRect(fSetX + i * fReelWidth, 0.1f, fReelWidth, 0.15f);
				pSet.Add(new HydraSlotReel(i, symbols, reelProbs[i], bMain ? MAIN_ROWS : MINI_ROWS, rect));
			}
			pSet.AttachPaylineRenderer(bMain ? new HotShotProgressivePaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable, pAssetMap_HotShot.pAnim_Paybox) : new HydraPaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable));
			pSet.SetDoBroadcastLineInfo(bMain);
			pSet.Init();
			pListReelSets.Add(pSet);
		}

		/// <summary>
		/// Every set spins to the game's weighted stops.
		/// </summary>
		public override void SpinActiveReels()
		{
			foreach (HydraReelSet pSet in pListReelSets)
			{
				if (pSet.GetIsActive())
				{
					pSet.m_bInstaSpinsEnabled = bInstaSpinsEnabled;
					pSet.SpinAllReels(fFirstNorvaTixDuration, pMathModel_HotShot);
				}
			}
		}

		/// <summary>
		/// The reels of each set stop one after another.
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
		/// The main game's lines, then each mini game's combination: its pay times the bet per
		/// line, a win of the mini set.
		/// </summary>
		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{
			base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);
			if (!bDoPaylinePayouts)
			{
				return;
			}
			for (int iSetID = REEL_SET_MAIN + 1; iSetID < pListReelSets.Size(); iSetID++)
			{
				HydraReelSet pSet = GetReelSet(iSetID);
				int[] stops = new int[pSet.GetNumberOfReels()];
				PhantomArrayList<HydraSymbol> lineSymbols = new PhantomArrayList<HydraSymbol>();
				for (int iReel = 0; iReel < stops.Length; iReel++)
				{
					stops[iReel] = pSet.GetReel(iReel).GetReelPosition();
					lineSymbols.Add(pSet.GetHydraSymbolImage(iReel, 1));
				}
				long lCredits = pMathModel_HotShot.GetPayForReelStops(iSetID, stops) * m_iBetPerLine;
				if (lCredits <= 0)
				{
					continue;
				}
				WinningLineInfo line = new WinningLineInfo();
				line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				line.winningSymbolCount = stops.Length;
				line.creditsWon = lCredits;
				line.text = pSet.GetLinePayTextForPayline(-1, lCredits, 1);
				for (int iReel = 0; iReel < stops.Length; iReel++)
				{
					line.AddSymbolOfInterest(iReel, 1);
				}
				line.SetSymbolsInPayline(lineSymbols);
				line.SetWinningHydraSymbol(lineSymbols[0]);
				pSet.AddWinningLine(line);
				m_lSpinWinAmount += lCredits;
			}
		}

		public override void OnDestroy()
		{
			if (pMathModel_HotShot != null)
			{
				pMathModel_HotShot.RemoveSlotEventListeners();
			}
			base.OnDestroy();
		}
	}
}
