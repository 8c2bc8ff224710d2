/*
 * Runs one five-reel, four-row, 50-line slot game on top of OriginalIPSlotGame2015HD. It builds
 * the symbols and five reel sets: set 0 for the base game, sets 1–3 one per free-spin type, and
 * set 4 as an overlay of weapon symbols. It also creates the sprites and draws them in the base
 * class's render layers. After a spin, AddPrePayBonusRoundsToQueue reads the landed symbols and
 * queues bonus tasks by numeric ID; InitBonus and UpdateBonus dispatch on that ID, and each Update
 * hands control back through CheckPayoutStatus once its timer or click condition is met. A pick'em
 * stage fixes iTypeOfFreeSpins and the round count, which then choose the free reel set, scenery,
 * transitions and feature (weapon wilds for type 1, a multiplier wheel for type 2). Timing comes
 * from dummy-action timer sprites advanced every frame in UpdateGameObjects, and cheat-window
 * buttons write test overrides into the math model.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.Clue
{
	/// <summary>
	/// The initializers read each other's state, so they must run in this order. InitMathModel
	/// reads assetMap_Clue from InitializeAssetMaps. InitSymbolLists needs the math model's pays.
	/// InitReelSets needs pSymbols and the payline config. InitPhantomSprites and
	/// InitPostAssetVariables read symbol positions from reel set 0.
	/// </summary>
	public class ClueSlotGame : OriginalIPSlotGame2015HD
	{
		/// <summary>
		/// Game asset map: created in InitializeAssetMaps and read by nearly every method here for
		/// samples, animations, compositions and coordinate rects.
		/// </summary>
		private ClueAssetMap assetMap_Clue;

		private PhantomSprite pSprite_Intro;

		private PhantomSprite pSprite_ReelFrame;

		private PhantomSprite pSprite_BGBackground;

		private PhantomSprite pSprite_AmbientAnimation;

		private PhantomSprite pSprite_Anticipation;

		private PhantomSprite pSprite_MagnifyingGlass;

		private PhantomSprite pSprite_MagnifyObscure;

		private PhantomSprite pSprite_MagnifyLand;

		private PhantomSprite pSprite_TallyFont;

		private PhantomSprite pSprite_SpinsFont;

		private PhantomSprite pSprite_Wheel;

		/// <summary>
		/// Size of one symbol cell. InitSymbolLists reassigns it for each set: coordinate rect 13
		/// for set 3, rect 6 otherwise. Its last pass is set 4, so afterwards it holds rect 6,
		/// which the person symbols, pRects_Symbols and the lens probe rect all use.
		/// </summary>
		private PhantomRect symbolRect;

		/// <summary>
		/// Small probe rect, 15% of a symbol cell, centered on the magnifying glass.
		/// RenderSymbolOverlayLayer rebuilds it every frame while that bonus runs, and
		/// UpdateMagnifyingGlassBonus tests it against the cell rects to trigger fingerprint
		/// sounds.
		/// </summary>
		private PhantomRect pRectMagnifyIntersect;

		private PhantomPoint pPoint_WorldMid = new PhantomPoint(0.5f, 0.5f);

		/// <summary>
		/// Normalized point outside the 0–1 screen range. Particle sprites are parked here until
		/// they are moved onto a symbol, so nothing shows before then.
		/// </summary>
		private PhantomPoint pPoint_OffScreen = new PhantomPoint(2f, 2f);

		private PhantomPoint[] pPoints_MagnifyRectCorners = new PhantomPoint[]
		{
			new PhantomPoint(0.5f, 0.5f),
			new PhantomPoint(0.5f, 0.5f),
			new PhantomPoint(0.5f, 0.5f),
			new PhantomPoint(0.5f, 0.5f)
		};

		/// <summary>
		/// Symbol arrays, one per reel set: sets 0–3 hold symbol types 0–14, and set 4 holds 89
		/// weapon types. InitReelSets passes each array to InitReelSet under the same index.
		/// </summary>
		private HydraSymbol[][] pSymbols = new HydraSymbol[5][];

		/// <summary>
		/// Six variants of symbol type 14, each with its own art and win sound but the type-14
		/// pays. InitTransInABonus copies one of them into slot 14 of set 1's array for person-type
		/// free spins.
		/// </summary>
		private HydraSymbol[] pSymbols_People = new HydraSymbol[6];

		/// <summary>
		/// Timer sprites are never drawn; each carries only a queued dummy action. Bonus Update
		/// methods poll ActionsComplete on them, so they must keep being advanced in
		/// UpdateGameObjects or the features would never end.
		/// </summary>
		private PhantomSprite pSprite_IntroTimer = new PhantomSprite();

		private PhantomSprite pSprite_MagnifyingGlassTimer = new PhantomSprite();

		private PhantomSprite pSprite_TransInABonusTimer = new PhantomSprite();

		private PhantomSprite pSprite_TransInBBonusTimer = new PhantomSprite();

		private PhantomSprite pSprite_TransOutABonusTimer = new PhantomSprite();

		private PhantomSprite pSprite_TransOutBBonusTimer = new PhantomSprite();

		private PhantomSprite pSprite_WeaponWildsBonusTimer = new PhantomSprite();

		private PhantomSprite pSprite_BlurTimer = new PhantomSprite();

		private PhantomSprite pSprite_WheelBonusTimer = new PhantomSprite();

		private PhantomSprite pSprite_WheelShowBonusTimer = new PhantomSprite();

		/// <summary>
		/// Sound scheduler: sounds are queued on it with absolute start times so they play and stop
		/// on the bonus timelines. Clearing its queue cancels any sound not yet started or stopped.
		/// </summary>
		private PhantomSprite pSprite_Sounds = new PhantomSprite();

		/// <summary>
		/// One particle per wheel segment, indexed by wheel stop 0–8. InitWheelBonus starts the one
		/// for the stop just landed.
		/// </summary>
		private PhantomSprite[] pSprites_MultiplierParticles = new PhantomSprite[9];

		/// <summary>
		/// Free-spin scenery, one entry per free-spin type 0–2. Update and render index these
		/// directly with iTypeOfFreeSpins whenever m_bDoingFreeSpins is set, so that value must
		/// stay in 0–2.
		/// </summary>
		private PhantomSprite[] pSprites_FGReelFrames = new PhantomSprite[3];

		private PhantomSprite[] pSprites_FGBackgrounds = new PhantomSprite[3];

		private PhantomSprite[] pSprites_FGAmbientAnimations = new PhantomSprite[3];

		/// <summary>
		/// Pay particle pools with one sprite per reel. A winning symbol on a reel moves that
		/// reel's sprite onto it, so each pool shows at most one effect per reel at a time.
		/// </summary>
		private PhantomSprite[] pSprites_APay = new PhantomSprite[5];

		private PhantomSprite[] pSprites_BPay = new PhantomSprite[5];

		private PhantomSprite[] pSprites_CPay = new PhantomSprite[5];

		private PhantomSprite[] pSprites_WildPay = new PhantomSprite[5];

		private PhantomSprite[] pSprites_BonusLand = new PhantomSprite[5];

		private PhantomSprite[] pSprites_BonusPay = new PhantomSprite[5];

		/// <summary>
		/// Multiplier value textures. SetAttachesToTheWheel attaches them to wheel layers 9–17, and
		/// index i is the same stop index that GetWheelStop returns.
		/// </summary>
		private PhantomSprite[] pSprites_Multipliers = new PhantomSprite[9];

		/// <summary>
		/// Per-cell overlays indexed [reel][row]. Slot 0 of each inner array stays null and rows
		/// run 1–4, which is why the 2D update, draw and kill helpers start j at 1 for these
		/// arrays.
		/// </summary>
		private PhantomSprite[][] pSprites_Fingerprints = new PhantomSprite[5][];

		private PhantomSprite[][] pSprites_WildAppear = new PhantomSprite[5][];

		/// <summary>
		/// Free-spin intro and outro compositions, indexed [type 0–2][variant]. Variant 0 is played
		/// by the A transition task and variant 1 by the B task.
		/// </summary>
		private PhantomSprite[][] pSprites_TransIn = new PhantomSprite[3][];

		private PhantomSprite[][] pSprites_TransOut = new PhantomSprite[3][];

		/// <summary>
		/// Wild cells the math model returned for the current magnifying-glass bonus. Fingerprint
		/// placement and sounds use entries from index 1 on, while the wild reveal and the symbol
		/// change use every entry.
		/// </summary>
		private List<SlotSymbolPosition> list_WildPositions = new List<SlotSymbolPosition>();

		/// <summary>
		/// Per-cell rects (rows 1–4) built once in InitPostAssetVariables from reel set 0 positions
		/// and the symbol size. UpdateMagnifyingGlassBonus tests them against the lens probe.
		/// </summary>
		private PhantomRect[][] pRects_Symbols = new PhantomRect[5][];

		/// <summary>
		/// True from load until the intro times out or the first spin resets it. While it is true,
		/// StartAmbientAndStoryboardMusic does nothing unless bIntroClickedThrough is also set.
		/// </summary>
		private bool bPlayingIntro = true;

		private bool bShouldUpdateIntro = true;

		/// <summary>
		/// Rewritten every intro frame from the mouse-up state, so it is true only in the frame
		/// where the intro is clicked through.
		/// </summary>
		private bool bIntroClickedThrough;

		/// <summary>
		/// Running-feature flags. They gate the lens drawing, click-to-skip in HandleBonusInput,
		/// and the per-frame wheel update.
		/// </summary>
		private bool bDoingMagnifyingGlassBonus;

		private bool bDoingWeaponWildsBonus;

		private bool bDoingWheelBonus;

		/// <summary>
		/// Per-cell flags [reel][row] so each fingerprint sound plays at most once per
		/// magnifying-glass bonus. They are cleared when that bonus finishes.
		/// </summary>
		private bool[][] bHasPlayedSound = new bool[5][];

		/// <summary>
		/// Prize type that decided the free-spin type: 3–8 pick a person variant (value − 3), 9–14
		/// a weapon range, 15–23 a wheel room. InitTransInABonus and the two helpers it calls map
		/// it.
		/// </summary>
		private int iWhichPersonWeaponOrRoom = 7;

		/// <summary>
		/// Number of reels, taken in landing order, that have shown a bonus landing this spin. It
		/// gates which reels may show the effect, picks the trigger sound, and arms anticipation at
		/// 2.
		/// </summary>
		private int iBonusCount;

		/// <summary>
		/// Row (1–4) of the magnifying-glass symbol on reel 2. ShouldMagnifyingGlassBonusTrigger
		/// records it, and the glass starts its path there.
		/// </summary>
		private int iMagnifyingGlassRow;

		/// <summary>
		/// Cheat-window button indexes whose labels the cycling handlers rewrite. They stay −1
		/// until InitCheatWindow records them.
		/// </summary>
		private int iCheatPickem = -1;

		/// <summary>
		/// Free spins won in the pick'em. InitPickemBonus sums them, the spins font shows them, and
		/// InitTransInBBonus hands them to SetNumberOfFreeSpins.
		/// </summary>
		private int iNumberOfFreeSpinsRounds;

		private int iCheatNumberOfFreeSpins = -1;

		/// <summary>
		/// Free-spin type 0, 1 or 2. It selects the free reel set (type + 1), the scenery, the
		/// transition sprites and the feature that runs during free spins.
		/// </summary>
		private int iTypeOfFreeSpins;

		private int iCheatWilds = -1;

		private int iCheatWheel = -1;

		/// <summary>
		/// Wheel state. Stops are segment indexes 0–8, angles are in degrees, and −1 means no stop
		/// known yet.
		/// </summary>
		private int iWheelWillStopAt = -1;

		private int iLastWheelStop = -1;

		/// <summary>
		/// Wheel multiplier for the current free spin, or −1 to let the base class decide in
		/// GetMultiplierForPayout. ResetSpinBasedVariables sets it back to −1 at every spin.
		/// </summary>
		private int iMultiplier = -1;

		/// <summary>
		/// Inclusive range of weapon-set symbol types that count as the chosen weapon. It stays
		/// −1/−1 until a weapon prize is applied.
		/// </summary>
		private int[] iChosenWeaponEnumBounds = new int[]
		{
			-1,
			-1
		};

		private float fLastWheelAngle;

		private float fWheelWillStopAtAngle;

		/// <summary>
		/// Cursor into ppp_PickemPrizes while InitPickemBonus walks the drawn prizes to total the
		/// rounds.
		/// </summary>
		private PhantomPickemPrize ppp_CurrentWinningPrize;

		private PhantomPickemPrizeList ppp_PickemPrizes = new PhantomPickemPrizeList();

		/// <summary>
		/// The pick'em bonus and its media controller exist only after InitPickemBonus.
		/// UpdateGameObjects and RenderGameOverlay check pb_Pickem for null before touching it.
		/// </summary>
		private HydraPickemBonus pb_Pickem;

		private IPickemBonusMediaController mc_Pickem;

		/// <summary>
		/// Clickable cell rects for the pick'em: 20 entries in reel-major order, rebuilt each time
		/// the pick'em starts.
		/// </summary>
		protected List<PhantomRect> pListRects_SymbolPickem = new List<PhantomRect>();

		/// <summary>
		/// Returns the fixed name string for this slot.
		/// </summary>
		public override string GetSlotName()
		{
			return "Clue";
		}

		/// <summary>
		/// Registers the game asset map after the base maps, so every later initializer can read
		/// assetMap_Clue.
		/// </summary>
		protected override void InitializeAssetMaps()
		{
			base.InitializeAssetMaps();
			this.assetMap_Clue = new ClueAssetMap(this.atlas);
			this.assetMapManager.Add(this.assetMap_Clue);
		}

		/// <summary>
		/// Replaces whatever model the base created with the game's own model. SetMathLoader is
		/// called before InitMathVars so that the variables are read from this game's math data.
		/// </summary>
		public override void InitMathModel()
		{
			base.InitMathModel();
			this.mathModel = new ClueMathModel();
			this.mathModel.SetMathLoader(this.assetMap_Clue.pMathLoader);
			this.mathModel.InitMathVars();
		}

		/// <summary>
		/// Builds the symbol objects for all five reel sets and the six person variants. The pays
		/// come from mathModel, so InitMathModel must already have run.
		/// </summary>
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			int iSymbol = 0;
			int iSet = 0;
			iSet = 0;
			while (iSet < 5)
			{
				// Set 3 uses its own cell size (coordinate rect 13); all other sets use rect 6.
				// The value left after the loop comes from set 4, which is rect 6.
				this.symbolRect = ((iSet != 3) ? this.assetMap_Clue.pCoordLoader.GetRect(6) : this.assetMap_Clue.pCoordLoader.GetRect(13));
				if (iSet != 4)
				{
					this.pSymbols[iSet] = new HydraSymbol[15];
					iSymbol = 0;
					while (iSymbol < this.pSymbols[iSet].Length)
					{
						// Sets 0–3 each hold types 0–14, and each set takes its art from its own
						// animation list via GetAppropriateTileMapForSymbol.
						AnimatingTileMap tileMap = this.GetAppropriateTileMapForSymbol(iSet, iSymbol);
						HydraSymbol hydraSymbol = new HydraSymbol(iSymbol, tileMap, this.symbolRect.w, this.symbolRect.h);
						hydraSymbol.SetSymbolPay(this.mathModel.GetHydraSymbolPays(iSymbol));
						if (this.IsASymbol(iSymbol))
						{
							hydraSymbol.SetWinningSound(this.assetMap_Clue.pSample_CLASymbol);
						}
						if (this.IsBSymbol(iSymbol))
						{
							hydraSymbol.SetWinningSound(this.assetMap_Clue.pSample_CLBSymbol);
						}
						if (this.IsCSymbol(iSymbol))
						{
							hydraSymbol.SetWinningSound(this.assetMap_Clue.pSample_CLCSymbol);
						}
						// Type 0 is the wild: it gets wild behavior and its own win sound.
						// FinishMagnifyingGlassFeature and FinishWeaponWildsBonus write this type
						// into cells.
						if (this.IsWildSymbol(iSymbol))
						{
							hydraSymbol.SetWildBehavior(true, true);
							hydraSymbol.SetWinningSound(this.assetMap_Clue.pSample_CLWild);
						}
						if (this.IsBonusSymbol(iSymbol))
						{
							// Types 12 and 13 are the top and bottom halves of one two-cell bonus
							// symbol. Each half is registered with both piece types and excluded
							// from adjustment.
							this.SetTallSymbol(hydraSymbol, 12, 13);
							hydraSymbol.SetIsAdjustable(false);
							hydraSymbol.SetIsBonusSymbol(true);
						}
						this.pSymbols[iSet][iSymbol] = hydraSymbol;
						iSymbol++;
					}
				}
				else
				{
					// Set 4 holds 89 weapon types, with art indexed directly by type.
					this.pSymbols[iSet] = new HydraSymbol[89];
					iSymbol = 0;
					while (iSymbol < this.pSymbols[iSet].Length)
					{
						AnimatingTileMap tileMap = this.assetMap_Clue.pAnims_Weapons[iSymbol];
						HydraSymbol hydraSymbol = new HydraSymbol(iSymbol, tileMap, this.symbolRect.w, this.symbolRect.h);
						// Every type outside IsNotSpecialSymbol's exception list is marked not
						// adjustable; the listed types keep their default.
						if (this.IsNotSpecialSymbol(iSymbol))
						{
							hydraSymbol.SetIsAdjustable(false);
						}
						this.pSymbols[iSet][iSymbol] = hydraSymbol;
						iSymbol++;
					}
				}
				iSet++;
			}
			iSymbol = 0;
			while (iSymbol < this.pSymbols_People.Length)
			{
				// All six variants share type 14 and the type-14 pays; only the art and the win
				// sound differ, indexed by variant.
				this.pSymbols_People[iSymbol] = new HydraSymbol(14, this.assetMap_Clue.pAnims_People[iSymbol], this.symbolRect.w, this.symbolRect.h);
				this.pSymbols_People[iSymbol].SetSymbolPay(this.mathModel.GetHydraSymbolPays(14));
				this.pSymbols_People[iSymbol].SetWinningSound(this.assetMap_Clue.pSamples_CLPeoplePays[iSymbol]);
				iSymbol++;
			}
		}

		/// <summary>
		/// True unless the type is one of eleven fixed weapon types. It is used only while building
		/// set 4.
		/// </summary>
		private bool IsNotSpecialSymbol(int iSymbolType)
		{
			return iSymbolType != 43 && iSymbolType != 44 && iSymbolType != 45 && iSymbolType != 33 && iSymbolType != 86 && iSymbolType != 54 && iSymbolType != 67 && iSymbolType != 68 && iSymbolType != 69 && iSymbolType != 18 && iSymbolType != 88;
		}

		/// <summary>
		/// Returns the animation for a symbol in sets 0–3. Any other set ID falls through and gets
		/// a freshly made, empty tile map.
		/// </summary>
		private AnimatingTileMap GetAppropriateTileMapForSymbol(int iSetID, int iSymbolType)
		{
			AnimatingTileMap result = new AnimatingTileMap();
			switch (iSetID)
			{
			case 0:
				result = this.assetMap_Clue.pAnims_Main[iSymbolType];
				break;
			case 1:
				result = this.assetMap_Clue.pAnims_Free_People[iSymbolType];
				break;
			case 2:
				result = this.assetMap_Clue.pAnims_Free_Weapons[iSymbolType];
				break;
			case 3:
				result = this.assetMap_Clue.pAnims_Free_Rooms[iSymbolType];
				break;
			}
			return result;
		}

		/// <summary>
		/// Adds every piece type from start to end inclusive; 12..13 adds two pieces.
		/// </summary>
		private void SetTallSymbol(HydraSymbol pSymbol, int iStartSymbolType, int iEndSymbolType)
		{
			int iType = 0;
			iType = iStartSymbolType;
			while (iType <= iEndSymbolType)
			{
				pSymbol.AddTallSymbolPiece(iType);
				iType++;
			}
		}

		/// <summary>
		/// Symbol-type tests used by win effects, triggers and cheats: 0 wild, 1–3 A/B/C, 11
		/// magnifying glass, 12 over 13 the tall bonus, 14 the suspect.
		/// </summary>
		private bool IsASymbol(int iSymbolType)
		{
			return iSymbolType == 1;
		}

		private bool IsBSymbol(int iSymbolType)
		{
			return iSymbolType == 2;
		}

		private bool IsCSymbol(int iSymbolType)
		{
			return iSymbolType == 3;
		}

		private bool IsWildSymbol(int iSymbolType)
		{
			return iSymbolType == 0;
		}

		private bool IsMagnifyingGlassSymbol(int iSymbolType)
		{
			return iSymbolType == 11;
		}

		private bool IsBonusSymbol(int iSymbolType)
		{
			return iSymbolType == 12 || iSymbolType == 13;
		}

		private bool IsBonusTopSymbol(int iSymbolType)
		{
			return iSymbolType == 12;
		}

		private bool IsBonusBottomSymbol(int iSymbolType)
		{
			return iSymbolType == 13;
		}

		/// <summary>
		/// Any type except 87 and 88 counts as a weapon. ShouldWeaponsWildTrigger,
		/// InitWeaponWildsBonus and FinishWeaponWildsBonus all scan the weapon set with this test.
		/// </summary>
		private bool IsWeaponSymbol(int iSymbolType)
		{
			return iSymbolType != 87 && iSymbolType != 88;
		}

		private bool IsSuspectSymbol(int iSymbolType)
		{
			return iSymbolType == 14;
		}

		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();
			this.pPaylineConfigData = new PaylineConfigData(this.assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_50_Lines_5x4"));
			this.m_iNumberOfPaylines = this.pPaylineConfigData.GetPaylineShapes().Length;
			this.m_iPaylinesBetCount = this.m_iNumberOfPaylines;
			this.m_iBetPerLine = HydraReelSlotGame.CONFIG_defaultBetPerLine;
		}

		/// <summary>
		/// Creates sets 0–4 in order, so list position equals reel set ID. HandleReelLandedEvent
		/// and DoSkillStop rely on this when they use list index 4 for the weapon set.
		/// </summary>
		protected override void InitReelSets()
		{
			base.InitReelSets();
			int iSet = 0;
			iSet = 0;
			while (iSet < 5)
			{
				this.InitReelSet(iSet, this.m_iBetPerLine, this.pSymbols[iSet], this.pPaylineConfigData.GetPaylineShapes(), this.pPaylineConfigData.GetPaylineColors(), ((ClueMathModel)this.mathModel).GetReelProbsForSet(iSet));
				iSet++;
			}
		}

		/// <summary>
		/// Maps a reel index to a coordinate rect in reverse order. Reels 0–4 take rects 5, 4, 3,
		/// 2, 1 for normal sets and 12, 11, 10, 9, 8 for set 3.
		/// </summary>
		private PhantomRect GetRectForReel(int iSetID, int iReelID)
		{
			int[] iCoordIDs = new int[5];
			if (iSetID != 3)
			{
				iCoordIDs[0] = 5;
				iCoordIDs[1] = 4;
				iCoordIDs[2] = 3;
				iCoordIDs[3] = 2;
				iCoordIDs[4] = 1;
			}
			else
			{
				iCoordIDs[0] = 12;
				iCoordIDs[1] = 11;
				iCoordIDs[2] = 10;
				iCoordIDs[3] = 9;
				iCoordIDs[4] = 8;
			}
			return this.assetMap_Clue.pCoordLoader.GetRect(iCoordIDs[iReelID]);
		}

		/// <summary>
		/// Builds one reel set. Set 4 becomes a linked reel set with slower reels and its own stop
		/// sound, and set 3 draws symbols scaled down around its clip center. Only set 0 starts
		/// active, visible and broadcasting lines; CalibrateFreeSpins switches the others on.
		/// </summary>
		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			HydraReelSet hydraReelSet;
			if (reelSetID != 4)
			{
				hydraReelSet = new HydraReelSet();
			}
			else
			{
				hydraReelSet = new HydraLinkedReelSet();
			}
			// Both delegates point back to this class, so landing effects and the wheel multiplier
			// apply to every reel set, including the free and weapon sets.
			hydraReelSet.AttachHandleReelLandedEventDelegate(new HydraReelSet.DelegateHandleReelLandedEvent(this.HandleReelLandedEvent));
			hydraReelSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(this.GetMultiplierForPayout));
			hydraReelSet.SetReelSetID(reelSetID);
			hydraReelSet.AttachPaylineShapes(paylines);
			hydraReelSet.AttachPaylineColors(paylineColors);
			hydraReelSet.SetBetPerLine(betPerLine);
			hydraReelSet.SetPaylinesBetCount(this.m_iPaylinesBetCount);
			hydraReelSet.SetNumberOfReels(paylines[0].Length);
			hydraReelSet.SetUseConstantPaylineCycleRate(false);
			int iReel = 0;
			iReel = 0;
			while (iReel < 5)
			{
				// Each reel shows 4 rows, drawing from this set's symbol array and that reel's
				// strip probabilities.
				HydraSlotReel hydraSlotReel = new HydraSlotReel(iReel, symbols, reelProbs[iReel], 4, this.GetRectForReel(reelSetID, iReel));
				if (reelSetID == 4)
				{
					// Weapon reels spin at 75% of the standard speed.
					hydraSlotReel.fStandardNorvaTixSpeed *= 0.75f;
					hydraSlotReel.SetReelStopSound(this.assetMap_Clue.pSample_CLBigReelStop);
				}
				else
				{
					hydraSlotReel.SetReelStopSound(this.assetMap_HydraBase.pSample_reelstop);
				}
				hydraReelSet.Add(hydraSlotReel);
				iReel++;
			}
			if (reelSetID == 3)
			{
				// Set 3 symbols render at a global scale of 0.9, using the clip rect's center as
				// the minimum-scale point for all reels.
				RenderTransform renderTransform = new RenderTransform();
				hydraReelSet.SetRenderTransformForSymbols(renderTransform);
				hydraReelSet.SetMinimumScalePositionForAllReels(hydraReelSet.GetClipRect().Center());
				renderTransform.globalScale = 0.9f;
			}
			hydraReelSet.AttachPaylineRenderer(this.GetPaylineRenderer());
			// Only set 0 starts shown and live; sets 1–4 wait for CalibrateFreeSpins.
			bool bIsBaseSet = reelSetID == 0;
			hydraReelSet.SetIsActive(bIsBaseSet);
			hydraReelSet.SetIsVisible(bIsBaseSet);
			hydraReelSet.SetDoBroadcastLineInfo(bIsBaseSet);
			hydraReelSet.Init();
			if (reelSetID == 4)
			{
				// Only the weapon set is randomized at creation, so it already holds symbols
				// before its first spin.
				hydraReelSet.RandomizeReels();
			}
			this.pListReelSets.Add(hydraReelSet);
		}

		/// <summary>
		/// Makes a new renderer on each call, so every reel set draws its paylines through its own
		/// instance, 8 units thick.
		/// </summary>
		private HydraPaylineRenderer GetPaylineRenderer()
		{
			HydraPaylineRenderer hydraPaylineRenderer = new HydraPaylineRendererHD(this.assetMap_HydraBase.paylineDrawable, this.assetMap_HydraBase.payboxDrawable);
			hydraPaylineRenderer.SetPaylineThickness(8f);
			return hydraPaylineRenderer;
		}

		/// <summary>
		/// Assigns celebration audio per win tier: tier 1 the micro pay, 2 the small pays, 3–5 the
		/// counter loops with a stinger, 6–7 the small jack loop, 8–9 the large jack loop. Tiers
		/// within a group share one sample object.
		/// </summary>
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			// One countup duration per entry, handed over with null win amounts so that only the
			// durations are changed.
			float[] fCountupDurations = new float[]
			{
				0f,
				450f,
				2080f,
				2080f,
				2080f,
				2080f,
				2080f,
				4160f,
				4160f,
				6240f,
				8320f,
				8320f,
				16640f,
				24960f,
				33280f,
				33282f,
				49923f,
				66564f
			};
			OriginalIPSlotCelebrationsSample osample = new OriginalIPSlotCelebrationsSample(new PhantomSample[]
			{
				this.assetMap_Clue.pSample_CLMicroPay
			}, null, false);
			OriginalIPSlotCelebrationsSample osample2 = new OriginalIPSlotCelebrationsSample(this.assetMap_Clue.pSamples_CLSmallPays, null, false);
			OriginalIPSlotCelebrationsSample osample3 = new OriginalIPSlotCelebrationsSample(this.assetMap_Clue.pSamples_CLCounterLoops, new PhantomSample[]
			{
				this.assetMap_Clue.pSample_CLStinger
			}, true);
			OriginalIPSlotCelebrationsSample osample4 = new OriginalIPSlotCelebrationsSample(new PhantomSample[]
			{
				this.assetMap_Clue.pSample_CLSmallJackLoop
			}, new PhantomSample[]
			{
				this.assetMap_Clue.pSample_CLSmallJackStinger
			}, true);
			OriginalIPSlotCelebrationsSample osample5 = new OriginalIPSlotCelebrationsSample(new PhantomSample[]
			{
				this.assetMap_Clue.pSample_CLLargeJackLoop
			}, new PhantomSample[]
			{
				this.assetMap_Clue.pSample_CLLargeJackStinger
			}, true);
			// Expects the base to have made an OriginalIPSlotCelebrations2015HD; with any other
			// manager type the cast yields null and the next call throws.
			OriginalIPSlotCelebrations2015HD originalIPSlotCelebrations2015HD = this.pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD;
			originalIPSlotCelebrations2015HD.InitFreeSpinSamples(this.assetMap_Clue.pSample_CLFreeSpinsMusicLoop, this.assetMap_Clue.pSample_CLFreeSpinsCounterLoop, this.assetMap_Clue.pSample_CLFreeSpinsCounterStinger);
			originalIPSlotCelebrations2015HD.AddCelebrationSample(1, osample);
			originalIPSlotCelebrations2015HD.AddCelebrationSample(2, osample2);
			originalIPSlotCelebrations2015HD.AddCelebrationSample(3, osample3);
			originalIPSlotCelebrations2015HD.AddCelebrationSample(4, osample3);
			originalIPSlotCelebrations2015HD.AddCelebrationSample(5, osample3);
			originalIPSlotCelebrations2015HD.AddCelebrationSample(6, osample4);
			originalIPSlotCelebrations2015HD.AddCelebrationSample(7, osample4);
			originalIPSlotCelebrations2015HD.AddCelebrationSample(8, osample5);
			originalIPSlotCelebrations2015HD.AddCelebrationSample(9, osample5);
			originalIPSlotCelebrations2015HD.AddCelebrationVoiceSamples(this.assetMap_OIPBase.pSample_CelebrationVoice[0]);
			originalIPSlotCelebrations2015HD.SetWinAmountsAndCountupDurations(null, fCountupDurations);
			originalIPSlotCelebrations2015HD.SetWinMeterCelebrationsActive(false);
		}

		/// <summary>
		/// Adds one paychart page per help-page composition and sets no open sound, because
		/// HandleOpenPaycharts plays a button click instead.
		/// </summary>
		public override void InitPaycharts()
		{
			base.InitPaycharts();
			for (int i = 0; i < this.assetMap_Clue.pAEComps_HelpPages.Length; i++)
			{
				PhantomSprite paychart = new PhantomSprite();
				paychart.CreateFromAnimatingTileMap(this.assetMap_Clue.pAEComps_HelpPages[i]);
				this.m_pPaychartObject.AddPaychartPageSprite(paychart);
			}
			this.m_pPaychartObject.SetPaychartOpenSound(null);
		}

		/// <summary>
		/// Creates every game sprite. It reads reel set 0's clip rects and symbol positions, so
		/// InitReelSets must run first.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			int i = 0;
			int j = 0;
			// Layer 3 of the intro and outro compositions is replaced by the live font sprites.
			// The drawn width of that layer in the first composition sets each font's width.
			int layerToReplaceWithSpinsFont = 3;
			int layerToReplaceWithTallyFont = 3;
			float fSpinsFontWidth = this.assetMap_Clue.pAEComps_Trans_Intros[0][0].GetLayer(layerToReplaceWithSpinsFont).GetDrawWidth();
			float fTallyFontWidth = this.assetMap_Clue.pAEComps_Trans_Outros[0][0].GetLayer(layerToReplaceWithTallyFont).GetDrawWidth();
			HydraReelSet reelSet = this.GetReelSet(0);
			this.pSprite_Intro = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_Clue.pAEComp_Clue_IM_AECompData, this.pPoint_WorldMid, 1f);
			this.pSprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_Clue.pAEComp_Clue_BGReels_AECompData, this.pPoint_WorldMid, 1f);
			this.pSprite_BGBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_Clue.pAEComp_BGBkg_AECompData, this.pPoint_WorldMid, 1f);
			this.pSprite_AmbientAnimation = PhantomSpriteFactory.CreateParticleSprite(this.assetMap_Clue.pParticle_BGAmbient, this.pPoint_WorldMid, 1f, true, true);
			this.pSprite_AmbientAnimation.StartAnimation();
			// The anticipation particle starts over reel 4 of the base set; DoReelAnticipation
			// moves it onto the reel being delayed.
			this.pSprite_Anticipation = PhantomSpriteFactory.CreateParticleSprite(this.assetMap_Clue.pParticle_Anticipation, this.GetReelSet(0).GetClipRectForReel(4).Center(), 1f, true, true);
			// The glass starts parked off screen at fade 0 and moves to the reel-2 glass cell when
			// its bonus starts.
			this.pSprite_MagnifyingGlass = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_Clue.pAEComp_Magnifier_Grow_AECompData, this.pPoint_OffScreen, 0f);
			this.pSprite_MagnifyObscure = PhantomSpriteFactory.CreateParticleSprite(this.assetMap_Clue.pParticle_MagnifyObscure, this.pPoint_WorldMid, 1f, true, true);
			this.pSprite_MagnifyLand = PhantomSpriteFactory.CreateParticleSprite(this.assetMap_Clue.pParticle_Magnifier_Land, default(PhantomPoint), 1f, true, true);
			this.pSprite_SpinsFont = PhantomSpriteFactory.CreateFontSprite(this.assetMap_Clue.pFont_SpinsFont, default(PhantomPoint), 1f, string.Empty, fSpinsFontWidth);
			this.pSprite_TallyFont = PhantomSpriteFactory.CreateFontSprite(this.assetMap_Clue.pFont_GameFont, default(PhantomPoint), 1f, string.Empty, fTallyFontWidth);
			this.pSprite_Wheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_Clue.pAEComp_RoomWheel_AECompData, this.assetMap_Clue.pCoordLoader.GetMidPoint(14), 1f);
			// Tile 5 is the same tile that FinishWheelBonus restores after each wheel spin.
			this.pSprite_Wheel.SetCurrentTile(5);
			i = 0;
			while (i < 3)
			{
				this.pSprites_FGReelFrames[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_Clue.pAEComps_Clue_FGReels[i], this.pPoint_WorldMid, 1f);
				this.pSprites_FGBackgrounds[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_Clue.pAEComps_FGBkgs[i], this.pPoint_WorldMid, 1f);
				this.pSprites_FGAmbientAnimations[i] = PhantomSpriteFactory.CreateParticleSprite(this.assetMap_Clue.pParticles_FGAmbient[i], this.pPoint_WorldMid, 1f, true, true);
				this.pSprites_FGAmbientAnimations[i].StartAnimation();
				i++;
			}
			i = 0;
			while (i < 3)
			{
				// All six transition variants share one spins font sprite and one tally font
				// sprite. A single SetText therefore updates whichever variant is showing.
				this.pSprites_TransIn[i] = new PhantomSprite[2];
				this.pSprites_TransOut[i] = new PhantomSprite[2];
				j = 0;
				while (j < 2)
				{
					this.pSprites_TransIn[i][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_Clue.pAEComps_Trans_Intros[i][j], this.pPoint_WorldMid, 0f);
					this.pSprites_TransIn[i][j].GetAEComp().ReplaceLayerWithPhantomSprite(layerToReplaceWithSpinsFont, this.pSprite_SpinsFont);
					this.pSprites_TransIn[i][j].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
					this.pSprites_TransOut[i][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_Clue.pAEComps_Trans_Outros[i][j], this.pPoint_WorldMid, 0f);
					this.pSprites_TransOut[i][j].GetAEComp().ReplaceLayerWithPhantomSprite(layerToReplaceWithTallyFont, this.pSprite_TallyFont);
					this.pSprites_TransOut[i][j].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
					j++;
				}
				i++;
			}
			i = 0;
			while (i < 9)
			{
				// Multiplier textures and their particles share index 0–8.
				this.pSprites_Multipliers[i] = PhantomSpriteFactory.CreateTextureSprite(this.assetMap_Clue.pTextures_Multipliers[i], default(PhantomPoint), 1f);
				this.pSprites_MultiplierParticles[i] = PhantomSpriteFactory.CreateParticleSprite(this.assetMap_Clue.pParticles_Multipliers[i], this.pPoint_WorldMid, 1f, true, true);
				i++;
			}
			i = 0;
			while (i < 5)
			{
				// Each reel gets its own clone of a particle template, so the five reels can
				// animate independently.
				this.pSprites_APay[i] = PhantomSpriteFactory.CreateParticleSprite(this.assetMap_Clue.pParticle_BGSymA_Pay.Clone(), this.pPoint_OffScreen, 1f, true, true);
				this.pSprites_BPay[i] = PhantomSpriteFactory.CreateParticleSprite(this.assetMap_Clue.pParticle_BGSymB_Pay.Clone(), this.pPoint_OffScreen, 1f, true, true);
				this.pSprites_CPay[i] = PhantomSpriteFactory.CreateParticleSprite(this.assetMap_Clue.pParticle_BGSymC_Pay.Clone(), this.pPoint_OffScreen, 1f, true, true);
				this.pSprites_WildPay[i] = PhantomSpriteFactory.CreateParticleSprite(this.assetMap_Clue.pParticle_BGSymWILD_Pay.Clone(), this.pPoint_OffScreen, 1f, true, true);
				this.pSprites_BonusLand[i] = PhantomSpriteFactory.CreateParticleSprite(this.assetMap_Clue.pParticle_BGSymBONUS_Land.Clone(), this.pPoint_OffScreen, 1f, true, true);
				this.pSprites_BonusPay[i] = PhantomSpriteFactory.CreateParticleSprite(this.assetMap_Clue.pParticle_BGSymBONUS_Pay.Clone(), this.pPoint_OffScreen, 1f, true, true);
				i++;
			}
			i = 0;
			while (i < 5)
			{
				this.pSprites_Fingerprints[i] = new PhantomSprite[5];
				this.pSprites_WildAppear[i] = new PhantomSprite[5];
				// Only rows 1–4 are filled; slot 0 stays null, matching the start index of 1 used
				// by the per-cell helpers.
				j = 1;
				while (j <= 4)
				{
					this.pSprites_Fingerprints[i][j] = PhantomSpriteFactory.CreateTextureSprite(this.assetMap_Clue.pTexture_Fingerprint, reelSet.GetSymbolMidPosition(i, j), 0f);
					// Each cell gets its own clone of the wild-appear composition, so layers can
					// be toggled per cell in InitWeaponWildsBonus.
					this.pSprites_WildAppear[i][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_Clue.pAEComp_Sym_WILDAppear_AECompData.Clone() as AnimatingAEComposition, reelSet.GetSymbolMidPosition(i, j), 0f);
					j++;
				}
				i++;
			}
		}

		/// <summary>
		/// Starts the game intro, then builds the per-cell rects and sound flags that the
		/// magnifying-glass bonus uses.
		/// </summary>
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			int iReel = 0;
			int iRow = 0;
			HydraReelSet reelSet = this.GetReelSet(0);
			this.bPlayingIntro = true;
			this.InitGameIntro();
			iReel = 0;
			while (iReel < 5)
			{
				this.pRects_Symbols[iReel] = new PhantomRect[5];
				this.bHasPlayedSound[iReel] = new bool[5];
				iRow = 1;
				while (iRow <= 4)
				{
					// Each rect takes the symbol's mid position as its x and y and its size from
					// symbolRect, which is rect 6 after InitSymbolLists.
					this.pRects_Symbols[iReel][iRow] = new PhantomRect(reelSet.GetSymbolMidPosition(iReel, iRow).x, reelSet.GetSymbolMidPosition(iReel, iRow).y, this.symbolRect.w, this.symbolRect.h);
					this.bHasPlayedSound[iReel][iRow] = false;
					iRow++;
				}
				iReel++;
			}
		}

		/// <summary>
		/// Advances every timer and sprite once per frame. The bonus Update methods only see a
		/// timer complete because it is updated here.
		/// </summary>
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			this.pSprite_IntroTimer.Update();
			this.pSprite_MagnifyingGlassTimer.Update();
			this.pSprite_TransInABonusTimer.Update();
			this.pSprite_TransInBBonusTimer.Update();
			this.pSprite_TransOutABonusTimer.Update();
			this.pSprite_TransOutBBonusTimer.Update();
			this.pSprite_WeaponWildsBonusTimer.Update();
			this.pSprite_WheelBonusTimer.Update();
			this.pSprite_WheelShowBonusTimer.Update();
			this.pSprite_BlurTimer.Update();
			this.pSprite_SpinsFont.Update();
			this.pSprite_TallyFont.Update();
			// Intro updates stop for good once UpdateGameIntro clears this flag.
			if (this.bShouldUpdateIntro)
			{
				this.UpdateGameIntro();
			}
			if (this.bDoingWheelBonus)
			{
				this.UpdateWheelSpinBonus();
			}
			if (this.pSprite_Intro != null)
			{
				this.pSprite_Intro.Update();
			}
			if (this.pb_Pickem != null)
			{
				this.pb_Pickem.Update();
			}
			this.pSprite_Sounds.Update();
			this.pSprite_Anticipation.Update();
			this.pSprite_MagnifyObscure.Update();
			this.pSprite_MagnifyLand.Update();
			this.pSprite_MagnifyingGlass.Update();
			this.pSprite_Wheel.Update();
			// Only the scenery for the current mode is animated: the base sprites, or the set for
			// the current free-spin type.
			if (!this.m_bDoingFreeSpins)
			{
				this.pSprite_ReelFrame.Update();
				this.pSprite_BGBackground.Update();
				this.pSprite_AmbientAnimation.Update();
			}
			else
			{
				this.pSprites_FGReelFrames[this.iTypeOfFreeSpins].Update();
				this.pSprites_FGBackgrounds[this.iTypeOfFreeSpins].Update();
				this.pSprites_FGAmbientAnimations[this.iTypeOfFreeSpins].Update();
			}
			this.Update1DSpriteArray(this.pSprites_APay, 0);
			this.Update1DSpriteArray(this.pSprites_BPay, 0);
			this.Update1DSpriteArray(this.pSprites_CPay, 0);
			this.Update1DSpriteArray(this.pSprites_WildPay, 0);
			this.Update1DSpriteArray(this.pSprites_BonusLand, 0);
			this.Update1DSpriteArray(this.pSprites_BonusPay, 0);
			// The per-cell arrays start their inner index at 1 to skip the null slot 0; the
			// transition arrays are full and start at 0.
			this.Update2DSpriteArray(this.pSprites_Fingerprints, 0, 1);
			this.Update2DSpriteArray(this.pSprites_WildAppear, 0, 1);
			this.Update2DSpriteArray(this.pSprites_TransIn, 0, 0);
			this.Update2DSpriteArray(this.pSprites_TransOut, 0, 0);
			this.Update1DSpriteArray(this.pSprites_Multipliers, 0);
			this.Update1DSpriteArray(this.pSprites_MultiplierParticles, 0);
		}

		/// <summary>
		/// Updates entries from the start index to the end; every entry in that range must be
		/// non-null.
		/// </summary>
		private void Update1DSpriteArray(PhantomSprite[] pSprite, int iIStart)
		{
			int i = 0;
			i = iIStart;
			while (i < pSprite.Length)
			{
				pSprite[i].Update();
				i++;
			}
		}

		private void Update2DSpriteArray(PhantomSprite[][] pSprite, int iIStart, int iJStart)
		{
			int i = 0;
			int j = 0;
			i = iIStart;
			while (i < pSprite.Length)
			{
				j = iJStart;
				while (j < pSprite[i].Length)
				{
					pSprite[i][j].Update();
					j++;
				}
				i++;
			}
		}

		private void Draw1DSpriteArray(PhantomSprite[] pSprite, int iIStart)
		{
			int i = 0;
			i = iIStart;
			while (i < pSprite.Length)
			{
				pSprite[i].Draw();
				i++;
			}
		}

		private void Draw2DSpriteArray(PhantomSprite[][] pSprite, int iIStart, int iJStart)
		{
			int i = 0;
			int j = 0;
			i = iIStart;
			while (i < pSprite.Length)
			{
				j = iJStart;
				while (j < pSprite[i].Length)
				{
					pSprite[i][j].Draw();
					j++;
				}
				i++;
			}
		}

		/// <summary>
		/// Queued actions are dropped before the kill is queued, so a start queued for later (such
		/// as a landing effect at +350) cannot restart the particles afterwards.
		/// </summary>
		private void Kill1DSpriteArrayParticles(PhantomSprite[] pSprite, int iIStart, float fTime)
		{
			int i = 0;
			i = iIStart;
			while (i < pSprite.Length)
			{
				pSprite[i].ClearActionsQueue();
				pSprite[i].QueueKillParticles(fTime);
				i++;
			}
		}

		private void Kill2DSpriteArrayParticles(PhantomSprite[][] pSprite, int iIStart, int iJStart, float fTime)
		{
			int i = 0;
			int j = 0;
			i = iIStart;
			while (i < pSprite.Length)
			{
				j = iJStart;
				while (j < pSprite[i].Length)
				{
					pSprite[i][j].ClearActionsQueue();
					pSprite[i][j].QueueKillParticles(fTime);
					j++;
				}
				i++;
			}
		}

		/// <summary>
		/// Draws the background for the current mode in the reel-plate layer.
		/// </summary>
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			if (!this.m_bDoingFreeSpins)
			{
				this.pSprite_BGBackground.Draw();
			}
			else
			{
				this.pSprites_FGBackgrounds[this.iTypeOfFreeSpins].Draw();
			}
		}

		/// <summary>
		/// Draws the ambient layer behind the symbols. In type-2 free spins the wheel and its
		/// segment particles are also drawn here, under the reels.
		/// </summary>
		public override void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();
			if (!this.m_bDoingFreeSpins)
			{
				this.pSprite_AmbientAnimation.Draw();
			}
			else
			{
				this.pSprites_FGAmbientAnimations[this.iTypeOfFreeSpins].Draw();
				if (this.iTypeOfFreeSpins == 2)
				{
					this.pSprite_Wheel.Draw();
					this.Draw1DSpriteArray(this.pSprites_MultiplierParticles, 0);
				}
			}
		}

		/// <summary>
		/// Draw order in the overlay layer: frame, A/B/C pay particles, bonus particles clipped to
		/// the base reel area, lens effects, then wild effects and anticipation on top.
		/// </summary>
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			if (!this.m_bDoingFreeSpins)
			{
				this.pSprite_ReelFrame.Draw();
			}
			else
			{
				this.pSprites_FGReelFrames[this.iTypeOfFreeSpins].Draw();
			}
			this.Draw1DSpriteArray(this.pSprites_APay, 0);
			this.Draw1DSpriteArray(this.pSprites_BPay, 0);
			this.Draw1DSpriteArray(this.pSprites_CPay, 0);
			// The clip always uses reel set 0's rect, even during free spins.
			DrawUtils.SetClipRect(this.GetReelSet(0).GetClipRect());
			this.Draw1DSpriteArray(this.pSprites_BonusLand, 0);
			this.Draw1DSpriteArray(this.pSprites_BonusPay, 0);
			DrawUtils.UnSetClipRect();
			this.pSprite_MagnifyObscure.Draw();
			this.pSprite_MagnifyLand.Draw();
			// While the glass moves, the base symbols, frame and fingerprints are drawn again,
			// clipped to a rect the size of coordinate rect 7 centered on the glass. They
			// therefore show over the obscuring particle only inside the lens.
			if (this.bDoingMagnifyingGlassBonus)
			{
				PhantomRect clipRect = new PhantomRect().CreateRectFromCenterCoord(this.pSprite_MagnifyingGlass.GetMidPosition().x, this.pSprite_MagnifyingGlass.GetMidPosition().y, (float)this.assetMap_Clue.pCoordLoader.GetRect(7).w, (float)this.assetMap_Clue.pCoordLoader.GetRect(7).h);
				DrawUtils.SetClipRect(clipRect);
				for (int i = 0; i < 5; i++)
				{
					for (int j = 1; j <= 4; j++)
					{
						this.GetReelSet(0).GetHydraSymbolImage(i, j).Draw(null);
					}
				}
				this.pSprite_ReelFrame.Draw();
				this.Draw2DSpriteArray(this.pSprites_Fingerprints, 0, 1);
				DrawUtils.UnSetClipRect();
				// The lens probe is rebuilt here from the glass's current position each frame, so
				// UpdateMagnifyingGlassBonus reads the value from the most recent render.
				this.pRectMagnifyIntersect = new PhantomRect().CreateRectFromCenterCoord(this.pSprite_MagnifyingGlass.GetMidPosition().x, this.pSprite_MagnifyingGlass.GetMidPosition().y, (float)this.symbolRect.w * 0.15f, (float)this.symbolRect.h * 0.15f);
			}
			this.Draw2DSpriteArray(this.pSprites_WildAppear, 0, 1);
			this.Draw1DSpriteArray(this.pSprites_WildPay, 0);
			this.pSprite_Anticipation.Draw();
		}

		/// <summary>
		/// Topmost layer: the intro, the pick'em, the glass and the transition screens, drawn over
		/// everything else.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			if (this.pSprite_Intro != null)
			{
				this.pSprite_Intro.Draw();
			}
			if (this.pb_Pickem != null)
			{
				this.pb_Pickem.Draw();
			}
			this.pSprite_MagnifyingGlass.Draw();
			this.Draw2DSpriteArray(this.pSprites_TransIn, 0, 0);
			this.Draw2DSpriteArray(this.pSprites_TransOut, 0, 0);
		}

		/// <summary>
		/// After each spin, queued landing effects are cancelled so they cannot start after the
		/// reels settle.
		/// </summary>
		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();
			this.KillLandingParticlesAndAEComps(PhantomUtil.PhantomGetTimeMS());
		}

		/// <summary>
		/// Runs at spin start. It clears per-spin counters and effects, re-enables wheel layer 19
		/// that InitWheelBonus disabled, and in weapon free spins shows the weapon set again and
		/// hides the wild markers left by FinishWeaponWildsBonus.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			int iReel = 0;
			int iRow = 0;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			this.m_bDoingAnticipation = false;
			// The first spin ends the intro phase, so music is no longer held back by
			// StartAmbientAndStoryboardMusic.
			this.bPlayingIntro = false;
			this.iBonusCount = 0;
			this.iMultiplier = -1;
			if (this.m_bDoingFreeSpins && this.iTypeOfFreeSpins == 2)
			{
				this.pSprite_Wheel.GetAEComp().SetLayerDisabled(19, false);
			}
			this.KillPayParticlesAndAEComps(fTime);
			this.KillLandingParticlesAndAEComps(fTime);
			if (this.m_bDoingFreeSpins && this.iTypeOfFreeSpins == 1)
			{
				this.GetReelSet(4).SetIsVisible(true);
				iReel = 0;
				while (iReel < 5)
				{
					iRow = 1;
					while (iRow <= 4)
					{
						this.pSprites_WildAppear[iReel][iRow].SetFadeLevel(0f);
						iRow++;
					}
					iReel++;
				}
			}
		}

		/// <summary>
		/// Cancels queued actions and kills the particles of every pay pool; the landing pool is
		/// handled separately.
		/// </summary>
		private void KillPayParticlesAndAEComps(float fTime)
		{
			this.Kill1DSpriteArrayParticles(this.pSprites_APay, 0, fTime);
			this.Kill1DSpriteArrayParticles(this.pSprites_BPay, 0, fTime);
			this.Kill1DSpriteArrayParticles(this.pSprites_CPay, 0, fTime);
			this.Kill1DSpriteArrayParticles(this.pSprites_WildPay, 0, fTime);
			this.Kill1DSpriteArrayParticles(this.pSprites_BonusPay, 0, fTime);
		}

		/// <summary>
		/// Cancels the bonus and magnifier landing effects, which are queued 350 ms after each
		/// landing.
		/// </summary>
		private void KillLandingParticlesAndAEComps(float fTime)
		{
			this.Kill1DSpriteArrayParticles(this.pSprites_BonusLand, 0, fTime);
			this.pSprite_MagnifyLand.ClearActionsQueue();
			this.pSprite_MagnifyLand.QueueKillParticles(fTime);
		}

		/// <summary>
		/// Called for every reel of every set as it lands. It plays bonus and glass landing
		/// effects, arms anticipation, chains the next reel's stop, and on a set's last reel
		/// releases the weapon set and stops the anticipation effect.
		/// </summary>
		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			base.HandleReelLandedEvent(reelSetID, reelID);
			int iRow = 0;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			HydraReelSet reelSet = this.GetReelSet(reelSetID);
			// True for reel 4 on a five-reel set.
			bool bLastReel = reelID + 1 >= reelSet.GetNumberOfReels();
			// Bonus landing effects play only on reels 0, 2 and 4, and only in sequence: reel 2
			// needs a bonus already counted on reel 0, and reel 4 needs two. Example: bonus on
			// reels 0 and 4 but not 2 gives a count of 1, so reel 4 is skipped.
			if (reelID % 2 == 0 && ((reelID != 2 && reelID != 4) || ((reelID != 2 || this.iBonusCount != 0) && (reelID != 4 || this.iBonusCount >= 2))) && reelSet.GetNumberOfSymbolsOnReel(reelID, 12) + reelSet.GetNumberOfSymbolsOnReel(reelID, 13) > 0)
			{
				iRow = 1;
				while (iRow <= reelSet.GetNumberOfVisibleRowsForReel(reelID))
				{
					if (this.IsBonusSymbol(reelSet.GetSymbolImageIndex(reelID, iRow)))
					{
						// For a top piece at row r, the effect is centered on row r+1, where its
						// bottom piece sits. A bottom piece found first, with its top above the
						// window, centers on its own row.
						if (this.IsBonusTopSymbol(reelSet.GetSymbolImageIndex(reelID, iRow)))
						{
							this.pSprites_BonusLand[reelID].SetMidPosition(reelSet.GetSymbolMidPosition(reelID, iRow + 1));
							this.pSprites_BonusPay[reelID].SetMidPosition(reelSet.GetSymbolMidPosition(reelID, iRow + 1));
						}
						else if (this.IsBonusBottomSymbol(reelSet.GetSymbolImageIndex(reelID, iRow)))
						{
							this.pSprites_BonusLand[reelID].SetMidPosition(reelSet.GetSymbolMidPosition(reelID, iRow));
							this.pSprites_BonusPay[reelID].SetMidPosition(reelSet.GetSymbolMidPosition(reelID, iRow));
						}
						this.pSprites_BonusLand[reelID].QueueStartAnimation(fTime + 350f);
						// The trigger sound is indexed by the count before it is incremented, so
						// reels 0, 2 and 4 use sounds 0, 1 and 2.
						this.pSprite_Sounds.QueuePlaySound(fTime + 150f, this.assetMap_Clue.pSamples_CLBonusTrigs[this.iBonusCount]);
						this.iBonusCount++;
						// The break counts a reel once even when both halves of the bonus symbol
						// are visible.
						break;
					}
					iRow++;
				}
			}
			// The glass landing effect is checked on reel 2 only, the same reel
			// ShouldMagnifyingGlassBonusTrigger scans.
			if (reelID == 2 && reelSet.GetNumberOfSymbolsOnReel(reelID, 11) > 0)
			{
				iRow = 1;
				while (iRow <= reelSet.GetNumberOfVisibleRowsForReel(reelID))
				{
					if (this.IsMagnifyingGlassSymbol(reelSet.GetSymbolImageIndex(reelID, iRow)))
					{
						this.pSprite_MagnifyLand.SetMidPosition(reelSet.GetSymbolMidPosition(reelID, iRow));
						this.pSprite_MagnifyLand.QueueStartAnimation(fTime + 350f);
						this.pSprite_Sounds.QueuePlaySound(fTime + 150f, this.assetMap_Clue.pSample_CLMagnifyingGlassTrig);
						break;
					}
					iRow++;
				}
			}
			// With bonus symbols on reels 0 and 2 and reel 3 just landed, reel 4 is the deciding
			// reel, so its stop is delayed for anticipation.
			if (this.iBonusCount == 2 && reelID == 3)
			{
				this.DoReelAnticipation(reelID + 1);
			}
			// Reels stop one after another: each landing stops the next reel with no delay. The
			// chain is skipped while anticipation holds reel 4, and for the weapon set, which is
			// only stopped below through its reel 0.
			if (!bLastReel && !this.m_bDoingAnticipation && reelSetID != 4)
			{
				reelSet.StopReel(reelID + 1, 0f);
			}
			if (bLastReel)
			{
				// In weapon free spins, the weapon set's reel 0 is told to stop 500 ms after a
				// set's last reel lands.
				if (this.pListReelSets.At(4).GetIsActive() && this.m_bDoingFreeSpins && this.iTypeOfFreeSpins == 1)
				{
					this.pListReelSets.At(4).StopReel(0, 500f);
				}
				this.pSprite_Anticipation.SetMidPosition(this.pPoint_OffScreen);
				this.pSprite_Sounds.QueueStopSound(fTime, this.assetMap_Clue.pSample_CLAnticipation);
			}
		}

		/// <summary>
		/// Skill-stops every active reel set that allows it. The weapon set (list index 4) stops
		/// immediately and the others use m_fSkillStopDelay.
		/// </summary>
		public override void DoSkillStop()
		{
			HydraReelSet hydraReelSet = null;
			if (this.OkayToDoSkillStop())
			{
				for (int i = 0; i < this.pListReelSets.Size(); i++)
				{
					hydraReelSet = this.pListReelSets.At(i);
					if (hydraReelSet != null && hydraReelSet.GetIsActive() && hydraReelSet.OkayToDoSkillStop())
					{
						this.m_bDoingSkillStop = true;
						if (i != 4)
						{
							hydraReelSet.DoSkillStop(this.m_fSkillStopDelay);
						}
						else
						{
							hydraReelSet.DoSkillStop(0f);
						}
					}
				}
			}
			// In wheel free spins, emptying the wheel timer makes UpdateWheelSpinBonus finish on
			// the next frame, snapping the wheel to its end angle.
			if (this.m_bDoingSkillStop && this.m_bDoingFreeSpins && this.iTypeOfFreeSpins == 2)
			{
				this.pSprite_WheelBonusTimer.ClearActionsQueue();
			}
		}

		/// <summary>
		/// Does nothing during a skill stop. Otherwise it moves the effect onto the reel, delays
		/// that reel's stop by 1500 ms, and sets m_bDoingAnticipation, which suppresses the chained
		/// stop in HandleReelLandedEvent.
		/// </summary>
		private void DoReelAnticipation(int iReel)
		{
			if (this.m_bDoingSkillStop)
			{
				return;
			}
			float fTime = PhantomUtil.PhantomGetTimeMS();
			this.m_bDoingAnticipation = true;
			this.pSprite_Anticipation.SetMidPosition(this.GetReelSet(0).GetClipRectForReel(iReel).Center());
			this.pSprite_Anticipation.QueueStartAnimation(fTime);
			this.GetReelSet(0).StopReel(iReel, 1500f);
			this.pSprite_Sounds.QueuePlaySound(fTime, this.assetMap_Clue.pSample_CLAnticipation);
		}

		/// <summary>
		/// For each line shown, clears the previous pay particles and starts new ones for 1500 ms
		/// on the winning cells of the set now in play.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			base.HandleShowWinningLine(e);
			int i = 0;
			int appropriateReelSetID = this.GetAppropriateReelSetID();
			float fTime = PhantomUtil.PhantomGetTimeMS();
			SlotEventShowWinningLine slotEventShowWinningLine = e as SlotEventShowWinningLine;
			HydraReelSet reelSet = this.GetReelSet(appropriateReelSetID);
			WinningLineInfo winningLineInfo = slotEventShowWinningLine.winningLines.At(slotEventShowWinningLine.currentShowingIndex);
			this.KillPayParticlesAndAEComps(fTime);
			// On normal lines the winning cells run from reel 0 along the payline shape for
			// winningSymbolCount reels. Symbol type 14 reuses the A-symbol particle.
			if (winningLineInfo.winningLineType == WinningLineTypes.NORMAL_LINE)
			{
				int[] paylineShape = reelSet.GetPaylineShape(winningLineInfo.paylineIndex);
				i = 0;
				while (i < winningLineInfo.winningSymbolCount)
				{
					SlotSymbolPosition slotSymbolPosition = new SlotSymbolPosition(i, paylineShape[i]);
					if (this.IsASymbol(reelSet.GetHydraSymbolImage(slotSymbolPosition.reel, slotSymbolPosition.row).GetIndex()))
					{
						this.Play1DPayParticles(fTime, this.pSprites_APay, slotSymbolPosition, reelSet);
					}
					else if (this.IsBSymbol(reelSet.GetHydraSymbolImage(slotSymbolPosition.reel, slotSymbolPosition.row).GetIndex()))
					{
						this.Play1DPayParticles(fTime, this.pSprites_BPay, slotSymbolPosition, reelSet);
					}
					else if (this.IsCSymbol(reelSet.GetHydraSymbolImage(slotSymbolPosition.reel, slotSymbolPosition.row).GetIndex()))
					{
						this.Play1DPayParticles(fTime, this.pSprites_CPay, slotSymbolPosition, reelSet);
					}
					else if (this.IsWildSymbol(reelSet.GetHydraSymbolImage(slotSymbolPosition.reel, slotSymbolPosition.row).GetIndex()))
					{
						this.Play1DPayParticles(fTime, this.pSprites_WildPay, slotSymbolPosition, reelSet);
					}
					else if (this.IsSuspectSymbol(reelSet.GetHydraSymbolImage(slotSymbolPosition.reel, slotSymbolPosition.row).GetIndex()))
					{
						this.Play1DPayParticles(fTime, this.pSprites_APay, slotSymbolPosition, reelSet);
					}
					i++;
				}
			}
			// On bonus lines only top pieces (type 12) start the bonus pay particle, so each tall
			// symbol gets one effect rather than two.
			if (winningLineInfo.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
			{
				i = 0;
				while (i < winningLineInfo.winningSymbolCount)
				{
					SlotSymbolPosition slotSymbolPosition = winningLineInfo.symbolsOfInterest[i];
					if (this.IsBonusTopSymbol(reelSet.GetSymbolImageIndex(slotSymbolPosition.reel, slotSymbolPosition.row)))
					{
						this.pSprites_BonusPay[slotSymbolPosition.reel].QueueStartAnimation(fTime);
						this.pSprites_BonusPay[slotSymbolPosition.reel].QueueStopAnimation(fTime + 1500f);
					}
					i++;
				}
			}
		}

		/// <summary>
		/// Returns 0 in the base game, and 1–3 during free spins, chosen by the free-spin type.
		/// </summary>
		protected int GetAppropriateReelSetID()
		{
			int result = 0;
			if (this.m_bDoingFreeSpins)
			{
				result = this.GetReelSetIDBasedOnTypeOfFreeSpins();
			}
			return result;
		}

		/// <summary>
		/// Type 0 maps to set 1, type 1 to set 2 and type 2 to set 3; any other value returns −1.
		/// </summary>
		private int GetReelSetIDBasedOnTypeOfFreeSpins()
		{
			int result = -1;
			switch (this.iTypeOfFreeSpins)
			{
			case 0:
				result = 1;
				break;
			case 1:
				result = 2;
				break;
			case 2:
				result = 3;
				break;
			}
			return result;
		}

		/// <summary>
		/// The pools hold one sprite per reel, so the row only decides where that reel's sprite is
		/// placed.
		/// </summary>
		private void Play1DPayParticles(float fTime, PhantomSprite[] pSprites, SlotSymbolPosition ssp, HydraReelSet pSet)
		{
			pSprites[ssp.reel].SetMidPosition(pSet.GetHydraSymbolImage(ssp.reel, ssp.row).GetMidPosition());
			pSprites[ssp.reel].QueueStartAnimation(fTime);
			pSprites[ssp.reel].QueueStopAnimation(fTime + 1500f);
		}

		/// <summary>
		/// Per-cell variant with the same 1500 ms run, indexed by both reel and row.
		/// </summary>
		private void Play2DPayParticles(float fTime, PhantomSprite[][] pSprites, SlotSymbolPosition ssp, HydraReelSet pSet)
		{
			pSprites[ssp.reel][ssp.row].SetMidPosition(pSet.GetHydraSymbolImage(ssp.reel, ssp.row).GetMidPosition());
			pSprites[ssp.reel][ssp.row].QueueStartAnimation(fTime);
			pSprites[ssp.reel][ssp.row].QueueStopAnimation(fTime + 1500f);
		}

		public override void ClearWinningLines()
		{
			base.ClearWinningLines();
			this.KillPayParticlesAndAEComps(PhantomUtil.PhantomGetTimeMS());
		}

		/// <summary>
		/// Adds the test buttons. Each cycling button is followed by a value button whose index is
		/// stored, so the cycling handlers can rewrite that button's label.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			this.GenerateFreeSpinsCheat();
			this.pCheatWindow.AddCustomCheat("A Symbols", new HydraPhantomButton.HandleButtonEvent(this.CheatASymbol), true);
			this.pCheatWindow.AddCustomCheat("B Symbols", new HydraPhantomButton.HandleButtonEvent(this.CheatBSymbol), true);
			this.pCheatWindow.AddCustomCheat("C Symbols", new HydraPhantomButton.HandleButtonEvent(this.CheatCSymbol), true);
			this.pCheatWindow.AddCustomCheat("Suspect Symbols", new HydraPhantomButton.HandleButtonEvent(this.CheatSuspectSymbol), true);
			this.pCheatWindow.AddCustomCheat("Cheat Pickem", new HydraPhantomButton.HandleButtonEvent(this.CheatPickem), true);
			this.pCheatWindow.AddCustomCheat(this.GetPickemPrize((this.mathModel as ClueMathModel).CHEAT_iPrizeToWin), new HydraPhantomButton.HandleButtonEvent(this.CheatShowWhichPickem), true);
			this.iCheatPickem = this.pCheatWindow.GetLastCustomButtonIndex();
			this.pCheatWindow.AddCustomCheat("Set Pickem to Random", new HydraPhantomButton.HandleButtonEvent(this.CheatSetPickemToRandom), true);
			this.pCheatWindow.AddCustomCheat("Wild Symbols", new HydraPhantomButton.HandleButtonEvent(this.CheatWildSymbol), true);
			this.pCheatWindow.AddCustomCheat("Cheat Free Spins", new HydraPhantomButton.HandleButtonEvent(this.CheatFreeSpins), true);
			this.pCheatWindow.AddCustomCheat((((ClueMathModel)this.mathModel).CHEAT_numFreeSpins != -1) ? ((ClueMathModel)this.mathModel).CHEAT_numFreeSpins.ToString() : "Random", new HydraPhantomButton.HandleButtonEvent(this.CheatShowNumberOfFreeSpins), true);
			this.iCheatNumberOfFreeSpins = this.pCheatWindow.GetLastCustomButtonIndex();
			this.pCheatWindow.AddCustomCheat("Set Free Spins to Random", new HydraPhantomButton.HandleButtonEvent(this.CheatFreeSpinsToRandom), true);
			this.pCheatWindow.AddCustomCheat("Magnifying Glass", new HydraPhantomButton.HandleButtonEvent(this.CheatMagnifyinGlassSymbol), true);
			this.pCheatWindow.AddCustomCheat("Cheat Wilds", new HydraPhantomButton.HandleButtonEvent(this.CheatWilds), true);
			this.pCheatWindow.AddCustomCheat((((ClueMathModel)this.mathModel).CHEAT_numRandomWilds != -1) ? ((ClueMathModel)this.mathModel).CHEAT_numRandomWilds.ToString() : "Random", new HydraPhantomButton.HandleButtonEvent(this.CheatShowNumberOfWilds), true);
			this.iCheatWilds = this.pCheatWindow.GetLastCustomButtonIndex();
			this.pCheatWindow.AddCustomCheat("Set Free Spins to Random", new HydraPhantomButton.HandleButtonEvent(this.CheatWildsToRandom), true);
			this.pCheatWindow.AddCustomCheat("Set Free Spins to 1", new HydraPhantomButton.HandleButtonEvent(this.CheatKillFreeSpins), true);
			this.pCheatWindow.AddCustomCheat("Cheat Wheel", new HydraPhantomButton.HandleButtonEvent(this.CheatWheel), true);
			this.pCheatWindow.AddCustomCheat((((ClueMathModel)this.mathModel).CHEAT_iWheelMultiplier != -1) ? ((ClueMathModel)this.mathModel).CHEAT_iWheelMultiplier.ToString() : "Random", new HydraPhantomButton.HandleButtonEvent(this.CheatShowWheelMultiplier), true);
			this.iCheatWheel = this.pCheatWindow.GetLastCustomButtonIndex();
			this.pCheatWindow.AddCustomCheat("Set Multiplier to Random", new HydraPhantomButton.HandleButtonEvent(this.CheatMultiplierToRandom), true);
		}

		/// <summary>
		/// Free-spin cheat stops: for every reel of every set, one stop that lands type 12, the top
		/// half of the bonus symbol.
		/// </summary>
		private void GenerateFreeSpinsCheat()
		{
			int iReel = 0;
			int[][][] iReelStops = new int[5][][];
			int iSet = 0;
			iSet = 0;
			while (iSet < 5)
			{
				iReelStops[iSet] = new int[5][];
				iReel = 0;
				while (iReel < 5)
				{
					iReelStops[iSet][iReel] = new int[1];
					iReelStops[iSet][iReel][0] = this.GetReelSet(iSet).GetReel(iReel).GetRandomReelStopForDesiredLandingSymbol(12);
					iReel++;
				}
				iSet++;
			}
			this.pCheatWindow.ActivateFreeSpinCheat(iReelStops);
		}

		/// <summary>
		/// For each reel of the set in play, picks a stop that lands type 1, moves the reel there,
		/// and marks the set to use the cheated stops. The B, C, suspect, wild and glass cheats
		/// below differ only in the type: 2, 3, 14, 0 and 11.
		/// </summary>
		private void CheatASymbol(ButtonEvent e)
		{
			int iReel;
			int[][] iReelStops = new int[5][];
			HydraReelSet reelSet = this.GetReelSet(this.GetAppropriateReelSetID());
			for (iReel = 0; iReel < reelSet.GetNumberOfReels(); iReel++)
			{
				iReelStops[iReel] = new int[1];
				iReelStops[iReel][0] = reelSet.GetReel(iReel).GetRandomReelStopForDesiredLandingSymbol(1);
				reelSet.GetReel(iReel).SetReelPosition(iReelStops[iReel][0]);
			}
			reelSet.CheatAllReels(iReelStops);
			reelSet.SetReelsToCheat();
		}

		private void CheatBSymbol(ButtonEvent e)
		{
			int iReel;
			int[][] iReelStops = new int[5][];
			HydraReelSet reelSet = this.GetReelSet(this.GetAppropriateReelSetID());
			for (iReel = 0; iReel < reelSet.GetNumberOfReels(); iReel++)
			{
				iReelStops[iReel] = new int[1];
				iReelStops[iReel][0] = reelSet.GetReel(iReel).GetRandomReelStopForDesiredLandingSymbol(2);
				reelSet.GetReel(iReel).SetReelPosition(iReelStops[iReel][0]);
			}
			reelSet.CheatAllReels(iReelStops);
			reelSet.SetReelsToCheat();
		}

		private void CheatCSymbol(ButtonEvent e)
		{
			int iReel;
			int[][] iReelStops = new int[5][];
			HydraReelSet reelSet = this.GetReelSet(this.GetAppropriateReelSetID());
			for (iReel = 0; iReel < reelSet.GetNumberOfReels(); iReel++)
			{
				iReelStops[iReel] = new int[1];
				iReelStops[iReel][0] = reelSet.GetReel(iReel).GetRandomReelStopForDesiredLandingSymbol(3);
				reelSet.GetReel(iReel).SetReelPosition(iReelStops[iReel][0]);
			}
			reelSet.CheatAllReels(iReelStops);
			reelSet.SetReelsToCheat();
		}

		private void CheatSuspectSymbol(ButtonEvent e)
		{
			int iReel;
			int[][] iReelStops = new int[5][];
			HydraReelSet reelSet = this.GetReelSet(this.GetAppropriateReelSetID());
			for (iReel = 0; iReel < reelSet.GetNumberOfReels(); iReel++)
			{
				iReelStops[iReel] = new int[1];
				iReelStops[iReel][0] = reelSet.GetReel(iReel).GetRandomReelStopForDesiredLandingSymbol(14);
				reelSet.GetReel(iReel).SetReelPosition(iReelStops[iReel][0]);
			}
			reelSet.CheatAllReels(iReelStops);
			reelSet.SetReelsToCheat();
		}

		private void CheatWildSymbol(ButtonEvent e)
		{
			int iReel;
			int[][] iReelStops = new int[5][];
			HydraReelSet reelSet = this.GetReelSet(this.GetAppropriateReelSetID());
			for (iReel = 0; iReel < reelSet.GetNumberOfReels(); iReel++)
			{
				iReelStops[iReel] = new int[1];
				iReelStops[iReel][0] = reelSet.GetReel(iReel).GetRandomReelStopForDesiredLandingSymbol(0);
				reelSet.GetReel(iReel).SetReelPosition(iReelStops[iReel][0]);
			}
			reelSet.CheatAllReels(iReelStops);
			reelSet.SetReelsToCheat();
		}

		private void CheatMagnifyinGlassSymbol(ButtonEvent e)
		{
			int iReel;
			int[][] iReelStops = new int[5][];
			HydraReelSet reelSet = this.GetReelSet(this.GetAppropriateReelSetID());
			for (iReel = 0; iReel < reelSet.GetNumberOfReels(); iReel++)
			{
				iReelStops[iReel] = new int[1];
				iReelStops[iReel][0] = reelSet.GetReel(iReel).GetRandomReelStopForDesiredLandingSymbol(11);
				reelSet.GetReel(iReel).SetReelPosition(iReelStops[iReel][0]);
			}
			reelSet.CheatAllReels(iReelStops);
			reelSet.SetReelsToCheat();
		}

		/// <summary>
		/// Cycles the forced prize: random (−1), then 3 up to 23, then back to random. From −1 the
		/// increment gives 0, which jumps to 3; from 23 it gives 24, which wraps to −1.
		/// </summary>
		private void CheatPickem(ButtonEvent e)
		{
			(this.mathModel as ClueMathModel).CHEAT_iPrizeToWin++;
			if ((this.mathModel as ClueMathModel).CHEAT_iPrizeToWin == 0)
			{
				(this.mathModel as ClueMathModel).CHEAT_iPrizeToWin = 3;
			}
			else if ((this.mathModel as ClueMathModel).CHEAT_iPrizeToWin == 24)
			{
				(this.mathModel as ClueMathModel).CHEAT_iPrizeToWin = -1;
			}
			this.pCheatWindow.SetCheatText(this.iCheatPickem, this.GetPickemPrize((this.mathModel as ClueMathModel).CHEAT_iPrizeToWin));
		}

		private void CheatShowWhichPickem(ButtonEvent e)
		{
		}

		/// <summary>
		/// Label for a forced prize value. −1 and any value outside 3–23 read as random.
		/// </summary>
		private string GetPickemPrize(int iChoice)
		{
			switch (iChoice)
			{
			case -1:
				return "Random";
			case 3:
				return "Green";
			case 4:
				return "Mustard";
			case 5:
				return "Peacock";
			case 6:
				return "Plum";
			case 7:
				return "Scarlet";
			case 8:
				return "White";
			case 9:
				return "Wrench";
			case 10:
				return "Gun";
			case 11:
				return "Candlestick";
			case 12:
				return "Pipe";
			case 13:
				return "Rope";
			case 14:
				return "Knife";
			case 15:
				return "Ballroom";
			case 16:
				return "Billiard";
			case 17:
				return "Conservatory";
			case 18:
				return "Dining";
			case 19:
				return "Hall";
			case 20:
				return "Kitchen";
			case 21:
				return "Library";
			case 22:
				return "Lounge";
			case 23:
				return "Study";
			}
			return "Random";
		}

		private void CheatSetPickemToRandom(ButtonEvent e)
		{
			(this.mathModel as ClueMathModel).CHEAT_iPrizeToWin = -1;
			this.pCheatWindow.SetCheatText(this.iCheatPickem, this.GetPickemPrize((this.mathModel as ClueMathModel).CHEAT_iPrizeToWin));
		}

		/// <summary>
		/// Cycles the forced free-spin count: random (−1), then 5 up to 20, then back to random.
		/// From −1 the increment gives 0, which jumps to 5; 20 + 1 = 21 wraps to −1.
		/// </summary>
		private void CheatFreeSpins(ButtonEvent e)
		{
			(this.mathModel as ClueMathModel).CHEAT_numFreeSpins++;
			if ((this.mathModel as ClueMathModel).CHEAT_numFreeSpins == 0)
			{
				(this.mathModel as ClueMathModel).CHEAT_numFreeSpins = 5;
			}
			else if ((this.mathModel as ClueMathModel).CHEAT_numFreeSpins == 21)
			{
				(this.mathModel as ClueMathModel).CHEAT_numFreeSpins = -1;
			}
			this.pCheatWindow.SetCheatText(this.iCheatNumberOfFreeSpins, ((this.mathModel as ClueMathModel).CHEAT_numFreeSpins != -1) ? (this.mathModel as ClueMathModel).CHEAT_numFreeSpins.ToString() : "Random");
		}

		private void CheatShowNumberOfFreeSpins(ButtonEvent e)
		{
		}

		private void CheatFreeSpinsToRandom(ButtonEvent e)
		{
			(this.mathModel as ClueMathModel).CHEAT_numFreeSpins = -1;
			this.pCheatWindow.SetCheatText(this.iCheatNumberOfFreeSpins, ((this.mathModel as ClueMathModel).CHEAT_numFreeSpins != -1) ? (this.mathModel as ClueMathModel).CHEAT_numFreeSpins.ToString() : "Random");
		}

		/// <summary>
		/// Cycles the forced wild count through the same sequence: random, then 5 up to 20, then
		/// random again.
		/// </summary>
		private void CheatWilds(ButtonEvent e)
		{
			(this.mathModel as ClueMathModel).CHEAT_numRandomWilds++;
			if ((this.mathModel as ClueMathModel).CHEAT_numRandomWilds == 0)
			{
				(this.mathModel as ClueMathModel).CHEAT_numRandomWilds = 5;
			}
			else if ((this.mathModel as ClueMathModel).CHEAT_numRandomWilds == 21)
			{
				(this.mathModel as ClueMathModel).CHEAT_numRandomWilds = -1;
			}
			this.pCheatWindow.SetCheatText(this.iCheatWilds, ((this.mathModel as ClueMathModel).CHEAT_numRandomWilds != -1) ? (this.mathModel as ClueMathModel).CHEAT_numRandomWilds.ToString() : "Random");
		}

		private void CheatShowNumberOfWilds(ButtonEvent e)
		{
		}

		private void CheatWildsToRandom(ButtonEvent e)
		{
			(this.mathModel as ClueMathModel).CHEAT_numRandomWilds = -1;
			this.pCheatWindow.SetCheatText(this.iCheatWilds, ((this.mathModel as ClueMathModel).CHEAT_numRandomWilds != -1) ? (this.mathModel as ClueMathModel).CHEAT_numRandomWilds.ToString() : "Random");
		}

		/// <summary>
		/// Cycles the forced multiplier: random, then 2, 3, 4, 5, 8, 10, 15, 25, 50, then random
		/// again. These are the same values GetWheelStop maps to stops. Example: 5 + 1 = 6 jumps to
		/// 8.
		/// </summary>
		private void CheatWheel(ButtonEvent e)
		{
			(this.mathModel as ClueMathModel).CHEAT_iWheelMultiplier++;
			if ((this.mathModel as ClueMathModel).CHEAT_iWheelMultiplier == 0)
			{
				(this.mathModel as ClueMathModel).CHEAT_iWheelMultiplier = 2;
			}
			else if ((this.mathModel as ClueMathModel).CHEAT_iWheelMultiplier == 6)
			{
				(this.mathModel as ClueMathModel).CHEAT_iWheelMultiplier = 8;
			}
			else if ((this.mathModel as ClueMathModel).CHEAT_iWheelMultiplier == 9)
			{
				(this.mathModel as ClueMathModel).CHEAT_iWheelMultiplier = 10;
			}
			else if ((this.mathModel as ClueMathModel).CHEAT_iWheelMultiplier == 11)
			{
				(this.mathModel as ClueMathModel).CHEAT_iWheelMultiplier = 15;
			}
			else if ((this.mathModel as ClueMathModel).CHEAT_iWheelMultiplier == 16)
			{
				(this.mathModel as ClueMathModel).CHEAT_iWheelMultiplier = 25;
			}
			else if ((this.mathModel as ClueMathModel).CHEAT_iWheelMultiplier == 26)
			{
				(this.mathModel as ClueMathModel).CHEAT_iWheelMultiplier = 50;
			}
			else if ((this.mathModel as ClueMathModel).CHEAT_iWheelMultiplier == 51)
			{
				(this.mathModel as ClueMathModel).CHEAT_iWheelMultiplier = -1;
			}
			this.pCheatWindow.SetCheatText(this.iCheatWheel, ((this.mathModel as ClueMathModel).CHEAT_iWheelMultiplier != -1) ? (this.mathModel as ClueMathModel).CHEAT_iWheelMultiplier.ToString() : "Random");
		}

		private void CheatShowWheelMultiplier(ButtonEvent e)
		{
		}

		private void CheatMultiplierToRandom(ButtonEvent e)
		{
			(this.mathModel as ClueMathModel).CHEAT_iWheelMultiplier = -1;
			this.pCheatWindow.SetCheatText(this.iCheatWheel, ((this.mathModel as ClueMathModel).CHEAT_iWheelMultiplier != -1) ? (this.mathModel as ClueMathModel).CHEAT_iWheelMultiplier.ToString() : "Random");
		}

		/// <summary>
		/// Leaves a single free spin, so the round ends after the next spin. It does nothing
		/// outside free spins or when none remain.
		/// </summary>
		private void CheatKillFreeSpins(ButtonEvent e)
		{
			if (this.m_bDoingFreeSpins && this.m_iNumberOfFreeSpins > 0)
			{
				this.SetNumberOfFreeSpins(1);
			}
		}

		/// <summary>
		/// During manual reel dragging in weapon free spins, shows the weapon set again and hides
		/// the wild markers if the weapon-wilds feature had hidden the set.
		/// </summary>
		protected override void HandleDraggingReels(PhantomPoint mousePos)
		{
			base.HandleDraggingReels(mousePos);
			if (this.bIsCheatingReels && this.m_bDoingFreeSpins && this.iTypeOfFreeSpins == 1 && !this.GetReelSet(4).GetIsVisible())
			{
				this.GetReelSet(4).SetIsVisible(true);
				for (int i = 0; i < 5; i++)
				{
					for (int j = 1; j <= 4; j++)
					{
						this.pSprites_WildAppear[i][j].SetFadeLevel(0f);
					}
				}
			}
		}

		/// <summary>
		/// The paychart open, close, next and previous actions each play the button click after the
		/// base handles them.
		/// </summary>
		public override void HandleOpenPaycharts()
		{
			base.HandleOpenPaycharts();
			this.assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandleClosePaycharts(SlotEvent e)
		{
			base.HandleClosePaycharts(e);
			this.assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandleNextPaychart(SlotEvent e)
		{
			base.HandleNextPaychart(e);
			this.assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandlePreviousPaychart(SlotEvent e)
		{
			base.HandlePreviousPaychart(e);
			this.assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override PhantomSample GetIntroMusic()
		{
			return this.assetMap_Clue.pSample_CLIntro;
		}

		public override PhantomSample GetStoryboardMusicSample()
		{
			return this.assetMap_Clue.pSample_CLStoryboard;
		}

		public override PhantomSample GetAmbientStoryboardMusicSample()
		{
			return this.assetMap_Clue.pSample_CLStoryboardAmb;
		}

		/// <summary>
		/// The free-spin entry and exit fades and durations are all zero; the transition bonus
		/// tasks present those moments instead.
		/// </summary>
		public override float GetTransitionIntoFreeSpinsFadeDuration()
		{
			return 0f;
		}

		protected override float GetTransitionOutOfBonusRoundDuration()
		{
			return 0f;
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 0f;
		}

		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return 0f;
		}

		/// <summary>
		/// Blocks input and starts the intro animation. The timer lasts as long as the intro music
		/// sample.
		/// </summary>
		private void InitGameIntro()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			SlotEventDispatcher.Broadcast(new SlotEventDisableInput());
			this.pSprite_Intro.StartAnimation();
			this.pSprite_IntroTimer.QueueDummyAction(fTime, this.assetMap_Clue.pSample_CLIntro.GetSampleLength());
		}

		/// <summary>
		/// Ends on a click or when the timer finishes. A click starts ambient music with a 150 ms
		/// fade while bPlayingIntro stays true; a timeout clears bPlayingIntro and uses the initial
		/// fade. Both paths re-enable input, fade out the intro music and release the intro sprite
		/// and its composition data; pSprite_Intro is null from then on.
		/// </summary>
		private void UpdateGameIntro()
		{
			this.bIntroClickedThrough = PhantomUtil.IsMouseButtonUp();
			if (this.pSprite_IntroTimer.ActionsComplete() || this.bIntroClickedThrough)
			{
				if (this.bIntroClickedThrough)
				{
					this.StartAmbientAndStoryboardMusic(150f);
					this.bIntroClickedThrough = false;
				}
				else
				{
					this.bPlayingIntro = false;
					this.StartAmbientAndStoryboardMusic(this.fInitialAmbientFadeInTime);
				}
				SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
				this.GetIntroMusic().SetFadeOut(250f);
				this.pSprite_Intro.SetFadeLevel(0f);
				this.pSprite_Intro.nullPointers();
				this.pSprite_Intro = null;
				this.assetMap_Clue.pAEComp_Clue_IM_AECompData.SetAllAECompDataManually(new PhantomAfterEffectsLayer[0], false, false, default(PhantomRect), default(PhantomRect), 0f, 0f, default(PhantomPoint));
				this.bShouldUpdateIntro = false;
			}
		}

		/// <summary>
		/// Holds music back while the intro plays, except during the click-through call, where
		/// bIntroClickedThrough is briefly true.
		/// </summary>
		protected override void StartAmbientAndStoryboardMusic(float fFadeInTime)
		{
			if (!this.bPlayingIntro || this.bIntroClickedThrough)
			{
				base.StartAmbientAndStoryboardMusic(fFadeInTime);
			}
		}

		/// <summary>
		/// The dashboard top is the height of coordinate rect 0.
		/// </summary>
		public override float GetYCoordForTheTopOfDashboard()
		{
			return (float)this.assetMap_Clue.pCoordLoader.GetRect(0).h;
		}

		/// <summary>
		/// In type-2 free spins, every spin starts a wheel spin once the post-spin state is set up.
		/// </summary>
		public override void SetupPostSpinVariables()
		{
			base.SetupPostSpinVariables();
			if (this.iTypeOfFreeSpins == 2 && this.m_bDoingFreeSpins)
			{
				this.InitWheelSpinBonus();
			}
		}

		/// <summary>
		/// Queues features from the landed symbols. In the base game: the glass feature first;
		/// then, for three bonus reels, pick'em, intro A, free spins (with intro B inside) and
		/// outro B. During free spins: weapon wilds for type 1, and the wheel result for type 2.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			if (this.ShouldMagnifyingGlassBonusTrigger() && !this.m_bDoingFreeSpins)
			{
				this.AddMagnifyingGlassBonusToQueue(theQueue);
			}
			if (this.ShouldPickemBonusTrigger() && !this.m_bDoingFreeSpins)
			{
				this.AddPickemBonusToQueue(theQueue);
				this.AddTransInABonusToQueue(theQueue);
				this.AddFreeSpinsBonusToQueue(theQueue);
				this.AddTransOutBBonusToQueue(theQueue);
			}
			if (this.ShouldWeaponsWildTrigger() && this.m_bDoingFreeSpins && this.iTypeOfFreeSpins == 1)
			{
				this.AddWeaponWildsBonusToQueue(theQueue);
			}
			// The wheel result is shown only when set 3 has at least one dummy payline for the
			// current bet.
			if (!this.GetReelSet(3).GetDummyPaylines(this.GetTotalBetAmount(true), this.m_iBetPerLine, this.m_bDoingFreeSpins).IsEmpty() && this.iTypeOfFreeSpins == 2 && this.m_bDoingFreeSpins)
			{
				this.AddWheelBonusToQueue(theQueue);
			}
		}

		/// <summary>
		/// After the last free spin has paid, outro A is queued; outro B was already queued behind
		/// the free-spin task when the feature triggered.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			if (this.m_bDoingFreeSpins && this.m_iNumberOfFreeSpins == 0)
			{
				this.AddTransOutABonusToQueue(theQueue);
			}
		}

		/// <summary>
		/// Scans reel 2 of the base set from the top; the first glass symbol found sets
		/// iMagnifyingGlassRow.
		/// </summary>
		private bool ShouldMagnifyingGlassBonusTrigger()
		{
			int iReel = 2;
			int iRow = 0;
			HydraReelSet reelSet = this.GetReelSet(0);
			bool result = false;
			iRow = 1;
			while (iRow <= reelSet.GetNumberOfVisibleRowsForReel(iReel))
			{
				if (this.IsMagnifyingGlassSymbol(reelSet.GetSymbolImageIndex(iReel, iRow)))
				{
					this.iMagnifyingGlassRow = iRow;
					result = true;
					break;
				}
				iRow++;
			}
			return result;
		}

		/// <summary>
		/// Counts reels 0, 2 and 4 that show any bonus half, and triggers only when all three do.
		/// Pieces on reels 0 and 2 alone give a count of 2 and no trigger.
		/// </summary>
		private bool ShouldPickemBonusTrigger()
		{
			int iReel = 0;
			int iRow = 0;
			int iBonusReels = 0;
			HydraReelSet reelSet = this.GetReelSet(0);
			bool result = false;
			iReel = 0;
			while (iReel < 5)
			{
				iRow = 1;
				while (iRow <= reelSet.GetNumberOfVisibleRowsForReel(iReel))
				{
					if (this.IsBonusSymbol(reelSet.GetSymbolImageIndex(iReel, iRow)))
					{
						iBonusReels++;
						break;
					}
					iRow++;
				}
				iReel += 2;
			}
			if (iBonusReels == 3)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Becomes true at the first visible weapon-set cell whose type is not 87 or 88, and stops
		/// scanning there.
		/// </summary>
		private bool ShouldWeaponsWildTrigger()
		{
			int iReel = 0;
			int iRow = 0;
			HydraReelSet reelSet = this.GetReelSet(4);
			bool result = false;
			iReel = 0;
			while (iReel < 5)
			{
				iRow = 1;
				while (iRow <= reelSet.GetNumberOfVisibleRowsForReel(iReel))
				{
					if (this.IsWeaponSymbol(reelSet.GetSymbolImageIndex(iReel, iRow)))
					{
						result = true;
						break;
					}
					iRow++;
				}
				if (result)
				{
					break;
				}
				iReel++;
			}
			return result;
		}

		/// <summary>
		/// The unique IDs set in these builders must match the cases in InitBonus and UpdateBonus;
		/// ID 0 is the glass feature.
		/// </summary>
		private void AddMagnifyingGlassBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 0;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			this.AddBonusToQueue(bonusInformation, theQueue);
		}

		private void AddPickemBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 1;
			// Holds the triggered state for 3000 ms before the pick'em, or not at all with
			// insta-spins.
			bonusInformation.fTimeToShowTriggered = ((!this.bInstaSpinsEnabled) ? 3000f : 0f);
			bonusInformation.fTimeToTransitionOutOf = 0f;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			this.SetWinningLinesForBonus(bonusInformation, this.GetReelSet(this.GetAppropriateReelSetID()));
			this.AddBonusToQueue(bonusInformation, theQueue);
		}

		private void AddTransInABonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 2;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			this.AddBonusToQueue(bonusInformation, theQueue);
		}

		private void AddTransInBBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 3;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			this.AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// The free-spin task runs its own task queue, which holds intro B (ID 3). It asks for one
		/// free spin; InitTransInBBonus later sets the real count with SetNumberOfFreeSpins.
		/// </summary>
		private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bNeedsToShowPaylineInfo = true;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.FREE_SPINS;
			bonusInformation.iUniqueID = 4;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			bonusInformation.m_bUsePayoutTaskQueue = true;
			bonusInformation.iFreeSpinCount = 1;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			this.AddTransInBBonusToQueue(bonusInformation.m_TaskQueue);
			this.SetWinningLinesForBonus(bonusInformation, this.GetReelSet(this.GetAppropriateReelSetID()));
			this.AddBonusToQueue(bonusInformation, theQueue);
		}

		private void AddTransOutABonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 5;
			bonusInformation.fTimeToShowTriggered = ((!this.bInstaSpinsEnabled) ? 3000f : 0f);
			bonusInformation.fTimeToTransitionOutOf = 0f;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			this.AddBonusToQueue(bonusInformation, theQueue);
		}

		private void AddTransOutBBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 6;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			this.AddBonusToQueue(bonusInformation, theQueue);
		}

		private void AddWeaponWildsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 7;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			this.AddBonusToQueue(bonusInformation, theQueue);
		}

		private void AddWheelBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 8;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			this.AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Collects every visible bonus half (types 12 and 13) as symbols of interest, with a fixed
		/// paybox color. The line is added to the set only when the task shows payline info.
		/// </summary>
		private void SetWinningLinesForBonus(BonusInformation pBonusInfo, HydraReelSet pSet)
		{
			int iReel = 0;
			int iRow = 0;
			PhantomArrayList<HydraSymbol> listBonusSymbols = new PhantomArrayList<HydraSymbol>();
			iReel = 0;
			while (iReel < pSet.GetNumberOfReels())
			{
				iRow = 1;
				while (iRow <= pSet.GetNumberOfVisibleRowsForReel(iReel))
				{
					HydraSymbol hydraSymbolImage = pSet.GetHydraSymbolImage(iReel, iRow);
					int iSymbolType = hydraSymbolImage.GetIndex();
					if (this.IsBonusSymbol(iSymbolType))
					{
						pBonusInfo.line.AddSymbolOfInterest(iReel, iRow);
						pBonusInfo.line.SetWinningHydraSymbol(hydraSymbolImage);
						listBonusSymbols.Add(hydraSymbolImage);
					}
					iRow++;
				}
				iReel++;
			}
			pBonusInfo.line.winningSymbolCount = listBonusSymbols.Size();
			pBonusInfo.line.SetSymbolsInPayline(listBonusSymbols);
			pBonusInfo.line.payboxColor = new PhantomColor(0.9921569f, 0.54901963f, 0f, 1f);
			pBonusInfo.line.iReelSet = pSet.GetReelSetID();
			if (pBonusInfo.bNeedsToShowPaylineInfo)
			{
				pSet.AddWinningLine(pBonusInfo.line);
			}
		}

		/// <summary>
		/// Enters free spins: hides the base set and ends its line cycle, then randomizes and shows
		/// the set for the current type. For type 1 (set 2) it also activates and shows the weapon
		/// set, without line broadcasts.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			HydraReelSet baseSet = this.GetReelSet(0);
			HydraReelSet freeSet = this.GetReelSet(this.GetReelSetIDBasedOnTypeOfFreeSpins());
			HydraReelSet weaponSet = this.GetReelSet(4);
			baseSet.SetIsActive(false);
			baseSet.SetIsVisible(false);
			baseSet.SetDoBroadcastLineInfo(false);
			baseSet.EndPaylineCycle(false);
			freeSet.RandomizeReels();
			freeSet.SetIsActive(true);
			freeSet.SetIsVisible(true);
			freeSet.SetDoBroadcastLineInfo(true);
			if (this.GetReelSetIDBasedOnTypeOfFreeSpins() == 2)
			{
				weaponSet.RandomizeReels();
				weaponSet.SetIsActive(true);
				weaponSet.SetIsVisible(true);
				weaponSet.SetDoBroadcastLineInfo(false);
			}
		}

		/// <summary>
		/// Returns to the base game: shows set 0 again, hides the free set for the current type,
		/// and for type 1 randomizes and hides the weapon set. iTypeOfFreeSpins must still hold the
		/// ending round's type here.
		/// </summary>
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			HydraReelSet baseSet = this.GetReelSet(0);
			HydraReelSet freeSet = this.GetReelSet(this.GetReelSetIDBasedOnTypeOfFreeSpins());
			HydraReelSet weaponSet = this.GetReelSet(4);
			baseSet.SetIsActive(true);
			baseSet.SetIsVisible(true);
			baseSet.SetDoBroadcastLineInfo(true);
			freeSet.SetIsActive(false);
			freeSet.SetIsVisible(false);
			freeSet.SetDoBroadcastLineInfo(false);
			freeSet.EndPaylineCycle(true);
			if (this.GetReelSetIDBasedOnTypeOfFreeSpins() == 2)
			{
				weaponSet.RandomizeReels();
				weaponSet.SetIsActive(false);
				weaponSet.SetIsVisible(false);
				weaponSet.SetDoBroadcastLineInfo(false);
			}
		}

		/// <summary>
		/// Dispatches bonus setup by task ID. ID 4 (the free-spin task) and unknown IDs go to the
		/// base class.
		/// </summary>
		public override void InitBonus()
		{
			switch (this.GetCurrentBonusID())
			{
			case 0:
				this.InitMagnifyingGlassBonus();
				break;
			case 1:
				this.InitPickemBonus();
				break;
			case 2:
				this.InitTransInABonus();
				break;
			case 3:
				this.InitTransInBBonus();
				break;
			case 5:
				this.InitTransOutABonus();
				break;
			case 6:
				this.InitTransOutBBonus();
				break;
			case 7:
				this.InitWeaponWildsBonus();
				break;
			case 8:
				this.InitWheelBonus();
				break;
			default:
				base.InitBonus();
				break;
			}
		}

		/// <summary>
		/// The pick'em trigger (ID 1) has its own presentation: music fades out over 150 ms, and
		/// the bonus sound and particles play. Every other ID uses the base version.
		/// </summary>
		public override void InitBonusTriggered()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			int currentBonusID = this.GetCurrentBonusID();
			if (currentBonusID != 1)
			{
				base.InitBonusTriggered();
			}
			else
			{
				this.StopAmbientAndStoryboardMusic(150f);
				this.pSprite_Sounds.QueuePlaySound(fTime, this.assetMap_Clue.pSample_CLBonus);
				this.PlayBonusTriggeredParticle();
			}
		}

		public override void UpdateBonus()
		{
			switch (this.GetCurrentBonusID())
			{
			case 0:
				this.UpdateMagnifyingGlassBonus();
				break;
			case 1:
				this.UpdatePickemBonus();
				break;
			case 2:
				this.UpdateTransInABonus();
				break;
			case 3:
				this.UpdateTransInBBonus();
				break;
			case 5:
				this.UpdateTransOutABonus();
				break;
			case 6:
				this.UpdateTransOutBBonus();
				break;
			case 7:
				this.UpdateWeaponWildsBonus();
				break;
			case 8:
				this.UpdateWheelBonus();
				break;
			default:
				base.UpdateBonus();
				break;
			}
		}

		/// <summary>
		/// Draws the normal game layers behind any bonus round.
		/// </summary>
		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			this.RenderGameLayers();
		}

		/// <summary>
		/// Starts the bonus pay particle for 1500 ms on each reel showing a bonus half, once per
		/// reel.
		/// </summary>
		private void PlayBonusTriggeredParticle()
		{
			int iReel = 0;
			int iRow = 0;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			HydraReelSet reelSet = this.GetReelSet(this.GetAppropriateReelSetID());
			iReel = 0;
			while (iReel < reelSet.GetNumberOfReels())
			{
				iRow = 1;
				while (iRow <= reelSet.GetNumberOfVisibleRowsForReel(iReel))
				{
					if (this.IsBonusSymbol(reelSet.GetHydraSymbolImage(iReel, iRow).GetIndex()))
					{
						this.pSprites_BonusPay[iReel].QueueStartAnimation(fTime);
						this.pSprites_BonusPay[iReel].QueueStopAnimation(fTime + 1500f);
						break;
					}
					iRow++;
				}
				iReel++;
			}
		}

		/// <summary>
		/// Timeline: the glass grows for the grow animation's length, then moves for 5375 or 5500
		/// ms, then the wild reveal runs. The timer spans all of it. Example: with a 1000 ms grow
		/// and a 1000 ms reveal, the timer lasts 1000 + 5375 + 1000 = 7375 ms.
		/// </summary>
		private void InitMagnifyingGlassBonus()
		{
			int iReel = 0;
			int iRow = 0;
			int i = 0;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float fGrowDuration = this.assetMap_Clue.pAEComp_Magnifier_Grow_AECompData.GetAnimationDuration();
			HydraReelSet reelSet = this.GetReelSet(0);
			this.bDoingMagnifyingGlassBonus = true;
			// Wild cells are requested from the math model for the glass cell on reel 2.
			this.list_WildPositions = (this.mathModel as ClueMathModel).GetListOfRandomWilds(new SlotSymbolPosition(2, this.iMagnifyingGlassRow));
			i = 1;
			while (i < this.list_WildPositions.Count)
			{
				iReel = this.list_WildPositions[i].reel;
				iRow = this.list_WildPositions[i].row;
				// Fingerprints appear at once 500 ms after the start, because the fade runs from 0
				// to 1 over zero time.
				this.pSprites_Fingerprints[iReel][iRow].QueueFade(fTime + 500f, 0f, 1f, 0f);
				i++;
			}
			this.pSprite_MagnifyingGlass.SetMidPosition(reelSet.GetSymbolMidPosition(2, this.iMagnifyingGlassRow));
			this.pSprite_MagnifyingGlass.QueueFade(fTime, 0f, 1f, 150f);
			this.pSprite_MagnifyingGlass.QueueStartAnimation(fTime);
			this.pSprite_Sounds.QueuePlaySound(fTime, this.assetMap_Clue.pSample_CLMagnifyingGlassExpand);
			this.pSprite_MagnifyObscure.QueueStartAnimation(fTime);
			float fMoveStart = fTime + fGrowDuration;
			this.pSprite_Sounds.QueueStopSound(fMoveStart, this.assetMap_Clue.pSample_CLMagnifyingGlassExpand);
			this.pSprite_Sounds.QueuePlaySound(fMoveStart, this.assetMap_Clue.pSample_CLMagnifyingGlassMove);
			float fEnd = fMoveStart + this.MoveMagnifyingGlassAndFinishAnimations(fMoveStart);
			this.pSprite_MagnifyingGlassTimer.QueueDummyAction(fTime, fEnd - fTime);
		}

		private float MoveMagnifyingGlassAndFinishAnimations(float fTime)
		{
			float fLegA;
			float fLegB;
			float fLegC;
			float fLegD;
			float fLegE = 0f;
			float fLegF = 0f;
			float fTotalDuration = 0f;
			// With int bounds, Random.Range excludes 8, so the path is 0–7.
			int iPath = UnityEngine.Random.Range(0, 8);
			int iReel = 0;
			int iRow = 0;
			int i = 0;
			HydraReelSet reelSet = this.GetReelSet(0);
			switch (iPath)
			{
			// Paths 0–3 fly to a corner cell of reel 0 or 4, then step along that reel in four
			// legs: 1000 + 2000 + 375 + 2000 = 5375 ms. Horizontal skewed parabolas are used for
			// these legs.
			case 0:
				fLegA = 1000f;
				fLegB = 2000f;
				fLegC = 375f;
				fLegD = 2000f;
				fTotalDuration = fLegA + fLegB + fLegC + fLegD + fLegE + fLegF;
				this.pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(fTime, reelSet.GetSymbolMidPosition(2, this.iMagnifyingGlassRow), reelSet.GetSymbolMidPosition(0, 4), -0.2f, fLegA);
				this.pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(fTime + fLegA, reelSet.GetSymbolMidPosition(0, 4), reelSet.GetSymbolMidPosition(0, 3), 0.5f, fLegB);
				this.pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(fTime + fLegA + fLegB, reelSet.GetSymbolMidPosition(0, 3), reelSet.GetSymbolMidPosition(0, 2), -0.05f, fLegC);
				this.pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(fTime + fLegA + fLegB + fLegC, reelSet.GetSymbolMidPosition(0, 2), reelSet.GetSymbolMidPosition(0, 1), 0.5f, fLegD);
				// The glass and the obscuring particle fade out over the path's last 500 ms.
				this.pSprite_MagnifyingGlass.QueueFade(fTime + fTotalDuration - 500f, 1f, 0f, 500f);
				this.pSprite_MagnifyObscure.QueueStopAnimation(fTime + fTotalDuration - 500f);
				break;
			case 1:
				fLegA = 1000f;
				fLegB = 2000f;
				fLegC = 375f;
				fLegD = 2000f;
				fTotalDuration = fLegA + fLegB + fLegC + fLegD + fLegE + fLegF;
				this.pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(fTime, reelSet.GetSymbolMidPosition(2, this.iMagnifyingGlassRow), reelSet.GetSymbolMidPosition(4, 4), 0.2f, fLegA);
				this.pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(fTime + fLegA, reelSet.GetSymbolMidPosition(4, 4), reelSet.GetSymbolMidPosition(4, 3), -0.5f, fLegB);
				this.pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(fTime + fLegA + fLegB, reelSet.GetSymbolMidPosition(4, 3), reelSet.GetSymbolMidPosition(4, 2), 0.05f, fLegC);
				this.pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(fTime + fLegA + fLegB + fLegC, reelSet.GetSymbolMidPosition(4, 2), reelSet.GetSymbolMidPosition(4, 1), -0.5f, fLegD);
				this.pSprite_MagnifyingGlass.QueueFade(fTime + fTotalDuration - 500f, 1f, 0f, 500f);
				this.pSprite_MagnifyObscure.QueueStopAnimation(fTime + fTotalDuration - 500f);
				break;
			case 2:
				fLegA = 1000f;
				fLegB = 2000f;
				fLegC = 375f;
				fLegD = 2000f;
				fTotalDuration = fLegA + fLegB + fLegC + fLegD + fLegE + fLegF;
				this.pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(fTime, reelSet.GetSymbolMidPosition(2, this.iMagnifyingGlassRow), reelSet.GetSymbolMidPosition(0, 1), -0.2f, fLegA);
				this.pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(fTime + fLegA, reelSet.GetSymbolMidPosition(0, 1), reelSet.GetSymbolMidPosition(0, 2), 0.5f, fLegB);
				this.pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(fTime + fLegA + fLegB, reelSet.GetSymbolMidPosition(0, 2), reelSet.GetSymbolMidPosition(0, 3), -0.05f, fLegC);
				this.pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(fTime + fLegA + fLegB + fLegC, reelSet.GetSymbolMidPosition(0, 3), reelSet.GetSymbolMidPosition(0, 4), 0.5f, fLegD);
				this.pSprite_MagnifyingGlass.QueueFade(fTime + fTotalDuration - 500f, 1f, 0f, 500f);
				this.pSprite_MagnifyObscure.QueueStopAnimation(fTime + fTotalDuration - 500f);
				break;
			case 3:
				fLegA = 1000f;
				fLegB = 2000f;
				fLegC = 375f;
				fLegD = 2000f;
				fTotalDuration = fLegA + fLegB + fLegC + fLegD + fLegE + fLegF;
				this.pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(fTime, reelSet.GetSymbolMidPosition(2, this.iMagnifyingGlassRow), reelSet.GetSymbolMidPosition(4, 1), 0.2f, fLegA);
				this.pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(fTime + fLegA, reelSet.GetSymbolMidPosition(4, 1), reelSet.GetSymbolMidPosition(4, 2), -0.5f, fLegB);
				this.pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(fTime + fLegA + fLegB, reelSet.GetSymbolMidPosition(4, 2), reelSet.GetSymbolMidPosition(4, 3), 0.05f, fLegC);
				this.pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(fTime + fLegA + fLegB + fLegC, reelSet.GetSymbolMidPosition(4, 3), reelSet.GetSymbolMidPosition(4, 4), -0.5f, fLegD);
				this.pSprite_MagnifyingGlass.QueueFade(fTime + fTotalDuration - 500f, 1f, 0f, 500f);
				this.pSprite_MagnifyObscure.QueueStopAnimation(fTime + fTotalDuration - 500f);
				break;
			// Paths 4–7 cross row 4 or row 1 in five skewed-parabola legs, then run along the far
			// end reel: 1000 + 1500 + 375 + 1500 + 375 + 750 = 5500 ms.
			case 4:
				fLegA = 1000f;
				fLegB = 1500f;
				fLegC = 375f;
				fLegD = 1500f;
				fLegE = 375f;
				fLegF = 750f;
				fTotalDuration = fLegA + fLegB + fLegC + fLegD + fLegE + fLegF;
				this.pSprite_MagnifyingGlass.QueueSkewedParabola(fTime, reelSet.GetSymbolMidPosition(2, this.iMagnifyingGlassRow), reelSet.GetSymbolMidPosition(0, 4), 0.1f, fLegA);
				this.pSprite_MagnifyingGlass.QueueSkewedParabola(fTime + fLegA, reelSet.GetSymbolMidPosition(0, 4), reelSet.GetSymbolMidPosition(1, 4), -0.5f, fLegB);
				this.pSprite_MagnifyingGlass.QueueSkewedParabola(fTime + fLegA + fLegB, reelSet.GetSymbolMidPosition(1, 4), reelSet.GetSymbolMidPosition(2, 4), 0.05f, fLegC);
				this.pSprite_MagnifyingGlass.QueueSkewedParabola(fTime + fLegA + fLegB + fLegC, reelSet.GetSymbolMidPosition(2, 4), reelSet.GetSymbolMidPosition(3, 4), -0.5f, fLegD);
				this.pSprite_MagnifyingGlass.QueueSkewedParabola(fTime + fLegA + fLegB + fLegC + fLegD, reelSet.GetSymbolMidPosition(3, 4), reelSet.GetSymbolMidPosition(4, 4), 0.05f, fLegE);
				this.pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(fTime + fLegA + fLegB + fLegC + fLegD + fLegE, reelSet.GetSymbolMidPosition(4, 4), reelSet.GetSymbolMidPosition(4, 1), 0.02f, fLegF);
				this.pSprite_MagnifyingGlass.QueueFade(fTime + fTotalDuration - 500f, 1f, 0f, 500f);
				this.pSprite_MagnifyObscure.QueueStopAnimation(fTime + fTotalDuration - 500f);
				break;
			case 5:
				fLegA = 1000f;
				fLegB = 1500f;
				fLegC = 375f;
				fLegD = 1500f;
				fLegE = 375f;
				fLegF = 750f;
				fTotalDuration = fLegA + fLegB + fLegC + fLegD + fLegE + fLegF;
				this.pSprite_MagnifyingGlass.QueueSkewedParabola(fTime, reelSet.GetSymbolMidPosition(2, this.iMagnifyingGlassRow), reelSet.GetSymbolMidPosition(0, 1), -0.1f, fLegA);
				this.pSprite_MagnifyingGlass.QueueSkewedParabola(fTime + fLegA, reelSet.GetSymbolMidPosition(0, 1), reelSet.GetSymbolMidPosition(1, 1), 0.5f, fLegB);
				this.pSprite_MagnifyingGlass.QueueSkewedParabola(fTime + fLegA + fLegB, reelSet.GetSymbolMidPosition(1, 1), reelSet.GetSymbolMidPosition(2, 1), -0.05f, fLegC);
				this.pSprite_MagnifyingGlass.QueueSkewedParabola(fTime + fLegA + fLegB + fLegC, reelSet.GetSymbolMidPosition(2, 1), reelSet.GetSymbolMidPosition(3, 1), 0.5f, fLegD);
				this.pSprite_MagnifyingGlass.QueueSkewedParabola(fTime + fLegA + fLegB + fLegC + fLegD, reelSet.GetSymbolMidPosition(3, 1), reelSet.GetSymbolMidPosition(4, 1), -0.05f, fLegE);
				this.pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(fTime + fLegA + fLegB + fLegC + fLegD + fLegE, reelSet.GetSymbolMidPosition(4, 1), reelSet.GetSymbolMidPosition(4, 4), -0.02f, fLegF);
				this.pSprite_MagnifyingGlass.QueueFade(fTime + fTotalDuration - 500f, 1f, 0f, 500f);
				this.pSprite_MagnifyObscure.QueueStopAnimation(fTime + fTotalDuration - 500f);
				break;
			case 6:
				fLegA = 1000f;
				fLegB = 1500f;
				fLegC = 375f;
				fLegD = 1500f;
				fLegE = 375f;
				fLegF = 750f;
				fTotalDuration = fLegA + fLegB + fLegC + fLegD + fLegE + fLegF;
				this.pSprite_MagnifyingGlass.QueueSkewedParabola(fTime, reelSet.GetSymbolMidPosition(2, this.iMagnifyingGlassRow), reelSet.GetSymbolMidPosition(4, 4), 0.1f, fLegA);
				this.pSprite_MagnifyingGlass.QueueSkewedParabola(fTime + fLegA, reelSet.GetSymbolMidPosition(4, 4), reelSet.GetSymbolMidPosition(3, 4), -0.5f, fLegB);
				this.pSprite_MagnifyingGlass.QueueSkewedParabola(fTime + fLegA + fLegB, reelSet.GetSymbolMidPosition(3, 4), reelSet.GetSymbolMidPosition(2, 4), 0.05f, fLegC);
				this.pSprite_MagnifyingGlass.QueueSkewedParabola(fTime + fLegA + fLegB + fLegC, reelSet.GetSymbolMidPosition(2, 4), reelSet.GetSymbolMidPosition(1, 4), -0.5f, fLegD);
				this.pSprite_MagnifyingGlass.QueueSkewedParabola(fTime + fLegA + fLegB + fLegC + fLegD, reelSet.GetSymbolMidPosition(1, 4), reelSet.GetSymbolMidPosition(0, 4), 0.05f, fLegE);
				this.pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(fTime + fLegA + fLegB + fLegC + fLegD + fLegE, reelSet.GetSymbolMidPosition(0, 4), reelSet.GetSymbolMidPosition(0, 1), 0.02f, fLegF);
				this.pSprite_MagnifyingGlass.QueueFade(fTime + fTotalDuration - 500f, 1f, 0f, 500f);
				this.pSprite_MagnifyObscure.QueueStopAnimation(fTime + fTotalDuration - 500f);
				break;
			case 7:
				fLegA = 1000f;
				fLegB = 1500f;
				fLegC = 375f;
				fLegD = 1500f;
				fLegE = 375f;
				fLegF = 750f;
				fTotalDuration = fLegA + fLegB + fLegC + fLegD + fLegE + fLegF;
				this.pSprite_MagnifyingGlass.QueueSkewedParabola(fTime, reelSet.GetSymbolMidPosition(2, this.iMagnifyingGlassRow), reelSet.GetSymbolMidPosition(4, 1), -0.1f, fLegA);
				this.pSprite_MagnifyingGlass.QueueSkewedParabola(fTime + fLegA, reelSet.GetSymbolMidPosition(4, 1), reelSet.GetSymbolMidPosition(3, 1), 0.5f, fLegB);
				this.pSprite_MagnifyingGlass.QueueSkewedParabola(fTime + fLegA + fLegB, reelSet.GetSymbolMidPosition(3, 1), reelSet.GetSymbolMidPosition(2, 1), -0.05f, fLegC);
				this.pSprite_MagnifyingGlass.QueueSkewedParabola(fTime + fLegA + fLegB + fLegC, reelSet.GetSymbolMidPosition(2, 1), reelSet.GetSymbolMidPosition(1, 1), 0.5f, fLegD);
				this.pSprite_MagnifyingGlass.QueueSkewedParabola(fTime + fLegA + fLegB + fLegC + fLegD, reelSet.GetSymbolMidPosition(1, 1), reelSet.GetSymbolMidPosition(0, 1), -0.05f, fLegE);
				this.pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(fTime + fLegA + fLegB + fLegC + fLegD + fLegE, reelSet.GetSymbolMidPosition(0, 1), reelSet.GetSymbolMidPosition(0, 4), -0.02f, fLegF);
				this.pSprite_MagnifyingGlass.QueueFade(fTime + fTotalDuration - 500f, 1f, 0f, 500f);
				this.pSprite_MagnifyObscure.QueueStopAnimation(fTime + fTotalDuration - 500f);
				break;
			}
			// When the path ends, the reveal sound starts and every listed cell plays its
			// wild-appear, while its fingerprint fades over the last 500 ms.
			this.pSprite_Sounds.QueueStopSound(fTime + fTotalDuration, this.assetMap_Clue.pSample_CLMagnifyingGlassMove);
			this.pSprite_Sounds.QueuePlaySound(fTime + fTotalDuration, this.assetMap_Clue.pSample_CLWildAppear);
			i = 0;
			while (i < this.list_WildPositions.Count)
			{
				iReel = this.list_WildPositions[i].reel;
				iRow = this.list_WildPositions[i].row;
				this.pSprites_Fingerprints[iReel][iRow].QueueFade(fTime + fTotalDuration - 500f, 1f, 0f, 500f);
				this.pSprites_WildAppear[iReel][iRow].QueueFade(fTime + fTotalDuration, 0f, 1f, 150f);
				this.pSprites_WildAppear[iReel][iRow].QueueStartAnimation(fTime + fTotalDuration);
				i++;
			}
			// Returns the time from move start to the end of the wild reveal; the caller adds it
			// to fMoveStart to get the timer end.
			return fTotalDuration + this.assetMap_Clue.pAEComp_Sym_WILDAppear_AECompData.GetAnimationDuration();
		}

		/// <summary>
		/// Brings the feature to its end state after normal completion or a click-through. It
		/// cancels queued glass, particle and sound actions, fades the markers over 150 ms, and
		/// writes wild type 0 into each listed cell of reel set 0.
		/// </summary>
		private void FinishMagnifyingGlassFeature()
		{
			int iReel = 0;
			int iRow = 0;
			int i = 0;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			HydraReelSet reelSet = this.GetReelSet(0);
			this.pSprite_MagnifyingGlass.ClearActionsQueue();
			this.pSprite_MagnifyingGlass.QueueFadeFromCurrent(fTime, 0f, 150f);
			this.pSprite_MagnifyingGlass.QueueStopAnimation(fTime);
			this.pSprite_MagnifyObscure.ClearActionsQueue();
			this.pSprite_MagnifyObscure.QueueStopAnimation(fTime);
			this.pSprite_Sounds.ClearActionsQueue();
			this.pSprite_Sounds.QueueStopSound(fTime, this.assetMap_Clue.pSample_CLMagnifyingGlassExpand);
			this.pSprite_Sounds.QueueStopSound(fTime, this.assetMap_Clue.pSample_CLMagnifyingGlassMove);
			this.pSprite_Sounds.QueueStopSound(fTime, this.assetMap_Clue.pSample_CLWildAppear);
			i = 0;
			while (i < this.list_WildPositions.Count)
			{
				iReel = this.list_WildPositions[i].reel;
				iRow = this.list_WildPositions[i].row;
				this.pSprites_Fingerprints[iReel][iRow].ClearActionsQueue();
				this.pSprites_Fingerprints[iReel][iRow].QueueFadeFromCurrent(fTime, 0f, 150f);
				this.ChangeSymbolToWild(reelSet, iReel, iRow);
				this.pSprites_WildAppear[iReel][iRow].ClearActionsQueue();
				this.pSprites_WildAppear[iReel][iRow].QueueFadeFromCurrent(fTime, 0f, 150f);
				i++;
			}
		}

		private void ChangeSymbolToWild(HydraReelSet pSet, int iReel, int iRow)
		{
			pSet.SetSymbolType(iReel, iRow, 0);
		}

		/// <summary>
		/// A click empties the running feature's timer, so the next bonus update finishes that
		/// feature early.
		/// </summary>
		public override void HandleBonusInput()
		{
			base.HandleBonusInput();
			if (this.bDoingMagnifyingGlassBonus && PhantomUtil.IsMouseButtonUp())
			{
				this.pSprite_MagnifyingGlassTimer.ClearActionsQueue();
			}
			if (this.bDoingWeaponWildsBonus && PhantomUtil.IsMouseButtonUp())
			{
				this.pSprite_WeaponWildsBonusTimer.ClearActionsQueue();
			}
		}

		/// <summary>
		/// Each frame, plays the fingerprint sound for any listed cell (index 1 on) that the lens
		/// probe touches, once per cell. When the timer completes, it finishes the feature, clears
		/// the sound flags and returns control.
		/// </summary>
		private void UpdateMagnifyingGlassBonus()
		{
			int i = 1;
			while (i < this.list_WildPositions.Count)
			{
				if (!this.bHasPlayedSound[this.list_WildPositions[i].reel][this.list_WildPositions[i].row])
				{
					for (int j = 0; j < this.pPoints_MagnifyRectCorners.Length; j++)
					{
						if (this.pRects_Symbols[this.list_WildPositions[i].reel][this.list_WildPositions[i].row].IntersectsWithRect(this.pRectMagnifyIntersect))
						{
							this.pSprite_Sounds.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), this.assetMap_Clue.pSamples_CLFingerprints[this.list_WildPositions[i].reel][this.list_WildPositions[i].row]);
							this.bHasPlayedSound[this.list_WildPositions[i].reel][this.list_WildPositions[i].row] = true;
							break;
						}
					}
				}
				i++;
			}
			if (this.pSprite_MagnifyingGlassTimer.ActionsComplete())
			{
				this.FinishMagnifyingGlassFeature();
				this.bDoingMagnifyingGlassBonus = false;
				i = 0;
				while (i < 5)
				{
					for (int j = 1; j <= 4; j++)
					{
						this.bHasPlayedSound[i][j] = false;
					}
					i++;
				}
				this.CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Resets the round count and type, builds one button per visible base cell, and creates
		/// the pick'em with its media controller. It then totals the free spins from the drawn
		/// prize list and sets the free-spin type from the first prize above type 2.
		/// </summary>
		private void InitPickemBonus()
		{
			HydraPhantomButtonPalette hydraPhantomButtonPalette = new HydraPhantomButtonPalette();
			HydraReelSet reelSet = this.GetReelSet(0);
			this.iNumberOfFreeSpinsRounds = 0;
			this.iTypeOfFreeSpins = 0;
			this.SetupSymbolPickemRects(reelSet);
			for (int i = 0; i < this.pListRects_SymbolPickem.Count; i++)
			{
				// Twenty buttons, with event ID reel*4 + row − 1; reel 2, row 3 is ID 10.
				HydraPhantomButton button = new HydraPhantomButton(this.pListRects_SymbolPickem[i], this.pListRects_SymbolPickem[i].Center(), null, null, null, null);
				button.SetEventID(i);
				hydraPhantomButtonPalette.AddButton(button, false);
			}
			this.ppp_PickemPrizes.Clear();
			// The controller gets a clone of the prize list and the clone's first prize. This
			// method then walks the original list on its own to total the rounds.
			this.ppp_PickemPrizes = (this.mathModel as ClueMathModel).GetBonusPickemPrizeList();
			PhantomPickemPrizeList phantomPickemPrizeList = this.ppp_PickemPrizes.Clone();
			PhantomPickemPrize prize = phantomPickemPrizeList.GetNext();
			this.mc_Pickem = new CluePickemMediaController(this.assetMap_Clue, phantomPickemPrizeList, this.pListRects_SymbolPickem, this.m_iBetPerLine, prize, this.m_bDoingFreeSpins, reelSet);
			this.pb_Pickem = new HydraPickemBonus(this.mc_Pickem, hydraPhantomButtonPalette);
			this.ppp_CurrentWinningPrize = this.ppp_PickemPrizes.GetNext();
			// Adds iPrizeType + 1 for the first prize and for each following prize of type 2 or
			// lower, stopping at the first type above 2. Example: prizes 1, 0, 2, 10 give 2 + 1 +
			// 3 = 6 rounds, and 10 selects weapon free spins.
			do
			{
				this.iNumberOfFreeSpinsRounds += this.ppp_CurrentWinningPrize.iPrizeType + 1;
				this.ppp_CurrentWinningPrize = this.ppp_PickemPrizes.GetNext();
			}
			while (this.ppp_CurrentWinningPrize.iPrizeType <= 2);
			this.SetTypeOfFreeSpins(this.ppp_CurrentWinningPrize.iPrizeType);
			this.iWhichPersonWeaponOrRoom = this.ppp_CurrentWinningPrize.iPrizeType;
			// Broadcasts the chosen free-spin type as a special event.
			SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(this.iTypeOfFreeSpins, 0));
		}

		/// <summary>
		/// With insta-spins, the pick'em is reset and control returns in the same frame.
		/// </summary>
		private void UpdatePickemBonus()
		{
			this.pb_Pickem.UpdateBonus();
			if (this.bInstaSpinsEnabled)
			{
				this.pb_Pickem.ResetState();
			}
			if (this.pb_Pickem.IsFinished() || this.bInstaSpinsEnabled)
			{
				this.CheckPayoutStatus();
			}
		}

		private void SetupSymbolPickemRects(HydraReelSet pSet)
		{
			int iReel = 0;
			int iRow = 0;
			this.pListRects_SymbolPickem.Clear();
			for (iReel = 0; iReel < 5; iReel++)
			{
				for (iRow = 1; iRow <= 4; iRow++)
				{
					this.pListRects_SymbolPickem.Add(this.GetSymbolRectFromMidPosition(pSet, iReel, iRow));
				}
			}
		}

		/// <summary>
		/// Uses the cell's rect at its current position on the reel.
		/// </summary>
		private PhantomRect GetSymbolRectFromMidPosition(HydraReelSet pSet, int iReel, int iRow)
		{
			HydraSymbol reelSymbol = pSet.GetHydraSlotReel(iReel).GetReelSymbol(iRow);
			return reelSymbol.GetRectAtCurrentPosition();
		}

		/// <summary>
		/// Prize types 3–8 give type 0, 9–14 give type 1, and 15–23 give type 2; any other value
		/// leaves the type unchanged.
		/// </summary>
		private void SetTypeOfFreeSpins(int iFreeSpinsActivator)
		{
			switch (iFreeSpinsActivator)
			{
			case 3:
			case 4:
			case 5:
			case 6:
			case 7:
			case 8:
				this.iTypeOfFreeSpins = 0;
				break;
			case 9:
			case 10:
			case 11:
			case 12:
			case 13:
			case 14:
				this.iTypeOfFreeSpins = 1;
				break;
			case 15:
			case 16:
			case 17:
			case 18:
			case 19:
			case 20:
			case 21:
			case 22:
			case 23:
				this.iTypeOfFreeSpins = 2;
				break;
			}
		}

		/// <summary>
		/// Applies the picked prize: a person variant into set 1 slot 14 (prize 3 → variant 0), a
		/// weapon range, or the wheel layout. Unless insta-spins is on, it then shows intro variant
		/// 0 with the spin count and starts a 3000 ms minimum display.
		/// </summary>
		private void InitTransInABonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			(this.mc_Pickem as CluePickemMediaController).StopSounds(fTime);
			if (this.iTypeOfFreeSpins == 0)
			{
				this.pSymbols[1][14] = this.pSymbols_People[this.iWhichPersonWeaponOrRoom - 3];
			}
			else if (this.iTypeOfFreeSpins == 1)
			{
				this.SetLowerAndUpperBoundsForChosenWeapon();
			}
			else if (this.iTypeOfFreeSpins == 2)
			{
				this.SetAttachesToTheWheel();
			}
			if (!this.bInstaSpinsEnabled)
			{
				this.pSprite_SpinsFont.SetText(this.iNumberOfFreeSpinsRounds.ToString());
				this.pSprites_TransIn[this.iTypeOfFreeSpins][0].QueueFade(fTime, 0f, 1f, 0f);
				this.pSprites_TransIn[this.iTypeOfFreeSpins][1].QueueFade(fTime, 1f, 0f, 0f);
				this.pSprites_TransIn[this.iTypeOfFreeSpins][0].QueueStartAnimation(fTime);
				this.pSprite_Sounds.QueuePlaySound(fTime, this.assetMap_Clue.pSample_CLFreeSpinsMusicIntro, true);
				this.KillPayParticlesAndAEComps(fTime);
				this.KillLandingParticlesAndAEComps(fTime);
				this.pSprite_TransInABonusTimer.QueueDummyAction(fTime, 3000f);
			}
		}

		private void UpdateTransInABonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			// Ends only after the 3000 ms minimum has passed and a click arrives, or when
			// insta-spins is on.
			if (this.pSprite_TransInABonusTimer.ActionsComplete() && (PhantomUtil.IsMouseButtonUp() || this.bInstaSpinsEnabled))
			{
				this.pSprite_Sounds.QueueStopSound(fTime, this.assetMap_Clue.pSample_CLFreeSpinsMusicIntro);
				this.pSprite_Sounds.QueuePlaySound(fTime, this.assetMap_OIPBase.pSample_ClickToStart);
				this.CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Prizes 9–14 map to consecutive weapon-type ranges, for example 11 → 34..45. Any other
		/// value keeps the previous bounds.
		/// </summary>
		private void SetLowerAndUpperBoundsForChosenWeapon()
		{
			switch (this.iWhichPersonWeaponOrRoom)
			{
			case 9:
				this.iChosenWeaponEnumBounds[0] = 0;
				this.iChosenWeaponEnumBounds[1] = 18;
				break;
			case 10:
				this.iChosenWeaponEnumBounds[0] = 19;
				this.iChosenWeaponEnumBounds[1] = 33;
				break;
			case 11:
				this.iChosenWeaponEnumBounds[0] = 34;
				this.iChosenWeaponEnumBounds[1] = 45;
				break;
			case 12:
				this.iChosenWeaponEnumBounds[0] = 46;
				this.iChosenWeaponEnumBounds[1] = 54;
				break;
			case 13:
				this.iChosenWeaponEnumBounds[0] = 55;
				this.iChosenWeaponEnumBounds[1] = 72;
				break;
			case 14:
				this.iChosenWeaponEnumBounds[0] = 73;
				this.iChosenWeaponEnumBounds[1] = 86;
				break;
			}
		}

		/// <summary>
		/// Attaches multiplier 0 to the picked room's layer (room r → layer r − 6) and multipliers
		/// 1–8 to the following layers, wrapping from 17 to 9. Unless iLastWheelStop is already
		/// set, it becomes the multiplier index on layer 17, or 0 when room 23 was picked. Example:
		/// room 21 puts 0 on 15, 1 on 16 and 2 on 17, so iLastWheelStop is 2.
		/// </summary>
		private void SetAttachesToTheWheel()
		{
			int iLayer;
			int iRoom;
			int i = 0;
			switch (this.iWhichPersonWeaponOrRoom)
			{
			case 15:
				iLayer = 9;
				iRoom = 15;
				break;
			case 16:
				iLayer = 10;
				iRoom = 16;
				break;
			case 17:
				iLayer = 11;
				iRoom = 17;
				break;
			case 18:
				iLayer = 12;
				iRoom = 18;
				break;
			case 19:
				iLayer = 13;
				iRoom = 19;
				break;
			case 20:
				iLayer = 14;
				iRoom = 20;
				break;
			case 21:
				iLayer = 15;
				iRoom = 21;
				break;
			case 22:
				iLayer = 16;
				iRoom = 22;
				break;
			case 23:
				iLayer = 17;
				iRoom = 23;
				if (this.iLastWheelStop == -1)
				{
					this.iLastWheelStop = 0;
				}
				break;
			// Any other value uses room 17's layout.
			default:
				iLayer = 11;
				iRoom = 17;
				break;
			}
			this.pSprite_Wheel.GetAEComp().ReplaceLayerWithPhantomSprite(iLayer, this.pSprites_Multipliers[0]);
			iLayer -= 9;
			iRoom -= 15;
			i = 1;
			while (i < 9)
			{
				iLayer = (iLayer + 1) % 9;
				iRoom = (iRoom + 1) % 9;
				this.pSprite_Wheel.GetAEComp().ReplaceLayerWithPhantomSprite(iLayer + 9, this.pSprites_Multipliers[i]);
				if (iRoom + 15 == 23 && this.iLastWheelStop == -1)
				{
					this.iLastWheelStop = i;
				}
				i++;
			}
		}

		/// <summary>
		/// Stops the pick'em sprites, starts free-spin music, sets the real spin count, then swaps
		/// to intro variant 1 for that composition's length.
		/// </summary>
		private void InitTransInBBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			(this.mc_Pickem as CluePickemMediaController).ResetSprites(fTime);
			this.pSlotCelebrationManager.StartFreeSpinMusic();
			this.SetNumberOfFreeSpins(this.iNumberOfFreeSpinsRounds);
			if (!this.bInstaSpinsEnabled)
			{
				this.pSprites_TransIn[this.iTypeOfFreeSpins][0].QueueFade(fTime, 1f, 0f, 0f);
				this.pSprites_TransIn[this.iTypeOfFreeSpins][1].QueueFade(fTime, 0f, 1f, 0f);
				this.pSprites_TransIn[this.iTypeOfFreeSpins][1].QueueStartAnimation(fTime);
				this.pSprite_TransInBBonusTimer.QueueDummyAction(fTime, this.assetMap_Clue.pAEComps_Trans_Intros[this.iTypeOfFreeSpins][1].GetAnimationDuration());
			}
		}

		private void UpdateTransInBBonus()
		{
			if (this.pSprite_TransInBBonusTimer.ActionsComplete())
			{
				this.pSprites_TransIn[this.iTypeOfFreeSpins][1].SetFadeLevel(0f);
				this.CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Ends the line display and shows outro variant 0 with the total free-spin win in the
		/// tally font. It swaps the free-spin music for the outro sample and starts a 3000 ms
		/// minimum display.
		/// </summary>
		private void InitTransOutABonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			HydraReelSet reelSet = this.GetReelSet(this.GetAppropriateReelSetID());
			reelSet.EndPaylineCycle(true);
			if (!this.bInstaSpinsEnabled)
			{
				this.pSprites_TransOut[this.iTypeOfFreeSpins][0].QueueFade(fTime, 0f, 1f, 0f);
				this.pSprites_TransOut[this.iTypeOfFreeSpins][1].QueueFade(fTime, 1f, 0f, 0f);
				this.pSprites_TransOut[this.iTypeOfFreeSpins][0].QueueStartAnimation(fTime);
				this.KillPayParticlesAndAEComps(fTime);
				this.KillLandingParticlesAndAEComps(fTime);
			}
			this.pSlotCelebrationManager.StopFreeSpinMusic(150f);
			this.pSprite_Sounds.QueuePlaySound(fTime, this.assetMap_Clue.pSample_CLFreeSpinsMusicOutro);
			// The win amount is in pennies; a bet per line of 100 or more passes true to the
			// formatting flag.
			this.pSprite_TallyFont.SetText(HydraUtil.GetMoneyStringFromPennies(this.m_i64FreeSpinWinAmount, true, (this.m_iBetPerLine >= 100L), false, 1));
			if (!this.bInstaSpinsEnabled)
			{
				this.pSprite_TransOutABonusTimer.QueueDummyAction(fTime, 3000f);
			}
		}

		private void UpdateTransOutABonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if (this.pSprite_TransOutABonusTimer.ActionsComplete() && (PhantomUtil.IsMouseButtonUp() || this.bInstaSpinsEnabled))
			{
				this.pSprite_Sounds.QueuePlaySound(fTime, this.assetMap_OIPBase.pSample_ClickToStart);
				this.pSprite_Sounds.QueueStopSound(fTime, this.assetMap_Clue.pSample_CLFreeSpinsMusicOutro);
				this.CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Hides all wild markers, clears the wheel state, and plays outro variant 1 for its
		/// composition's length.
		/// </summary>
		private void InitTransOutBBonus()
		{
			int iReel = 0;
			int iRow = 0;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if (!this.bInstaSpinsEnabled)
			{
				iReel = 0;
				while (iReel < 5)
				{
					iRow = 1;
					while (iRow <= 4)
					{
						this.pSprites_WildAppear[iReel][iRow].SetFadeLevel(0f);
						iRow++;
					}
					iReel++;
				}
			}
			this.ResetWheelValues();
			if (!this.bInstaSpinsEnabled)
			{
				this.pSprites_TransOut[this.iTypeOfFreeSpins][0].QueueFade(fTime, 1f, 0f, 0f);
				this.pSprites_TransOut[this.iTypeOfFreeSpins][1].QueueFade(fTime, 0f, 1f, 0f);
				this.pSprites_TransOut[this.iTypeOfFreeSpins][1].QueueStartAnimation(fTime);
				this.pSprite_TransOutBBonusTimer.QueueDummyAction(fTime, this.assetMap_Clue.pAEComps_Trans_Outros[this.iTypeOfFreeSpins][1].GetAnimationDuration());
			}
		}

		/// <summary>
		/// Clears the wheel state so the next wheel round starts from rotation 0 and
		/// SetAttachesToTheWheel recomputes iLastWheelStop.
		/// </summary>
		private void ResetWheelValues()
		{
			this.iWheelWillStopAt = -1;
			this.iLastWheelStop = -1;
			this.iMultiplier = -1;
			this.fLastWheelAngle = 0f;
			this.fWheelWillStopAtAngle = 0f;
			this.pSprite_Wheel.SetRotation(0f);
		}

		/// <summary>
		/// When outro B finishes, hides it, restarts ambient music with the initial fade and
		/// returns control.
		/// </summary>
		private void UpdateTransOutBBonus()
		{
			if (this.pSprite_TransOutBBonusTimer.ActionsComplete())
			{
				this.pSprites_TransOut[this.iTypeOfFreeSpins][1].SetFadeLevel(0f);
				this.StartAmbientAndStoryboardMusic(this.fInitialAmbientFadeInTime);
				this.CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Hides the weapon set and plays wild-appear on every weapon cell. Layer 1 is enabled only
		/// for types inside the chosen bounds. The timer lasts the wild-appear length plus 1000 ms.
		/// </summary>
		private void InitWeaponWildsBonus()
		{
			int iReel = 0;
			int iRow = 0;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			HydraReelSet reelSet = this.GetReelSet(4);
			this.bDoingWeaponWildsBonus = true;
			reelSet.SetIsVisible(false);
			iReel = 0;
			while (iReel < 5)
			{
				iRow = 1;
				while (iRow <= 4)
				{
					if (this.IsWeaponSymbol(reelSet.GetSymbolImageIndex(iReel, iRow)))
					{
						if (reelSet.GetSymbolImageIndex(iReel, iRow) >= this.iChosenWeaponEnumBounds[0] && reelSet.GetSymbolImageIndex(iReel, iRow) <= this.iChosenWeaponEnumBounds[1])
						{
							this.pSprites_WildAppear[iReel][iRow].GetAEComp().SetLayerDisabled(1, false);
						}
						else
						{
							this.pSprites_WildAppear[iReel][iRow].GetAEComp().SetLayerDisabled(1, true);
						}
						this.pSprites_WildAppear[iReel][iRow].GetAEComp().SetLayerDisabled(0, false);
						this.pSprites_WildAppear[iReel][iRow].QueueFade(fTime, 0f, 1f, 150f);
						this.pSprites_WildAppear[iReel][iRow].QueueStartAnimation(fTime);
					}
					iRow++;
				}
				iReel++;
			}
			this.pSprite_Sounds.QueuePlaySound(fTime, this.assetMap_Clue.pSample_CLBonusWildReveal);
			this.pSprite_WeaponWildsBonusTimer.QueueDummyAction(fTime, this.assetMap_Clue.pAEComp_Sym_WILDAppear_AECompData.GetAnimationDuration() + 1000f);
		}

		private void UpdateWeaponWildsBonus()
		{
			if (this.pSprite_WeaponWildsBonusTimer.ActionsComplete())
			{
				this.FinishWeaponWildsBonus();
				this.bDoingWeaponWildsBonus = false;
				this.CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Turns the set 2 cells under weapons into wilds. Cells with the chosen weapon also get an
		/// additive ×5 multiplier for paylines and wild-only wins. Each marker stays on tile 9 with
		/// layer 0 off until the next spin hides it.
		/// </summary>
		private void FinishWeaponWildsBonus()
		{
			int iReel = 0;
			int iRow = 0;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			HydraReelSet freeSet = this.GetReelSet(2);
			HydraReelSet weaponSet = this.GetReelSet(4);
			this.pSprite_Sounds.ClearActionsQueue();
			this.pSprite_Sounds.QueueStopSound(fTime, this.assetMap_Clue.pSample_CLBonusWildReveal);
			iReel = 0;
			while (iReel < 5)
			{
				iRow = 1;
				while (iRow <= 4)
				{
					if (this.IsWeaponSymbol(weaponSet.GetSymbolImageIndex(iReel, iRow)))
					{
						this.ChangeSymbolToWild(freeSet, iReel, iRow);
						if (weaponSet.GetSymbolImageIndex(iReel, iRow) >= this.iChosenWeaponEnumBounds[0] && weaponSet.GetSymbolImageIndex(iReel, iRow) <= this.iChosenWeaponEnumBounds[1])
						{
							HydraSymbol reelSymbol = freeSet.GetReel(iReel).GetReelSymbol(iRow);
							reelSymbol.SetPaylineMultiplierBehavior(5, true);
							reelSymbol.SetWildOnlyMultiplierBehavior(5, true);
							reelSymbol.SetMultiplierBehaviorAdditive();
						}
						this.pSprites_WildAppear[iReel][iRow].ClearActionsQueue();
						this.pSprites_WildAppear[iReel][iRow].SetCurrentTile(9);
						this.pSprites_WildAppear[iReel][iRow].GetAEComp().SetLayerDisabled(0, true);
					}
					iRow++;
				}
				iReel++;
			}
		}

		/// <summary>
		/// iLastWheelStop already holds the new stop, set by InitWheelSpinBonus. This disables
		/// wheel layer 19 until the next spin's reset and celebrates that stop for 1000 ms.
		/// </summary>
		private void InitWheelBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			this.pSprite_Wheel.GetAEComp().SetLayerDisabled(19, true);
			this.pSprites_MultiplierParticles[this.iLastWheelStop].QueueStartAnimation(fTime);
			this.pSprite_Sounds.QueuePlaySound(fTime, this.assetMap_Clue.pSample_CLWheelLand);
			this.pSprite_WheelShowBonusTimer.QueueDummyAction(fTime, 1000f);
		}

		/// <summary>
		/// When the 1000 ms display ends, cancels the land sound and the stop's particle, then
		/// returns control.
		/// </summary>
		private void UpdateWheelBonus()
		{
			if (this.pSprite_WheelShowBonusTimer.ActionsComplete())
			{
				this.pSprite_Sounds.ClearActionsQueue();
				this.pSprite_Sounds.QueueStopSound(PhantomUtil.PhantomGetTimeMS(), this.assetMap_Clue.pSample_CLWheelLand);
				this.pSprites_MultiplierParticles[this.iLastWheelStop].ClearActionsQueue();
				this.pSprites_MultiplierParticles[this.iLastWheelStop].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
				this.CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Picks the multiplier and stop, then rotates from the last angle to the end angle + 1080
		/// (three extra turns) over 1000 ms. The blur state lasts 700 ms, during which
		/// UpdateWheelSpinBonus forces tile 0, and then the wheel animation starts. The last stop
		/// and angle are stored at once, before the rotation ends.
		/// </summary>
		private void InitWheelSpinBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			this.bDoingWheelBonus = true;
			this.iWheelWillStopAt = this.GetWheelStop();
			this.pSprite_BlurTimer.SetVisible(false);
			this.fWheelWillStopAtAngle = this.GetEndAngleOfWheel();
			this.pSprite_Wheel.QueueRotation(fTime, 1000f, this.fLastWheelAngle, this.fWheelWillStopAtAngle + 1080f);
			this.pSprite_Sounds.QueuePlaySound(fTime, this.assetMap_Clue.pSample_CLWheelSpinLoop);
			this.pSprite_Sounds.QueueStopSound(fTime + 1000f, this.assetMap_Clue.pSample_CLWheelSpinLoop);
			this.pSprite_BlurTimer.QueueVisible(fTime, true);
			this.pSprite_BlurTimer.QueueVisible(fTime + 700f, false);
			this.pSprite_Wheel.QueueStartAnimation(fTime + 700f);
			this.iLastWheelStop = this.iWheelWillStopAt;
			this.fLastWheelAngle = this.fWheelWillStopAtAngle;
			this.pSprite_WheelBonusTimer.QueueDummyAction(fTime, 1000f);
		}

		/// <summary>
		/// Maps the drawn multiplier to a stop: 50→0, 2→1, 3→2, 4→3, 5→4, 8→5, 10→6, 15→7, 25→8.
		/// Any other value gives stop 0.
		/// </summary>
		private int GetWheelStop()
		{
			int result = 0;
			this.iMultiplier = (this.mathModel as ClueMathModel).GetRoomWheelBonusMultiplier();
			switch (this.iMultiplier)
			{
			case 50:
				result = 0;
				break;
			case 2:
				result = 1;
				break;
			case 3:
				result = 2;
				break;
			case 4:
				result = 3;
				break;
			case 5:
				result = 4;
				break;
			case 8:
				result = 5;
				break;
			case 10:
				result = 6;
				break;
			case 15:
				result = 7;
				break;
			case 25:
				result = 8;
				break;
			}
			return result;
		}

		/// <summary>
		/// Each stop spans 40 degrees (360 / 9). Starts one full turn past the last angle and steps
		/// back 40 per stop, lowering the stop index with wraparound until it reaches the target.
		/// Example: last stop 2 at angle 0, target 5: the path 1, 0, 8, 7, 6, 5 is six steps, so
		/// 360 − 240 = 120. The same stop gives a full 360 turn.
		/// </summary>
		private float GetEndAngleOfWheel()
		{
			float fAngle = this.fLastWheelAngle + 360f;
			int i = 0;
			int iStop = this.iLastWheelStop;
			for (i = 0; i < 9; i++)
			{
				if (this.iWheelWillStopAt == iStop)
				{
					break;
				}
				iStop = (iStop + 9 - 1) % 9;
				fAngle -= 40f;
			}
			return fAngle;
		}

		/// <summary>
		/// Delegate for every reel set: the wheel multiplier replaces the base one while it is set.
		/// </summary>
		public override int GetMultiplierForPayout()
		{
			if (this.iMultiplier != -1)
			{
				return this.iMultiplier;
			}
			return base.GetMultiplierForPayout();
		}

		/// <summary>
		/// Cancels the pending rotation, jumps to the final angle, restores tile 5 and stops the
		/// spin sound. It runs when the timer ends, whether naturally or after a skill stop.
		/// </summary>
		private void FinishWheelBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			this.pSprite_Wheel.ClearActionsQueue();
			this.pSprite_Wheel.SetRotation(this.fLastWheelAngle + 1080f);
			this.pSprite_Wheel.SetCurrentTile(5);
			this.pSprite_Sounds.ClearActionsQueue();
			this.pSprite_Sounds.QueueStopSound(fTime, this.assetMap_Clue.pSample_CLWheelSpinLoop);
		}

		/// <summary>
		/// Forces tile 0 while the blur state is visible, and finishes the spin once the 1000 ms
		/// timer completes.
		/// </summary>
		private void UpdateWheelSpinBonus()
		{
			if (this.pSprite_BlurTimer.GetVisible())
			{
				this.pSprite_Wheel.SetCurrentTile(0);
			}
			if (this.pSprite_WheelBonusTimer.ActionsComplete())
			{
				this.FinishWheelBonus();
				this.bDoingWheelBonus = false;
			}
		}
	}
}
