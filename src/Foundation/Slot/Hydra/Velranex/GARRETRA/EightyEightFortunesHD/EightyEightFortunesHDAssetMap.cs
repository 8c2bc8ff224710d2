/*
 * Lists the files one slot game needs from a single asset bundle, then pulls each loaded file back
 * out by name into public fields for other code to read. InitAssetConfigs registers animated
 * compositions, JSON sheets, two particle systems, sounds and two text files under the bundle
 * name. InitializeAssets then fetches the coordinate and math loaders, compositions, symbol tile
 * maps, samples, fonts and particle systems, in that order. The shared name arrays feed both
 * steps, and the loaders pick entries by numeric position, so the order of those arrays is
 * binding.
 */
using UnityEngine;

/// <summary>
/// Class for loading and storing assets for the Eighty Eight Fortunes HD game.
/// </summary>
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.EightyEightFortunesHD
{
	/// <summary>
	/// Implements the two AssetMap hooks: InitAssetConfigs says what to load, and InitializeAssets
	/// reads the results into the fields below. Until InitializeAssets runs, the composition, tile
	/// map, font and particle fields are null, and the sample fields hold placeholder instances.
	/// </summary>
	public class EightyEightFortunesHDAssetMap : AssetMap
	{
		/// <summary>
		/// Built from the "88_Fortunes_UNITY" text asset, and the math loader from "88Fortunes96";
		/// both are registered in InitAssetConfigs.
		/// </summary>
		public CoordLoader pCoords = null;
		public MathLoader pMaths = null;

		/// <summary>
		/// One tile map built from all thirteen background names in LoadSymbols, in the same symbol
		/// order as pAnimTilemap_Main.
		/// </summary>
		public PhantomTileMap pTileMap_EmptyPayingSymbols = null;

		/// <summary>
		/// Thirteen entries indexed by symbol position; entry 0 is left null because its name is
		/// empty.
		/// </summary>
		public AnimatingTileMap[] pAnimTilemap_Main = null;

		public AnimatingAEComposition ae_BGReelPlate = null;
		public AnimatingAEComposition ae_FSReelPlate = null;
		public AnimatingAEComposition ae_SymbolWild = null;
		public AnimatingAEComposition ae_SymbolGongOverlay = null;
		/// <summary>
		/// Four coins each, filled from composition names 4–7 for prizes and 8–11 for looping
		/// pulses.
		/// </summary>
		public AnimatingAEComposition[] ae_CoinPrizes = null;
		public AnimatingAEComposition[] ae_CoinPulses = null;
		public AnimatingAEComposition ae_CoinSelect = null;
		public AnimatingAEComposition ae_FreeGamesLoop = null;
		public AnimatingAEComposition ae_FreeGamesBackground = null;
		public AnimatingAEComposition ae_FreeGamesIntro = null;
		public AnimatingAEComposition ae_PotIdle = null;
		public AnimatingAEComposition ae_PotExplosion = null;
		public AnimatingAEComposition[] ae_PrizeReveals = null;
		/// <summary>
		/// Nine bat compositions, stored in a reordered sequence rather than file order (see
		/// LoadAEComps).
		/// </summary>
		public AnimatingAEComposition[] ae_FuBatAnims = null;
		/// <summary>
		/// Built from composition names 31 to 34, in that order.
		/// </summary>
		public AnimatingAEComposition[] ae_HelpScreens = null;
		public AnimatingAEComposition ae_JackpotMeter_SetA = null;
		public AnimatingAEComposition ae_JackpotMeter_SetB = null;

		public PhantomFont pFont_PrizeFont = null;
		public PhantomFont pFont_JackpotFont = null;

		/// <summary>
		/// Loaded from "PART_Coins"; pParticle_FreeGames comes from "PART_Free_Games_Explosion".
		/// </summary>
		public NewPhantomParticleSystem pParticle_BigWin = null;
		public NewPhantomParticleSystem pParticle_FreeGames = null;
		
		/// <summary>
		/// 37 composition names. All are registered in one call in InitAssetConfigs, and
		/// LoadAEComps reads them back by hard-coded index (0–36). Inserting or removing a name
		/// shifts every later index used there.
		/// </summary>
		private string[] sAECompFilenames = new string[]
		{
			"PLT_XX_Background_AECompData",
			"PLT_B0_Background_AECompData",
			"SYM_XX_Wild_Anim_AECompData",
			"SYM_XX_Gong_Anim_AECompData",
			"CEL_B0_Coin_Flip_Mini_AECompData",
			"CEL_B0_Coin_Flip_Minor_AECompData",
			"CEL_B0_Coin_Flip_Major_AECompData",
			"CEL_B0_Coin_Flip_Grand_AECompData",
			"CEL_B0_Coin_Flip_Pulse_Mini_AECompData",
			"CEL_B0_Coin_Flip_Pulse_Minor_AECompData",
			"CEL_B0_Coin_Flip_Pulse_Major_AECompData",
			"CEL_B0_Coin_Flip_Pulse_Grand_AECompData",
			"CEL_B0_Coin_Select_AECompData",
			"CEL_B0_Free_Games_Anim_AECompData",
			"CEL_B0_Free_Games_Fade_Anim_AECompData",
			"CEL_B0_Free_Games_Intro_Anim_AECompData",
			"CEL_BG_Idle_Pot_Anim_AECompData",
			"CEL_BG_Pot_Explosion_AECompData",
			"PLT_Mini_Prize_Reveal_AECompData",
			"PLT_Minor_Prize_Reveal_AECompData",
			"PLT_Major_Prize_Reveal_AECompData",
			"PLT_Grand_Prize_Reveal_AECompData",
			"CEL_XX_Fu_Bat_Anim_00_AECompData",
			"CEL_XX_Fu_Bat_Anim_01_AECompData",
			"CEL_XX_Fu_Bat_Anim_02_AECompData",
			"CEL_XX_Fu_Bat_Anim_03_AECompData",
			"CEL_XX_Fu_Bat_Anim_04_AECompData",
			"CEL_XX_Fu_Bat_Anim_05_AECompData",
			"CEL_XX_Fu_Bat_Anim_06_AECompData",
			"CEL_XX_Fu_Bat_Anim_07_AECompData",
			"CEL_XX_Fu_Bat_Anim_08_AECompData",
			"PLT_Help_00_AECompData",
			"PLT_Help_01_AECompData",
			"PLT_Help_03_AECompData",
			"PLT_Help_04_AECompData",
			"JackpotMeter_SetA_AECompData",
			"JackpotMeter_SetB_AECompData"
		};
		
		/// <summary>
		/// 45 sound names, read back by index 0–44 in LoadSamples. The win entries are in text
		/// order, so win1 is followed by win10 to win16, then win2 to win9.
		/// </summary>
		private string[] sSampleFilenames = new string[]
		{
			"88F_SLOT_INTRO",
			"alarm",
			"allup",
			"Bat_flying",
			"Bat_flying_gong_reel_1",
			"Bat_flying_gong_reel_2",
			"Bat_flying_gong_reel_3",
			"Bat_flying_gong_reel_4",
			"Bat_flying_gong_reel_5",
			"Bat_flying_reel_stop",
			"coin_burst",
			"Coin_select",
			"coins_feature_sound",
			"countdown",
			"feature_trigger",
			"feature_wait",
			"gong_reel_1",
			"gong_reel_2",
			"gong_reel_3",
			"gong_reel_4",
			"gong_reel_5",
			"grand_jackpot",
			"jackpot_hit",
			"lid_closing_long",
			"major_jackpot",
			"mini_jackpot",
			"minor_jackpot",
			"reel_stop",
			"ServiceButton_Click",
			"win1",
			"win10",
			"win11",
			"win12",
			"win13",
			"win14",
			"win15",
			"win16",
			"win2",
			"win3",
			"win4",
			"win5",
			"win6",
			"win7",
			"win8",
			"win9"
		};

		/// <summary>
		/// Each sample field starts as a fresh placeholder and is replaced by the loaded sample in
		/// LoadSamples.
		/// </summary>
		public PhantomSample pSample_88F_SLOT_INTRO = new PhantomSample();
		public PhantomSample pSample_alarm = new PhantomSample();
		public PhantomSample pSample_allup = new PhantomSample();
		public PhantomSample pSample_Bat_flying = new PhantomSample();

		public PhantomSample pSample_Bat_flying_gong_reel_1 = new PhantomSample();
		public PhantomSample pSample_Bat_flying_gong_reel_2 = new PhantomSample();
		public PhantomSample pSample_Bat_flying_gong_reel_3 = new PhantomSample();
		public PhantomSample pSample_Bat_flying_gong_reel_4 = new PhantomSample();
		public PhantomSample pSample_Bat_flying_gong_reel_5 = new PhantomSample();
		public PhantomSample pSample_Bat_flying_reel_stop = new PhantomSample();
		/// <summary>
		/// The reel_stop2 to reel_stop4 fields have no file of their own; LoadSamples loads all of
		/// them from the same "Bat_flying_reel_stop" name.
		/// </summary>
		public PhantomSample pSample_Bat_flying_reel_stop2 = new PhantomSample();
		public PhantomSample pSample_Bat_flying_reel_stop3 = new PhantomSample();
		public PhantomSample pSample_Bat_flying_reel_stop4 = new PhantomSample();
		public PhantomSample pSample_coin_burst = new PhantomSample();
		public PhantomSample pSample_Coin_select = new PhantomSample();
		public PhantomSample pSample_coins_feature_sound = new PhantomSample();
		public PhantomSample pSample_countdown = new PhantomSample();
		public PhantomSample pSample_feature_trigger = new PhantomSample();
		public PhantomSample pSample_feature_wait = new PhantomSample();
		public PhantomSample pSample_gong_reel_1 = new PhantomSample();
		public PhantomSample pSample_gong_reel_2 = new PhantomSample();
		public PhantomSample pSample_gong_reel_3 = new PhantomSample();
		public PhantomSample pSample_gong_reel_4 = new PhantomSample();
		public PhantomSample pSample_gong_reel_5 = new PhantomSample();
		public PhantomSample pSample_grand_jackpot = new PhantomSample();
		public PhantomSample pSample_jackpot_hit = new PhantomSample();
		public PhantomSample pSample_lid_closing_long = new PhantomSample();
		public PhantomSample pSample_major_jackpot = new PhantomSample();
		public PhantomSample pSample_mini_jackpot = new PhantomSample();
		public PhantomSample pSample_minor_jackpot = new PhantomSample();
		public PhantomSample pSample_reel_stop = new PhantomSample();
		public PhantomSample pSample_ServiceButton_Click = new PhantomSample();
		public PhantomSample pSample_win1 = new PhantomSample();
		public PhantomSample pSample_win10 = new PhantomSample();
		public PhantomSample pSample_win11 = new PhantomSample();
		public PhantomSample pSample_win12 = new PhantomSample();
		public PhantomSample pSample_win13 = new PhantomSample();
		public PhantomSample pSample_win14 = new PhantomSample();
		public PhantomSample pSample_win15 = new PhantomSample();
		public PhantomSample pSample_win16 = new PhantomSample();
		public PhantomSample pSample_win2 = new PhantomSample();
		public PhantomSample pSample_win3 = new PhantomSample();
		public PhantomSample pSample_win4 = new PhantomSample();
		public PhantomSample pSample_win5 = new PhantomSample();
		public PhantomSample pSample_win6 = new PhantomSample();
		public PhantomSample pSample_win7 = new PhantomSample();
		public PhantomSample pSample_win8 = new PhantomSample();
		public PhantomSample pSample_win9 = new PhantomSample();

		/// <summary>
		/// Fixed lengths of 15 and 5. The entries stay null until LoadSamples copies sample
		/// references into them.
		/// </summary>
		public PhantomSample[] pSamples_Bangups = new PhantomSample[15];
		public PhantomSample[] pSamples_GongBatFlyTrigs = new PhantomSample[5];
		public PhantomSample[] pSamples_GongTrigs = new PhantomSample[5];
		public PhantomSample[] pSamples_BatReelStop = new PhantomSample[5];

		/// <summary>
		/// Passes the atlas to the base class as its loader; all loading happens later, through the
		/// overridden hooks.
		/// </summary>
		public EightyEightFortunesHDAssetMap( Atlas atlas ) : base((ILoader)atlas)
		{
		}
		
		protected override void InitAssetConfigs()
		{
			// One config covers everything this game loads, so every name fetched in
			// InitializeAssets must be registered on this object.
			AssetConfig aAlpha = new AssetConfig("EightyEightFortunesHD.unity3d");
			
			AssetMapHelper.AddJsonFilesToAssetConfig(aAlpha, "Alpha", 1);
			AssetMapHelper.AddJsonFilesToAssetConfig(aAlpha, "NonAlpha", 2);
			AssetMapHelper.AddJsonFilesToAssetConfig(aAlpha, "Fonts", 1);
			// Registers every name in sAECompFilenames with the current view size.
			aAlpha.AddAECompositionToAssetConfig(sAECompFilenames, viewWidth, viewHeight);
			// Particle systems are registered by name with their target type so
			// GetNewParticleSystem can later return them by the same name.
			aAlpha.AddFileToLoad(new WrappedAssetData("PART_Coins", typeof(NewPhantomParticleSystem)));
			aAlpha.AddFileToLoad(new WrappedAssetData("PART_Free_Games_Explosion", typeof(NewPhantomParticleSystem)));
			aAlpha.AddSoundsToAssetConfig(sSampleFilenames);
			// The two text assets that feed GetCoordLoader and GetMathLoader in InitializeAssets.
			aAlpha.AddFileToLoad(new AssetData("88_Fortunes_UNITY", AssetType.Text));
			aAlpha.AddFileToLoad(new AssetData("88Fortunes96", AssetType.Text));
			assetConfigs.Add(aAlpha);
		}

		protected override void InitializeAssets()
		{
			// The names here must match the text assets registered in InitAssetConfigs exactly.
			pCoords = GetCoordLoader("88_Fortunes_UNITY");
			pMaths = GetMathLoader("88Fortunes96", false, false);
		
			LoadAEComps();

			LoadSymbols();

			LoadSamples();

			LoadFonts();

			LoadParticleFX();
		}
		
		/// <summary>
		/// Fetches each composition by its position in sAECompFilenames and turns on looping only
		/// for the ones that repeat: the wild, gong overlay, coin pulses, prize reveals, coin
		/// select, free games loop and idle pot. The others keep the loop setting GetAeComposition
		/// gives them.
		/// </summary>
		private void LoadAEComps()
		{
			ae_BGReelPlate = GetAeComposition(sAECompFilenames[0]);
			ae_FSReelPlate = GetAeComposition(sAECompFilenames[1]);

			ae_SymbolWild = GetAeComposition(sAECompFilenames[2]);
			// SetLoopFlag is called straight on the returned composition, so this name must have
			// been registered and loaded.
			ae_SymbolWild.SetLoopFlag(true);

			ae_SymbolGongOverlay = GetAeComposition(sAECompFilenames[3]);
			ae_SymbolGongOverlay.SetLoopFlag(true);

			ae_CoinPrizes = new AnimatingAEComposition[4];
			ae_CoinPrizes[0] = GetAeComposition(sAECompFilenames[4]);
			ae_CoinPrizes[1] = GetAeComposition(sAECompFilenames[5]);
			ae_CoinPrizes[2] = GetAeComposition(sAECompFilenames[6]);
			ae_CoinPrizes[3] = GetAeComposition(sAECompFilenames[7]);

			ae_CoinPulses = new AnimatingAEComposition[4];
			ae_CoinPulses[0] = GetAeComposition(sAECompFilenames[8]);
			ae_CoinPulses[0].SetLoopFlag(true);
			ae_CoinPulses[1] = GetAeComposition(sAECompFilenames[9]);
			ae_CoinPulses[1].SetLoopFlag(true);
			ae_CoinPulses[2] = GetAeComposition(sAECompFilenames[10]);
			ae_CoinPulses[2].SetLoopFlag(true);
			ae_CoinPulses[3] = GetAeComposition(sAECompFilenames[11]);
			ae_CoinPulses[3].SetLoopFlag(true);

			// The four prize reveals come from names 18–21, which sit after the coin select, free
			// games and pot names in the list.
			ae_PrizeReveals = new AnimatingAEComposition[4];
			ae_PrizeReveals[0] = GetAeComposition(sAECompFilenames[18]);
			ae_PrizeReveals[0].SetLoopFlag(true);

			ae_PrizeReveals[1] = GetAeComposition(sAECompFilenames[19]);
			ae_PrizeReveals[1].SetLoopFlag(true);

			ae_PrizeReveals[2] = GetAeComposition(sAECompFilenames[20]);
			ae_PrizeReveals[2].SetLoopFlag(true);

			ae_PrizeReveals[3] = GetAeComposition(sAECompFilenames[21]);
			ae_PrizeReveals[3].SetLoopFlag(true);

			// The nine bat names are stored as a transposed 3×3 grid: slot k gets file (k % 3) * 3
			// + k / 3. Slot 1 takes file 03 (index 25), and slot 3 takes file 01 (index 23).
			ae_FuBatAnims = new AnimatingAEComposition[9];
			ae_FuBatAnims[0] = GetAeComposition(sAECompFilenames[22]);
			ae_FuBatAnims[1] = GetAeComposition(sAECompFilenames[25]);
			ae_FuBatAnims[2] = GetAeComposition(sAECompFilenames[28]);
			ae_FuBatAnims[3] = GetAeComposition(sAECompFilenames[23]);
			ae_FuBatAnims[4] = GetAeComposition(sAECompFilenames[26]);
			ae_FuBatAnims[5] = GetAeComposition(sAECompFilenames[29]);
			ae_FuBatAnims[6] = GetAeComposition(sAECompFilenames[24]);
			ae_FuBatAnims[7] = GetAeComposition(sAECompFilenames[27]);
			ae_FuBatAnims[8] = GetAeComposition(sAECompFilenames[30]);

			ae_CoinSelect = GetAeComposition(sAECompFilenames[12]);
			ae_CoinSelect.SetLoopFlag(true);

			ae_FreeGamesLoop = GetAeComposition(sAECompFilenames[13]);
			ae_FreeGamesLoop.SetLoopFlag(true);

			// The free games background and intro, like the pot explosion below, are not set to
			// loop.
			ae_FreeGamesBackground = GetAeComposition(sAECompFilenames[14]);

			ae_FreeGamesIntro = GetAeComposition(sAECompFilenames[15]);

			ae_PotIdle = GetAeComposition(sAECompFilenames[16]);
			ae_PotIdle.SetLoopFlag(true);

			ae_PotExplosion = GetAeComposition(sAECompFilenames[17]);

			ae_JackpotMeter_SetA = GetAeComposition(sAECompFilenames[35]);
			ae_JackpotMeter_SetB = GetAeComposition(sAECompFilenames[36]);


			// An index table, so the help screens can be filled in a loop; the array length
			// follows the table.
			int[] aiHelpScreenCompIndexes = {31, 32, 33, 34};

			ae_HelpScreens = new AnimatingAEComposition[aiHelpScreenCompIndexes.Length];

			for (int i = 0; i < aiHelpScreenCompIndexes.Length; i++)
			{
				int iCompIndex = aiHelpScreenCompIndexes[i];

				ae_HelpScreens[i] = GetAeComposition(sAECompFilenames[iCompIndex]);
			}
		}

		private void LoadSymbols()
		{
			// Position in this array is the symbol index used for pAnimTilemap_Main; an empty name
			// marks a position with no symbol art.
			string[] asSymbolNames = 
			{ 
				string.Empty,				// Symbol0,
				"SYM_XX_Phoenix",			// Symbol1,
				"SYM_XX_Gold_Boat",			// Symbol2,
				"SYM_XX_Turtle",			// Symbol3,
				"SYM_XX_Gold_Ingot",		// Symbol4,
				"SYM_XX_Coin",				// Symbol5,
				"SYM_XX_Ace",				// Symbol6,
				"SYM_XX_King",				// Symbol7,
				"SYM_XX_Queen",				// Symbol9,
				"SYM_XX_Jack",				// Symbol10,
				"SYM_XX_Ten",				// Symbol11,
				"SYM_XX_Nine",				// Symbol12,
				"SYM_XX_Gong",				// Symbol13,
			};

			// The loop bound of 13 matches the length of asSymbolNames; the two must change
			// together.
			pAnimTilemap_Main = new AnimatingTileMap[13];

			for (int i = 0; i < 13; i++)
			{
				// A position with an empty name gets a null tile map, so callers must check for
				// null before using it.
				if (asSymbolNames[i] == string.Empty)
				{
					pAnimTilemap_Main[i] = null;
					continue;
				}

				PhantomTileMap pTilemap;
				// Each symbol is loaded as its own single-name tile map, so each AnimatingTileMap
				// wraps exactly one symbol.
				string[] sSymbolFileName = { asSymbolNames[i] };
				pTilemap = GetPhantomTileMap(sSymbolFileName);

				// The AnimatingTileMap is given no second map and zero or false for every other
				// argument.
				pAnimTilemap_Main[i] = new AnimatingTileMap(pTilemap, null, 0, 0, 0, 0, false, 0, 0, 0);

			}

			// Thirteen backgrounds in the same order as asSymbolNames. Symbols without their own
			// background reuse the basic one, so it appears several times.
			string[] sBGPaysFilenames = 
			{ 
				"SYM_XX_Basic_Background",				// Symbol0,
				"SYM_XX_Phoenix_Background" ,			// Symbol1,
				"SYM_XX_Gold_Boat_Background",			// Symbol2,
				"SYM_XX_Turtle_Background",				// Symbol3,
				"SYM_XX_Gold_Ingot_Background",			// Symbol4,
				"SYM_XX_Basic_Background",				// Symbol5,
				"SYM_XX_Basic_Background",				// Symbol6,
				"SYM_XX_Basic_Background",				// Symbol7,
				"SYM_XX_Basic_Background",				// Symbol9,
				"SYM_XX_Basic_Background",				// Symbol10,
				"SYM_XX_Basic_Background",				// Symbol11,
				"SYM_XX_Basic_Background",				// Symbol12,
				"SYM_XX_Gong_Background", 				// Symbol13,
			};

			// All thirteen names go into one GetPhantomTileMap call, giving a single combined map,
			// unlike the per-symbol maps above.
			pTileMap_EmptyPayingSymbols = GetPhantomTileMap(sBGPaysFilenames);
		}

		/// <summary>
		/// The individual fields must be loaded before the group arrays are filled: the arrays copy
		/// the references present at that moment, and later changes to the fields do not reach
		/// them.
		/// </summary>
		private void LoadSamples()
		{
			pSample_88F_SLOT_INTRO = GetPhantomSample(sSampleFilenames[0]);
			pSample_alarm = GetPhantomSample(sSampleFilenames[1]);
			pSample_allup = GetPhantomSample(sSampleFilenames[2]);
			pSample_Bat_flying = GetPhantomSample(sSampleFilenames[3]);

			pSample_Bat_flying_gong_reel_1 = GetPhantomSample(sSampleFilenames[4]);
			pSample_Bat_flying_gong_reel_2 = GetPhantomSample(sSampleFilenames[5]);
			pSample_Bat_flying_gong_reel_3 = GetPhantomSample(sSampleFilenames[6]);
			pSample_Bat_flying_gong_reel_4 = GetPhantomSample(sSampleFilenames[7]);
			pSample_Bat_flying_gong_reel_5 = GetPhantomSample(sSampleFilenames[8]);
			pSample_Bat_flying_reel_stop = GetPhantomSample(sSampleFilenames[9]);
			// The same name is fetched four times, giving four separate fields for the reel-stop
			// group.
			pSample_Bat_flying_reel_stop2 = GetPhantomSample(sSampleFilenames[9]);
			pSample_Bat_flying_reel_stop3 = GetPhantomSample(sSampleFilenames[9]);
			pSample_Bat_flying_reel_stop4 = GetPhantomSample(sSampleFilenames[9]);
			pSample_coin_burst = GetPhantomSample(sSampleFilenames[10]);
			pSample_Coin_select = GetPhantomSample(sSampleFilenames[11]);
			pSample_coins_feature_sound = GetPhantomSample(sSampleFilenames[12]);
			pSample_countdown = GetPhantomSample(sSampleFilenames[13]);
			pSample_feature_trigger = GetPhantomSample(sSampleFilenames[14]);
			pSample_feature_wait = GetPhantomSample(sSampleFilenames[15]);
			pSample_gong_reel_1 = GetPhantomSample(sSampleFilenames[16]);
			pSample_gong_reel_2 = GetPhantomSample(sSampleFilenames[17]);
			pSample_gong_reel_3 = GetPhantomSample(sSampleFilenames[18]);
			pSample_gong_reel_4 = GetPhantomSample(sSampleFilenames[19]);
			pSample_gong_reel_5 = GetPhantomSample(sSampleFilenames[20]);
			pSample_grand_jackpot = GetPhantomSample(sSampleFilenames[21]);
			pSample_jackpot_hit = GetPhantomSample(sSampleFilenames[22]);
			pSample_lid_closing_long = GetPhantomSample(sSampleFilenames[23]);
			pSample_major_jackpot = GetPhantomSample(sSampleFilenames[24]);
			pSample_mini_jackpot = GetPhantomSample(sSampleFilenames[25]);
			pSample_minor_jackpot = GetPhantomSample(sSampleFilenames[26]);
			pSample_reel_stop = GetPhantomSample(sSampleFilenames[27]);
			pSample_ServiceButton_Click = GetPhantomSample(sSampleFilenames[28]);
			// Because of the text order of the names, index 30 is win10 and index 37 is win2. Each
			// field is matched to its name, not to a numeric sequence.
			pSample_win1 = GetPhantomSample(sSampleFilenames[29]);
			pSample_win10 = GetPhantomSample(sSampleFilenames[30]);
			pSample_win11 = GetPhantomSample(sSampleFilenames[31]);
			pSample_win12 = GetPhantomSample(sSampleFilenames[32]);
			pSample_win13 = GetPhantomSample(sSampleFilenames[33]);
			pSample_win14 = GetPhantomSample(sSampleFilenames[34]);
			pSample_win15 = GetPhantomSample(sSampleFilenames[35]);
			pSample_win16 = GetPhantomSample(sSampleFilenames[36]);
			pSample_win2 = GetPhantomSample(sSampleFilenames[37]);
			pSample_win3 = GetPhantomSample(sSampleFilenames[38]);
			pSample_win4 = GetPhantomSample(sSampleFilenames[39]);
			pSample_win5 = GetPhantomSample(sSampleFilenames[40]);
			pSample_win6 = GetPhantomSample(sSampleFilenames[41]);
			pSample_win7 = GetPhantomSample(sSampleFilenames[42]);
			pSample_win8 = GetPhantomSample(sSampleFilenames[43]);
			pSample_win9 = GetPhantomSample(sSampleFilenames[44]);

			
			// Bangups are placed in numeric order: slot 0 is win1 and slot 14 is win15. win16 is
			// loaded into its own field but is not placed in this array.
			pSamples_Bangups[0] = pSample_win1;
			pSamples_Bangups[1] = pSample_win2;
			pSamples_Bangups[2] = pSample_win3;
			pSamples_Bangups[3] = pSample_win4;
			pSamples_Bangups[4] = pSample_win5;
			pSamples_Bangups[5] = pSample_win6;
			pSamples_Bangups[6] = pSample_win7;
			pSamples_Bangups[7] = pSample_win8;
			pSamples_Bangups[8] = pSample_win9;
			pSamples_Bangups[9] = pSample_win10;
			pSamples_Bangups[10] = pSample_win11;
			pSamples_Bangups[11] = pSample_win12;
			pSamples_Bangups[12] = pSample_win13;
			pSamples_Bangups[13] = pSample_win14;
			pSamples_Bangups[14] = pSample_win15;

			// Slot i holds the gong sample for reel i + 1, so slot 0 is gong_reel_1.
			pSamples_GongTrigs[0] = pSample_gong_reel_1;
			pSamples_GongTrigs[1] = pSample_gong_reel_2;
			pSamples_GongTrigs[2] = pSample_gong_reel_3;
			pSamples_GongTrigs[3] = pSample_gong_reel_4;
			pSamples_GongTrigs[4] = pSample_gong_reel_5;

			// Slots 0–3 are the four reel-stop fields, all loaded from the same file name.
			pSamples_BatReelStop[0] = pSample_Bat_flying_reel_stop;
			pSamples_BatReelStop[1] = pSample_Bat_flying_reel_stop2;
			pSamples_BatReelStop[2] = pSample_Bat_flying_reel_stop3;
			pSamples_BatReelStop[3] = pSample_Bat_flying_reel_stop4;
			pSamples_BatReelStop[4] = pSample_Bat_flying_reel_stop;	// Recycle first reel stop sample to make sure 5 entries exist.

			// Slot i holds the bat-flying gong sample for reel i + 1.
			pSamples_GongBatFlyTrigs[0] = pSample_Bat_flying_gong_reel_1;
			pSamples_GongBatFlyTrigs[1] = pSample_Bat_flying_gong_reel_2;
			pSamples_GongBatFlyTrigs[2] = pSample_Bat_flying_gong_reel_3;
			pSamples_GongBatFlyTrigs[3] = pSample_Bat_flying_gong_reel_4;
			pSamples_GongBatFlyTrigs[4] = pSample_Bat_flying_gong_reel_5;
		}

		private void LoadParticleFX()
		{
			// The names must match the particle system entries registered in InitAssetConfigs.
			pParticle_FreeGames = GetNewParticleSystem("PART_Free_Games_Explosion");
			pParticle_BigWin = GetNewParticleSystem("PART_Coins");
		}
		
		private void LoadFonts()
		{
			// Both fonts come from the same "Fonts1" source and are told apart by their name
			// prefix.
			pFont_PrizeFont = GetPhantomFont("Fonts1", "Prize_Font_");
			pFont_JackpotFont = GetPhantomFont("Fonts1", "JackpotFont_");
		}
	};
}
