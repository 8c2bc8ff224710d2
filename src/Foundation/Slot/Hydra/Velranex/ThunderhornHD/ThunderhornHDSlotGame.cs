/*
 * Runs Thunderhorn HD on the Hydra reel framework through overrides that the base game calls.
 * Setup depends on data order: the asset maps must exist before InitMathModel reads the math
 * loader, the model must exist before CreateSymbols takes symbol pays from it, and the symbol
 * arrays must exist before InitReelSets builds the two reel sets. In a spin, each landed reel adds
 * to the bonus count, gives free-set wilds their drawn multipliers and stops the next reel. After
 * the spin, that count decides whether free spins or a retrigger is queued.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ThunderhornHD
{
	/// <summary>
	/// Thunderhorn HD: five reels of four rows that pay ways (ThunderhornHDReelSet) on a main and
	/// a free-spin reel set, with the stops the math model draws from its weighted reels.
	/// Three or more bonus symbols start free spins (the count gives the spins and an all-wins
	/// multiplier, FSTriggerMultipliers); during them a wild that lands takes a multiplier from
	/// the wild multiplier weights, and three or more bonus symbols add the retrigger spins.
	/// </summary>
	public class ThunderhornHDSlotGame : HydraReelSlotGame
	{
		private const int NUM_REELS = 5;
		private const int NUM_ROWS = 4;
		/// <summary>
		/// Summed over every row of every reel in one spin, not counted per reel.
		/// </summary>
		private const int BONUS_SYMBOLS_TO_TRIGGER = 3;

		private ThunderhornHDAssetMap assetMap_Thunderhorn;
		public HydraVelranexAssetMap assetMap_VelranexBase;

		private HydraSymbol[] pSymbols_Base;
		private HydraSymbol[] pSymbols_Free;

		/// <summary>
		/// The all-wins multiplier of the free spins under way.
		/// </summary>
		private int iAllWinsMultiplier = 1;
		/// <summary>
		/// Reset to 0 each spin in ResetSpinBasedVariables, raised in HandleReelLandedEvent, and
		/// read after the spin to pick the spin counts and the multiplier.
		/// </summary>
		private int iBonusSymbolsLanded;

		public ThunderhornHDSlotGame()
		{
		}

		public override string GetSlotName()
		{
			return "Thunderhorn HD";
		}

		public override PhantomSample GetIntroMusic()
		{
			return assetMap_Thunderhorn.pSample_Intro;
		}

		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			// 40 is also the bet count that each reel set receives through SetPaylinesBetCount.
			m_iNumberOfPaylines = 40;
			m_iPaylinesBetCount = 40;
		}

		protected override void InitializeAssetMaps()
		{
			base.InitializeAssetMaps();
			assetMap_Thunderhorn = new ThunderhornHDAssetMap(atlas);
			assetMapManager.Add(assetMap_Thunderhorn);
			assetMap_VelranexBase = new HydraVelranexAssetMap(atlas);
			assetMapManager.Add(assetMap_VelranexBase);
		}

		public override void InitMathModel()
		{
			base.InitMathModel();
			// Replaces any model the base set up; the Thunderhorn loader is attached before
			// InitMathVars is called.
			mathModel = new ThunderhornHDMathModel();
			mathModel.SetMathLoader(assetMap_Thunderhorn.ml_Thunderhorn);
			mathModel.InitMathVars();
		}

		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			pSymbols_Base = CreateSymbols(assetMap_Thunderhorn.pAnims_BaseSymbols);
			pSymbols_Free = CreateSymbols(assetMap_Thunderhorn.pAnims_FreeSymbols);
		}

		private HydraSymbol[] CreateSymbols(AnimatingTileMap[] anims)
		{
			PhantomRect rectSymbol = assetMap_Thunderhorn.cl_Thunderhorn.GetRect(ThunderhornHDEnum.COORDS_SymbolRect);
			HydraSymbol[] symbols = new HydraSymbol[ThunderhornHDEnum.SYMBOL_COUNT];
			for (int i = 0; i < symbols.Length; i++)
			{
				symbols[i] = new HydraSymbol(i, anims[i], rectSymbol.w, rectSymbol.h);
				// Pays come from the math model, so InitMathModel must have run first.
				symbols[i].SetSymbolPay(mathModel.GetHydraSymbolPays(i));
			}
			symbols[ThunderhornHDEnum.SYMBOL_WILD].SetWildBehavior(true, true);
			symbols[ThunderhornHDEnum.SYMBOL_WILD].SetAECompAsSymbolAnimation(assetMap_Thunderhorn.pAEComp_WildAnim);
			symbols[ThunderhornHDEnum.SYMBOL_RHINO].SetAECompAsSymbolAnimation(assetMap_Thunderhorn.pAEComp_RhinoAnim);
			// Flagged as a bonus symbol so that InitReelSet leaves it out of the paying symbols
			// and HandleReelLandedEvent counts it.
			symbols[ThunderhornHDEnum.SYMBOL_BONUS].SetIsBonusSymbol(true);
			symbols[ThunderhornHDEnum.SYMBOL_BONUS].SetWildBehavior(false, false);
			symbols[ThunderhornHDEnum.SYMBOL_BONUS].SetAECompAsSymbolAnimation(assetMap_Thunderhorn.pAEComp_BonusAnim);
			return symbols;
		}

		protected override void InitReelSets()
		{
			base.InitReelSets();
			ThunderhornHDMathModel pMath = mathModel as ThunderhornHDMathModel;
			// Empty paylines and colours, so the ways reel set is given no line shapes.
			InitReelSet(ThunderhornHDEnum.REEL_SET_MAIN, m_iBetPerLine, pSymbols_Base, new int[0][], new PhantomColor[0], pMath.GetReelProbsForSet(ThunderhornHDEnum.REEL_SET_MAIN));
			InitReelSet(ThunderhornHDEnum.REEL_SET_FREE, m_iBetPerLine, pSymbols_Free, new int[0][], new PhantomColor[0], pMath.GetReelProbsForSet(ThunderhornHDEnum.REEL_SET_FREE));
		}

		/// <summary>
		/// A ways set of five reels; every symbol but the bonus pays. Only the main set starts
		/// active.
		/// </summary>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			ThunderhornHDReelSet reelSet = new ThunderhornHDReelSet();
			reelSet.SetNumberOfReels(NUM_REELS);
			for (int i = 0; i < NUM_REELS; i++)
			{
				// Rectangle IDs run downward from COORDS_FRM_XX_REEL_0: reel 0 uses that ID, reel
				// 1 the ID one below it, and reel 4 the ID four below it.
				HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], NUM_ROWS, assetMap_Thunderhorn.cl_Thunderhorn.GetRect(ThunderhornHDEnum.COORDS_FRM_XX_REEL_0 - i));
				reel.SetReelStopSound(assetMap_Thunderhorn.pSample_ReelStop);
				reelSet.Add(reel);
			}
			// Every non-bonus symbol, the wild included, becomes a paying symbol.
			PhantomArrayList<HydraSymbol> payingSymbols = new PhantomArrayList<HydraSymbol>();
			foreach (HydraSymbol symbol in symbols)
			{
				if (!symbol.IsBonusSymbol())
				{
					payingSymbols.Add(symbol);
				}
			}
			reelSet.SetPayingSymbols(payingSymbols);
			// Both delegates point back at this game, so landed reels and payouts go through the
			// overrides below.
			reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			reelSet.AttachPaylineShapes(paylines);
			reelSet.AttachPaylineColors(paylineColors);
			reelSet.SetReelSetID(iSetID);
			reelSet.SetBetPerLine(betPerLine);
			reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			// Only the main set starts active and visible; SetFreeSpinSetActive swaps the two sets
			// when free spins start and end.
			reelSet.SetIsActive(iSetID == ThunderhornHDEnum.REEL_SET_MAIN);
			reelSet.SetIsVisible(iSetID == ThunderhornHDEnum.REEL_SET_MAIN);
			reelSet.Init();
			pListReelSets.Add(reelSet);
		}

		private HydraReelSet GetAppropriateReelSet()
		{
			return GetReelSet(m_bDoingFreeSpins ? ThunderhornHDEnum.REEL_SET_FREE : ThunderhornHDEnum.REEL_SET_MAIN);
		}

		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			iBonusSymbolsLanded = 0;
		}

		/// <summary>
		/// Counts the bonus symbols, gives the free-spin wilds their multipliers and stops the
		/// next reel.
		/// </summary>
		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			base.HandleReelLandedEvent(reelSetID, reelID);
			HydraReelSet pSet = GetReelSet(reelSetID);
			for (int iRow = 1; iRow <= pSet.GetNumberOfVisibleRowsForReel(reelID); iRow++)
			{
				HydraSymbol pSymbol = pSet.GetHydraSymbolImage(reelID, iRow);
				// The bonus test comes first, so a bonus symbol is never treated as a wild; bonus
				// symbols on the free set are counted too, which feeds the retrigger.
				if (pSymbol.IsBonusSymbol())
				{
					iBonusSymbolsLanded++;
					assetMap_Thunderhorn.pSamples_BonusHit[0].Play();
				}
				else if (reelSetID == ThunderhornHDEnum.REEL_SET_FREE && pSymbol.SymbolIsWild())
				{
					// Each wild that lands on the free set draws its own multiplier from the math
					// model.
					SetWildMultiplier(pSymbol, (mathModel as ThunderhornHDMathModel).GetWildMultiplier());
				}
			}
			// Each landed reel stops the next one, so stops chain from left to right and the last
			// reel stops nothing; the delay is 0 during a skill stop and 150 otherwise.
			if (reelID + 1 < pSet.GetNumberOfReels())
			{
				pSet.StopReel(reelID + 1, m_bDoingSkillStop ? 0f : 150f);
			}
		}

		private void SetWildMultiplier(HydraSymbol pWild, int iMultiplier)
		{
			// A multiplier of 1 turns the multiplier flag off; only 2 and 3 swap the animation,
			// and any other value keeps the current one.
			pWild.SetPaylineMultiplierBehavior(iMultiplier, iMultiplier > 1);
			if (iMultiplier == 2 || iMultiplier == 3)
			{
				// Cleared first so the multiplier animation replaces the wild's animation instead
				// of joining it.
				pWild.ClearListOfAECompsAsSymbolsAnimations();
				pWild.SetAECompAsSymbolAnimation(iMultiplier == 2 ? assetMap_Thunderhorn.pAEComp_Wild2XAnim : assetMap_Thunderhorn.pAEComp_Wild3XAnim);
			}
		}

		/// <summary>
		/// The all-wins multiplier during free spins.
		/// </summary>
		public override int GetMultiplierForPayout()
		{
			return m_bDoingFreeSpins ? iAllWinsMultiplier : 1;
		}

		/// <summary>
		/// Enough bonus symbols start free spins, or retrigger them.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			if (iBonusSymbolsLanded < BONUS_SYMBOLS_TO_TRIGGER)
			{
				return;
			}
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.bNeedsToShowPaylineInfo = true;
			pBonusInfo.fTimeToShowTriggered = 2000f;
			// During free spins a retrigger is queued and its spins are added in UpdateBonus;
			// otherwise a free-spin round starts.
			if (m_bDoingFreeSpins)
			{
				pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
				pBonusInfo.iUniqueID = ThunderhornHDEnum.BONUS_RETRIGGER;
			}
			else
			{
				pBonusInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
				pBonusInfo.iUniqueID = ThunderhornHDEnum.BONUS_FREE_SPINS;
				pBonusInfo.iFreeSpinCount = mathModel.GetNumberOfInitialFreeSpins(iBonusSymbolsLanded);
				pBonusInfo.fTimeToTransitionOutOf = 1000f;
				// Set only when free spins are triggered, so a retrigger keeps the round's
				// multiplier; four bonus symbols, for example, give GetFSTriggerMultiplier(4).
				iAllWinsMultiplier = (mathModel as ThunderhornHDMathModel).GetFSTriggerMultiplier(iBonusSymbolsLanded);
			}
			SetWinningLinesForBonus(pBonusInfo, GetAppropriateReelSet().GetReelSetID());
			AddBonusToQueue(pBonusInfo, theQueue);
		}

		public override void UpdateBonus()
		{
			base.UpdateBonus();
			if (GetCurrentBonusID() == ThunderhornHDEnum.BONUS_RETRIGGER)
			{
				assetMap_Thunderhorn.pSample_RetriggerAlarm.Play();
				// The added spins come from the model's retrigger count for the current
				// iBonusSymbolsLanded.
				AdjustNumberOfFreeSpins(mathModel.GetNumberOfRetriggerFreeSpins(iBonusSymbolsLanded), true);
				CheckPayoutStatus();
			}
		}

		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			SetFreeSpinSetActive(true);
			assetMap_Thunderhorn.pSample_FGMusic.Loop();
		}

		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			SetFreeSpinSetActive(false);
			// GetMultiplierForPayout already ignores this value outside free spins; resetting it
			// keeps an old value from lasting until the next trigger overwrites it.
			iAllWinsMultiplier = 1;
			assetMap_Thunderhorn.pSample_FGMusic.Stop();
			assetMap_Thunderhorn.pSample_FGOutro.Play();
		}

		private void SetFreeSpinSetActive(bool bFree)
		{
			// Exactly one of the two sets is active and visible at a time.
			GetReelSet(ThunderhornHDEnum.REEL_SET_MAIN).SetIsActive(!bFree);
			GetReelSet(ThunderhornHDEnum.REEL_SET_MAIN).SetIsVisible(!bFree);
			GetReelSet(ThunderhornHDEnum.REEL_SET_FREE).SetIsActive(bFree);
			GetReelSet(ThunderhornHDEnum.REEL_SET_FREE).SetIsVisible(bFree);
		}
	}
}
