namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// Base of the HD Reel Boost games: a base reel set (0) and a free-spin reel set (1) built by
	/// InitReelSet, reels that stop one after another (an anticipated reel spins on), and the heat
	/// meter bonus: bonus symbols landing trigger free spins on set 1 (three or more give
	/// HEAT_METER_FREE_SPINS unless the game's GetNumberOfFreeSpinsAwarded says otherwise; a
	/// retrigger during them adds its spins and runs the game's AddRetriggerBonusToQueue), with
	/// the bonus sounds the game supplies through the Play*/Get* hooks.
	/// </summary>
	public abstract class HydraReelBoostSlotGameHD : HydraReelSlotGame
	{
		public const int BONUSID_HEAT_METER = 90;
		public const int BONUSID_BONUS_END = 94;
		public const int BONUS_SYMBOLS_TO_TRIGGER = 3;
		public const int HEAT_METER_FREE_SPINS = 10;
		protected const float ANTICIPATION_DURATION = 1500f;
		protected const float REEL_STOP_INTERVAL = 150f;

		public HydraReelBoostAssetMap assetMap_ReelBoost;
		public HydraReelBoostCelebrationsHD pCelebrations_ReelBoost;
		protected int[][] paylines;
		protected int[][] fsPaylines;
		protected PhantomColor[] paylineColors;
		protected int iNumberOfRows = 3;
		/// <summary>
		/// Bonus symbols that have landed this spin.
		/// </summary>
		protected int iNumberOfBonusSymbolsLanded;
		private PhantomSprite m_pSprite_BonusEndSound = new PhantomSprite();

		public HydraReelBoostSlotGameHD() : base()
		{
		}

		protected override void InitializeAssetMaps()
		{
			base.InitializeAssetMaps();
			assetMap_ReelBoost = new HydraReelBoostAssetMap(atlas);
			assetMapManager.Add(assetMap_ReelBoost);
		}

		/// <summary>
		/// The shared Reel Boost paylines for both sets (none without the payline file); every
		/// line is bet.
		/// </summary>
		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();
			PaylineConfigData pConfig = assetMap_ReelBoost.paylineConfigData;
			paylines = pConfig != null ? pConfig.GetPaylineShapes() : new int[0][];
			fsPaylines = paylines;
			paylineColors = pConfig != null ? pConfig.GetPaylineColors() : new PhantomColor[0];
			m_iNumberOfPaylines = System.Math.Max(1, paylines.Length);
			m_iPaylinesBetCount = m_iNumberOfPaylines;
		}

		public override void InitCelebrations()
		{
			pCelebrations_ReelBoost = new HydraReelBoostCelebrationsHD(m_bShowAsCash);
			pSlotCelebrationManager = pCelebrations_ReelBoost;
		}

		/// <summary>
		/// A standard set: iNumberOfRows rows per reel, reels at GetRectForReel, landing chained
		/// through HandleReelLandedEvent; set 0 starts active and visible.
		/// </summary>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylineShapes, PhantomColor[] paylineShapeColors, int[][] reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylineShapes, paylineShapeColors, reelProbs);
			bool bBaseSet = iSetID == 0;
			HydraReelSet pSet = new HydraReelSet();
			pSet.SetNumberOfReels(reelProbs.Length);
			pSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			pSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			pSet.SetReelSetID(iSetID);
			pSet.AttachPaylineShapes(paylineShapes);
			pSet.AttachPaylineColors(paylineShapeColors);
			pSet.SetBetPerLine(betPerLine);
			pSet.SetPaylinesBetCount((int)m_iPaylinesBetCount);
			for (int i = 0; i < reelProbs.Length; i++)
			{
				pSet.Add(new HydraSlotReel(i, symbols, reelProbs[i], iNumberOfRows, GetRectForReel(iSetID, i, reelProbs.Length)));
			}
			pSet.AttachPaylineRenderer(new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable));
			pSet.SetIsActive(bBaseSet);
			pSet.SetIsVisible(bBaseSet);
			pSet.SetDoBroadcastLineInfo(bBaseSet);
			pSet.Init();
			pListReelSets.Add(pSet);
		}

		/// <summary>
		/// The reels share the middle of the view in equal columns.
		/// </summary>
		protected virtual PhantomRect GetRectForReel(int iSetID, int iReelID, int iNumberOfReels)
		{
			float fWidth = 0.8f / iNumberOfReels;
			return new PhantomRect(0.1f + iReelID * fWidth, 0.15f, fWidth, 0.6f);
		}

		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			m_pSprite_BonusEndSound.Update();
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, HandleShowNewWinningLine);
		}

		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, HandleShowNewWinningLine);
		}

		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			iNumberOfBonusSymbolsLanded = 0;
			StopAllAnticipations();
		}

		/// <summary>
		/// Counts the bonus symbols the reel shows, then stops the next reel (later while
		/// anticipating).
		/// </summary>
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);
			HydraReelSet pSet = GetReelSet(iSetID);
			for (int iRow = 1; iRow <= pSet.GetNumberOfVisibleRowsForReel(iReelID); iRow++)
			{
				HydraSymbol pSymbol = pSet.GetHydraSymbolImage(iReelID, iRow);
				if (pSymbol.IsBonusSymbol())
				{
					iNumberOfBonusSymbolsLanded++;
					if (!m_bDoingSkillStop)
					{
						PlayBonusLanding(iSetID, iReelID, pSymbol);
					}
				}
			}
			if (iReelID + 1 < pSet.GetNumberOfReels() && !m_bDoingSkillStop)
			{
				pSet.StopReel(iReelID + 1, m_bDoingAnticipation ? ANTICIPATION_DURATION : REEL_STOP_INTERVAL);
			}
		}

		/// <summary>
		/// Reel iReelID of the set spins on for ANTICIPATION_DURATION.
		/// </summary>
		protected void DoReelAnticipation(int iSetID, int iReelID)
		{
			m_bDoingAnticipation = true;
			HydraReelSet pSet = GetReelSet(iSetID);
			if (iReelID < pSet.GetNumberOfReels() && !pSet.IsReelDoneSpinning(iReelID) && !m_bDoingSkillStop)
			{
				pSet.StopReel(iReelID, ANTICIPATION_DURATION);
			}
		}

		protected void StopAllAnticipations()
		{
			m_bDoingAnticipation = false;
		}

		/// <summary>
		/// Bonus symbols that award free spins: the heat meter free spins (a retrigger during them).
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			int iFreeSpins = GetNumberOfFreeSpinsAwarded(iNumberOfBonusSymbolsLanded, m_bDoingFreeSpins);
			if (iFreeSpins <= 0)
			{
				return;
			}
			int iSetID = m_bDoingFreeSpins ? 1 : 0;
			PlayBonusTriggeredSample();
			HydraReelSet pSet = GetReelSet(iSetID);
			for (int iReel = 0; iReel < pSet.GetNumberOfReels(); iReel++)
			{
				for (int iRow = 1; iRow <= pSet.GetNumberOfVisibleRowsForReel(iReel); iRow++)
				{
					HydraSymbol pSymbol = pSet.GetHydraSymbolImage(iReel, iRow);
					if (pSymbol.IsBonusSymbol())
					{
						PlayBonusTriggeredOnSymbol(pSymbol, iSetID);
					}
				}
			}
			if (m_bDoingFreeSpins)
			{
				AdjustNumberOfFreeSpins(iFreeSpins, true);
				AddRetriggerBonusToQueue(theQueue);
				return;
			}
			BonusInformation pFreeSpins = new BonusInformation();
			pFreeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
			pFreeSpins.iUniqueID = BONUSID_HEAT_METER;
			pFreeSpins.bNeedsToShowPaylineInfo = true;
			pFreeSpins.bNeedToShowTriggeredText = true;
			pFreeSpins.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(BONUSID_HEAT_METER);
			pFreeSpins.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(BONUSID_HEAT_METER);
			pFreeSpins.iFreeSpinCount = iFreeSpins;
			SetWinningLinesForBonus(pFreeSpins, iSetID);
			AddBonusToQueue(pFreeSpins, theQueue);
		}

		/// <summary>
		/// The last free spin ends with the bonus end (its sound plays out).
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			if (m_bDoingFreeSpins && !FreeSpinsRemain() && GetCurrentBonusID() == BONUSID_HEAT_METER)
			{
				BonusInformation pEnd = new BonusInformation();
				pEnd.iUniqueID = BONUSID_BONUS_END;
				pEnd.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(BONUSID_BONUS_END);
				pEnd.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(BONUSID_BONUS_END);
				AddBonusToQueue(pEnd, theQueue);
			}
		}

		/// <summary>
		/// A retrigger during the free spins (its spins already added): the game queues its own
		/// rounds.
		/// </summary>
		protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
		}

		/// <summary>
		/// The free spins nBonusSymbols bonus symbols award (bRetrigger: landed during free spins);
		/// 0 for none.
		/// </summary>
		protected virtual int GetNumberOfFreeSpinsAwarded(int nBonusSymbols, bool bRetrigger)
		{
			return nBonusSymbols >= BONUS_SYMBOLS_TO_TRIGGER ? HEAT_METER_FREE_SPINS : 0;
		}

		public override void InitBonus()
		{
			base.InitBonus();
			if (GetCurrentBonusID() == BONUSID_BONUS_END)
			{
				PlayBonusTallySample();
			}
		}

		/// <summary>
		/// A Reel Boost bonus only shows something (a retrigger's TRIGGERED for its trigger time, the
		/// bonus end for its sound's length): it is over once shown. A game with a bonus round of
		/// its own overrides this without calling the base.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			CheckPayoutStatus();
		}

		/// <summary>
		/// The free spins play on set 1 with their music; the heat meter bonus starts.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			StopBonusIntroLoopSample();
			SetFreeSpinSetActive(true);
			PhantomSample pMusic = GetFreeSpinMusicSample();
			if (pMusic != null)
			{
				pMusic.Loop();
			}
			InitHeatMeterBonus();
		}

		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			SetFreeSpinSetActive(false);
			PhantomSample pMusic = GetFreeSpinMusicSample();
			if (pMusic != null)
			{
				pMusic.Stop();
			}
			PhantomSample pEnd = GetBonusEndSample();
			if (pEnd != null && !bInstaSpinsEnabled)
			{
				m_pSprite_BonusEndSound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + pCelebrations_ReelBoost.GetBonusEndPlayDelay(), pEnd);
			}
		}

		public override void InitFreeSpinsTriggered()
		{
			base.InitFreeSpinsTriggered();
			PlayBonusIntroLoopSample();
		}

		private void SetFreeSpinSetActive(bool bFreeSpins)
		{
			for (int i = 0; i < pListReelSets.Size(); i++)
			{
				bool bActive = (i == 1) == bFreeSpins;
				pListReelSets[i].SetIsActive(bActive);
				pListReelSets[i].SetIsVisible(bActive);
				pListReelSets[i].SetDoBroadcastLineInfo(bActive);
			}
		}

		/// <summary>
		/// The storyboard music is the first of the game's storyboard samples.
		/// </summary>
		public override PhantomSample GetStoryboardMusicSample()
		{
			PhantomSample[] pSamples = GetStoryboardSampleArray();
			return (pSamples != null && pSamples.Length > 0) ? pSamples[0] : null;
		}

		/// <summary>
		/// Opening the paycharts fades the pay details of the reels out.
		/// </summary>
		public override void HandleOpenPaycharts()
		{
			base.HandleOpenPaycharts();
			FadePayDetails(PhantomUtil.PhantomGetTimeMS(), 1f, 0f, 250f);
		}

		protected virtual void FadePayDetails(float fStartTime, float fStartFade, float fEndFade, float fDuration)
		{
		}

		protected virtual void HandleShowNewWinningLine(SlotEvent e)
		{
		}

		protected virtual void InitHeatMeterBonus()
		{
		}

		protected virtual float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			return bInstaSpinsEnabled ? 0f : 2000f;
		}

		protected float GetTimeToTransitionOutOfForBonus(int iBonusID)
		{
			if (bInstaSpinsEnabled)
			{
				return 0f;
			}
			return iBonusID == BONUSID_BONUS_END ? GetBonusEndSampleDuration() : 500f;
		}

		protected virtual PhantomSample[] GetStoryboardSampleArray()
		{
			return null;
		}

		protected virtual void PlayBonusLanding(int iSetID, int iReelID, HydraSymbol pSymbol)
		{
		}

		protected virtual void PlayBonusTriggeredOnSymbol(HydraSymbol pSymbol, int iSetID)
		{
			pSymbol.StartAnimation(WinningLineTypes.BONUS);
		}

		protected virtual void PlayBonusTriggeredSample()
		{
		}

		protected virtual void PlayBonusIntroLoopSample()
		{
		}

		protected virtual void StopBonusIntroLoopSample()
		{
		}

		protected virtual void PlayBonusTallySample()
		{
		}

		protected virtual PhantomSample GetFreeSpinMusicSample()
		{
			return null;
		}

		protected virtual PhantomSample GetBonusEndSample()
		{
			return null;
		}

		protected virtual float GetBonusEndSampleDuration()
		{
			return 0f;
		}
	}
}
