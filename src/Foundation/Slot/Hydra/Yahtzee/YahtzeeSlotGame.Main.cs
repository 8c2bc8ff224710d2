using System.Collections.Generic;
using System.Reflection;

namespace RENNOTIA.Foundation.Slot.Hydra.Yahtzee
{
	/// <summary>
	/// The main piece of the Yahtzee game: its state and the core overrides the other pieces rest
	/// on (name, asset map, layout, math model, symbols, reel set, cheats, listeners and the
	/// per-frame update of its sprites).
	///
	/// The game: 5 reels of 3 rows, 25 lines bet, plus a feature bet (bets per line, from the math
	/// data) that funds the dice bonus. A bonus symbol (9) on reel 5 is collected; five collected
	/// start the dice bonus at once, fewer can be played with the Play Bonus button. Five roll
	/// symbols (10) start the 42 Yahtzee free roll. A win on a line with a wild (11) may roll the
	/// wild multiplier, which multiplies those lines' pay.
	/// </summary>
	public partial class YahtzeeSlotGame : HydraReelSlotGame
	{
		#region Assets and layout
		public YahtzeeAssetMap pAssetMap_Yahtzee;
		/// <summary>
		/// The game's layout by YahtzeeSlotGameEnums.COORDS_* ID.
		/// </summary>
		public PhantomArrayList<PhantomRect> pList_YahtzeeCoords = new PhantomArrayList<PhantomRect>();
		/// <summary>
		/// The paychart's navigation buttons, by HydraPaychart.NavigationButtonIndex.
		/// </summary>
		public PhantomArrayList<PhantomRect> pList_HydraPaychartCoords = new PhantomArrayList<PhantomRect>();
		protected HydraSymbol[] pSymbols_Main = new HydraSymbol[YahtzeeSlotGameEnums.SYMBOL_BASE_COUNT];
		public float reelPlateXScale = 1f;
		public float reelPlateYScale = 1f;
		/// <summary>
		/// Every sprite field of the game, gathered once so that each frame updates them all.
		/// </summary>
		private readonly List<PhantomSprite> m_pAllSprites = new List<PhantomSprite>();
		#endregion

		#region Base game sprites
		public PhantomSprite pSprite_ReelFrame;
		public PhantomSprite pSprite_Logo;
		public PhantomSprite pSprite_BonusReelPlate;
		public PhantomSprite pSprite_RainbowAnim;
		public PhantomSprite[] pSprite_BonusIconsActive;
		public PhantomSprite[] pSprite_BonusIconsNoneActive;
		public PhantomSprite[] pSprite_PlayBonusTexts;
		public PhantomSprite pSprite_PlayBonus;
		public PhantomSprite pSprite_BonusAnim;
		public PhantomSprite pSprite_BonusGlow;
		public PhantomSprite[] pSprite_RollSymbolAnims;
		public PhantomSprite[] pSprite_WildSymbolAnims;
		public PhantomSprite pSprite_Timer;
		public PhantomSprite pSprite_CupClickTimer;
		public PhantomSprite pSprite_SoundTimer;
		public HydraPhantomButton pButton_PlayBonus;
		public string sPlayBonusControlName = "PlayBonus";
		#endregion

		#region Dice bonus sprites
		public PhantomSprite pSprite_PartyBonusTransition;
		public PhantomSprite pSprite_BonusInfoOne;
		public PhantomSprite[] pSprite_ClickToStart;
		public PhantomSprite[] pSprite_BonusMessages;
		public PhantomSprite pSprite_BurstAnim;
		public PhantomSprite pSprite_ButtonCase;
		public PhantomSprite[] pSprite_BonusDiceDisplay;
		public PhantomSprite[] pSprite_BonusKeepDiceDisplay;
		public PhantomSprite[] pSprite_BonusDiceNumberDisplayAnims;
		public PhantomSprite[,] pSprite_BonusDiceNumberDisplayTextures;
		public PhantomSprite pSprite_CupShake;
		public PhantomSprite pSprite_TableFrame;
		public PhantomSprite pSprite_CharacterCelebrationAnim;
		public PhantomSprite[] pSprite_LandingDiceAnims;
		public PhantomSprite pSprite_PadD;
		public PhantomSprite pSprite_PadC;
		public PhantomSprite pSprite_PadB;
		public PhantomSprite pSprite_Logo_PadDBonus;
		public PhantomSprite pSprite_Logo_PadCBonus;
		public PhantomSprite pSprite_ChanceyLogo;
		public PhantomSprite[] pSprite_PadHands;
		public PhantomSprite[] pSprite_PadMessages;
		public PhantomSprite[] pSprite_PadTexts_PadD;
		public PhantomSprite[] pSprite_PadTexts_PadC;
		public PhantomSprite[] pSprite_AmountFont_PadDBonus;
		public PhantomSprite[] pSprite_AmountFont_PadCBonus;
		public PhantomSprite[] pSprite_PadDRightGreenSquare;
		public PhantomSprite[] pSprite_PadDLeftGreenSquare;
		public PhantomSprite[] pSprite_PadCRightGreenSquare;
		public PhantomSprite[] pSprite_PadCLeftGreenSquare;
		public PhantomSprite pSprite_Tally;
		public PhantomSprite pSprite_TallyLogo;
		public PhantomSprite pSprite_TallyTextWhite;
		public PhantomSprite pSprite_TallyTextYellow;
		#endregion

		#region Chance feature sprites
		public PhantomSprite[] pSprite_Chancey;
		public PhantomSprite pSprite_CupShakeChanceFeatureAnim;
		public PhantomSprite pSprite_ChanceyAnim;
		public PhantomSprite pSprite_ChanceyAnimFromCup;
		public PhantomSprite pSprite_PadBBaseValue;
		public PhantomSprite[] pSprite_PadBDice;
		public PhantomSprite[] pSprite_PadBDiceMultipliers;
		public PhantomSprite[] pSprite_PadBLeftGreenSquares;
		public PhantomSprite[] pSprite_PadBRightGreenSquares;
		public PhantomSprite pSprite_ChanceTally;
		public PhantomSprite pSprite_ChanceTallyBaseValue;
		public PhantomSprite pSprite_ChanceTallyChanceMultiplier;
		public PhantomSprite pSprite_ChanceTallyTextYellow;
		public PhantomSprite pSprite_ChanceTallyTextWhite;
		#endregion

		#region 42 Yahtzee and back-to-back sprites
		public PhantomSprite pSprite_CornerTumbler;
		public PhantomSprite pSprite_TumblerSwoosh;
		public PhantomSprite pSprite_4ToAYahtzeeFreeRoll;
		public PhantomSprite pSprite_PadA;
		public PhantomSprite pSprite_PadA_Logo;
		public PhantomSprite pSprite_PadA_FourOfAKind;
		public PhantomSprite pSprite_42Yahtzee_PadHighLight_Top;
		public PhantomSprite pSprite_42Yahtzee_PadHighLight_Bot;
		public PhantomSprite pSprite_Text_PadATop;
		public PhantomSprite pSprite_Text_PadABot;
		public PhantomSprite pSprite_FreeRoll;
		public PhantomSprite pSprite_FreeRollPanel;
		public PhantomSprite pSprite_CupShake_FreeRoll;
		public PhantomSprite pSprite_BigDiceBlueGreen;
		public PhantomSprite pSprite_42Yahtzee_LandingDice;
		public PhantomSprite[] pSprite_42Yahtzee_SmallDice;
		public PhantomSprite[] pSprite_42Yahtzee_GlowSmallDice;
		public PhantomSprite pSprite_42Yahtzee_BigDiceOverlay;
		public PhantomSprite pSprite_42Yahtzee_TallyScreen;
		public PhantomSprite pSprite_42Yahtzee_TallyScreenText;
		public PhantomSprite pSprite_B2B_HappyTallyText;
		public PhantomSprite pSprite_B2B_PadC;
		public PhantomSprite pSprite_B2B_Highlight_Top;
		public PhantomSprite pSprite_B2B_Highlight_MidLeft;
		public PhantomSprite pSprite_B2B_Highlight_MidRight;
		public PhantomSprite pSprite_B2B_Highlight_BotLeft;
		public PhantomSprite pSprite_B2B_Highlight_BotRight;
		public PhantomSprite pSprite_B2B_Text_Back2Back;
		public PhantomSprite pSprite_B2B_Text_ThreeOfAKind;
		public PhantomSprite pSprite_B2B_Text_FourOfAKind;
		public PhantomSprite pSprite_B2B_Text_Yahtzee_Award;
		public PhantomSprite pSprite_B2B_Text_4OfK_Award;
		public PhantomSprite pSprite_B2B_Text_3OfK_Award;
		public PhantomSprite[] pSprite_B2B_LandingDice;
		#endregion

		#region Wild multiplier sprites
		public PhantomSprite[] pSprites_WildMultiplierSymbolOverlay;
		public PhantomSprite pSprite_WildMultiplierFont;
		public PhantomSprite pSprite_WildMultiplierCornerFont;
		public PhantomSprite pSprite_WildMultiplierEqualSign;
		public PhantomSprite pSprite_WildMultiplierMessageBarFont;
		public PhantomSprite pSprite_WildMultiplierAndPlus;
		public PhantomSprite[] pSprites_WildMultiplierDice;
		public PhantomSprite pSprite_WildMultiplierMeter;
		public PhantomSprite pSprite_WildMultiplierBurst;
		public PhantomSprite pSprite_WildMultiplierActive;
		public PhantomSprite pSprite_CupShake_WildMultiplier;
		#endregion

		#region Dice bonus state
		/// <summary>
		/// Bonus symbols collected from reel 5 since the last dice bonus (five start it).
		/// </summary>
		public int numBonusSymbolsLanded;
		/// <summary>
		/// Roll symbols on the window of the current spin (five start 42 Yahtzee).
		/// </summary>
		public int numRollSymbolsLanded;
		public bool doingYahtzeeBonus;
		public bool doingYahtzeeBonusBackToBack;
		public bool playBonusButtonPressed;
		public bool cashOutButtonPressed;
		/// <summary>
		/// The roll of the dice bonus (1 to 3).
		/// </summary>
		public int yahtzeeBonusRoundNum;
		/// <summary>
		/// The pad's prizes by the number of matching dice (2 to 5), in credits.
		/// </summary>
		public long[] yahtzeeBonusPrizes = new long[6];
		public long yahtzeeBonusWinAmount;
		/// <summary>
		/// How many dice of the round show each face (0-based).
		/// </summary>
		public int[] diceLandedSurfaceCounter = new int[6];
		private PhantomArrayList<YahtzeeBonusDice> rolledDiceStorage = new PhantomArrayList<YahtzeeBonusDice>();
		private PhantomArrayList<YahtzeeBonusDice> lockedDiceStorage = new PhantomArrayList<YahtzeeBonusDice>();
		/// <summary>
		/// The Chance feature's multiplier for each face of its die (0-based), from the math data.
		/// </summary>
		public int[] ChanceMultiplier = new int[6];
		public bool cupClicked;
		public bool cupReleased;
		public float cupClickedXOffset;
		public float cupClickedYOffset;
		public int iCurrentNorvaTixSoundTrack;
		#endregion

		#region 42 Yahtzee and back-to-back state
		public bool doing42Yahtzee;
		/// <summary>
		/// The free roll's prizes: 0 three of a kind, 1 four of a kind, 2 five of a kind, 3 the
		/// back-to-back Yahtzee, in credits.
		/// </summary>
		public long[] four2YahtzeePrizes = new long[4];
		public long yahtzee42WinAmount;
		public int iValueOfSmallDice_42Y;
		public int iValueOfLargeDie42Y;
		public long iValueOf_42YahtzeeFirstAward;
		public long iValueOf_42Y_B2B_SecondAward;
		public int[] iValueOf_B2B_Dice = new int[5];
		public int iB2B_HighestPair;
		public int iB2B_WinningDieValue;
		public bool bHaveDoneB2B_From42YahtzeeBonus;
		#endregion

		#region Wild multiplier state
		public bool doingWildMultiplier;
		/// <summary>
		/// The multiplier of lines with a wild; 1 outside the feature.
		/// </summary>
		public int iWildMultiplierTotal = 1;
		public int iWildMultiplierDiceOneFace;
		public int iWildMultiplierDiceTwoFace;
		public bool bWildMultiplierIsAddition;
		/// <summary>
		/// Set while the wild multiplier bonus runs; its end re-prices the spin's wild lines.
		/// </summary>
		private bool m_bWildMultiplierPending;
		#endregion

		#region Cheats
		public bool bonusCheatEnabled;
		public PhantomArrayList<int> cheatDiceSurface = new PhantomArrayList<int>();
		public bool bonusChanceCheatEnabled;
		public int cheatDieSurface = -1;
		public bool four2YahtzeeB2BCheatEnabled;
		public bool four2YahtzeeB2B5OAKCheatEnabled;
		public bool cheatEnableWildMult;
		public bool cheatDisableWildMult;
		public bool iWildMultiplierDiceOneFaceCheatEnabled;
		public bool iWildMultiplierDiceTwoFaceCheatEnabled;
		public int iWildMultiplierDiceOneFaceCheat = -1;
		public int iWildMultiplierDiceTwoFaceCheat = -1;
		public int chanceDiceCheatButtonIndex;
		public int wildMultCheatButtonIndex;
		public int wildMultLeftDiceButtonIndex;
		public int wildMultRightDiceButtonIndex;
		#endregion

		public override string GetSlotName()
		{
			return "Yahtzee";
		}

		#region Loading
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			m_iNumberOfPaylines = 25;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			m_iNumberOfPaycharts = 1;
		}

		protected override void InitializeAssetMaps()
		{
			base.InitializeAssetMaps();
			pAssetMap_Yahtzee = new YahtzeeAssetMap(atlas);
			assetMapManager.Add(pAssetMap_Yahtzee);
		}

		/// <summary>
		/// The game's layout and the paychart buttons (back, return, next) in NavigationButtonIndex
		/// order.
		/// </summary>
		protected override void InitCoords()
		{
			base.InitCoords();
			pList_YahtzeeCoords.Clear();
			for (int i = 0; i < YahtzeeSlotGameEnums.COORDS_COUNT; i++)
			{
				pList_YahtzeeCoords.Add(pAssetMap_Yahtzee.pCoordLoader.GetRect(i));
			}
			pList_HydraPaychartCoords.Clear();
			pList_HydraPaychartCoords.Add(pList_YahtzeeCoords.At(YahtzeeSlotGameEnums.COORDS_BackButton));
			pList_HydraPaychartCoords.Add(pList_YahtzeeCoords.At(YahtzeeSlotGameEnums.COORDS_ReturnButton));
			pList_HydraPaychartCoords.Add(pList_YahtzeeCoords.At(YahtzeeSlotGameEnums.COORDS_NextButton));
		}

		/// <summary>
		/// The math model, and from it the feature bet and the Chance multipliers.
		/// </summary>
		public override void InitMathModel()
		{
			base.InitMathModel();
			YahtzeeMathClass pMath = new YahtzeeMathClass();
			pMath.SetMathLoader(pAssetMap_Yahtzee.pMathLoader);
			pMath.InitMathVars();
			mathModel = pMath;
			m_iFeatureBet = pMath.GetFeatureBet();
			ChanceMultiplier = pMath.GetChanceMultipliers();
		}

		/// <summary>
		/// Wilds stand in for the card and Yahtzee symbols only; the bonus symbol pays nothing.
		/// </summary>
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			PhantomRect pRect = pList_YahtzeeCoords.At(YahtzeeSlotGameEnums.COORDS_Reel1_142x130);
			for (int i = 0; i < pSymbols_Main.Length; i++)
			{
				HydraSymbol pSymbol = new HydraSymbol(i, pAssetMap_Yahtzee.pAnims_Symbols[i], pRect.w, pRect.h / 3f);
				pSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				pSymbols_Main[i] = pSymbol;
			}
			pSymbols_Main[YahtzeeSlotGameEnums.SYMBOL_BASE_WILD].SetWildBehavior(true, true);
			pSymbols_Main[YahtzeeSlotGameEnums.SYMBOL_BASE_BONUS].SetWildBehavior(false, false);
			pSymbols_Main[YahtzeeSlotGameEnums.SYMBOL_BASE_BONUS].SetIsBonusSymbol(true);
			pSymbols_Main[YahtzeeSlotGameEnums.SYMBOL_BASE_ROLL].SetWildBehavior(false, false);
		}

		protected override void InitReelSets()
		{
			base.InitReelSets();
			InitReelSet(YahtzeeSlotGameEnums.REELSET_MAIN, m_iBetPerLine, pSymbols_Main, pPaylineConfiguration.GetPaylineShapes(), pPaylineConfiguration.GetPaylineColors(), mathModel.GetReelProbsForSet(YahtzeeSlotGameEnums.REELSET_MAIN));
		}

		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();
			reelPlateDrawable = pAssetMap_Yahtzee.pTexture_BaseReelPlate;
		}

		/// <summary>
		/// The designer's cheats, each keeping the index its label is changed by.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			pCheatWindow.AddCustomCheat("Land Bonus Symbol", CheatLandBonusSymbol);
			pCheatWindow.AddCustomCheat("Yahtzee 5OAK", Cheat5OAK);
			pCheatWindow.AddCustomCheat("Yahtzee 4OAK", Cheat4OAK);
			pCheatWindow.AddCustomCheat("Chance Feature", CheatChanceFeature);
			pCheatWindow.AddCustomCheat("Chance Feature Dice", CheatChanceDice, true);
			chanceDiceCheatButtonIndex = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("Land Rolls", CheatLandRolls);
			pCheatWindow.AddCustomCheat("42Y B2B", Cheat42YB2B);
			pCheatWindow.AddCustomCheat("42Y B2B 5OAK", Cheat42YB2B5OAK);
			pCheatWindow.AddCustomCheat("Wild Multiplier", CheatWildMultiplier, true);
			wildMultCheatButtonIndex = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("WildMultLeftDice", CheatWildMultLeftDice, true);
			wildMultLeftDiceButtonIndex = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("WildMultRightDice", CheatWildMultRightDice, true);
			wildMultRightDiceButtonIndex = pCheatWindow.GetLastCustomButtonIndex();
		}
		#endregion

		#region Listeners
		public override void AddSlotEventListeners()
		{
			base.AddSlotEventListeners();
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CLEAR_WINNING_LINES, HandleClearWinningLine);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_STARTED, HandleYahtzeeBonusStarted);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_ENDED, HandleYahtzeeBonusEnded);
		}

		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CLEAR_WINNING_LINES, HandleClearWinningLine);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.BONUS_STARTED, HandleYahtzeeBonusStarted);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.BONUS_ENDED, HandleYahtzeeBonusEnded);
		}

		private void HandleYahtzeeBonusStarted(SlotEvent e)
		{
			if (((SlotEventBonusStarted)e).bonusID == (int)YahtzeeBonusIDs.YAHTZEE_BONUS_WILD_MULTIPLIER)
			{
				m_bWildMultiplierPending = true;
			}
		}

		/// <summary>
		/// The spin's line wins were counted before the multiplier was rolled: when the wild
		/// multiplier bonus ends, every line with a paying wild is multiplied by the roll, and the
		/// spin's payout still waiting in the queue pays the new total.
		/// </summary>
		private void HandleYahtzeeBonusEnded(SlotEvent e)
		{
			if (!m_bWildMultiplierPending)
			{
				return;
			}
			m_bWildMultiplierPending = false;
			HydraReelSet pSet = pListReelSets.At(YahtzeeSlotGameEnums.REELSET_MAIN);
			long lExtra = 0;
			foreach (WinningLineInfo line in pSet.pCurrentWinningLines)
			{
				if (line.winningLineType == WinningLineTypes.NORMAL_PAYLINE && line.ContainsAPayingWildSymbol())
				{
					long lLineExtra = line.creditsWon * (iWildMultiplierTotal - 1);
					line.creditsWon += lLineExtra;
					line.iPaylineMultiplier *= iWildMultiplierTotal;
					line.text = pSet.GetLinePayTextForPayline(line.paylineIndex, line.creditsWon, line.iPaylineMultiplier);
					lExtra += lLineExtra;
				}
			}
			m_lSpinWinAmount += lExtra;
			foreach (BonusInformation pTask in m_BonusQueue)
			{
				if (pTask.eTaskType == BonusRoundTasks.PAYOUT)
				{
					pTask.line.creditsWon += lExtra;
					break;
				}
			}
		}
		#endregion

		#region Frame
		/// <summary>
		/// The game's sprites, the bonus dice and the Play Bonus button.
		/// </summary>
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			if (m_pAllSprites.Count == 0)
			{
				GatherSprites();
			}
			foreach (PhantomSprite pSprite in m_pAllSprites)
			{
				pSprite.Update();
			}
			for (int i = 0; i < rolledDiceStorage.Size(); i++)
			{
				rolledDiceStorage.At(i).Update();
			}
			for (int i = 0; i < lockedDiceStorage.Size(); i++)
			{
				lockedDiceStorage.At(i).Update();
			}
			if (pButton_PlayBonus != null)
			{
				pButton_PlayBonus.Update();
			}
		}

		/// <summary>
		/// Every sprite field of the game (single, array or grid), once the sprites exist.
		/// </summary>
		private void GatherSprites()
		{
			foreach (FieldInfo field in typeof(YahtzeeSlotGame).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				object value = field.GetValue(this);
				if (value is PhantomSprite)
				{
					m_pAllSprites.Add((PhantomSprite)value);
				}
				else if (value is System.Array && field.FieldType.GetElementType() == typeof(PhantomSprite))
				{
					foreach (PhantomSprite pSprite in (System.Array)value)
					{
						m_pAllSprites.Add(pSprite);
					}
				}
			}
		}

		/// <summary>
		/// The spin is over: with bonus symbols collected (this spin's included) the Play Bonus
		/// button and its text come on, as the payout shows them.
		/// </summary>
		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();
			SetSlotToPayout(false, false, false);
		}
		#endregion
	}
}
