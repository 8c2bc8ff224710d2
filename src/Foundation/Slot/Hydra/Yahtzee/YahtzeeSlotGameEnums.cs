/*
 * Integer ids shared by the Yahtzee slot game: reel set indices, the reel count, bonus message
 * ids, bonus state ids, symbol ids and a long table of layout coordinate ids. Each group counts up
 * from 0 without gaps. Where a COUNT constant exists, it equals the number of entries in its
 * group, so it can size an array indexed by those ids. The wild multiplier code uses literal
 * values that match these constants: reel set 0, five reels and symbol 11. Renumbering a constant
 * therefore also means checking any literal written in its place.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Yahtzee
{
    /// <summary>
    /// Holds only constants, which are read as YahtzeeSlotGameEnums.NAME; there is no instance
    /// state.
    /// </summary>
    public class YahtzeeSlotGameEnums
    {
        // Reel sets
        public const int REELSET_MAIN = 0;
        /// <summary>
        /// Reel set ids index the game's reel set list. The wild multiplier code reads index 0
        /// directly, which is REELSET_MAIN.
        /// </summary>
        public const int REELSET_FREE = 1;
        /// <summary>
        /// Equals the number of reel sets; a third set would take id 2 and raise this to 3.
        /// </summary>
        public const int REELSET_COUNT = 2;

        // Reels
        public const int REELS_COUNT = 5;

        // Bonus messages
        public const int BONUS_MESSAGE_DRAG_AND_RELEASE = 0;
        public const int BONUS_MESSAGE_ROLL_AGAIN = 1;
        public const int BONUS_MESSAGE_TOUCH_CUP = 2;
        /// <summary>
        /// This is the highest message id. There is no message count constant, so a new message
        /// takes 4 and nothing else here needs updating.
        /// </summary>
        public const int BONUS_MESSAGE_CHANCEY_MULTIPLIER = 3;        

        // Game States
        public const int BONUS_YAHTZEE_BONUS_LANDED = 0;
        /// <summary>
        /// State ids run from 0 to 17 without gaps across all groups. The BONUS_YAHTZEE_BONUS
        /// states take 0 to 7, the BONUS_42YAHTZEE states continue at 8 instead of restarting, and
        /// the wild multiplier state comes last, so no two state ids collide.
        /// </summary>
        public const int BONUS_YAHTZEE_BONUS_TRANS_IN = 1;
        public const int BONUS_YAHTZEE_BONUS_CUPSHAKE = 2;
        public const int BONUS_YAHTZEE_BONUS_TRANS_OUT = 3;
        public const int BONUS_YAHTZEE_BONUS_DICE_ROLL = 4;
        public const int BONUS_YAHTZEE_BONUS_BACK_TO_BACK = 5;
        public const int BONUS_YAHTZEE_BONUS_CHANCE_FEATURE = 6;
        public const int BONUS_YAHTZEE_BONUS_TALLY = 7;
        public const int BONUS_42YAHTZEE_TRANSIN = 8;
        public const int BONUS_42YAHTZEE_TRANSOUT = 9;
        public const int BONUS_42YAHTZEE_DICEMATCH = 10;
        public const int BONUS_42YAHTZEE_TALLY = 11;
        public const int BONUS_42YAHTZEE_TOTALTALLY = 12;
        /// <summary>
        /// The B2B sub-states take 13 to 16, after the main BONUS_42YAHTZEE states at 8 to 12.
        /// </summary>
        public const int BONUS_42YAHTZEE_B2B_TRANSIN = 13;
        public const int BONUS_42YAHTZEE_B2B_CALCULATEDICE = 14;
        public const int BONUS_42YAHTZEE_B2B_HIGHLIGHTDICE = 15;
        public const int BONUS_42YAHTZEE_B2B_TALLY = 16;
        /// <summary>
        /// This is the highest state id. There is no state count constant, so a new state takes 18.
        /// </summary>
        public const int BONUS_WILD_MULTIPLIER = 17;
        
        // Symbols
        public const int SYMBOL_BASE_BLUEYAHTZEE = 0;
        /// <summary>
        /// Symbol ids are compared with a reel's symbol image index. The wild multiplier code tests
        /// that index against 11, which is the value of SYMBOL_BASE_WILD.
        /// </summary>
        public const int SYMBOL_BASE_PINKYAHTZEE = 1;
        public const int SYMBOL_BASE_GREENYAHTZEE = 2;
        public const int SYMBOL_BASE_PINK = 3;
        public const int SYMBOL_BASE_PURPLE = 4;
        public const int SYMBOL_BASE_BLUE = 5;
        public const int SYMBOL_BASE_PIZZA = 6;
        public const int SYMBOL_BASE_POPCORN = 7;
        public const int SYMBOL_BASE_DRINK = 8;
        /// <summary>
        /// Bonus, roll and wild take 9 to 11, after the nine symbols at 0 to 8.
        /// </summary>
        public const int SYMBOL_BASE_BONUS = 9;
        public const int SYMBOL_BASE_ROLL = 10;
        public const int SYMBOL_BASE_WILD = 11;
        /// <summary>
        /// Equals the number of symbol ids. A new symbol takes 12 and raises this to 13; the
        /// literal 11 used for the wild stays correct only while SYMBOL_BASE_WILD keeps its value.
        /// </summary>
        public const int SYMBOL_BASE_COUNT = 12;

        // Misc constants
        public const int COORDS_960x600Guide = 0;
        /// <summary>
        /// Coordinate ids run from 0 to 266 without gaps, and COORDS_COUNT bounds them. This first
        /// run, 0 to 28, covers the base game screen.
        /// </summary>
        public const int COORDS_BaseReelPlate = 1;
        public const int COORDS_YellowBackgroundBurst = 2;
        public const int COORDS_ReelFrame = 3;
        /// <summary>
        /// Reel ids 4 to 8 are consecutive, so reel r counted from 0 is COORDS_Reel1_142x130 + r;
        /// for example, reel 2 gives 4 + 2 = 6, which is COORDS_Reel3.
        /// </summary>
        public const int COORDS_Reel1_142x130 = 4;
        public const int COORDS_Reel2 = 5;
        public const int COORDS_Reel3 = 6;
        public const int COORDS_Reel4 = 7;
        public const int COORDS_Reel5 = 8;
        public const int COORDS_Warning = 9;
        public const int COORDS_YesButton = 10;
        public const int COORDS_NoButton = 11;
        public const int COORDS_TotalBetMeter_Base = 12;
        public const int COORDS_HelpButton_Base = 13;
        public const int COORDS_WinMeter_Base = 14;
        public const int COORDS_CreditsMeter_Base = 15;
        public const int COORDS_PlayBonusButton = 16;
        public const int COORDS_PlayBonus = 17;
        public const int COORDS_PlayBonusText = 18;
        /// <summary>
        /// Bonus icons 1 to 5 take 19 to 23, so icon n is COORDS_BonusIcon1 + n - 1.
        /// </summary>
        public const int COORDS_BonusIcon1 = 19;
        public const int COORDS_BonusIcon2 = 20;
        public const int COORDS_BonusIcon3 = 21;
        public const int COORDS_BonusIcon4 = 22;
        public const int COORDS_BonusIcon5 = 23;
        public const int COORDS_Logo = 24;
        public const int COORDS_CreditsFontRect_Base = 25;
        public const int COORDS_TotalBetFontRect_Base = 26;
        public const int COORDS_WinFontRect_Base = 27;
        public const int COORDS_MessageBarFontRect = 28;

        /// <summary>
        /// The roll feature run takes 29 to 124, and most of its entries have a _Bonus counterpart
        /// in the run that starts at 162.
        /// </summary>
        public const int COORDS_TableFrame_RollFeature = 29;
        public const int COORDS_CharacterCelebration_RollFeature = 30;
        public const int COORDS_FreeRollPanel = 31;
        public const int COORDS_FreeRollSmallDiceGlow1 = 32;
        public const int COORDS_FreeRollSmallDiceGlow2 = 33;
        public const int COORDS_FreeRollSmallDiceGlow3 = 34;
        public const int COORDS_FreeRollSmallDiceGlow4 = 35;
        public const int COORDS_FreeRollBigDiceGreen_Blue = 36;
        public const int COORDS_FreeRollSmallDice = 37;
        public const int COORDS_FreeRoll = 38;
        public const int COORDS_FreeRoll_Cup = 39;
        public const int COORDS_FreeRollLandingDiceStartPos = 40;
        public const int COORDS_FreeRollLandingDiceEndPos = 41;
        /// <summary>
        /// End positions 1 to 5 take 42 to 46, directly after the unnumbered end position at 41. So
        /// COORDS_FreeRollLandingDiceEndPos + n gives end position n for n from 1 to 5.
        /// </summary>
        public const int COORDS_FreeRollLandingDiceEndPos1 = 42;
        public const int COORDS_FreeRollLandingDiceEndPos2 = 43;
        public const int COORDS_FreeRollLandingDiceEndPos3 = 44;
        public const int COORDS_FreeRollLandingDiceEndPos4 = 45;
        public const int COORDS_FreeRollLandingDiceEndPos5 = 46;
        /// <summary>
        /// The tally entries at 47 to 51 sit 128 below their _Bonus counterparts at 175 to 179.
        /// </summary>
        public const int COORDS_Tally_FreeRoll = 47;
        public const int COORDS_TallyLogo_FreeRoll = 48;
        public const int COORDS_TallyFontRect_FreeRoll = 49;
        public const int COORDS_TallyTextFontRectSmall_FreeRoll = 50;
        public const int COORDS_TallyTextFontRectLarge_FreeRoll = 51;
        public const int COORDS_PadE_RollFeature = 52;
        public const int COORDS_PadEFontRectRollFeature = 53;
        public const int COORDS_PadD_RollFeature = 54;
        public const int COORDS_Logo_PadDRollFeature = 55;
        public const int COORDS_PadHands_PadDRollFeature = 56;
        public const int COORDS_ChanceyLogo_PadDRollFeature = 57;
        public const int COORDS_PadMessage_PadDRollFeature = 58;
        public const int COORDS_PadText1_PadDRollFeature = 59;
        public const int COORDS_PadText2_PadDRollFeature = 60;
        public const int COORDS_PadText3_PadDRollFeature = 61;
        public const int COORDS_PadText4_PadDRollFeature = 62;
        public const int COORDS_PadText5_PadDRollFeature = 63;
        /// <summary>
        /// Amount rects 1 to 4 take 64 to 67, directly after pad texts 1 to 5 at 59 to 63.
        /// </summary>
        public const int COORDS_AmountFontRect1_PadDRollFeature = 64;
        public const int COORDS_AmountFontRect2_PadDRollFeature = 65;
        public const int COORDS_AmountFontRect3_PadDRollFeature = 66;
        public const int COORDS_AmountFontRect4_PadDRollFeature = 67;
        /// <summary>
        /// The PadD green squares place square 1 alone, then left 2 to 5 at 69 to 72, then right 2
        /// to 5 at 73 to 76, so right n is left n + 4. The _Bonus run keeps the same order.
        /// </summary>
        public const int COORDS_PadD_GreenSquare1RollFeature = 68;
        public const int COORDS_PadD_GreenSquare2LeftRollFeature = 69;
        public const int COORDS_PadD_GreenSquare3LeftRollFeature = 70;
        public const int COORDS_PadD_GreenSquare4LeftRollFeature = 71;
        public const int COORDS_PadD_GreenSquare5LeftRollFeature = 72;
        public const int COORDS_PadD_GreenSquare2RightRollFeature = 73;
        public const int COORDS_PadD_GreenSquare3RightRollFeature = 74;
        public const int COORDS_PadD_GreenSquare4RightRollFeature = 75;
        public const int COORDS_PadD_GreenSquare5RightRollFeature = 76;
        public const int COORDS_PadC_RollFeature = 77;
        public const int COORDS_Logo_PadCRollFeature = 78;
        public const int COORDS_FiveOfAKind_PadCRollFeature = 79;
        public const int COORDS_PadText1_PadCRollFeature = 80;
        public const int COORDS_PadText2_PadCRollFeature = 81;
        /// <summary>
        /// This PadC run has one more entry than its _Bonus counterpart. Its offset to the _Bonus
        /// ids is therefore 128 up to PadText2 (81 to 209) and 127 from the amount rects onward (83
        /// to 210).
        /// </summary>
        public const int COORDS_PandHands_01_PadC_FreeRoll = 82;
        public const int COORDS_AmountFontRect1_PadCRollFeature = 83;
        public const int COORDS_AmountFontRect2_PadCRollFeature = 84;
        public const int COORDS_AmountFontRect3_PadCRollFeature = 85;
        /// <summary>
        /// The PadC green squares run top, left 1, left 2, right 2, right 1. Right-side ids fall as
        /// the square number rises, so no fixed offset maps left n to right n.
        /// </summary>
        public const int COORDS_PadC_GreenSquareTopRollFeature = 86;
        public const int COORDS_PadC_GreenSquare1LeftRollFeature = 87;
        public const int COORDS_PadC_GreenSquare2LeftRollFeature = 88;
        public const int COORDS_PadC_GreenSquare2RightRollFeature = 89;
        public const int COORDS_PadC_GreenSquare1RightRollFeature = 90;
        public const int COORDS_PadB_RollFeature = 91;
        public const int COORDS_PadBFontRect1_RollFeature = 92;
        public const int COORDS_PadBFontRect2_RollFeature = 93;
        public const int COORDS_PadBFontRect3_RollFeature = 94;
        public const int COORDS_PadBFontRect4_RollFeature = 95;
        public const int COORDS_PadBFontRect5_RollFeature = 96;
        public const int COORDS_PadBFontRect6_RollFeature = 97;
        /// <summary>
        /// Multiplier amount rect n is PadB font rect n + 6; for example, font rect 1 at 92 pairs
        /// with multiplier rect 1 at 98.
        /// </summary>
        public const int COORDS_PadBMultiplierAmountFontRect1_RollFeature = 98;
        public const int COORDS_PadBMultiplierAmountFontRect2_RollFeature = 99;
        public const int COORDS_PadBMultiplierAmountFontRect3_RollFeature = 100;
        public const int COORDS_PadBMultiplierAmountFontRect4_RollFeature = 101;
        public const int COORDS_PadBMultiplierAmountFontRect5_RollFeature = 102;
        public const int COORDS_PadBMultiplierAmountFontRect6_RollFeature = 103;
        public const int COORDS_PadBBaseValueFontRect_RollFeature = 104;
        /// <summary>
        /// In PadB the right squares at 105 to 110 come before the left squares at 111 to 116, the
        /// reverse of PadD, so left n is right n + 6.
        /// </summary>
        public const int COORDS_PadB_GreenSquare1RightRollFeature = 105;
        public const int COORDS_PadB_GreenSquare2RightRollFeature = 106;
        public const int COORDS_PadB_GreenSquare3RightRollFeature = 107;
        public const int COORDS_PadB_GreenSquare4RightRollFeature = 108;
        public const int COORDS_PadB_GreenSquare5RightRollFeature = 109;
        public const int COORDS_PadB_GreenSquare6RightRollFeature = 110;
        public const int COORDS_PadB_GreenSquare1LeftRollFeature = 111;
        public const int COORDS_PadB_GreenSquare2LeftRollFeature = 112;
        public const int COORDS_PadB_GreenSquare3LeftRollFeature = 113;
        public const int COORDS_PadB_GreenSquare4LeftRollFeature = 114;
        public const int COORDS_PadB_GreenSquare5LeftRollFeature = 115;
        public const int COORDS_PadB_GreenSquare6LeftRollFeature = 116;
        /// <summary>
        /// The PadA run sits 127 below its _Bonus counterpart, mapping 117 to 244. The unnumbered
        /// green square at 119 pairs with COORDS_PadA_GreenSquare1Bonus at 246.
        /// </summary>
        public const int COORDS_PadA_RollFeature = 117;
        public const int COORDS_PadA_GreenSquare2RollFeature = 118;
        public const int COORDS_PadA_GreenSquareRollFeature = 119;
        public const int COORDS_Logo_PadARollFeature = 120;
        public const int COORDS_FiveOfAKind_PadARollFeature = 121;
        public const int COORDS_FourOfAKind_PadARollFeature = 122;
        /// <summary>
        /// The two PadFontA rects at 123 and 124 end the roll feature run and have no _Bonus
        /// counterparts.
        /// </summary>
        public const int COORDS_PadFontA_RollFeatureRect1 = 123;
        public const int COORDS_PadFontA_RollFeatureRect2 = 124;

        /// <summary>
        /// The wild feature run takes 125 to 137, with the two landing dice positions at 130 and
        /// 131.
        /// </summary>
        public const int COORDS_TableFrame_WildFeature = 125;
        public const int COORDS_CharacterCelebration_WildFeature = 126;
        public const int COORDS_WildBurst = 127;
        public const int COORDS_WildMultiplierMeter = 128;
        public const int COORDS_WildMultiplierActive = 129;
        public const int COORDS_LandingDice1_WildFeature = 130;
        public const int COORDS_LandingDice2_WildFeature = 131;
        public const int COORDS_LandingDice_WildFeature_StartPos = 132;
        public const int COORDS_MultiplyAndPlus = 133;
        public const int COORDS_Equals = 134;
        public const int COORDS_WildMultiplierFontRect = 135;
        public const int COORDS_WildMultiplierWinAmountFontRect = 136;
        public const int COORDS_WildMultiplierCornerAmountFontRect = 137;

        /// <summary>
        /// The big win entries take 138 to 141, and the cup shake and swoosh entries follow at 142
        /// and 143.
        /// </summary>
        public const int COORDS_BigWin = 138;
        public const int COORDS_CornerTumbler = 139;
        public const int COORDS_BigWinLoop_Right = 140;
        public const int COORDS_BigWinLoop_Left = 141;

        public const int COORDS_CupShake_Base = 142;
        public const int COORDS_TumblerSwoosh = 143;

        /// <summary>
        /// The bonus screen run takes 144 to 161. Each button's number label is the button id + 5,
        /// so button 1 at 150 pairs with label 155.
        /// </summary>
        public const int COORDS_BonusReelPlate = 144;
        public const int COORDS_BetMultiplierMeter = 145;
        public const int COORDS_CreditsMeter_Bonus = 146;
        public const int COORDS_BetMultiplierFontRect = 147;
        public const int COORDS_CreditsFontRect_Bonus = 148;
        public const int COORDS_ButtonCase = 149;
        public const int COORDS_BonusButton1 = 150;
        public const int COORDS_BonusButton2 = 151;
        public const int COORDS_BonusButton3 = 152;
        public const int COORDS_BonusButton4 = 153;
        public const int COORDS_BonusButton5 = 154;
        public const int COORDS_BonusButtonNumber1 = 155;
        public const int COORDS_BonusButtonNumber2 = 156;
        public const int COORDS_BonusButtonNumber3 = 157;
        public const int COORDS_BonusButtonNumber4 = 158;
        public const int COORDS_BonusButtonNumber5 = 159;
        public const int COORDS_BonusMessage = 160;
        public const int COORDS_BurstAnim = 161;

        public const int COORDS_TableFrame_Bonus = 162;
        /// <summary>
        /// Landing dice 1 to 7 take 163 to 169, so die n is COORDS_LandingDice1_Bonus + n - 1.
        /// </summary>
        public const int COORDS_LandingDice1_Bonus = 163;
        public const int COORDS_LandingDice2_Bonus = 164;
        public const int COORDS_LandingDice3_Bonus = 165;
        public const int COORDS_LandingDice4_Bonus = 166;
        public const int COORDS_LandingDice5_Bonus = 167;
        public const int COORDS_LandingDice6_Bonus = 168;
        public const int COORDS_LandingDice7_Bonus = 169;
        public const int COORDS_CharacterCelebration_Bonus = 170;
        public const int COORDS_CupShake_Bonus = 171;
        public const int COORDS_BonusInfoOne = 172;
        public const int COORDS_StartBonus = 173;
        public const int COORDS_BonusInfoTwo = 174;
        public const int COORDS_Tally_Bonus = 175;
        public const int COORDS_TallyLogo_Bonus = 176;
        public const int COORDS_TallyFontRect_Bonus = 177;
        public const int COORDS_TallyTextFontRectSmall_Bonus = 178;
        public const int COORDS_TallyTextFontRectLarge_Bonus = 179;
        public const int COORDS_PadE_Bonus = 180;
        public const int COORDS_PadEFontRectBonus = 181;
        /// <summary>
        /// The gap between paired roll feature and _Bonus ids is not constant. PadD is 54 and 182,
        /// which are 128 apart, while its logo is 55 and 192, which are 137 apart, because this run
        /// lists the green squares before the logo.
        /// </summary>
        public const int COORDS_PadD_Bonus = 182;
        public const int COORDS_PadD_GreenSquare1Bonus = 183;
        public const int COORDS_PadD_GreenSquare2LeftBonus = 184;
        public const int COORDS_PadD_GreenSquare3LeftBonus = 185;
        public const int COORDS_PadD_GreenSquare4LeftBonus = 186;
        public const int COORDS_PadD_GreenSquare5LeftBonus = 187;
        public const int COORDS_PadD_GreenSquare2RightBonus = 188;
        public const int COORDS_PadD_GreenSquare3RightBonus = 189;
        public const int COORDS_PadD_GreenSquare4RightBonus = 190;
        public const int COORDS_PadD_GreenSquare5RightBonus = 191;
        public const int COORDS_Logo_PadDBonus = 192;
        public const int COORDS_PadHands_PadDBonus = 193;
        public const int COORDS_ChanceyLogo_PadDBonus = 194;
        public const int COORDS_PadMessage_PadDBonus = 195;
        public const int COORDS_PadText1_PadDBonus = 196;
        public const int COORDS_PadText2_PadDBonus = 197;
        public const int COORDS_PadText3_PadDBonus = 198;
        public const int COORDS_PadText4_PadDBonus = 199;
        public const int COORDS_PadText5_PadDBonus = 200;
        public const int COORDS_AmountFontRect1_PadDBonus = 201;
        public const int COORDS_AmountFontRect2_PadDBonus = 202;
        public const int COORDS_AmountFontRect3_PadDBonus = 203;
        public const int COORDS_AmountFontRect4_PadDBonus = 204;
        public const int COORDS_PadC_Bonus = 205;
        public const int COORDS_Logo_PadCBonus = 206;
        public const int COORDS_FiveOfAKind_PadCBonus = 207;
        public const int COORDS_PadText1_PadCBonus = 208;
        public const int COORDS_PadText2_PadCBonus = 209;
        public const int COORDS_AmountFontRect1_PadCBonus = 210;
        public const int COORDS_AmountFontRect2_PadCBonus = 211;
        public const int COORDS_AmountFontRect3_PadCBonus = 212;
        public const int COORDS_PadC_GreenSquareTopBonus = 213;
        public const int COORDS_PadC_GreenSquare1LeftBonus = 214;
        public const int COORDS_PadC_GreenSquare2LeftBonus = 215;
        public const int COORDS_PadC_GreenSquare2RightBonus = 216;
        public const int COORDS_PadC_GreenSquare1RightBonus = 217;
        /// <summary>
        /// Within PadB the _Bonus ids sit exactly 127 above the roll feature ids, from 91 to 218
        /// through 116 to 243, because both runs list their entries in the same order.
        /// </summary>
        public const int COORDS_PadB_Bonus = 218;
        public const int COORDS_PadBFontRect1_Bonus = 219;
        public const int COORDS_PadBFontRect2_Bonus = 220;
        public const int COORDS_PadBFontRect3_Bonus = 221;
        public const int COORDS_PadBFontRect4_Bonus = 222;
        public const int COORDS_PadBFontRect5_Bonus = 223;
        public const int COORDS_PadBFontRect6_Bonus = 224;
        public const int COORDS_PadBMultiplierAmountFontRect1_Bonus = 225;
        public const int COORDS_PadBMultiplierAmountFontRect2_Bonus = 226;
        public const int COORDS_PadBMultiplierAmountFontRect3_Bonus = 227;
        public const int COORDS_PadBMultiplierAmountFontRect4_Bonus = 228;
        public const int COORDS_PadBMultiplierAmountFontRect5_Bonus = 229;
        public const int COORDS_PadBMultiplierAmountFontRect6_Bonus = 230;
        public const int COORDS_PadBBaseValueFontRect_Bonus = 231;
        public const int COORDS_PadB_GreenSquare1RightBonus = 232;
        public const int COORDS_PadB_GreenSquare2RightBonus = 233;
        public const int COORDS_PadB_GreenSquare3RightBonus = 234;
        public const int COORDS_PadB_GreenSquare4RightBonus = 235;
        public const int COORDS_PadB_GreenSquare5RightBonus = 236;
        public const int COORDS_PadB_GreenSquare6RightBonus = 237;
        public const int COORDS_PadB_GreenSquare1LeftBonus = 238;
        public const int COORDS_PadB_GreenSquare2LeftBonus = 239;
        public const int COORDS_PadB_GreenSquare3LeftBonus = 240;
        public const int COORDS_PadB_GreenSquare4LeftBonus = 241;
        public const int COORDS_PadB_GreenSquare5LeftBonus = 242;
        public const int COORDS_PadB_GreenSquare6LeftBonus = 243;
        public const int COORDS_PadA_Bonus = 244;
        public const int COORDS_PadA_GreenSquare2Bonus = 245;
        public const int COORDS_PadA_GreenSquare1Bonus = 246;
        public const int COORDS_Logo_PadABonus = 247;
        public const int COORDS_FiveOfAKind_PadABonus = 248;
        public const int COORDS_FourOfAKind_PadABonus = 249;

        /// <summary>
        /// The last run, 250 to 266, holds help and navigation entries, stretched tally entries and
        /// the Chancey entries.
        /// </summary>
        public const int COORDS_PadHands_01 = 250;
        public const int COORDS_PartyBonusTransition = 251;
        public const int COORDS_HelpPage = 252;
        public const int COORDS_BackButton = 253;
        public const int COORDS_ReturnButton = 254;
        public const int COORDS_NextButton = 255;
        public const int COORDS_Tally_BonusStretched135 = 256;
        /// <summary>
        /// The stretched small text rects 1 to 3 take 257 to 259, so rect n is 256 + n.
        /// </summary>
        public const int COORDS_TallyTextFontRectSmall_BonusStretched1 = 257;
        public const int COORDS_TallyTextFontRectSmall_BonusStretched2 = 258;
        public const int COORDS_TallyTextFontRectSmall_BonusStretched3 = 259;
        public const int COORDS_TallyFontRect_BonusStretched = 260;
        /// <summary>
        /// The Chancey entries take 261 to 266 and end at the highest coordinate id.
        /// </summary>
        public const int COORDS_ChanceyCupShake = 261;
        public const int COORDS_ChanceyBigWin = 262;
        public const int COORDS_ChanceyFeatureEndPos = 263;
        public const int COORDS_ChanceyFeatureStartPos = 264;
        public const int COORDS_ChanceyLandingAnim = 265;
        public const int COORDS_ChanceyXX = 266;

        /// <summary>
        /// One more than the highest id, 266, so a table indexed by coordinate ids needs 267
        /// entries. A new coordinate takes 267 and raises this to 268.
        /// </summary>
        public const int COORDS_COUNT = 267;
    }
}
