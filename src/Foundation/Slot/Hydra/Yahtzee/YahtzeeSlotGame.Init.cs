/*
 * Builds the Yahtzee slot game's interface and reel machinery: the play-bonus button, the dice
 * storage lists, reel sets of five reels, paychart pages with navigation, celebrations and the
 * change-bet warning popup. Each reel set is wired back to this game through delegates. When a
 * reel set needs a payout multiplier, it gets iWildMultiplierTotal from GetMultiplierForPayout.
 * PaylineUsesMultiplierForPayout decides whether that multiplier counts for a given line, which
 * happens when the line holds a wild symbol.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Yahtzee
{
	/// <summary>
	/// Dice-themed reel slot game.
	/// </summary>
	public partial class YahtzeeSlotGame : HydraReelSlotGame
	{
		public override void InitButtons()
		{
			// The button takes its rectangle and centre from coordinate entry 16 and its four
			// state textures from PlayBonusButtons indices 0 to 3, so that array needs at least
			// four entries.
			pButton_PlayBonus = new HydraPhantomButton(
				pList_YahtzeeCoords.At(16),
				pList_YahtzeeCoords.At(16).Center(),
				pAssetMap_Yahtzee.pTexture_PlayBonusButtons[0],
				pAssetMap_Yahtzee.pTexture_PlayBonusButtons[1],
				pAssetMap_Yahtzee.pTexture_PlayBonusButtons[2],
				pAssetMap_Yahtzee.pTexture_PlayBonusButtons[3]
			);
			pButton_PlayBonus.SetEnabled(false);
			pButton_PlayBonus.SetControlName(sPlayBonusControlName);
			// Presses are routed to PlayBonusButtonHandler with event ID 0, so the handler sees
			// this ID for this button.
			pButton_PlayBonus.buttonEventHandler = new HydraPhantomButton.HandleButtonEvent(PlayBonusButtonHandler);
			pButton_PlayBonus.SetEventID(0);
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			// Both lists are created after the base setup runs; calling this again replaces them
			// with empty lists and drops any dice already held.
			rolledDiceStorage = new PhantomArrayList<YahtzeeBonusDice>();
			lockedDiceStorage = new PhantomArrayList<YahtzeeBonusDice>();
		}

		// Quick init of ReelSets, these cover the multiple ways of arranging 5 reels 
		// with respects to the reel stops.
		protected override void InitReelSet(
			int reelSetID,
			long betPerLine,
			HydraSymbol[] symbols,
			int[][] paylines,
			PhantomColor[] paylineColors,
			int[][] reelProbs
		)
		{
			HydraReelSet reelSet = new HydraReelSet();

			// These callbacks let the reel set report landed reels to this game and ask it for the
			// multiplier during payout.
			reelSet.AttachHandleReelLandedEventDelegate(this.HandleReelLandedEvent);
			reelSet.AttachGetMultiplierForPayoutDelegate(this.GetMultiplierForPayout);
			reelSet.AttachPaylineUsesMultiplierForPayoutDelegate(this.PaylineUsesMultiplierForPayout);

			reelSet.SetReelSetID(reelSetID);
			reelSet.SetBetPerLine(m_iBetPerLine);
			reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			reelSet.AttachPaylineShapes(paylines);
			reelSet.AttachPaylineColors(paylineColors);

			// Reel i draws its probabilities from reelProbs[i], so reelProbs must have at least
			// five rows; each reel also gets its own clip rectangle for this set.
			for (int i = 0; i < 5; ++i)
			{
				HydraSlotReel newReel = new HydraSlotReel(i, symbols, reelProbs[i], 3, GetClipRectForReelOnSet(reelSetID, i));
				newReel.SetReelStopSound(assetMap_HydraBase.pSample_reelstop);
				reelSet.Add(newReel);
			}

			HydraPaylineRenderer paylineRenderer = new HydraPaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
			paylineRenderer.SetPaylineThickness(12.0f);
			reelSet.AttachPaylineRenderer(paylineRenderer);

			// Init runs only after the reels and payline renderer are attached, so it sees the
			// complete set.
			reelSet.Init();

			// Sets are appended, so their position in pListReelSets follows call order rather than
			// reelSetID.
			pListReelSets.Add(reelSet);
		}

		/// <summary>
		/// Returns the multiplier for payouts
		/// </summary>
		public override int GetMultiplierForPayout()
		{
			// The field is read at call time, so payouts use whatever total the game holds when
			// the reel set asks.
			return iWildMultiplierTotal;
		}

		/// <summary>
		/// Returns true if a payline uses the multiplier
		/// </summary>
		public virtual bool PaylineUsesMultiplierForPayout(PhantomArrayList<HydraSymbol> pList_PaylineSymbols, int iPaylineIndex)
		{
			// Scans the line from the first symbol and stops at the first wild. For example,
			// symbols A, Wild, B return true at index 1, and an empty line returns false.
			for (int i = 0; i < pList_PaylineSymbols.Size(); ++i)
			{
				if (pList_PaylineSymbols.At(i).SymbolIsWild())
				{
					return true;
				}
			}
			return false;
		}

		public override void InitPaycharts()
		{
			m_pPaychartObject = new HydraPaychart();
			m_pPaychartObject.SetPayglassDrawRect(GetReelPlateDrawRect());

			// Pages are added in texture array order; an empty array leaves the paychart with no
			// pages.
			for (int i = 0; i < pAssetMap_Yahtzee.pTextures_Paycharts.Length; ++i)
			{
				m_pPaychartObject.AddPaychartPage(pAssetMap_Yahtzee.pTextures_Paycharts[i]);
			}
			// Each navigation button uses the coordinate entry at its enum index for both its
			// rectangle and its centre.
			m_pPaychartObject.ActivateNavigationButton(
				(int)HydraPaychart.NavigationButtonIndex.NEXT,
				pAssetMap_Yahtzee.pTextures_NextButton,
				pList_HydraPaychartCoords.At((int)HydraPaychart.NavigationButtonIndex.NEXT),
				pList_HydraPaychartCoords.At((int)HydraPaychart.NavigationButtonIndex.NEXT).Center(),
				assetMap_HydraBase.pSample_helpNext
			);
			m_pPaychartObject.ActivateNavigationButton(
				(int)HydraPaychart.NavigationButtonIndex.PREVIOUS,
				pAssetMap_Yahtzee.pTextures_BackButton,
				pList_HydraPaychartCoords.At((int)HydraPaychart.NavigationButtonIndex.PREVIOUS),
				pList_HydraPaychartCoords.At((int)HydraPaychart.NavigationButtonIndex.PREVIOUS).Center(),
				assetMap_HydraBase.pSample_helpPrevious
			);
			m_pPaychartObject.ActivateNavigationButton(
				(int)HydraPaychart.NavigationButtonIndex.RETURN,
				pAssetMap_Yahtzee.pTextures_ReturnButton,
				pList_HydraPaychartCoords.At((int)HydraPaychart.NavigationButtonIndex.RETURN),
				pList_HydraPaychartCoords.At((int)HydraPaychart.NavigationButtonIndex.RETURN).Center(),
				assetMap_HydraBase.pSample_helpReturnToGame
			);
			m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_help);
		}

		public override void InitCelebrations()
		{
			// The base setup runs first, then pSlotCelebrationManager is replaced with a
			// YahtzeeCelebrations instance, so the casts below act on the new object.
			base.InitCelebrations();

			// Create celebration
			pSlotCelebrationManager = new YahtzeeCelebrations(m_bShowAsCash);
			(pSlotCelebrationManager as YahtzeeCelebrations).SetCounterLoop(pAssetMap_Yahtzee.pSample_BangupYahzeeLOOP);
			(pSlotCelebrationManager as YahtzeeCelebrations).SetStinger(pAssetMap_Yahtzee.pSample_BangupYahtzeeEnd1);
			(pSlotCelebrationManager as YahtzeeCelebrations).SetBigWinTextures(
				pAssetMap_Yahtzee.pTexture_BigWin,
				pList_YahtzeeCoords.At(138),
				pAssetMap_Yahtzee.pAnims_ChanceyBigWin,
				pList_YahtzeeCoords.At(262),
				pAssetMap_Yahtzee.pAnims_BigWinLoop,
				pList_YahtzeeCoords.At(140),
				pList_YahtzeeCoords.At(141)
			);
			(pSlotCelebrationManager as YahtzeeCelebrations).SetBigWinSound(pAssetMap_Yahtzee.pSample_BigWin);

			pSlotCelebrationManager.SetUsesCounterloop(true);
			pSlotCelebrationManager.AddMainParticleSystem(assetMap_HydraBase.pParticle_CoinSpray, (int)HydraSlotCelebrations.ParticleSystemChannel.CELEBRATION);
		}

		public override void InitInfotexts()
		{
		}

		protected override void InitChangeBetWarningInterface()
		{
			pSlotChangeBetWarningInterface = new HydraChangeBetWarningInterface(assetMap_HydraBase.pTexture_whiteBox);
			pSlotChangeBetWarningInterface.ActivatePopupTexture(pAssetMap_Yahtzee.pTexture_Warning);
			pSlotChangeBetWarningInterface.SetPopupMidPosition(pList_YahtzeeCoords.At(9).Center());
			// Choice 0 is the yes button and choice 1 the no button; both are passed no sound.
			pSlotChangeBetWarningInterface.ActivateChoiceButton(
				0,
				pAssetMap_Yahtzee.pTextures_YesButtons,
				pList_YahtzeeCoords.At(10),
				pList_YahtzeeCoords.At(10).Center(),
				null
			);
			pSlotChangeBetWarningInterface.ActivateChoiceButton(
				1,
				pAssetMap_Yahtzee.pTextures_NoButtons,
				pList_YahtzeeCoords.At(11),
				pList_YahtzeeCoords.At(11).Center(),
				null
			);
		}
	}
}
