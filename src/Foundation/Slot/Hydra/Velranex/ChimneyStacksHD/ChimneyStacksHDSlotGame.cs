/*
 * Runs a five-reel, four-row, 40-line slot on top of HydraReelSlotGame, with a main reel set 0 and
 * a free-spin reel set 1 that swap in and out along with their reel plates. Reel landings drive
 * landing sounds, bonus-symbol highlights, reel anticipation and, during free spins, the locking
 * of reels that land a stacked wild. After a spin, the pre-pay and post-pay queue builders push
 * numbered bonus rounds: trigger, free spins with click-to-continue, transition out, tally, and
 * five of a kind. InitBonus starts each round's timed sprite actions, and UpdateBonus waits on the
 * shared pSprite_DummyTimer before calling CheckPayoutStatus to move on. Every reel query goes
 * through GetAppropriateReelSet, so its target follows m_bDoingFreeSpins at the moment of the
 * call.
 */
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot.Hydra.Velranex;
using RENNOTIA.Slot.Animation3;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ChimneyStacksHD
{    
	/// <summary>
	/// Holds the reel sets, sprites and per-spin bonus state of the game. Most per-reel arrays and
	/// lists here are sized 5 and indexed by reel ID, so they assume the five reels that the
	/// payline configuration and the reel rect lookups provide.
	/// </summary>
	public class ChimneyStacksHDSlotGame : HydraReelSlotGame
	{
		private const float _FLOAT0 = 0.0f;
		private const float _FLOAT1 = 1.0f;
		private const float _FLOAT_HALF = 0.5f;
		/// <summary>
		/// Used as the free-spin music fade-in duration and as the transition-out time of the
		/// free-spins bonus round.
		/// </summary>
		private const float _SHORT_DURATION = 125.0f;
		/// <summary>
		/// Rows per reel handed to every HydraSlotReel; the bonus-symbol scans elsewhere walk rows
		/// 1 through 4 to match it.
		/// </summary>
		private const int iNumberOfRows = 4;
		/// <summary>
		/// Despite its name, serves as the common 750 ms fade and delay length for the
		/// five-of-a-kind, stacked-wild and free-spin trigger sequences.
		/// </summary>
		private const float _PAYCHART_MOVE_DURATION = 750.0f;
		/// <summary>
		/// Symbol tables for reel set 0 (11 main symbols) and reel set 1 (13 free symbols), filled
		/// in InitSymbolLists.
		/// </summary>
		private HydraSymbol[] pSymbols_Main;
		private HydraSymbol[] pSymbols_Free;

		private PhantomSprite sampleWild;
		private PhantomSprite pSpriteFreeSpinWon;
		private PhantomSprite pSpriteFreeSpin;
		private PhantomSprite pSpriteFreeSpinTransIN;
		private PhantomSprite pSpriteFreeSpinTransOUT;
		private PhantomSprite pSpriteTallyFont;
		private PhantomSprite pSpriteTallyScreen;
		private PhantomSprite pSpriteTallyOut;
		/// <summary>
		/// These three lists each get one entry per reel in InitPhantomSprites: spinning smoke, the
		/// stacked-wild landing effect, and the overlay left on a locked wild reel.
		/// </summary>
		private PhantomArrayList<PhantomSprite> pSprite_OverlaySpinningStackedWildSmoke;
		private PhantomArrayList<PhantomSprite> pList_WildStackLandingSprites;
		private PhantomArrayList<PhantomSprite> pList_WildStackLockedAecomp;
		private PhantomSprite freeSpinClickToContinueLoop;
		private PhantomSprite freeSpinTriggerSound;
		private PhantomSprite freeSpinTally;
		private PhantomSprite pSoundFiveOfKing;
		private PhantomSprite pSpriteBlackBox;
		/// <summary>
		/// Counts the free-spin win up inside pSpriteTallyFont during the tally round.
		/// </summary>
		protected CreditAccumulator pCreditAccumulator_Tally;
		private PhantomArrayList<PhantomSample> pSampleSoundsWildWoosh;
		private PhantomSprite pReelPlates;
		private PhantomSprite pFSReelPlates;
		private PhantomSprite pReelPlateBricksOverlay;
		private PhantomSprite pReelPlateFSBricksOverlay;
		private ChimneyStacksHDAssetMap assetMap_ChimneyStacksHD;
		/// <summary>
		/// Cleared every spin; the tally round is only queued while it is false.
		/// </summary>
		private bool freeSpins_IsRetriggred;
		/// <summary>
		/// Bonus symbols counted during the current spin's landings. It also serves as the 1-based
		/// index into pSprites_BonusSymbolOverlays and as the stop count in
		/// SetWinningLinesForBonus.
		/// </summary>
		private int bonus_SymbolCount;
		/// <summary>
		/// A single particle sprite spliced into three compositions: the free-spin screen and both
		/// transitions. Starting or stopping it therefore affects all three at once.
		/// </summary>
		private PhantomSprite pPartickeSmokeTransIn;
		public HydraVelranexAssetMap assetMap_VelranexBase;
		/// <summary>
		/// Per-reel dimming boxes, drawn between the symbol layers of the free-spin reel set by
		/// RenderBetweenSymbolsLayer.
		/// </summary>
		private PhantomSprite[] pSprites_ReelFade = new PhantomSprite[5];
		/// <summary>
		/// One highlight overlay per counted bonus symbol. Three are enough because bonus symbols
		/// are only counted on reels 0, 2 and 4, and the count is reset every spin.
		/// </summary>
		private PhantomSprite[] pSprites_BonusSymbolOverlays = new PhantomSprite[3];
		/// <summary>
		/// Marks reels locked by a stacked wild during free spins so that FullReelWildReelsDimmer
		/// leaves them undimmed.
		/// </summary>
		private bool[] bFullWildReels = new bool[5];
		/// <summary>
		/// Never drawn. It serves as a timer: its queued dummy actions decide when UpdateBonus may
		/// call CheckPayoutStatus.
		/// </summary>
		private PhantomSprite pSprite_DummyTimer = new PhantomSprite();
		PhantomSprite pSprite_FiveOfKind = new PhantomSprite();

		PhantomArrayList<PhantomSprite> pSpriteList_WildTextCustom = new PhantomArrayList<PhantomSprite>();

		PhantomPoint mPhantomMidPoint = new PhantomPoint(0.5f, 0.5f);

		/// <summary>
		/// Click-to-continue phase: 0 while waiting for input, 1 once the transition out has been
		/// started.
		/// </summary>
		int iSubState = 0;
		/// <summary>
		/// Set when the second bonus symbol lands, which lengthens the following reel stop in
		/// HandleReelLandedEvent. Cleared every spin.
		/// </summary>
		bool DoReelAnticipation = false;

		float fDefaultPaylineCycleRate;
		/// <summary>
		/// Length of the bonus-symbol overlay animation. It is read once in InitPhantomSprites and
		/// used to time when the overlays stop and fade.
		/// </summary>
		float fBonusSymbolAnimationDuration;

		public ChimneyStacksHDSlotGame()
		{
		}

		public override string GetSlotName()
		{
			return "Chimney Stacks HD";
		}
		public override PhantomSample GetIntroMusic()
		{
			return assetMap_ChimneyStacksHD.ChimneyStackstSounds[3];
		}
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();

			// A fixed 40-line game in which all 40 lines are bet.
			this.m_iNumberOfPaylines = 40;
			this.m_iPaylinesBetCount = 40L;
			this.m_iBetPerLine = CONFIG_defaultBetPerLine;
			this.m_iFeatureBet = 10L;
		}

		protected override void InitializeAssetMaps()
		{
			base.InitializeAssetMaps();

			// Both maps are registered with assetMapManager. The game's own map supplies math,
			// coordinates, animations and sounds; the base map supplies the coin particle systems
			// that celebrations use.
			this.assetMap_ChimneyStacksHD = new ChimneyStacksHDAssetMap(this.atlas);
			this.assetMapManager.Add(this.assetMap_ChimneyStacksHD);
			assetMap_VelranexBase = new HydraVelranexAssetMap(atlas);
			assetMapManager.Add(assetMap_VelranexBase);
		}
		public override void InitMathModel()
		{
			base.InitMathModel();

			// Builds the math model from the game map's loader, so assetMap_ChimneyStacksHD must
			// already be set by InitializeAssetMaps.
			this.mathModel = new ChimneyStacksHDMathModel();
			this.mathModel.SetMathLoader(this.assetMap_ChimneyStacksHD.mathLoader);
			this.mathModel.InitMathVars();
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			m_fPaylineCycleRate = 20000.0f;
		}

		protected override void InitBaseGameCoords()
		{
			base.InitBaseGameCoords();
			// Replaces the first base-game coordinate with coordinate rect 0, the same rect that
			// InitPaycharts uses as the paychart draw area.
			this.pList_HydraBaseCoords[0] = this.assetMap_ChimneyStacksHD.coordLoader.GetRect(0);
		}
		protected override void InitSymbolLists()
		{
			// Every symbol in both sets is sized from coordinate rect 13.
			PhantomRect rectSymbol = this.assetMap_ChimneyStacksHD.coordLoader.GetRect(13);

			/// Main symbols

			pSymbols_Main = new HydraSymbol[11];
			pSymbols_Free = new HydraSymbol[13];

			int i = 0;

			// Main symbol i takes pay table entry i from the math model.
			for (i = 0; i < 11; i++)
			{
				HydraSymbol symbol = new HydraSymbol(i, this.assetMap_ChimneyStacksHD.pAnims_MainSymbols[i], rectSymbol.w, rectSymbol.h);
				symbol.SetSymbolPay(this.mathModel.GetHydraSymbolPays(i));
				pSymbols_Main[i] = symbol;
			}

			// Symbol 0 is the main-game wild. Symbol 10 is flagged as bonus and scatter and is
			// explicitly given no wild behavior.
			pSymbols_Main[0].SetWildBehavior(true, true);

			pSymbols_Main[10].SetIsBonusSymbol(true);
			pSymbols_Main[10].SetWildBehavior(false, false);
			pSymbols_Main[10].SetIsScatterSymbol(true);
			assetMap_ChimneyStacksHD.aeCompAnims[15].SetAttachedLayersToAnimateSimultaneously(false);
			assetMap_ChimneyStacksHD.aeCompAnims[15].CreateRelativeClipRect(rectSymbol);
			// PlayBonusLanding later plays entry 1 of the bonus symbol's composition list, and
			// HandleShowWinningLine adds separate overlays cloned from composition 23.
			pSymbols_Main[10].SetAECompAsSymbolAnimation(assetMap_ChimneyStacksHD.aeCompAnims[14]);
			pSymbols_Main[10].SetAECompAsSymbolAnimation(assetMap_ChimneyStacksHD.aeCompAnims[23]);
			pSymbols_Main[0].SetAECompAsSymbolAnimation(assetMap_ChimneyStacksHD.aeCompAnims[15]);
			pSymbols_Main[0].SetAECompAsSymbolAnimation(assetMap_ChimneyStacksHD.aeCompAnims[24]);
			/// Free symbols

			for (i = 0; i < 13; i++)
			{
				// Free symbol i takes pay entry i + 11, after the 11 main entries; for example,
				// free symbol 2 reads entry 13.
				HydraSymbol symbol = new HydraSymbol(i, this.assetMap_ChimneyStacksHD.pAnims_FreeSymbols[i], rectSymbol.w, rectSymbol.h);
				symbol.SetSymbolPay(this.mathModel.GetHydraSymbolPays(i + 11));
				pSymbols_Free[i] = symbol;
			}
			
			// Free symbols 0 to 3 are all wild, use their own render behavior and are not
			// adjustable. The stacked-wild code looks for them: index 0 in row 1 locks a reel, and
			// indexes 0 and 3 place the landing effect.
			pSymbols_Free[0].SetWildBehavior(true, true);
			pSymbols_Free[1].SetWildBehavior(true, true);
			pSymbols_Free[2].SetWildBehavior(true, true);
			pSymbols_Free[3].SetWildBehavior(true, true);
			pSymbols_Free[0].SetRenderBehavior(true, true);
			pSymbols_Free[1].SetRenderBehavior(true, true);
			pSymbols_Free[2].SetRenderBehavior(true, true);
			pSymbols_Free[3].SetRenderBehavior(true, true);
			pSymbols_Free[0].SetIsAdjustable(false);
			pSymbols_Free[1].SetIsAdjustable(false);
			pSymbols_Free[2].SetIsAdjustable(false);
			pSymbols_Free[3].SetIsAdjustable(false);

			// Symbol 3 draws composition 22 1.5 symbol heights above itself, and symbol 0 draws it
			// 1.5 heights below. Row centers sit at 0.5h, 1.5h, 2.5h and 3.5h, so symbol 0 on the
			// top row lands at 0.5h + 1.5h = 2h, the middle of a four-row reel.
			AnimatingAEComposition newAE = assetMap_ChimneyStacksHD.aeCompAnims[22].Clone() as AnimatingAEComposition;

			pSymbols_Free[3].SetAECompAsSymbolAnimationWithOffset(newAE,
			                                                      new PhantomPoint(0, -(rectSymbol.h * 1.5f)));

			pSymbols_Free[0].SetAECompAsSymbolAnimationWithOffset(newAE,
			                                                      new PhantomPoint(0, rectSymbol.h * 1.5f));
		}

		public override void InitPaycharts()
		{
			base.InitPaycharts();

			PhantomRect rectDrawChart = this.assetMap_ChimneyStacksHD.coordLoader.GetRect(0);

			this.m_pPaychartObject.SetPayglassDrawRect(rectDrawChart);

			// Builds four paychart pages from compositions 9 through 12, in page order.
			for (int i = 0; i < 4; i++)
			{
				PhantomSprite tPayChartSprite = new PhantomSprite();
				tPayChartSprite.CreateFromAnimatingTileMap(this.assetMap_ChimneyStacksHD.aeCompAnims[9 + i]);

				this.m_pPaychartObject.AddPaychartPageSprite(tPayChartSprite);
			}

			this.m_pPaychartObject.SetPaychartOpenSound(this.assetMap_HydraBase.pSample_ButtonClick);
			this.m_pPaychartObject.AddElementSprite(pReelPlateBricksOverlay, rectDrawChart, 0, true, 2);
		}

		/// <summary>
		/// This handler and the two after it only play the shared button click sound.
		/// </summary>
		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			this.assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		public override void HandleNextPaychart(SlotEvent e)
		{
			this.assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		public override void HandlePreviousPaychart(SlotEvent e)
		{
			this.assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			// Base and free-spin reel plates. The free-spin plate sprite starts at fade 0;
			// CalibrateFreeSpins swaps it in and CalibrateBaseSpin swaps it back.
			this.spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_ChimneyStacksHD.aeCompAnims[2], this.mPhantomMidPoint, 1.0f);
			this.spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_ChimneyStacksHD.aeCompAnims[25], this.mPhantomMidPoint, 1.0f);
			this.pReelPlates = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_ChimneyStacksHD.aeCompAnims[1], this.mPhantomMidPoint, 1.0f);
			this.pFSReelPlates = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_ChimneyStacksHD.aeCompAnims[4], this.mPhantomMidPoint, 0.0f);
			this.pReelPlateBricksOverlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_ChimneyStacksHD.aeCompAnims[3], this.mPhantomMidPoint, 1.0f);
			this.pReelPlateFSBricksOverlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_ChimneyStacksHD.aeCompAnims[3], this.mPhantomMidPoint, 1.0f);
			this.sampleWild = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_ChimneyStacksHD.aeCompAnims[22], this.mPhantomMidPoint, 1.0f);
			this.pSprite_FiveOfKind = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_ChimneyStacksHD.aeCompAnims[5], this.mPhantomMidPoint, 0.0f);
			this.pSpriteFreeSpinWon = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_ChimneyStacksHD.aeCompAnims[19], this.mPhantomMidPoint, 0.0f);
			this.pSpriteFreeSpin = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_ChimneyStacksHD.aeCompAnims[6], this.mPhantomMidPoint, 0.0f);
			// Created once and placed into layer 48 of the free-spin screen and layer 38 of both
			// transitions, so all three show the same particles.
			this.pPartickeSmokeTransIn = PhantomSpriteFactory.CreateParticleSprite(this.assetMap_ChimneyStacksHD.pParticle_Animations[10].Clone(), this.mPhantomMidPoint, 1.0f, true, true);
			this.pSpriteFreeSpin.GetAEComp().ReplaceLayerWithPhantomSprite(48, this.pPartickeSmokeTransIn);
			this.pSpriteFreeSpinTransIN = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_ChimneyStacksHD.aeCompAnims[7], this.mPhantomMidPoint, 0.0f);
			this.pSpriteFreeSpinTransOUT = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_ChimneyStacksHD.aeCompAnims[8], this.mPhantomMidPoint, 0.0f);
			this.pSpriteFreeSpinTransIN.GetAEComp().ReplaceLayerWithPhantomSprite(38, this.pPartickeSmokeTransIn);
			this.pSpriteFreeSpinTransOUT.GetAEComp().ReplaceLayerWithPhantomSprite(38, this.pPartickeSmokeTransIn);
			// The tally text starts as "0" at fade 0; pCreditAccumulator_Tally rewrites it during
			// the tally round.
			this.pSpriteTallyFont = PhantomSpriteFactory.CreateFontSprite(this.assetMap_ChimneyStacksHD.pFont_Tally, this.assetMap_ChimneyStacksHD.coordLoader.GetMidPoint(14), 0.0f, "0", 1.0f);
			this.pSpriteTallyScreen = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_ChimneyStacksHD.aeCompAnims[17], this.mPhantomMidPoint, 0.0f);

			PhantomRect rectBlackBox = this.assetMap_ChimneyStacksHD.coordLoader.GetRect(7);
			// A box of 2048 by 1152 centered on rect 7. It stays invisible until InitFiveOfKind
			// fades it to half strength to dim the screen.
			this.pSpriteBlackBox = PhantomSpriteFactory.CreateTextureSprite(this.assetMap_HydraBase.pTexture_coloredBox, rectBlackBox.Center(), 1.0f);
			this.pSpriteBlackBox.SetDesiredDimensions(2048, 1152);
			this.pSpriteBlackBox.SetFadeLevel(0.0f);

			int i = 0;

			// Fade boxes take coordinate rects in reverse order: reel 0 uses rect 5 and reel 4
			// uses rect 1.
			for (i = 0; i < 5; i++)
			{
				PhantomRect tRect = assetMap_ChimneyStacksHD.coordLoader.GetRect(5 - i);

				PhantomSprite tSprite = PhantomSpriteFactory.CreateTextureSprite(this.assetMap_HydraBase.pTexture_coloredBox, tRect.Center(), 1.0f);

				tSprite.SetFadeLevel(0);
				tSprite.SetDesiredDimensions(tRect.w, tRect.h);

				this.pSprites_ReelFade[i] = tSprite;
			}

			for (i = 0; i < 3; i++)
			{
				// Each overlay gets its own clone so that the three can animate at different
				// times.
				PhantomSprite sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ChimneyStacksHD.aeCompAnims[23].Clone() as AnimatingAEComposition, new PhantomPoint(), 0.0f);
				pSprites_BonusSymbolOverlays[i] = sprite;
			}
			
			// All three overlays clone composition 23, so the first one's duration serves for all
			// of them.
			fBonusSymbolAnimationDuration = pSprites_BonusSymbolOverlays[0].GetAEComp().GetAnimationDuration();

			this.freeSpinClickToContinueLoop = new PhantomSprite();
			this.freeSpinTriggerSound = new PhantomSprite();
			this.freeSpinTally = new PhantomSprite();

			this.pSprite_OverlaySpinningStackedWildSmoke = new PhantomArrayList<PhantomSprite>();
			this.pList_WildStackLandingSprites = new PhantomArrayList<PhantomSprite>();
			this.pList_WildStackLockedAecomp = new PhantomArrayList<PhantomSprite>();
			this.pSampleSoundsWildWoosh = new PhantomArrayList<PhantomSample>();

			// Builds the per-reel effects. Every list gains one entry per pass, so index i in each
			// list belongs to reel i.
			for (i = 0; i < 5; i++)
			{
				PhantomSprite pPugOverlaySprite_StackedWildSmoke = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_ChimneyStacksHD.aeCompAnims[26].Clone() as AnimatingAEComposition, this.mPhantomMidPoint, 1.0f);
				PhantomSprite reelPlateSmoke = PhantomSpriteFactory.CreateParticleSprite(this.assetMap_ChimneyStacksHD.pParticle_Animations[9].Clone(), mPhantomMidPoint, 1.0f, false, true);

				pPugOverlaySprite_StackedWildSmoke.GetAEComp().ReplaceLayerWithPhantomSprite(0, reelPlateSmoke);

				this.pSprite_OverlaySpinningStackedWildSmoke.Add(pPugOverlaySprite_StackedWildSmoke);

				this.pSprite_OverlaySpinningStackedWildSmoke.At(i).SetMidPosition(this.GetReelMidPos(i));
				
				this.pSprite_OverlaySpinningStackedWildSmoke.At(i).GetAEComp().SetPlaybackInfo(0, this.pSprite_OverlaySpinningStackedWildSmoke.At(i).GetAEComp().GetEndFrame(), 30f, false, 0.0f, 0, 0);

				// also initialize the wild bits

				PhantomSprite pPugOverlaySprite_lockedWild = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_ChimneyStacksHD.aeCompAnims[21].Clone() as AnimatingAEComposition, this.mPhantomMidPoint, 0.0f);

				// Disables layers 0 to 3 and replaces layer 4 with a particle, so the landing
				// effect shows the particle in place of those layers.
				pPugOverlaySprite_lockedWild.GetAEComp().SetLayerDisabled(0, true);
				pPugOverlaySprite_lockedWild.GetAEComp().SetLayerDisabled(1, true);
				pPugOverlaySprite_lockedWild.GetAEComp().SetLayerDisabled(2, true);
				pPugOverlaySprite_lockedWild.GetAEComp().SetLayerDisabled(3, true);

				PhantomSprite lockedWildParticle = PhantomSpriteFactory.CreateParticleSprite(this.assetMap_ChimneyStacksHD.pParticle_Animations[7].Clone(), this.mPhantomMidPoint, 1.0f, false, true);

				pPugOverlaySprite_lockedWild.GetAEComp().ReplaceLayerWithPhantomSprite(4, lockedWildParticle);

				pPugOverlaySprite_lockedWild.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

				this.pList_WildStackLandingSprites.Add(pPugOverlaySprite_lockedWild);

				this.assetMap_ChimneyStacksHD.aeCompAnims[20].SetAttachedLayersToAnimateSimultaneously(false);
				PhantomSprite pPugOverlaySprite_lockedWild2 = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_ChimneyStacksHD.aeCompAnims[20].Clone() as AnimatingAEComposition, this.mPhantomMidPoint, 0.0f);

				this.pList_WildStackLockedAecomp.Add(pPugOverlaySprite_lockedWild2);

				// The same sample entry is added for every reel, so the five list entries refer to
				// one sample object, and a volume change made through any reel's entry applies to
				// all of them.
				PhantomSample wildWhooshSample = assetMap_ChimneyStacksHD.ChimneyStackstSounds[24] as PhantomSample;
				pSampleSoundsWildWoosh.Add(wildWhooshSample);

				// Wild text overlays start parked at (-1, -1) at full fade level.
				// HandleShowWinningLine moves them onto winning wilds, and ResetSpinBasedVariables
				// parks them again.
				PhantomSprite pPugOverlaySprite_WildTextCustom = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_ChimneyStacksHD.aeCompAnims[24].Clone() as AnimatingAEComposition, new PhantomPoint(-1, -1), 1.0f);
				PhantomSprite tElectricityParticle = PhantomSpriteFactory.CreateParticleSprite(assetMap_ChimneyStacksHD.pParticle_Animations[21].Clone(), this.mPhantomMidPoint, 1.0f, true, true);
				PhantomSprite tHalloParticle = PhantomSpriteFactory.CreateParticleSprite(assetMap_ChimneyStacksHD.pParticle_Animations[23].Clone(), this.mPhantomMidPoint, 1.0f, true, true);

				pPugOverlaySprite_WildTextCustom.GetAEComp().ReplaceLayerWithPhantomSprite(0, tElectricityParticle);
				pPugOverlaySprite_WildTextCustom.GetAEComp().ReplaceLayerWithPhantomSprite(3, tHalloParticle);

				pPugOverlaySprite_WildTextCustom.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

				this.pSpriteList_WildTextCustom.Add(pPugOverlaySprite_WildTextCustom);
			}
			// The base-game bricks start shown and the free-spin bricks hidden; CalibrateFreeSpins
			// and CalibrateBaseSpin swap these.
			this.sampleWild.SetFadeLevel(1.0f);
			this.pReelPlates.SetFadeLevel(1.0f);
			this.pReelPlateBricksOverlay.SetFadeLevel(1.0f);
			this.pReelPlateFSBricksOverlay.SetFadeLevel(0.0f);
			this.sampleWild.SetFadeLevel(1.0f);
			this.pSoundFiveOfKing = new PhantomSprite();
			// The accumulator writes its running amount into the tally font sprite as an
			// abbreviated money string.
			this.pCreditAccumulator_Tally = new CreditAccumulator(this.pSpriteTallyFont);
			this.pCreditAccumulator_Tally.SetUsesAbbreviatedMoneyString(true);
		}
		/// <summary>
		/// Maps reels 0 to 4 onto coordinate midpoints 12 down to 8. Any other reel falls back to
		/// (0, 0).
		/// </summary>
		PhantomPoint GetReelMidPos(int iReel)
		{
			switch (iReel)
			{
			case 0:
				return this.assetMap_ChimneyStacksHD.coordLoader.GetMidPoint(12);
			case 1:
				return this.assetMap_ChimneyStacksHD.coordLoader.GetMidPoint(11);
			case 2:
				return this.assetMap_ChimneyStacksHD.coordLoader.GetMidPoint(10);
			case 3:
				return this.assetMap_ChimneyStacksHD.coordLoader.GetMidPoint(9);
			case 4:
				return this.assetMap_ChimneyStacksHD.coordLoader.GetMidPoint(8);
			}

			return new PhantomPoint(0, 0);
		}

		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();
			// The 40-line, 5 by 4 payline shapes and colors, shared by both reel sets.
			this.pPaylineConfiguration = new PaylineConfiguration_40_Lines_5x4_Velranex();
		}

		protected override void InitReelSets()
		{
			// Set 0 uses the main symbols and set 1 the free symbols, each with its own reel
			// probabilities. Only set 0 is enabled here; set 1 stays hidden until
			// CalibrateFreeSpins.
			this.InitReelSet(0, this.m_iBetPerLine, this.pSymbols_Main, this.pPaylineConfiguration.GetPaylineShapes(), this.pPaylineConfiguration.GetPaylineColors(), (this.mathModel as ChimneyStacksHDMathModel).GetReelProbsForSet(0));
			this.InitReelSet(1, this.m_iBetPerLine, this.pSymbols_Free, this.pPaylineConfiguration.GetPaylineShapes(), this.pPaylineConfiguration.GetPaylineColors(), (this.mathModel as ChimneyStacksHDMathModel).GetReelProbsForSet(1));

			this.ToggleReelSet(0, true);
		}
		/// <summary>
		/// Turns a reel set's activity and visibility on or off together.
		/// </summary>
		void ToggleReelSet(int iSetID, bool isEnabled)
		{
			this.pListReelSets.At(iSetID).SetIsActive(isEnabled);
			this.pListReelSets.At(iSetID).SetIsVisible(isEnabled);

			this.GetReelSet(0).SetDoBroadcastLineInfo(true);
		}

		/// <summary>
		/// Builds one reel set with one reel per entry of reelProbs and appends it to
		/// pListReelSets, so a set's list index matches the order of calls (0, then 1).
		/// </summary>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			int iNumberOfReels = reelProbs.Length;

			HydraReelSet reelSet = new HydraReelSet();

			// Every reel landing in this set is routed to HandleReelLandedEvent with the set's ID.
			reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			reelSet.AttachGetMultiplierForPayoutDelegate(this.GetMultiplierForPayout);
			reelSet.SetReelSetID(iSetID);

			reelSet.AttachPaylineShapes(paylines);
			reelSet.AttachPaylineColors(paylineColors);

			reelSet.SetBetPerLine(betPerLine);
			reelSet.SetPaylinesBetCount(this.m_iPaylinesBetCount);
			reelSet.SetDoBroadcastLineInfo(true);

			// Each set gets its own renderer. The free-spin renderer is marked as not the base
			// game, and only set 1 gets the between-layers hook that draws the reel fade boxes.
			ChimneyStacksHDPaylineRenderer paylineRenderer = new ChimneyStacksHDPaylineRenderer(null, null);
			
			paylineRenderer.AddPayboxAnimation(this.assetMap_ChimneyStacksHD.aeCompAnims[13], assetMap_ChimneyStacksHD.pParticle_Animations[18].Clone(), assetMap_ChimneyStacksHD.pParticle_Animations[22].Clone());

			if (iSetID == 1)
			{
				paylineRenderer.IsBaseGame = false;
				reelSet.AttachRenderAfterFirstSymbolsLayerDelegate(RenderBetweenSymbolsLayer);
			} else
			{
				paylineRenderer.IsBaseGame = true;
			}

			reelSet.AttachPaylineRenderer(paylineRenderer);
			// New sets start inactive, hidden and not broadcasting line info; InitReelSets then
			// enables set 0.
			reelSet.SetIsActive(false);
			reelSet.SetIsVisible(false);
			reelSet.SetDoBroadcastLineInfo(false);

			for (int i = 0; i < iNumberOfReels; i++)
			{
				// Places reel i in coordinate rect 12 - i with four rows; for example, reel 0 uses
				// rect 12 and reel 4 uses rect 8.
				HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], iNumberOfRows, this.GetRectForReel(i));
				reel.SetStandardNorvaTixSpeed(0.002f);
				reelSet.Add(reel);
			}
			reelSet.Init();
			pListReelSets.Add(reelSet);
		}
		private PhantomRect GetRectForReelsForBonus(int iReelID)
		{
			PhantomRect tRect = new PhantomRect();

			switch (iReelID)
			{
			case 0:
				tRect = this.assetMap_ChimneyStacksHD.coordLoader.GetRect(12);
				break;
			case 1:
				tRect = this.assetMap_ChimneyStacksHD.coordLoader.GetRect(10);
				break;
			case 2:
				tRect = this.assetMap_ChimneyStacksHD.coordLoader.GetRect(8);
				break;
			}

			PhantomRect finalRect = tRect;

			return finalRect;
		}

		/// <summary>
		/// Spans all five reels, from the left edge of rect 12 (reel 0) to the right edge of rect 8
		/// (reel 4). For example, if rect 12 has x 100 and rect 8 has x 900 and w 150, the width is
		/// 900 + 150 - 100 = 950. This rect is the clip area for the spinning smoke.
		/// </summary>
		private PhantomRect GetRectForReelSet()
		{
			PhantomRect tRect = new PhantomRect();

			tRect = this.assetMap_ChimneyStacksHD.coordLoader.GetRect(12);
			tRect.x = this.assetMap_ChimneyStacksHD.coordLoader.GetRect(12).x;
			tRect.w = this.assetMap_ChimneyStacksHD.coordLoader.GetRect(8).x + this.assetMap_ChimneyStacksHD.coordLoader.GetRect(8).w - this.assetMap_ChimneyStacksHD.coordLoader.GetRect(12).x;

			PhantomRect finalRect = tRect;

			return finalRect;
		}

		/// <summary>
		/// Maps reels 0 to 4 onto rects 12 to 8, matching GetRectForReel. Other IDs return a
		/// default-constructed rect.
		/// </summary>
		private PhantomRect GetRectForReels(int iReelID)
		{
			PhantomRect tRect = new PhantomRect();

			switch (iReelID)
			{
			case 0:
				tRect = this.assetMap_ChimneyStacksHD.coordLoader.GetRect(12);
				break;
			case 1:
				tRect = this.assetMap_ChimneyStacksHD.coordLoader.GetRect(11);
				break;
			case 2:
				tRect = this.assetMap_ChimneyStacksHD.coordLoader.GetRect(10);
				break;
			case 3:
				tRect = this.assetMap_ChimneyStacksHD.coordLoader.GetRect(9);
				break;
			case 4:
				tRect = this.assetMap_ChimneyStacksHD.coordLoader.GetRect(8);
				break;
			}

			PhantomRect finalRect = tRect;

			return finalRect;
		}

		public override void InitCelebrations()
		{
			ChimneyStacksHDSlotCelebrations celebrations = new ChimneyStacksHDSlotCelebrations(true);
			celebrations.SetBigWinAnimation(assetMap_ChimneyStacksHD.aeCompAnims[0]);

			celebrations.InitFreeSpinSamples(
				assetMap_ChimneyStacksHD.ChimneyStackstSounds[5],
				assetMap_ChimneyStacksHD.ChimneyStackstSounds[7],
				assetMap_ChimneyStacksHD.ChimneyStackstSounds[8]);

			celebrations.SetFreeSpinMusicFadeInDuration(ChimneyStacksHDSlotGame._SHORT_DURATION);

			// Win levels scale with the 40 lines: 2 × 40 = 80 and 250 × 40 = 10000. Each level
			// pairs by index with a countup duration in bonusDurations, so a win at the 80 level
			// uses 2165 ms.
			int[] bonusLevels = new int[] {
				0 * m_iNumberOfPaylines,
				2 * m_iNumberOfPaylines,
				5 * m_iNumberOfPaylines,
				8 * m_iNumberOfPaylines,
				12 * m_iNumberOfPaylines,
				25 * m_iNumberOfPaylines,
				50 * m_iNumberOfPaylines,
				100 * m_iNumberOfPaylines,
				250 * m_iNumberOfPaylines
			};
			
			float[] bonusDurations = new float[] {
				959f, // (tally_in)
				2165f, // (tally_mid1)
				2600f, // (tally_mid2)
				4381f, // (tally_fin1)
				9686f, // (tally_fin2)
				26107f, // (tally_fin3)
				35000f,
				80172f,  // tally_prefin + tally_fin5
				160922f
			};

			celebrations.SetPlayTrailingAudioForBangups(true);

			celebrations.SetWinAmountsAndCountupDurations(bonusLevels, bonusDurations);

			// Threshold 0 is a tiny positive value and threshold 4 a very large one; they bracket
			// levels 1 to 3 at 10, 25 and 75.
			celebrations.SetThreshold(0, 0.00000000000000000001f);
			celebrations.SetThreshold(1, 10);
			celebrations.SetThreshold(2, 25);
			celebrations.SetThreshold(3, 75);
			celebrations.SetThreshold(4, 3.402823E+31f);
			// Coin particles serve levels 1 and 2 and coins-and-bills level 3, each looping with a
			// 2500 ms delay. Each level gets its own clone.
			celebrations.AddMainParticleSystem(assetMap_VelranexBase.pParticle_Coins.Clone(), 1);
			celebrations.AddMainParticleSystem(assetMap_VelranexBase.pParticle_Coins.Clone(), 2);
			celebrations.AddMainParticleSystem(assetMap_VelranexBase.pParticle_CoinsAndBills.Clone(), 3);
			celebrations.SetMainAreaParticleSystemToLoopWithDelay(1, true, 2500);
			celebrations.SetMainAreaParticleSystemToLoopWithDelay(2, true, 2500);
			celebrations.SetMainAreaParticleSystemToLoopWithDelay(3, true, 2500);

			PhantomSample[] backgroundMusic = new PhantomSample[9];

			// The loop runs i from 1 to 9, copying sounds 14 to 22 into slots 0 to 8.
			for (int i = 1; i < 10; i++)
			{
				backgroundMusic[i - 1] = (PhantomSample)this.assetMap_ChimneyStacksHD.ChimneyStackstSounds[13 + i];
			}
			celebrations.InitBaseSamples(backgroundMusic, null);
			celebrations.SetBangupFadeOutDuration(500f);

			this.pSlotCelebrationManager = celebrations;
		}

		/// <summary>
		/// Runs on every reel landing. It stops the following reel or reels, locks stacked-wild
		/// reels during free spins, picks the landing sound, and during free spins starts the
		/// stacked-wild landing effect.
		/// </summary>
		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			HydraReelSet tReelSet = GetReelSet(reelSetID);
			float curTime = PhantomUtil.PhantomGetTimeMS();

			if (reelID < tReelSet.GetNumberOfReels() - 1) //If reelID doesnt = 4 (5 reels)
			{
				// Stops the next reel. While that reel is locked, the loop keeps going, so the
				// reel after it also gets a stop call. For example, when reel 1 lands and reel 2
				// is locked, both reels 2 and 3 are told to stop.
				int iNumberOfReelsToStop = 0;

				do
				{
					iNumberOfReelsToStop++;

					if (reelID + iNumberOfReelsToStop < tReelSet.GetNumberOfReels())
					{
						float reelStopTime = 100f; // defaults

						// try a different stop time if we spun back
						if (reelID > 2 && this.DoReelAnticipation)
						{
							// With five reels, the only stop this reaches is reel 4, stopped by
							// reel 3's landing. It becomes a 1000 ms stop instead of 100 ms once
							// anticipation is on.
							reelStopTime = 1000.0f;
						}
						tReelSet.StopReel(reelID + iNumberOfReelsToStop, reelStopTime);
					}

					// Reel 4 is the last reel, so the loop ends there even when reel 4 is locked,
					// and GetReel is never asked for an index past it.
					if (reelID + iNumberOfReelsToStop == 4)
					{
						break;
					}
				} while (tReelSet.GetReel(reelID + iNumberOfReelsToStop).GetIsReelLocked());
			}

			bool isLocked = false;

			// Locking is checked only during free spins. A locked reel is marked in bFullWildReels
			// and its fade box is cleared, so it stays undimmed until ResetFullReelWildList runs.
			if (m_bDoingFreeSpins)
			{
				isLocked = LockFullyLandedStackedWild(reelID);

				if (isLocked)
				{
					this.bFullWildReels[reelID] = true;

					this.pSprites_ReelFade[reelID].SetFadeLevel(0.0f);
				}
			}

			// Bonus symbols are counted only on reels 0, 2 and 4, and only when the reel shows
			// one, skill stop is off, and the reel was not just locked. Reel 0 always counts, reel
			// 2 needs one earlier bonus, and reel 4 needs two.
			if (reelID == 0 || reelID == 2 || reelID == 4)
			{
				if (CanPlayReelLanding(reelID) && !isLocked)
				{
					if (reelID == 0 || ((bonus_SymbolCount > 0 && reelID < 3) || (bonus_SymbolCount > 1 && reelID == 4)))
					{
						bonus_SymbolCount++;
						PlayBonusLanding(reelID, curTime);

						// Sounds 0, 1 and 2 escalate with the count, and the second bonus also
						// turns on anticipation. For example, bonus symbols on reels 0 and 2 raise
						// the count to 2, play sound 1, and slow reel 4's stop to 1000 ms.
						if (bonus_SymbolCount == 1)
						{
							this.assetMap_ChimneyStacksHD.ChimneyStackstSounds[0].Play();
						} else if (bonus_SymbolCount == 2)
						{
							this.assetMap_ChimneyStacksHD.ChimneyStackstSounds[1].Play();
							this.DoReelAnticipation = true;
						} else if (bonus_SymbolCount == 3)
						{
							this.assetMap_ChimneyStacksHD.ChimneyStackstSounds[2].Play();
						}
					} else
					{
						// Plain landing sound: sound 12 for reels 0 to 3 and sound 13 for reel 4.
						// The same choice repeats in both branches below.
						if (reelID < 4)
						{
							this.assetMap_ChimneyStacksHD.ChimneyStackstSounds[12].Play();
						} else
						{
							this.assetMap_ChimneyStacksHD.ChimneyStackstSounds[13].Play();
						}
					}
				} else
				{
					if (reelID < 4)
					{
						this.assetMap_ChimneyStacksHD.ChimneyStackstSounds[12].Play();
					} else
					{
						this.assetMap_ChimneyStacksHD.ChimneyStackstSounds[13].Play();
					}
				}
			} else
			{
				if (reelID < 4)
				{
					this.assetMap_ChimneyStacksHD.ChimneyStackstSounds[12].Play();
				} else
				{
					this.assetMap_ChimneyStacksHD.ChimneyStackstSounds[13].Play();
				}
			}

			// The stacked-wild landing effect is tried for every reel that lands during free
			// spins, whether or not it was locked.
			if (this.m_bDoingFreeSpins)
			{
				if (CheckStackedWildLanding(reelID))
				{
					this.PlayStackedWildLanding(reelID);
				}
			}
		}

		/// <summary>
		/// Undims the free-spin reels before a line is shown. It then places wild text on winning
		/// wilds in the base game, and bonus overlays on a three-symbol line led by a bonus symbol.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			if (this.m_bDoingFreeSpins)
			{
				this.FullReelWildReelsDimmer(false);
			}
			base.HandleShowWinningLine(e);
			float waitTime;
			SlotEventShowWinningLine slotEventShowWinningLine = e as SlotEventShowWinningLine;
			WinningLineInfo winlineInfo = slotEventShowWinningLine.winningLines.At(slotEventShowWinningLine.currentShowingIndex);

			PhantomArrayList<HydraSymbol> winningLine = winlineInfo.GetSymbolsInPayline();
			// Position i in the line uses wild-text sprite i, and only the first
			// winningSymbolCount symbols qualify. Each sprite fades in over 500 ms and fades out
			// again once its animation duration has passed from now.
			for (int i = 0; i < 5; i++)
			{
				waitTime = PhantomUtil.PhantomGetTimeMS();
				if (i < winlineInfo.winningSymbolCount
				    && winningLine.Size() > 0
				    && i < winningLine.Size()
				    && winningLine.At(i).SymbolIsWild()
				    && !m_bDoingFreeSpins)
				{ //don't play the wild effects during free spins
					this.pSpriteList_WildTextCustom.At(i).SetMidPosition(winningLine.At(i).GetMidPosition());
					this.pSpriteList_WildTextCustom.At(i).QueueFadeFromCurrent(waitTime, _FLOAT1, 500f);
					this.pSpriteList_WildTextCustom.At(i).QueueStartAnimation(500f);
					waitTime = waitTime + this.pSpriteList_WildTextCustom.At(i).GetAEComp().GetAnimationDuration();
					this.pSpriteList_WildTextCustom.At(i).QueueFadeFromCurrent(waitTime, _FLOAT0, 500f);
				}
			}
			// This matches lines such as the bonus line built by SetWinningLinesForBonus. Each of
			// its three symbols gets an overlay that plays once and drops to fade 0 after
			// fBonusSymbolAnimationDuration.
			if (winningLine.Size() == 3 && (winningLine.At(0).IsBonusSymbol()))
			{
				for (int i = 0; i < 3; i++)
				{
					waitTime = PhantomUtil.PhantomGetTimeMS();
					HydraSymbol symbol = winningLine.At(i);
					this.pSprites_BonusSymbolOverlays[i].SetMidPosition(symbol.GetMidPosition());
					this.pSprites_BonusSymbolOverlays[i].SetFadeLevel(_FLOAT1);
					this.pSprites_BonusSymbolOverlays[i].StartAnimation();
					waitTime = waitTime + fBonusSymbolAnimationDuration;
					this.pSprites_BonusSymbolOverlays[i].QueueStopAnimation(waitTime);
					this.pSprites_BonusSymbolOverlays[i].QueueFade(waitTime, _FLOAT1, _FLOAT0, 0f);
				}
			}
		}

		/// <summary>
		/// Clears the locked-wild marks. Called when free spins trigger and when they are
		/// calibrated.
		/// </summary>
		public void ResetFullReelWildList()
		{
			for (int i = 0; i < 5; i++)
			{
				this.bFullWildReels[i] = false;
			}
		}

		/// <summary>
		/// With dimming on, reels not marked in bFullWildReels go to fade 0.5 and marked reels keep
		/// their level. With dimming off, all five clear to 0. For example, when reel 2 is locked,
		/// reels 0, 1, 3 and 4 dim and reel 2 stays clear.
		/// </summary>
		public void FullReelWildReelsDimmer(bool bShouldDim)
		{
			for (int i = 0; i < 5; i++)
			{
				if (bShouldDim == true)
				{
					if (this.bFullWildReels[i] == false)
					{
						this.pSprites_ReelFade[i].SetFadeLevel(0.5f);
					}
				} else
				{
					this.pSprites_ReelFade[i].SetFadeLevel(0f);
				}
			}
		}

		/// <summary>
		/// Each spin starts with the reels dimmed and the bonus overlays cleared.
		/// HandleShowWinningLine lifts the dim during free spins.
		/// </summary>
		public override void HandleSpinStarted(SlotEvent e)
		{
			base.HandleSpinStarted(e);
			this.FullReelWildReelsDimmer(true);
			ClearBonusSymbols();
		}

		public override bool DoesScatterIncludeFeatureBet()
		{
			return true;
		}

		/// <summary>
		/// Locks the reel when row 1 of a free-spin reel lands symbol 0. It also silences the woosh
		/// sample, plays sound 23, and returns whether it locked.
		/// </summary>
		bool LockFullyLandedStackedWild(int iReelID)
		{
			if (m_bDoingFreeSpins)
			{ //Avoid the initial check, these things shouldnt happen in the base game
				HydraSlotReel tReel = GetAppropriateReelSet().GetReel(iReelID);
				if (tReel.GetReelSymbol(1).GetIndex() == 0)
				{
					GetAppropriateReelSet().GetReel(iReelID).SetReelLocked(true);
					pSampleSoundsWildWoosh.At(iReelID).SetVolume(0.0f);
					assetMap_ChimneyStacksHD.ChimneyStackstSounds[23].Play();
					return true;
				}
			}

			return false;
		}

		//Called after Free Spins finish
		void UnLockFreeSpinLockedReels()
		{
			// Unlocks every reel of set 1 and fades its landing sprite out, so the next free-spin
			// session starts with no held wilds.
			for (int i = 0; i < GetAppropriateReelSet().GetNumberOfReels(); i++)
			{
				pListReelSets.At(1).GetReel(i).SetReelLocked(false);
				this.pList_WildStackLandingSprites.At(i).QueueFadeFromCurrent(1, 0, 1.0f);
			}
		}

		/// <summary>
		/// Returns true when GetSymbolRowOnReel gives a value above 0 for argument 0 or argument 3.
		/// </summary>
		bool CheckStackedWildLanding(int iReelID)
		{
			int iRowID1 = GetAppropriateReelSet().GetReel(iReelID).GetSymbolRowOnReel(0);
			int iRowID2 = GetAppropriateReelSet().GetReel(iReelID).GetSymbolRowOnReel(3);

			if (iRowID1 > 0 || iRowID2 > 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Finds the middle of the stack from whichever end piece is visible in rows 1 to 4. Symbol
		/// 0 shifts the point down 1.5 symbol heights and symbol 3 shifts it up 1.5, so both point
		/// at the center of a four-row stack. If several rows match, the last one found wins; with
		/// no end piece, the sprite is parked at (-1, -1).
		/// </summary>
		void PlayStackedWildLanding(int iReelID)
		{
			int i;
			HydraSlotReel tReel = GetAppropriateReelSet().GetReel(iReelID);
			float curTime = PhantomUtil.PhantomGetTimeMS();
			PhantomPoint tPoint;
			tPoint = new PhantomPoint();

			bool bAnimate = false;

			for (i = 1; i < 5; i++)
			{
				if (tReel.GetReelSymbol(i).GetIndex() == 0)
				{
					tPoint = tReel.GetSymbolMidPosition(i);
					tPoint.y += (1.5f * tReel.fSlotSymbolHeight);
					bAnimate = true;
				} else if (tReel.GetReelSymbol(i).GetIndex() == 3)
				{
					tPoint = tReel.GetSymbolMidPosition(i);
					tPoint.y -= (1.5f * tReel.fSlotSymbolHeight);
					bAnimate = true;
				}
			}

			if (bAnimate == true)
			{
				this.pList_WildStackLandingSprites.At(iReelID).SetMidPosition(tPoint);
			} else
			{
				this.pList_WildStackLandingSprites.At(iReelID).SetMidPositionXY(-1, -1);
			}

			// The landing effect plays only when row 1 holds symbol 0, the same test that locks
			// the reel. The locked overlay then starts 750 ms from now, or 350 + 750 = 1100 ms
			// from now when the landing effect played.
			if (!bInstaSpinsEnabled)
			{
				if (tReel.GetReelSymbol(1).GetIndex() == 0)
				{
					this.pList_WildStackLandingSprites.At(iReelID).QueueFade(curTime, 0.0f, 1.0f, _PAYCHART_MOVE_DURATION);
					this.pList_WildStackLandingSprites.At(iReelID).QueueStartAnimation(curTime);
					curTime += 350.0f;
				}

				curTime += _PAYCHART_MOVE_DURATION;  //fade steam in this time

				this.pList_WildStackLockedAecomp.At(iReelID).SetMidPosition(tPoint);
				this.pList_WildStackLockedAecomp.At(iReelID).QueueFadeFromCurrent(curTime, (float)1.0, (float)0.0);
				this.pList_WildStackLockedAecomp.At(iReelID).QueueStartAnimation(curTime);
			}
		}

		/// <summary>
		/// Starts the symbol's own animation 1 and the overlay chosen by bonus_SymbolCount 300 ms
		/// after fTime, then fades both out after fBonusSymbolAnimationDuration. The caller must
		/// increment bonus_SymbolCount first, so the first bonus uses overlay 0.
		/// </summary>
		protected virtual void PlayBonusLanding(int iReelID, float fTime)
		{
			if (!bInstaSpinsEnabled)
			{
				PhantomPoint midPosBonusSymbol = GetMidPositionForBonusSymbol(iReelID);
				SlotSymbolPosition slotSymbolPos = GetSlotSymbolPositionForBonusSymbol(iReelID);

				HydraSymbol pReelSymbol = this.GetAppropriateReelSet().GetHydraSymbolImage(slotSymbolPos.reel, slotSymbolPos.row);

				PhantomArrayList<PhantomSprite> spriteList = pReelSymbol.GetAECompSymbolAnimations();

				fTime += 300f;

				spriteList.At(1).QueueStartAnimation(fTime);

				this.pSprites_BonusSymbolOverlays[this.bonus_SymbolCount - 1].SetMidPosition(midPosBonusSymbol);
				//We currently dont support multiple bonus symbols on one reel.
				this.pSprites_BonusSymbolOverlays[this.bonus_SymbolCount - 1].QueueFade(fTime, 0, _FLOAT1, 0f);
				this.pSprites_BonusSymbolOverlays[this.bonus_SymbolCount - 1].QueueStartAnimation(fTime);

				fTime += fBonusSymbolAnimationDuration;

				spriteList.At(1).QueueFadeFromCurrent(fTime, _FLOAT1, _FLOAT0);
				this.pSprites_BonusSymbolOverlays[this.bonus_SymbolCount - 1].QueueStopAnimation(fTime);
				this.pSprites_BonusSymbolOverlays[this.bonus_SymbolCount - 1].QueueFade(fTime, _FLOAT1, _FLOAT0, 0f);
			}
		}

		/// <summary>
		/// Drops pending overlay actions and hides all three overlays, so highlights from the
		/// previous spin cannot play into the next one.
		/// </summary>
		private void ClearBonusSymbols()
		{
			for (int j = 0; j < 3; j++)
			{
				this.pSprites_BonusSymbolOverlays[j].ClearActionsQueue();
				this.pSprites_BonusSymbolOverlays[j].SetFadeLevel(0f);
			}
		}

		/// <summary>
		/// Needs a bonus symbol on this reel and skill stop off. Because this reel supplies one,
		/// the running count is at least 1, so reels 0 to 3 pass, and reel 4 passes only when bonus
		/// symbols appear on at least three reels up to and including it.
		/// </summary>
		public bool CanPlayReelLanding(int iReelID)
		{
			if (this.ReelHasBonusSymbol(iReelID) == true)
			{
				if (m_bDoingSkillStop == false)
				{
					if (iReelID == 0 || (iReelID < 4 && this.GetNumberOfBonusSymbolsSoFar(iReelID) > 0 || this.GetNumberOfBonusSymbolsSoFar(iReelID) > 2))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Counts reels 0 through iReelID that show a bonus symbol; for example, bonus symbols on
		/// reels 0 and 2 give 2 for iReelID 2 or 3.
		/// </summary>
		protected virtual int GetNumberOfBonusSymbolsSoFar(int iReelID)
		{
			int iBonusReelCount = 0;
			int i = 0;

			for (i = 0; i <= iReelID; i++)
			{
				if (this.ReelHasBonusSymbol(i))
				{
					iBonusReelCount++;
				}
			}

			return iBonusReelCount;
		}

		/// <summary>
		/// Scans rows 1 to 4 top-down and returns the midpoint of the first bonus symbol found, or
		/// (0.5, 0.5) when there is none.
		/// </summary>
		protected virtual PhantomPoint GetMidPositionForBonusSymbol(int iReelID)
		{
			bool bFound = false;
			int iRowID;

			PhantomPoint pPoint = new PhantomPoint(_FLOAT_HALF, _FLOAT_HALF);

			for (iRowID = 1; !bFound && iRowID <= 4; iRowID++)
			{
				if (this.GetAppropriateReelSet().GetHydraSymbolImage(iReelID, iRowID).IsBonusSymbol() == true)
				{
					bFound = true;
					pPoint = this.GetSymbolMidPosition(this.GetAppropriateReelSetID(), iReelID, iRowID);
				}
			}

			return pPoint;
		}

		/// <summary>
		/// Performs the same scan but returns the reel and row of the first bonus symbol, or (0, 0)
		/// when there is none. PlayBonusLanding uses it to fetch that symbol's animations.
		/// </summary>
		protected virtual SlotSymbolPosition GetSlotSymbolPositionForBonusSymbol(int iReelID)
		{
			bool bFound = false;
			int iRowID;
			SlotSymbolPosition tPosition = new SlotSymbolPosition(0, 0);

			for (iRowID = 1; !bFound && iRowID <= 4; iRowID++)
			{
				if (this.GetAppropriateReelSet().GetHydraSymbolImage(iReelID, iRowID).IsBonusSymbol())
				{
					bFound = true;
					tPosition.reel = iReelID;
					tPosition.row = iRowID;

					return tPosition;
				}
			}

			return tPosition;
		}

		/// <summary>
		/// Returns true when any of rows 1 to 4 on this reel of the current set shows a bonus
		/// symbol.
		/// </summary>
		protected virtual bool ReelHasBonusSymbol(int iReelID)
		{
			bool bFound = false;
			int iRowID;

			for (iRowID = 1; !bFound && iRowID <= 4; iRowID++)
			{
				if (this.GetAppropriateReelSet().GetHydraSymbolImage(iReelID, iRowID).IsBonusSymbol() == true)
				{
					bFound = true;
				}
			}

			return bFound;
		}

		/// <summary>
		/// Per-spin reset. It hides the wild text, clears the bonus count and anticipation, removes
		/// locked overlays from unlocked reels, and fades out a showing five-of-a-kind along with
		/// its sound.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();

			foreach (PhantomSprite sprite in this.pSpriteList_WildTextCustom)
			{
				sprite.SetMidPositionXY(-1, -1);
				sprite.QueueFadeFromCurrent(0, 0f, 1.0f);
			}

			this.freeSpins_IsRetriggred = false;
			this.bonus_SymbolCount = 0;
			this.clearLockedStackedWild();
			this.DoReelAnticipation = false;

			((ChimneyStacksHDSlotCelebrations)this.pSlotCelebrationManager).bIsHatPlayed = false;

			float tempTime = PhantomUtil.PhantomGetTimeMS();

			// Only a fully shown five-of-a-kind is faded out, so a hidden sprite gets no extra
			// actions.
			if (this.pSprite_FiveOfKind.GetFadeLevel() == 1f)
			{
				this.pSprite_FiveOfKind.QueueFadeFromCurrent(tempTime, 0f, 500f);
				this.pSoundFiveOfKing.QueueStopSound(tempTime, assetMap_ChimneyStacksHD.ChimneyStackstSounds[11]);
			}

			((ChimneyStacksHDSlotCelebrations)this.pSlotCelebrationManager).FadeHat(100f);
		}

		/// <summary>
		/// Reels that are still locked keep their overlay, so held wilds stay visible from one free
		/// spin to the next.
		/// </summary>
		void clearLockedStackedWild()
		{
			if (m_bDoingFreeSpins)
			{ //Avoid the initial check, these things shouldnt happen in the base game
				for (int i = 0; i < 5; i++)
				{
					if (!GetAppropriateReelSet().GetReel(i).GetIsReelLocked())
					{
						this.pList_WildStackLockedAecomp.At(i).QueueFadeFromCurrent(1, 0, 1.0f);
						this.pList_WildStackLockedAecomp.At(i).SetMidPositionXY(-1, -1);
					}
				}
			}
		}

		void resetStackedWildSpinning()
		{
			foreach (PhantomSprite spriteFrame in this.pList_WildStackLandingSprites)
			{
				spriteFrame.QueueFadeFromCurrent(1f, 0f, 1.0f);
			}
		}

		/// <summary>
		/// Returns reel set 1 during free spins and set 0 otherwise.
		/// </summary>
		protected virtual int GetAppropriateReelSetID()
		{
			return (m_bDoingFreeSpins ? 1 : 0);
		}

		/// <summary>
		/// Fades in the art and a half-strength black box over 750 ms with sound 11, fades both out
		/// over 750 ms starting 3400 ms later, and queues a timer action at the end. For example,
		/// starting at T, the fade-out runs from T+3400 to T+4150, and the timer action sits at
		/// T+4150.
		/// </summary>
		void InitFiveOfKind(float fTime)
		{
			((ChimneyStacksHDSlotCelebrations)this.pSlotCelebrationManager).FadeHat(0);

			if (!bInstaSpinsEnabled)
			{
				this.pSoundFiveOfKing.QueuePlaySound(fTime, assetMap_ChimneyStacksHD.ChimneyStackstSounds[11]);
				this.pSprite_FiveOfKind.QueueFade(fTime, _FLOAT0, _FLOAT1, ChimneyStacksHDSlotGame._PAYCHART_MOVE_DURATION);
				this.pSpriteBlackBox.QueueFade(fTime, _FLOAT0, _FLOAT_HALF, ChimneyStacksHDSlotGame._PAYCHART_MOVE_DURATION);
				this.pSprite_FiveOfKind.QueueStartAnimation(fTime);
				fTime += 3400.0f;
				this.pSprite_FiveOfKind.QueueFade(fTime, _FLOAT1, _FLOAT0, ChimneyStacksHDSlotGame._PAYCHART_MOVE_DURATION);
				this.pSpriteBlackBox.QueueFade(fTime, _FLOAT_HALF, _FLOAT0, ChimneyStacksHDSlotGame._PAYCHART_MOVE_DURATION);

				this.pSprite_DummyTimer.QueueDummyAction(fTime + ChimneyStacksHDSlotGame._PAYCHART_MOVE_DURATION, _FLOAT1);
			}
		}

		/// <summary>
		/// Shows the free-spins-won art and sound and holds the timer for 95% of the sound's
		/// length. Returns when the next step should start: now plus the won animation, plus 750,
		/// plus 500 ms. With insta spins it returns the current time.
		/// </summary>
		private float BonusTrigger()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			if (!bInstaSpinsEnabled)
			{
				pSpriteFreeSpinWon.QueueFade(fTime, _FLOAT1, 500.0f);
				pSpriteFreeSpinWon.QueueStartAnimation(fTime);
				this.freeSpinTriggerSound.QueuePlaySound(fTime, this.assetMap_ChimneyStacksHD.ChimneyStackstSounds[4]);

				this.pSprite_DummyTimer.QueueDummyAction(fTime, this.assetMap_ChimneyStacksHD.ChimneyStackstSounds[4].GetSampleLength() * 0.95f);

				fTime += (this.assetMap_ChimneyStacksHD.aeCompAnims[19].GetAnimationDuration() + ChimneyStacksHDSlotGame._PAYCHART_MOVE_DURATION);
				fTime += 500f;
			}

			return fTime;
		}

		/// <summary>
		/// Starts the bonus round at the head of the queue: 97 five of a kind, 91 free-spin
		/// trigger, 92 click to continue, 95 tally, and 96 transition out. Other IDs, such as the
		/// free-spins round 93, get only the base handling.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();

			int iBonusID = this.GetCurrentBonusID();
			float fTime = PhantomUtil.PhantomGetTimeMS();

			switch (iBonusID)
			{
			case 97:
				this.InitFiveOfKind(fTime);
				break;

			case 91:
				this.ResetFullReelWildList();
				this.FullReelWildReelsDimmer(true);
				// BonusTrigger runs first, and its returned time schedules the transition in.
				this.InitFSTransIN(BonusTrigger());
				break;

			case 92:
				this.InitFSClickToContinue();
				break;

			case 95:
				this.InitTally();

				break;

			case 96:
				this.InitTransOut();

				break;
			}
		}

		/// <summary>
		/// Polls the current round each frame until its timing is done, then calls
		/// CheckPayoutStatus to advance.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();

			int iBonusID = this.GetCurrentBonusID();

			switch (iBonusID)
			{
			// Both the trigger and five-of-a-kind finish once pSprite_DummyTimer has no actions
			// left.
			case 91:
			case 97:
				this.UpdateFSTransIn();
				break;
			case 92:
				this.UpdateFSClickToContinue();
				break;

			case 95:
				// The tally ends after the timer empties. Until then, the hat fade and locked-wild
				// cleanup repeat on every update.
				if (this.pSprite_DummyTimer.ActionsComplete() == true)
				{
					this.CheckPayoutStatus();
				}
				((ChimneyStacksHDSlotCelebrations)this.pSlotCelebrationManager).FadeHat(100f);
				this.clearLockedStackedWildTransOut();
				break;

			case 96:
				// Transition out switches plates, reel visibility and line broadcasting back to
				// the base game once the 2500 ms timer ends.
				if (this.pSprite_DummyTimer.ActionsComplete() == true)
				{
					this.CalibrateBaseSpin();
					this.CheckPayoutStatus();
				}
				break;
			}
		}

		/// <summary>
		/// Unlike clearLockedStackedWild, removes the overlays from all five reels, whether locked
		/// or not.
		/// </summary>
		void clearLockedStackedWildTransOut()
		{
			if (m_bDoingFreeSpins)
			{ //Avoid the initial check, these things shouldnt happen in the base game
				for (int i = 0; i < 5; i++)
				{
					this.pList_WildStackLockedAecomp.At(i).SetMidPositionXY(-1, -1);
					this.pList_WildStackLockedAecomp.At(i).QueueFadeFromCurrent(1, 0, 1.0f);
				}
			}
		}

		/// <summary>
		/// Clears and restarts the wild and side smoke, stops it at 1500 ms, hides the tally at
		/// 2500 ms, and holds the timer for the same 2500 ms. It also resets the woosh volume that
		/// reel locking set to 0.
		/// </summary>
		void InitTransOut()
		{
			float tempTime = PhantomUtil.PhantomGetTimeMS();

			this.assetMap_ChimneyStacksHD.pSprite_WildSmoke.ClearActionsQueue();
			this.assetMap_ChimneyStacksHD.pSprite_WildSmoke.KillParticles();
			this.assetMap_ChimneyStacksHD.pSprite_SideSmoke.ClearActionsQueue();
			this.assetMap_ChimneyStacksHD.pSprite_SideSmoke.KillParticles();

			float fTransitionTime = 2500f;

			if (!bInstaSpinsEnabled)
			{
				this.assetMap_ChimneyStacksHD.pSprite_WildSmoke.QueueFade(tempTime, 0f, 1f, 0f);
				this.assetMap_ChimneyStacksHD.pSprite_WildSmoke.QueueStartAnimation(tempTime);
				this.assetMap_ChimneyStacksHD.pSprite_SideSmoke.QueueFade(tempTime, 0f, 1f, 0f);
				this.assetMap_ChimneyStacksHD.pSprite_SideSmoke.QueueStartAnimation(tempTime);

				this.pSpriteTallyFont.QueueFade(tempTime + fTransitionTime, 0f, 0f);
				this.pSpriteTallyScreen.QueueFade(tempTime + fTransitionTime, 0f, 0f);
				this.assetMap_ChimneyStacksHD.pSprite_WildSmoke.QueueStopAnimation(tempTime + fTransitionTime - 1000f);
				this.assetMap_ChimneyStacksHD.pSprite_SideSmoke.QueueStopAnimation(tempTime + fTransitionTime - 1000f);

				this.pSprite_DummyTimer.QueueDummyAction(tempTime, fTransitionTime);

				for (int i = 0; i < 5; i++)
				{
					this.pSampleSoundsWildWoosh.At(i).SetVolume();
				}

				((ChimneyStacksHDSlotCelebrations)this.pSlotCelebrationManager).bIsHatPlayed = false;
			}
		}

		/// <summary>
		/// Resets the counter and starts the tally. By timer, music stops at 500 ms and the tally
		/// sound at 5600 ms. The tally text fades at 2250 ms, and the countup begins at 2500 ms at
		/// rate 250. Reels are unlocked even with insta spins.
		/// </summary>
		void InitTally()
		{
			this.pCreditAccumulator_Tally.Reset();
			// Amount shown = m_i64FreeSpinWinAmount + iFreeSpinWinOffset; for example, 1200 + 300
			// shows 1500.
			long convertTallyToCredits = m_i64FreeSpinWinAmount + this.iFreeSpinWinOffset;

			float lastSpinTime = PhantomUtil.PhantomGetTimeMS();

			if (!bInstaSpinsEnabled)
			{
				this.pSpriteTallyScreen.ClearActionsQueue();
				this.assetMap_ChimneyStacksHD.pSprite_SideSmoke.KillParticles();
				this.assetMap_ChimneyStacksHD.pSprite_SideSmoke.ClearActionsQueue();

				HydraTime.StartTimer(500, false, -1, StopFreeSpinMusic);
				HydraTime.StartTimer(5600f, false, -1, StopFreeTransOutSound);

				this.pSpriteTallyScreen.QueueFade(lastSpinTime, _FLOAT1, _FLOAT0);
				this.pSpriteTallyScreen.QueueStartAnimation(lastSpinTime);
				this.assetMap_ChimneyStacksHD.pSprite_SideSmoke.QueueStartAnimation(lastSpinTime);
				this.assetMap_ChimneyStacksHD.pSprite_SideSmoke.QueueFade(lastSpinTime, _FLOAT0, _FLOAT1, 0);
				this.pSpriteTallyFont.QueueFade(lastSpinTime + 2250.0f, _FLOAT1, _FLOAT0);
				this.pCreditAccumulator_Tally.Add(convertTallyToCredits, 250f, lastSpinTime + 2500f);
				this.pSprite_DummyTimer.QueueDummyAction(lastSpinTime, 100f);
			}

			UnLockFreeSpinLockedReels();
		}

		/// <summary>
		/// Timer callback at 500 ms: fades out the free-spin music and starts sound 6 on
		/// freeSpinTally.
		/// </summary>
		private void StopFreeSpinMusic()
		{
			this.pSlotCelebrationManager.StopFreeSpinMusic(_FLOAT1);
			this.freeSpinTally.QueuePlaySound(1, this.assetMap_ChimneyStacksHD.ChimneyStackstSounds[6]);
		}

		private void StopFreeTransOutSound()
		{ // Must wait till right after StopFreeSpinMusic...
			this.freeSpinTally.QueueStopSound(0.0f, this.assetMap_ChimneyStacksHD.ChimneyStackstSounds[6]);
		}

		/// <summary>
		/// Resets the sub-state. When the timer has emptied and the mouse button is not up, it
		/// hides the transition in and shows the free-spin screen with looping sound 10.
		/// </summary>
		private void InitFSClickToContinue()
		{
			this.iSubState = 0;

			float tempTime = PhantomUtil.PhantomGetTimeMS();

			if (!bInstaSpinsEnabled)
			{
				if (this.pSprite_DummyTimer.ActionsComplete() && !PhantomUtil.IsMouseButtonUp())
				{
					this.pSpriteFreeSpinTransIN.QueueFade(tempTime, 0.0f, 30f);
					this.freeSpinClickToContinueLoop.QueuePlaySound(1, this.assetMap_ChimneyStacksHD.ChimneyStackstSounds[10], true);
					this.pSpriteFreeSpin.QueueFade(tempTime, _FLOAT1, _FLOAT1);
					this.pSpriteFreeSpin.QueueStartAnimation(tempTime);
				}
			}
		}

		/// <summary>
		/// After the timer empties, a mouse up (or insta spins) moves the sub-state from 0 to 1,
		/// re-enables input, plays the transition out and starts free-spin music. The screen hides
		/// at +200 ms and the transition fades at +1200 ms. Once the transition's actions finish in
		/// sub-state 1, the shared smoke stops and the round ends.
		/// </summary>
		private void UpdateFSClickToContinue()
		{
			float tempTime = PhantomUtil.PhantomGetTimeMS();

			if (this.pSprite_DummyTimer.ActionsComplete())
			{
				if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
				{
					//If Mouse Up, we are in transition, just wait for ActionsComplete for logic
					if (this.iSubState == 0)
					{
						this.iSubState = 1;

						if (!bInstaSpinsEnabled)
						{
							SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
							this.pSpriteFreeSpinTransOUT.QueueFade(tempTime, _FLOAT1, 1000.0f);
							this.pSpriteFreeSpinTransOUT.QueueStartAnimation(tempTime);
							this.assetMap_ChimneyStacksHD.ChimneyStackstSounds[9].Play();
							this.freeSpinClickToContinueLoop.QueueStopSound(1, this.assetMap_ChimneyStacksHD.ChimneyStackstSounds[10]);

							this.pSlotCelebrationManager.StartFreeSpinMusic();
							tempTime += 200f;
							this.pSpriteFreeSpin.QueueFade(tempTime, 0f, 0f);
							tempTime += 1000f;
							this.pSpriteFreeSpinTransOUT.QueueFade(tempTime, 0f, 1000f);
						}
					}
				}

				if (this.pSpriteFreeSpinTransOUT.ActionsComplete() && this.iSubState == 1)
				{
					this.pPartickeSmokeTransIn.StopAnimation();
					CheckPayoutStatus();
				}
			}
		}

		//No skipping allowed here
		private void InitFSTransIN(float fTime)
		{
			// Fades the transition in up over 300 ms from fTime and hides the won art 700 ms
			// later.
			if (!bInstaSpinsEnabled)
			{
				pSpriteFreeSpinTransIN.QueueFade(fTime, 1f, 300f);
				float fTime2 = fTime + 700f;

				pSpriteFreeSpinWon.QueueFade(fTime2, 0f, 1f);
				this.pSpriteFreeSpinTransIN.QueueStartAnimation(fTime);
				fTime += pSpriteFreeSpinTransIN.GetAEComp().GetAnimationDuration();
			}
		}

		//No skipping allowed here
		private void UpdateFSTransIn()
		{
			if (this.pSprite_DummyTimer.ActionsComplete())
			{
				this.CheckPayoutStatus();
			}
		}

		public void SetFadeLevelFrame(PhantomSprite frame, float value)
		{
			frame.SetFadeLevel(value);
		}


		public void modifyActiveStatusReelSet(int set, bool status)
		{
			this.GetReelSet(set).SetIsActive(status);
			this.GetReelSet(set).SetIsVisible(status);
		}

		/// <summary>
		/// Enters free spins: turns set 0 off, randomizes and shows set 1, swaps in the free-spin
		/// plates and bricks, clears locked-wild marks, and re-enables input.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();

			this.SetBasePaylineCycleRate(100f);
			this.ResetFullReelWildList();
			this.modifyActiveStatusReelSet(0, false);
			this.GetReelSet(1).RandomizeReels();
			this.modifyActiveStatusReelSet(1, true);
			this.GetReelSet(1).SetDoBroadcastLineInfo(true);

			this.SetFadeLevelFrame(this.pReelPlateBricksOverlay, 0.0f);
			this.SetFadeLevelFrame(this.pReelPlateFSBricksOverlay, 1.0f);
			this.SetFadeLevelFrame(this.pReelPlates, 0.0f);
			this.SetFadeLevelFrame(this.pFSReelPlates, 1.0f);

			SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
		}

		/// <summary>
		/// Reactivates set 0 and deactivates set 1. Visibility and plates are switched separately,
		/// by CalibrateBaseSpin in the transition-out round.
		/// </summary>
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			this.GetReelSet(0).SetIsActive(true);
			this.GetReelSet(1).EndPaylineCycle(true);
			this.GetReelSet(1).SetIsActive(false);
		}

		/// <summary>
		/// Restores base-game reel visibility, line broadcasting, and the base plates and bricks.
		/// </summary>
		private void CalibrateBaseSpin()
		{
			this.GetReelSet(0).SetIsVisible(true);
			this.GetReelSet(1).SetIsVisible(false);
			this.GetReelSet(0).SetDoBroadcastLineInfo(true);
			SetFadeLevelFrame(this.pReelPlateBricksOverlay, 1.0f);
			SetFadeLevelFrame(this.pReelPlateFSBricksOverlay, 0.0f);
			SetFadeLevelFrame(this.pFSReelPlates, 0.0f);
			SetFadeLevelFrame(this.pReelPlates, 1.0f);
			SetFadeLevelFrame(this.pReelPlateFSBricksOverlay, 0.0f);
		}

		/// <summary>
		/// The free-spin trigger check runs only in the base game, while five-of-a-kind is checked
		/// in both games.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			if (!m_bDoingFreeSpins)
			{
				this.AddBonus_TransIn(theQueue);
			}

			if (HasFiveOfAKind())
			{
				this.AddBonus_FiveOfKind(theQueue);
			}
		}

		/// <summary>
		/// Queues the tally after the last free spin is paid, unless a retrigger is flagged.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			if (this.m_bDoingFreeSpins && FreeSpinsRemain() == false && freeSpins_IsRetriggred == false)
			{
				this.AddBonus_TallyScreen(theQueue);
			}
		}

		/// <summary>
		/// Counts bonus symbols at most once per reel, because ShiftToNextReel skips the rest of
		/// that reel. Three or more disable input, queue 91, then free spins 93 with 92 inside,
		/// then 96, and start the shared smoke.
		/// </summary>
		private void AddBonus_TransIn(PhantomArrayList<BonusInformation> theQueue)
		{
			int iNumberOfBonusSymbols = 0;
			HydraReelSetIterator iterReelSet = new HydraReelSetIterator(GetAppropriateReelSet(), false);

			while (iterReelSet.GetNext())
			{
				if (iterReelSet.pSymbol.IsBonusSymbol())
				{
					iNumberOfBonusSymbols++;
					iterReelSet.ShiftToNextReel();
				}
			}

			if (iNumberOfBonusSymbols > 2)
			{
				SlotEventDispatcher.Broadcast(new SlotEventDisableInput());
				BonusInformation initialBonus = SetupNewBonus(91);
				initialBonus.fTimeToShowTriggered = GetTriggeredTime(91);
				theQueue.PushBack(initialBonus);
				AddBonus_FreeSpins(theQueue);
				AddBonus_TransOut(theQueue);

				this.pPartickeSmokeTransIn.ClearActionsQueue();
				this.pPartickeSmokeTransIn.StartAnimation();
			}
		}

        /// <summary>
        /// Round 93 awards GetNumberOfFreeSpinsAwarded spins and runs its own task queue with
        /// click-to-continue 92 as the first task. It shows the bonus line built by
        /// SetWinningLinesForBonus.
        /// </summary>
        private void AddBonus_FreeSpins(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation temp = SetupNewBonus(93);
            temp.bNeedsToShowPaylineInfo = true;
            temp.bNeedToShowTriggeredText = true;
            temp.eTaskType = BonusRoundTasks.FREE_SPINS;
            temp.fTimeToShowTriggered = GetTriggeredTime(93);
            temp.fTimeToTransitionOutOf = _SHORT_DURATION;
            temp.m_bUsePayoutTaskQueue = true;
            temp.iFreeSpinCount = GetNumberOfFreeSpinsAwarded();

            BonusInformation FSClickToContinue = SetupNewBonus(92);
            FSClickToContinue.fTimeToShowTriggered = 0f;
            FSClickToContinue.fTimeToTransitionOutOf = 0f;
            temp.m_TaskQueue.PushBack(FSClickToContinue);
            SetWinningLinesForBonus(temp);

            theQueue.PushBack(temp);
        }

		/// <summary>
		/// Both bricks overlays are updated here but drawn in RenderGameOverlay; the plates are
		/// both updated and drawn here.
		/// </summary>
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			this.pReelPlateFSBricksOverlay.Update();
			this.pReelPlateBricksOverlay.Update();
			this.pReelPlates.Update();
			this.pReelPlates.Draw();
			this.pFSReelPlates.Update();
			this.pFSReelPlates.Draw();
		}

		private void DrawWildText()
		{
			foreach (PhantomSprite frame in pSpriteList_WildTextCustom)
			{
				frame.Update();
				frame.Draw();
			}
		}

		/// <summary>
		/// Advances the full-screen bonus sprites, the smoke and the timer each frame.
		/// </summary>
		public override void UpdateGame()
		{
			base.UpdateGame();
			this.pSprite_DummyTimer.Update();
			this.pSpriteBlackBox.Update();
			this.pSprite_FiveOfKind.Update();
			this.pSpriteFreeSpin.Update();
			this.pSpriteFreeSpinWon.Update();
			this.pSpriteFreeSpinTransIN.Update();
			this.pSpriteFreeSpinTransOUT.Update();
			this.pSpriteTallyScreen.Update();
			this.pSpriteTallyFont.Update();
			this.assetMap_ChimneyStacksHD.pSprite_SideSmoke.Update();
			this.assetMap_ChimneyStacksHD.pSprite_WildSmoke.Update();
		}

		/// <summary>
		/// Bonus rounds draw the normal game layers.
		/// </summary>
		public override void RenderBonusRound()
		{
			this.RenderGameLayers();
		}


		/// <summary>
		/// Fade boxes are updated only during free spins; the bonus overlays are updated at all
		/// times.
		/// </summary>
		public override void UpdateGameOverlayLayer()
		{

			if (this.m_bDoingFreeSpins)
			{
				for (int i = 0; i < 5; i++)
				{
					this.pSprites_ReelFade[i].Update();
				}
			}

			for (int j = 0; j < 3; j++)
			{
				this.pSprites_BonusSymbolOverlays[j].Update();
			}
		}

		/// <summary>
		/// Draw order sets stacking, with later draws on top. The black box dims everything drawn
		/// before it, while five-of-a-kind and the free-spin screens appear above it. Sound-only
		/// sprites are updated here so their queued sounds run.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			this.pReelPlateBricksOverlay.Draw();
			this.DrawWildText();
			this.pReelPlateFSBricksOverlay.Draw();
			this.RenderSpinningOverlaySprites();
			this.pCreditAccumulator_Tally.Update();
			this.pSpriteBlackBox.Draw();
			this.pSprite_FiveOfKind.Draw();
			this.pSpriteFreeSpin.Draw();
			this.pSpriteFreeSpinWon.Draw();
			this.pSpriteFreeSpinTransIN.Draw();
			this.pSpriteFreeSpinTransOUT.Draw();
			this.pSpriteTallyScreen.Draw();
			this.pSpriteTallyFont.Draw();
			this.freeSpinClickToContinueLoop.Update();
			this.freeSpinTriggerSound.Update();
			this.freeSpinTally.Update();
			this.pSoundFiveOfKing.Update();

			for (int i = 0; i < 3; i++)
			{
				this.pSprites_BonusSymbolOverlays[i].Draw();
			}
			this.assetMap_ChimneyStacksHD.pSprite_SideSmoke.Draw();
			this.assetMap_ChimneyStacksHD.pSprite_WildSmoke.Draw();
		}

		/// <summary>
		/// Hook attached only to set 1: draws the five fade boxes between its symbol layers.
		/// </summary>
		void RenderBetweenSymbolsLayer()
		{
			for (int i = 0; i < 5; i++)
			{
				this.pSprites_ReelFade[i].Draw();
			}
		}

		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			if (this.m_bDoingFreeSpins)
				RenderOverlaySprites();
		}

		/// <summary>
		/// Draws each reel's locked overlay clipped to that reel's rect, so it stays within the
		/// reel.
		/// </summary>
		void RenderOverlaySprites()
		{
			for (int i = 0; i < pList_WildStackLandingSprites.Size(); i++)
			{
				if (this.m_bDoingFreeSpins)
				{
					DrawUtils.SetClipRect(GetRectForReels(i));
					this.pList_WildStackLockedAecomp.At(i).Update();
					this.pList_WildStackLockedAecomp.At(i).Draw();
					DrawUtils.UnSetClipRect();
				}
			}
		}

		/// <summary>
		/// Repositions the spinning smoke for set 1, then during free spins draws each reel's smoke
		/// and landing effect clipped to the whole reel area. Both are skipped with insta spins.
		/// </summary>
		void RenderSpinningOverlaySprites()
		{
			PositionStackedWildSmokelaySprites(pListReelSets.At(1));

			for (int i = 0; i < pSprite_OverlaySpinningStackedWildSmoke.Size(); i++)
			{
				if (this.m_bDoingFreeSpins)
				{
					DrawUtils.SetClipRect(this.GetRectForReelSet());

					if (!bInstaSpinsEnabled)
					{
						this.pSprite_OverlaySpinningStackedWildSmoke.At(i).Update();
						this.pSprite_OverlaySpinningStackedWildSmoke.At(i).Draw();

						this.pList_WildStackLandingSprites.At(i).Update();
						this.pList_WildStackLandingSprites.At(i).Draw();
					}

					DrawUtils.UnSetClipRect();
				}
			}
		}
		/// <summary>
		/// Runs every frame. While a reel spins with symbol 3 in row 0, its smoke is restarted:
		/// fade in over 250 ms, then fade out 2500 ms later. Because the queue is cleared on each
		/// call, the fade-out keeps moving back until the condition stops holding.
		/// </summary>
		void PositionStackedWildSmokelaySprites(HydraReelSet pSet)
		{
			for (int i = 0; i < pSprite_OverlaySpinningStackedWildSmoke.Size(); i++)
			{
				HydraSlotReel tReel = pSet.GetReel(i);

				bool bPlayAnimation = false;

				// make the spin smoke go away on the bottom symbol when it stops spinning
				if (tReel.GetReelSymbol(0).GetIndex() == 3 && !tReel.IsDoneSpinning())
				{
					bPlayAnimation = true;

					float time = PhantomUtil.PhantomGetTimeMS();

					this.pSprite_OverlaySpinningStackedWildSmoke.At(i).ClearActionsQueue();
					this.pSprite_OverlaySpinningStackedWildSmoke.At(i).QueueFadeFromCurrent(time, _FLOAT1, 250.0f);
					this.pSprite_OverlaySpinningStackedWildSmoke.At(i).QueueStartAnimation(time);

					time = time + 2500f;

					this.pSprite_OverlaySpinningStackedWildSmoke.At(i).QueueFadeFromCurrent(time, _FLOAT0, 250.0f);
				}

				// Plays the woosh for unlocked spinning reels but never restarts it while it
				// plays. Since all entries share one sample, only one woosh sounds at a time.
				if (bPlayAnimation && !tReel.GetIsReelLocked() && !tReel.IsDoneSpinning() && !this.pSampleSoundsWildWoosh.At(i).IsPlaying())
				{
					this.pSampleSoundsWildWoosh.At(i).Play();
				}
			}
		}

		private PhantomRect GetRectForReel(int reelId)
		{
			PhantomRect tRect = assetMap_ChimneyStacksHD.coordLoader.GetRect(12 - reelId);
			return tRect;
		}

		/// <summary>
		/// Queues a plain bonus with the defaults from SetupNewBonus.
		/// </summary>
		private void AddBonusHelper(PhantomArrayList<BonusInformation> theQueue, int val)
		{
			BonusInformation temp = SetupNewBonus(val);
			theQueue.PushBack(temp);
		}

		private void AddBonus_FiveOfKind(PhantomArrayList<BonusInformation> theQueue)
		{
			this.AddBonusHelper(theQueue, 97);
		}


		private void AddBonus_TransOut(PhantomArrayList<BonusInformation> theQueue)
		{
			this.AddBonusHelper(theQueue, 96);
		}


		private void AddBonus_FSTranse(PhantomArrayList<BonusInformation> theQueue)
		{
			this.AddBonusHelper(theQueue, 98);
		}

		private void AddBonus_TallyScreen(PhantomArrayList<BonusInformation> theQueue)
		{
			this.AddBonusHelper(theQueue, 95);
		}


		/// <summary>
		/// Defaults: HUD shown, no payline info or triggered text, 5 ms transition out, no task
		/// queue, and a specific-symbols line. The triggered time comes from GetTriggeredTime.
		/// </summary>
		BonusInformation SetupNewBonus(int iUniqueID)
		{
			BonusInformation bonus = new BonusInformation();

			bonus.bHideHUDItems = false;
			bonus.bNeedsToShowPaylineInfo = false;
			bonus.bNeedToShowTriggeredText = false;
			bonus.fTimeToShowTriggered = GetTriggeredTime(iUniqueID);
			bonus.fTimeToTransitionOutOf = 5.0f;
			bonus.m_bUsePayoutTaskQueue = false;
			bonus.iUniqueID = iUniqueID;
			bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			return bonus;
		}

		/// <summary>
		/// IDs not listed, such as 95 or 97, get 5.
		/// </summary>
		float GetTriggeredTime(int iUniqueID)
		{
			switch (iUniqueID)
			{
			case 91:
				return 1500f; // For initial trigger POPUP
			case 93:
				return 5f;  //FS First APPEAR time
			case 96:
				return 1500f; // For BaseSpin Reset.
			default:
				return 5f;
			}
		}

		/// <summary>
		/// Returns true when any dummy payline for the current set and bet pays on five symbols (a
		/// count above 4).
		/// </summary>
		bool HasFiveOfAKind()
		{
			PhantomArrayList<WinningLineInfo> resultPaylines = this.GetAppropriateReelSet().GetDummyPaylines(this.GetTotalBetAmount(false), this.m_iBetPerLine, this.m_bDoingFreeSpins);

			if (resultPaylines.Size() > 0)
			{
				WinningLineInfo line;

				for (int i = 0; i < resultPaylines.Size(); i++)
				{
					line = resultPaylines.At(i);

					if (line.winningSymbolCount > 4)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Collects bonus symbols in iterator order, up to bonus_SymbolCount, into one
		/// specific-symbols line; a count of 3 stops at the third one found. With a count of 0 the
		/// break never matches, so every bonus symbol is gathered.
		/// </summary>
		void SetWinningLinesForBonus(BonusInformation pBonusInfo)
		{
			PhantomArrayList<HydraSymbol> pSymbolList = new PhantomArrayList<HydraSymbol>();
			int iNumberOfSymbols = 0;

			WinningLineInfo line = new WinningLineInfo();
			HydraReelSetIterator iterReelSet = new HydraReelSetIterator(this.GetAppropriateReelSet(), false);

			while (iterReelSet.GetNext())
			{
				if (iterReelSet.pSymbol.IsBonusSymbol())
				{
					iNumberOfSymbols++;

					line.AddSymbolOfInterest(iterReelSet.iReelID, iterReelSet.iRowID);
					line.SetWinningHydraSymbol(iterReelSet.pSymbol);

					pSymbolList.Add(iterReelSet.pSymbol);

					if (iNumberOfSymbols == this.bonus_SymbolCount)
					{
						break;
					}
				}
			}

			line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			line.winningSymbolCount = pSymbolList.Size();
			line.SetSymbolsInPayline(pSymbolList);

			// The line is added to the reel set only when the bonus asks for payline info, as
			// round 93 does.
			if (pBonusInfo.bNeedsToShowPaylineInfo)
			{
				iterReelSet.pSet.AddWinningLine(line);
			}

			pBonusInfo.line = line;
		}

		/// <summary>
		/// Every award is 10 spins.
		/// </summary>
		protected int GetNumberOfFreeSpinsAwarded()
		{
			return 10;
		}
		public HydraReelSet GetAppropriateReelSet()
		{
			return this.pListReelSets.At(GetAppropriateReelSetID());
		}

		/// <summary>
		/// Registers a free-spin cheat with fixed stops for set 0, plus custom buttons that force
		/// reel positions or the free-spin count.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();

			// FREE SPINS START
			int[][][] reelStops = HydraUtil.CreateActiveReelStops(2, 5);
			reelStops[0][0][0] = 4;
			reelStops[0][1][0] = 45;
			reelStops[0][2][0] = 42;
			reelStops[0][3][0] = 40;
			reelStops[0][4][0] = 47;

			this.pCheatWindow.ActivateFreeSpinCheat(reelStops);

			this.pCheatWindow.AddCustomCheat("Kill Free Spins", this.Cheat_KillFreeSpins);
			this.pCheatWindow.AddCustomCheat("FiveOfKind", this.Cheat_TriggerFiveOfKind);
			this.pCheatWindow.AddCustomCheat("JackPotOne", this.Cheat_JackPotOne);
			this.pCheatWindow.AddCustomCheat("JackPotTwo", this.Cheat_JackPotTwo);
			this.pCheatWindow.AddCustomCheat("JackPotThree", this.Cheat_JackPotThree);
		}

		/// <summary>
		/// Sets each reel of the current set to its listed position, then passes the same positions
		/// to CheatAllReels and marks the reels to use them.
		/// </summary>
		private void Cheat_JackPotOne(ButtonEvent e)
		{
			int i;
			int[][] rPositions = new int[5][];
			rPositions[0] = new int[1];
			rPositions[1] = new int[1];
			rPositions[2] = new int[1];
			rPositions[3] = new int[1];
			rPositions[4] = new int[1];
			
			HydraReelSet hydraReelSet = GetAppropriateReelSet();
			rPositions[0][0] = 38;
			rPositions[1][0] = 13;
			rPositions[2][0] = 21;
			rPositions[3][0] = 33;
			rPositions[4][0] = 38;

			for (i = 0; i < hydraReelSet.GetNumberOfReels(); i++)
			{
				hydraReelSet.GetReel(i).SetReelPosition(rPositions[(i > 5) ? i - 5 : i][0]);
			}
			GetAppropriateReelSet().CheatAllReels(rPositions);
			GetAppropriateReelSet().SetReelsToCheat();
		}

		/// <summary>
		/// Works like Cheat_JackPotOne with its own positions.
		/// </summary>
		private void Cheat_JackPotTwo(ButtonEvent e)
		{
			int i;
			int[][] rPositions = new int[5][];
			rPositions[0] = new int[1];
			rPositions[1] = new int[1];
			rPositions[2] = new int[1];
			rPositions[3] = new int[1];
			rPositions[4] = new int[1];

			HydraReelSet hydraReelSet = GetAppropriateReelSet();
			rPositions[0][0] = 40;
			rPositions[1][0] = 15;
			rPositions[2][0] = 23;
			rPositions[3][0] = 35;
			rPositions[4][0] = 40;

			for (i = 0; i < hydraReelSet.GetNumberOfReels(); i++)
			{
				hydraReelSet.GetReel(i).SetReelPosition(rPositions[(i > 5) ? i - 5 : i][0]);
			}
			GetAppropriateReelSet().CheatAllReels(rPositions);
			GetAppropriateReelSet().SetReelsToCheat();
		}

		/// <summary>
		/// Works like Cheat_JackPotOne with its own positions.
		/// </summary>
		private void Cheat_JackPotThree(ButtonEvent e)
		{
			int i;
			int[][] rPositions = new int[5][];
			rPositions[0] = new int[1];
			rPositions[1] = new int[1];
			rPositions[2] = new int[1];
			rPositions[3] = new int[1];
			rPositions[4] = new int[1];
			
			HydraReelSet hydraReelSet = GetAppropriateReelSet();
			rPositions[0][0] = 41;
			rPositions[1][0] = 16;
			rPositions[2][0] = 24;
			rPositions[3][0] = 19;
			rPositions[4][0] = 33;

			for (i = 0; i < hydraReelSet.GetNumberOfReels(); i++)
			{
				hydraReelSet.GetReel(i).SetReelPosition(rPositions[(i > 5) ? i - 5 : i][0]);
			}
			GetAppropriateReelSet().CheatAllReels(rPositions);
			GetAppropriateReelSet().SetReelsToCheat();
		}

		/// <summary>
		/// Works like Cheat_JackPotOne with positions for a five-of-a-kind line.
		/// </summary>
		private void Cheat_TriggerFiveOfKind(ButtonEvent e)
		{
			int i;
			int[][] rPositions = new int[5][];
			rPositions[0] = new int[1];
			rPositions[1] = new int[1];
			rPositions[2] = new int[1];
			rPositions[3] = new int[1];
			rPositions[4] = new int[1];
			
			HydraReelSet hydraReelSet = GetAppropriateReelSet();
			rPositions[0][0] = 33;
			rPositions[1][0] = 2;
			rPositions[2][0] = 32;
			rPositions[3][0] = 9;
			rPositions[4][0] = 8;

			for (i = 0; i < hydraReelSet.GetNumberOfReels(); i++)
			{
				hydraReelSet.GetReel(i).SetReelPosition(rPositions[(i > 5) ? i - 5 : i][0]);
			}
			GetAppropriateReelSet().CheatAllReels(rPositions);
			GetAppropriateReelSet().SetReelsToCheat();
		}

		/// <summary>
		/// Sets the remaining free spins to 0 while reels are spinning, and to 1 otherwise.
		/// </summary>
		private void Cheat_KillFreeSpins(ButtonEvent e)
		{
			if (this.AreAnyReelsSpinning())
			{
				this.SetNumberOfFreeSpins(0);
			} else
			{
				this.SetNumberOfFreeSpins(1);
			}
		}
	}
}
