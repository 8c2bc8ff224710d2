/*
 * Registers, then looks up, every asset the EmpireGold slot uses: symbol tile maps and their
 * animations, After Effects compositions, audio samples, particle systems, a font, and the text
 * files for paylines, coordinates and math. InitAssetConfigs lists each file under a key in one
 * AssetConfig for the EmpireGold.unity3d bundle. InitializeAssets looks each file up by that same
 * key and stores it in a public field for the game to read. A key renamed in one method and not
 * the other breaks that lookup. The GetPhantomSample override marks each sample it returns so that
 * it uses the newer sound path.
 */
using UnityEngine;


namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.EmpireGold {
	public class EmpireGoldAssetMap : AssetMap {
		/// <summary>
		/// Slots are filled index-for-index from the name list in InitializeAssets: 0–3
		/// SymbolWildA1–A4, 4–7 SymbolWildB1–B4, 8–17 BGSymA–BGSymJ, 18–21 Reveal1–Reveal4. The
		/// fill loop runs to this array's length, so the length must not exceed that list's 22
		/// names.
		/// </summary>
		public PhantomTileMap[] pTileMaps_Main = new PhantomTileMap[22];
		/// <summary>
		/// Uses the same 22-slot layout as pTileMaps_Main, built from the free-spin name list.
		/// </summary>
		public PhantomTileMap[] pTileMaps_Free = new PhantomTileMap[22];
		/// <summary>
		/// Holds one animation per tile map slot, with the same indexing as pTileMaps_Main. These
		/// are built after the tile maps because each one wraps the map at its own index.
		/// </summary>
		public AnimatingTileMap[] pAnims_Main = new AnimatingTileMap[22];
		/// <summary>
		/// Holds the animations for pTileMaps_Free, with the same indexing.
		/// </summary>
		public AnimatingTileMap[] pAnims_Free = new AnimatingTileMap[22];
		/// <summary>
		/// These three are built in InitializeAssets from the text assets
		/// EmpireTwo_PaylineConfiguration, Empire2_Coords and EmpireTwo_96, which InitAssetConfigs
		/// registers last.
		/// </summary>
		public PaylineConfigData pPaylineData;
		public MathLoader pMathLoader;
		public CoordLoader pCoordLoader;
		
		/// <summary>
		/// Each single composition is fetched with the key that matches its field name after the
		/// pAEComp_ prefix; for example, pAEComp_FG_Retrigger_AECompData comes from
		/// "FG_Retrigger_AECompData".
		/// </summary>
		public AnimatingAEComposition pAEComp_BG_BKG_AECompData;
		public AnimatingAEComposition pAEComp_BG_ReelFrame_AECompData;
		public AnimatingAEComposition pAEComp_FG_ReelFrame_AECompData;
		public AnimatingAEComposition pAEComp_BG_RevealAnim_AECompData;
		public AnimatingAEComposition pAEComp_BG_RevealLanding_AECompData;
		public AnimatingAEComposition pAEComp_FG_BKG_AECompData;
		public AnimatingAEComposition pAEComp_FG_BonusGuarantee_AECompData;
		public AnimatingAEComposition pAEComp_FG_Retrigger_AECompData;
		public AnimatingAEComposition pAEComp_FG_BonusOverlay_AECompData;

		/// <summary>
		/// Index 0 is the enter composition, 1 the loop composition (the only one whose loop flag
		/// is set), and 2 the exit composition. Callers that index these arrays depend on that
		/// order.
		/// </summary>
		public AnimatingAEComposition[] pAEComps_FG_TransIn = new AnimatingAEComposition[3];
		/// <summary>
		/// Uses the same enter/loop/exit order as pAEComps_FG_TransIn, filled from the outro
		/// compositions.
		/// </summary>
		public AnimatingAEComposition[] pAEComps_FG_TransOut = new AnimatingAEComposition[3];
		/// <summary>
		/// Pages 0–3 come from Help1_AECompData through Help4_AECompData.
		/// </summary>
		public AnimatingAEComposition[] pAEComps_HelpPages = new AnimatingAEComposition[4];
		/// <summary>
		/// Each sample is fetched with its field suffix plus an SND_ prefix; for example,
		/// pSample_EM2Intro comes from "SND_EM2Intro".
		/// </summary>
		public PhantomSample pSample_EM2Bonus;
		public PhantomSample pSample_EM2BonusCounterLoop;
		public PhantomSample pSample_EM2BonusCounterStinger;
		public PhantomSample pSample_EM2BonusIntro;
		public PhantomSample pSample_EM2BonusLoop;
		public PhantomSample pSample_EM2BonusOutro;
		public PhantomSample pSample_EM2BonusRetrigger;
		/// <summary>
		/// Slots 0–5 hold SND_EM2BonusTrig1 through SND_EM2BonusTrig6, so trigger n sits at index
		/// n-1.
		/// </summary>
		public PhantomSample[] pSamples_EM2BonusTrigs = new PhantomSample[6];
		/// <summary>
		/// Slots 0–5 hold SND_EM2FreeSpinsBonusTrig1–6, with the same n-1 indexing.
		/// </summary>
		public PhantomSample[] pSamples_EM2FreeSpinsBonusTrigs = new PhantomSample[6];
		/// <summary>
		/// Slots 0–2 hold SND_EM2CounterLoop1–3.
		/// </summary>
		public PhantomSample[] pSample_EM2CounterLoops = new PhantomSample[3];
		public PhantomSample pSample_EM2Intro;
		public PhantomSample pSample_EM2LargeJackLoop;
		public PhantomSample pSample_EM2LargeJackStinger;
		/// <summary>
		/// Slots 0–1 hold SND_EM2RevealTrig1–2.
		/// </summary>
		public PhantomSample[] pSamples_EM2RevealTrigs = new PhantomSample[2];
		/// <summary>
		/// Slots 0–1 hold SND_EM2FreeSpinsRevealTrig1–2.
		/// </summary>
		public PhantomSample[] pSamples_EM2FreeSpinsRevealTrigs = new PhantomSample[2];
		public PhantomSample pSample_EM2Reveal;
		public PhantomSample pSample_EM2MicroPay;
		public PhantomSample pSample_EM2SmallJackLoop;
		public PhantomSample pSample_EM2SmallJackStinger;
		/// <summary>
		/// Slots 0–2 hold SND_EM2SmallPay1–3.
		/// </summary>
		public PhantomSample[] pSample_EM2SmallPays = new PhantomSample[3];
		public PhantomSample pSample_EM2Stinger;
		public PhantomSample pSample_EM2Storyboard;
		public PhantomSample pSample_EM2StoryboardAmb;
		public PhantomSample pSample_EM2Transition;
		/// <summary>
		/// Each particle system is fetched with its field suffix as the key; for example,
		/// pParticle_FGAmbient comes from "FGAmbient".
		/// </summary>
		public NewPhantomParticleSystem pParticle_BGAmbient;
		public NewPhantomParticleSystem pParticle_BGSymA_Pay;
		public NewPhantomParticleSystem pParticle_BGSymB_Pay;
		public NewPhantomParticleSystem pParticle_BGSymBONUS_Trigger;
		public NewPhantomParticleSystem pParticle_BGSymWILDCookie_Land;
		public NewPhantomParticleSystem pParticle_BGSymWILDCookie_Pay;
		public NewPhantomParticleSystem pParticle_BGSymWILDLucious_Land;
		public NewPhantomParticleSystem pParticle_BGSymWILDLucious_Pay;
		public NewPhantomParticleSystem pParticle_BGSymWILDMix_Land;
		public NewPhantomParticleSystem pParticle_BGSymWILDMix_Pay;
		public NewPhantomParticleSystem pParticle_FGAmbient;
		public NewPhantomParticleSystem pParticle_RevealAnim;
		public NewPhantomParticleSystem pParticle_RevealAnticipation;
		public NewPhantomParticleSystem pParticle_Transition;
		/// <summary>
		/// Comes from the EMPIRE2_GameFonts1 asset in InitializeAssets.
		/// </summary>
		public PhantomFont pFont_GameFont;
		
		// ----------  CONSTRUCTORS/DESTRUCTORS  ----------
		public EmpireGoldAssetMap(Atlas atlas) : base (atlas) { }

		// ----------  ASSETMAP METHODS  ----------
		protected override void InitAssetConfigs() {
			// The base configs are added first, so this game's bundle config follows them in
			// assetConfigs.
			base.InitAssetConfigs();

			// One config collects every file below, and nothing in it counts until it is added to
			// assetConfigs at the end.
			AssetConfig config = new AssetConfig("EmpireGold.unity3d");
			// The font lookup in InitializeAssets uses the name EMPIRE2_GameFonts1, so the
			// GameFonts registration below and that name must stay in step.
			config.AddJsonFilesToAssetConfig("EMPIRE2_Alpha", 1);
			config.AddJsonFilesToAssetConfig("EMPIRE2_NonAlpha", 3);
			config.AddJsonFilesToAssetConfig("EMPIRE2_GameFonts", 1);
			// Compositions are registered with the view size. Each key here has a matching
			// GetAeComposition call in InitializeAssets.
			config.AddFileToLoad(new WrappedAssetData("BG_BKG_AECompData",				typeof(AnimatingAEComposition), viewWidth, viewHeight));
			config.AddFileToLoad(new WrappedAssetData("BG_ReelFrame_AECompData", 		typeof(AnimatingAEComposition), viewWidth, viewHeight));
			config.AddFileToLoad(new WrappedAssetData("FG_ReelFrame_AECompData",		 typeof(AnimatingAEComposition), viewWidth, viewHeight));
			config.AddFileToLoad(new WrappedAssetData("BG_RevealAnim_AECompData",		typeof(AnimatingAEComposition), viewWidth, viewHeight));
			config.AddFileToLoad(new WrappedAssetData("BG_RevealLanding_AECompData",	typeof(AnimatingAEComposition), viewWidth, viewHeight));
			config.AddFileToLoad(new WrappedAssetData("FG_BKG_AECompData",	typeof(AnimatingAEComposition), viewWidth, viewHeight));
			config.AddFileToLoad(new WrappedAssetData("FG_BonusGuarantee_AECompData",	typeof(AnimatingAEComposition), viewWidth, viewHeight));
			config.AddFileToLoad(new WrappedAssetData("FG_Retrigger_AECompData",	typeof(AnimatingAEComposition), viewWidth, viewHeight));
			// The intro and outro transitions are each split into ENTER, LOOP and EXIT
			// compositions. These fill slots 0, 1 and 2 of the TransIn and TransOut arrays.
			config.AddFileToLoad(new WrappedAssetData("FG_TransIntroENTER_AECompData",	typeof(AnimatingAEComposition), viewWidth, viewHeight));
			config.AddFileToLoad(new WrappedAssetData("FG_TransIntroLOOP_AECompData",	typeof(AnimatingAEComposition), viewWidth, viewHeight));
			config.AddFileToLoad(new WrappedAssetData("FG_TransIntroEXIT_AECompData",	typeof(AnimatingAEComposition), viewWidth, viewHeight));
			config.AddFileToLoad(new WrappedAssetData("FG_TransOutroENTER_AECompData",	typeof(AnimatingAEComposition), viewWidth, viewHeight));
			config.AddFileToLoad(new WrappedAssetData("FG_TransOutroLOOP_AECompData",	typeof(AnimatingAEComposition), viewWidth, viewHeight));
			config.AddFileToLoad(new WrappedAssetData("FG_TransOutroEXIT_AECompData",	typeof(AnimatingAEComposition), viewWidth, viewHeight));
			config.AddFileToLoad(new WrappedAssetData("FG_BonusOverlay_AECompData",	typeof(AnimatingAEComposition), viewWidth, viewHeight));
			config.AddFileToLoad(new WrappedAssetData("Help1_AECompData",	typeof(AnimatingAEComposition), viewWidth, viewHeight));
			config.AddFileToLoad(new WrappedAssetData("Help2_AECompData",	typeof(AnimatingAEComposition), viewWidth, viewHeight));
			config.AddFileToLoad(new WrappedAssetData("Help3_AECompData",	typeof(AnimatingAEComposition), viewWidth, viewHeight));
			config.AddFileToLoad(new WrappedAssetData("Help4_AECompData",	typeof(AnimatingAEComposition), viewWidth, viewHeight));
			// Each audio entry pairs a lookup key with an SND_ prefix and a file name.
			// InitializeAssets fetches samples by the key, not by the file name.
			config.AddFileToLoad(new AssetData("SND_EM2Bonus",			"EM2Bonus", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2BonusCounterLoop",			"EM2BonusCounterLoop", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2BonusCounterStinger",			"EM2BonusCounterStinger", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2BonusIntro",			"EM2BonusIntro", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2BonusLoop",			"EM2BonusLoop", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2BonusOutro",			"EM2BonusOutro", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2BonusRetrigger",			"EM2BonusRetrigger", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2BonusTrig1",			"EM2BonusTrig1", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2BonusTrig2",			"EM2BonusTrig2", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2BonusTrig3",			"EM2BonusTrig3", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2BonusTrig4",			"EM2BonusTrig4", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2BonusTrig5",			"EM2BonusTrig5", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2BonusTrig6",			"EM2BonusTrig6", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2FreeSpinsBonusTrig1",			"EM2FreeSpinsBonusTrig1", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2FreeSpinsBonusTrig2",			"EM2FreeSpinsBonusTrig2", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2FreeSpinsBonusTrig3",			"EM2FreeSpinsBonusTrig3", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2FreeSpinsBonusTrig4",			"EM2FreeSpinsBonusTrig4", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2FreeSpinsBonusTrig5",			"EM2FreeSpinsBonusTrig5", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2FreeSpinsBonusTrig6",			"EM2FreeSpinsBonusTrig6", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2CounterLoop1",			"EM2CounterLoop1", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2CounterLoop2",			"EM2CounterLoop2", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2CounterLoop3",			"EM2CounterLoop3", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2Intro",			"EM2Intro", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2LargeJackLoop",			"EM2LargeJackLoop", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2LargeJackStinger",			"EM2LargeJackStinger", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2RevealTrig1",			"EM2RevealTrig1", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2RevealTrig2",			"EM2RevealTrig2", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2FreeSpinsRevealTrig1",			"EM2FreeSpinsRevealTrig1", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2FreeSpinsRevealTrig2",			"EM2FreeSpinsRevealTrig2", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2Reveal",			"EM2Reveal", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2MicroPay",			"EM2MicroPay", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2SmallJackLoop",			"EM2SmallJackLoop", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2SmallJackStinger",			"EM2SmallJackStinger", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2SmallPay1",			"EM2SmallPay1", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2SmallPay2",			"EM2SmallPay2", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2SmallPay3",			"EM2SmallPay3", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2Stinger",			"EM2Stinger", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2Storyboard",			"EM2Storyboard", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2StoryboardAmb",			"EM2StoryboardAmb", AssetType.Audio));
			config.AddFileToLoad(new AssetData("SND_EM2Transition",			"EM2Transition", AssetType.Audio));
			// Particle systems are registered by name alone, with no view size.
			config.AddFileToLoad(new WrappedAssetData("BGAmbient", typeof(NewPhantomParticleSystem)));
			config.AddFileToLoad(new WrappedAssetData("BGSymA_Pay", typeof(NewPhantomParticleSystem)));
			config.AddFileToLoad(new WrappedAssetData("BGSymB_Pay", typeof(NewPhantomParticleSystem)));
			config.AddFileToLoad(new WrappedAssetData("BGSymBONUS_Trigger", typeof(NewPhantomParticleSystem)));
			config.AddFileToLoad(new WrappedAssetData("BGSymWILDCookie_Land", typeof(NewPhantomParticleSystem)));
			config.AddFileToLoad(new WrappedAssetData("BGSymWILDCookie_Pay", typeof(NewPhantomParticleSystem)));
			config.AddFileToLoad(new WrappedAssetData("BGSymWILDLucious_Land", typeof(NewPhantomParticleSystem)));
			config.AddFileToLoad(new WrappedAssetData("BGSymWILDLucious_Pay", typeof(NewPhantomParticleSystem)));
			config.AddFileToLoad(new WrappedAssetData("BGSymWILDMix_Land", typeof(NewPhantomParticleSystem)));
			config.AddFileToLoad(new WrappedAssetData("BGSymWILDMix_Pay", typeof(NewPhantomParticleSystem)));
			config.AddFileToLoad(new WrappedAssetData("FGAmbient", typeof(NewPhantomParticleSystem)));
			config.AddFileToLoad(new WrappedAssetData("RevealAnim", typeof(NewPhantomParticleSystem)));
			config.AddFileToLoad(new WrappedAssetData("RevealAnticipation", typeof(NewPhantomParticleSystem)));
			config.AddFileToLoad(new WrappedAssetData("Transition", typeof(NewPhantomParticleSystem)));			
			// These are the text files for coordinates, math and the payline configuration. Each
			// name is passed unchanged to its loader in InitializeAssets.
			config.AddFileToLoad(new AssetData("Empire2_Coords", AssetType.Text));
			config.AddFileToLoad(new AssetData("EmpireTwo_96", AssetType.Text));
			config.AddFileToLoad(new AssetData("EmpireTwo_PaylineConfiguration", AssetType.Text));
			// Without this line, the config and every file listed in it are left out of the map's
			// asset configs.
			assetConfigs.Add(config);
		}

		protected override void InitializeAssets() {
			// The base assets are set up before this game's fields are filled.
			base.InitializeAssets();

			// Fresh six-slot arrays replace the field values before they are filled, so every slot
			// is reassigned below on each call.
			pSamples_EM2BonusTrigs = new PhantomSample[6];
			pSamples_EM2FreeSpinsBonusTrigs = new PhantomSample[6];
			
			#region Tile maps
			// Entry i names the tile map for slot i. The loops below read this list by index, so
			// its order defines the slot layout described on pTileMaps_Main.
			string[] tileMapNames_MainSpins = 
			{
				"SymbolWildA1",
				"SymbolWildA2",
				"SymbolWildA3",
				"SymbolWildA4",
				"SymbolWildB1",
				"SymbolWildB2",
				"SymbolWildB3",
				"SymbolWildB4",
				"BGSymA",
				"BGSymB",
				"BGSymC",
				"BGSymD",
				"BGSymE",
				"BGSymF",
				"BGSymG",
				"BGSymH",
				"BGSymI",
				"BGSymJ",
				"Reveal1",
				"Reveal2",
				"Reveal3",
				"Reveal4"
			};
			

			for(int i = 0; i < pTileMaps_Main.Length; i++) {
				// GetPhantomTileMap takes an array of names, so each single name is wrapped in a
				// one-element array.
				string[] tileMaps = { tileMapNames_MainSpins[i] };
				pTileMaps_Main[i] = GetPhantomTileMap(tileMaps);
			}

			// This loop runs after the tile map loop because each animation reads the map at its
			// index. The fixed bound of 22 matches the declared size of the arrays.
			for(int i = 0; i < 22; i++) {
				// The same map is passed as both map arguments. The fifth argument is the last
				// frame index, GetNumFrames()-1, so a 30-frame map gives 29.
				pAnims_Main[i] = new AnimatingTileMap(pTileMaps_Main[i], pTileMaps_Main[i], 0, 0, pTileMaps_Main[i].GetNumFrames()-1, 16.0f);
			}

			// This is the free-spin slot layout: the same 22 names in the same order as the main
			// list, so both sets of arrays index symbols the same way.
			string[] tileMapNames_FreeSpins = 
			{
				"SymbolWildA1",
				"SymbolWildA2",
				"SymbolWildA3",
				"SymbolWildA4",
				"SymbolWildB1",
				"SymbolWildB2",
				"SymbolWildB3",
				"SymbolWildB4",
				"BGSymA",
				"BGSymB",
				"BGSymC",
				"BGSymD",
				"BGSymE",
				"BGSymF",
				"BGSymG",
				"BGSymH",
				"BGSymI",
				"BGSymJ",
				"Reveal1",
				"Reveal2",
				"Reveal3",
				"Reveal4"
			};

			// Builds the free-spin tile maps the same way as the main ones.
			for(int i = 0; i < pTileMaps_Free.Length; i++) {
				string[] tileMaps = { tileMapNames_FreeSpins[i] };
				pTileMaps_Free[i] = GetPhantomTileMap(tileMaps);
			}
			for(int i = 0; i < 22; i++) {
				// Uses the same frame arithmetic as the main animations.
				pAnims_Free[i] = new AnimatingTileMap(pTileMaps_Free[i], pTileMaps_Free[i], 0, 0, pTileMaps_Free[i].GetNumFrames()-1, 16.0f);
			}
			#endregion
	
			#region Payline Stuff
			// These names must match the Text entries registered in InitAssetConfigs.
			pPaylineData = new PaylineConfigData(GetTextAssetData("EmpireTwo_PaylineConfiguration"));
			pCoordLoader = GetCoordLoader("Empire2_Coords");
			pMathLoader = GetMathLoader("EmpireTwo_96", false, false);
			#endregion
	
			#region AECompositions
			pAEComp_BG_BKG_AECompData = GetAeComposition("BG_BKG_AECompData");
			pAEComp_BG_ReelFrame_AECompData = GetAeComposition("BG_ReelFrame_AECompData");
			pAEComp_FG_ReelFrame_AECompData = GetAeComposition("FG_ReelFrame_AECompData");
			pAEComp_BG_RevealAnim_AECompData = GetAeComposition("BG_RevealAnim_AECompData");
			pAEComp_BG_RevealLanding_AECompData = GetAeComposition("BG_RevealLanding_AECompData");
			pAEComp_FG_BKG_AECompData = GetAeComposition("FG_BKG_AECompData");
			pAEComp_FG_BonusGuarantee_AECompData = GetAeComposition("FG_BonusGuarantee_AECompData");
			pAEComp_FG_Retrigger_AECompData = GetAeComposition("FG_Retrigger_AECompData");
			pAEComp_FG_BonusOverlay_AECompData = GetAeComposition("FG_BonusOverlay_AECompData");
			
			pAEComps_FG_TransIn[0] = GetAeComposition("FG_TransIntroENTER_AECompData");
			pAEComps_FG_TransIn[1] = GetAeComposition("FG_TransIntroLOOP_AECompData");
			// The loop flag is set only on the middle composition; the enter and exit compositions
			// are left as GetAeComposition returns them.
			pAEComps_FG_TransIn[1].SetLoopFlag(true);
			pAEComps_FG_TransIn[2] = GetAeComposition("FG_TransIntroEXIT_AECompData");
			
			pAEComps_FG_TransOut[0] = GetAeComposition("FG_TransOutroENTER_AECompData");
			pAEComps_FG_TransOut[1] = GetAeComposition("FG_TransOutroLOOP_AECompData");
			pAEComps_FG_TransOut[1].SetLoopFlag(true);
			pAEComps_FG_TransOut[2] = GetAeComposition("FG_TransOutroEXIT_AECompData");
			
			// i runs from 0 to 3 and the key uses i+1, so i=0 gives "Help1_AECompData" and i=3
			// gives "Help4_AECompData".
			for(int i=0; i<4; i++) {
				pAEComps_HelpPages[i] = GetAeComposition("Help" + (i+1) + "_AECompData"); 
			}
			#endregion
	
			#region Samples
			// Each call goes through the override below, so every sample here gets
			// bUseNewSoundFunctionality set.
			pSample_EM2Bonus = GetPhantomSample("SND_EM2Bonus");
			pSample_EM2BonusCounterLoop = GetPhantomSample("SND_EM2BonusCounterLoop");
			pSample_EM2BonusCounterStinger = GetPhantomSample("SND_EM2BonusCounterStinger");
			pSample_EM2BonusIntro = GetPhantomSample("SND_EM2BonusIntro");
			pSample_EM2BonusLoop = GetPhantomSample("SND_EM2BonusLoop");
			pSample_EM2BonusOutro = GetPhantomSample("SND_EM2BonusOutro");
			pSample_EM2BonusRetrigger = GetPhantomSample("SND_EM2BonusRetrigger");
			// The Trig numbers in the keys start at one, while the array indices start at zero.
			pSamples_EM2BonusTrigs[0] = GetPhantomSample("SND_EM2BonusTrig1");
			pSamples_EM2BonusTrigs[1] = GetPhantomSample("SND_EM2BonusTrig2");
			pSamples_EM2BonusTrigs[2] = GetPhantomSample("SND_EM2BonusTrig3");
			pSamples_EM2BonusTrigs[3] = GetPhantomSample("SND_EM2BonusTrig4");
			pSamples_EM2BonusTrigs[4] = GetPhantomSample("SND_EM2BonusTrig5");
			pSamples_EM2BonusTrigs[5] = GetPhantomSample("SND_EM2BonusTrig6");
			pSamples_EM2FreeSpinsBonusTrigs[0] = GetPhantomSample("SND_EM2FreeSpinsBonusTrig1");
			pSamples_EM2FreeSpinsBonusTrigs[1] = GetPhantomSample("SND_EM2FreeSpinsBonusTrig2");
			pSamples_EM2FreeSpinsBonusTrigs[2] = GetPhantomSample("SND_EM2FreeSpinsBonusTrig3");
			pSamples_EM2FreeSpinsBonusTrigs[3] = GetPhantomSample("SND_EM2FreeSpinsBonusTrig4");
			pSamples_EM2FreeSpinsBonusTrigs[4] = GetPhantomSample("SND_EM2FreeSpinsBonusTrig5");
			pSamples_EM2FreeSpinsBonusTrigs[5] = GetPhantomSample("SND_EM2FreeSpinsBonusTrig6");
			pSample_EM2CounterLoops[0] = GetPhantomSample("SND_EM2CounterLoop1");
			pSample_EM2CounterLoops[1] = GetPhantomSample("SND_EM2CounterLoop2");
			pSample_EM2CounterLoops[2] = GetPhantomSample("SND_EM2CounterLoop3");
			pSample_EM2Intro = GetPhantomSample("SND_EM2Intro");
			pSample_EM2LargeJackLoop = GetPhantomSample("SND_EM2LargeJackLoop");
			pSample_EM2LargeJackStinger = GetPhantomSample("SND_EM2LargeJackStinger");
			pSamples_EM2RevealTrigs[0] = GetPhantomSample("SND_EM2RevealTrig1");
			pSamples_EM2RevealTrigs[1] = GetPhantomSample("SND_EM2RevealTrig2");
			pSamples_EM2FreeSpinsRevealTrigs[0] = GetPhantomSample("SND_EM2FreeSpinsRevealTrig1");
			pSamples_EM2FreeSpinsRevealTrigs[1] = GetPhantomSample("SND_EM2FreeSpinsRevealTrig2");
			pSample_EM2Reveal = GetPhantomSample("SND_EM2Reveal");
			pSample_EM2MicroPay = GetPhantomSample("SND_EM2MicroPay");
			pSample_EM2SmallJackLoop = GetPhantomSample("SND_EM2SmallJackLoop");
			pSample_EM2SmallJackStinger = GetPhantomSample("SND_EM2SmallJackStinger");
			pSample_EM2SmallPays[0] = GetPhantomSample("SND_EM2SmallPay1");
			pSample_EM2SmallPays[1] = GetPhantomSample("SND_EM2SmallPay2");
			pSample_EM2SmallPays[2] = GetPhantomSample("SND_EM2SmallPay3");
			pSample_EM2Stinger = GetPhantomSample("SND_EM2Stinger");
			pSample_EM2Storyboard = GetPhantomSample("SND_EM2Storyboard");
			pSample_EM2StoryboardAmb = GetPhantomSample("SND_EM2StoryboardAmb");
			pSample_EM2Transition = GetPhantomSample("SND_EM2Transition");
			#endregion
	
			#region Particles
			// These keys match the particle entries registered in InitAssetConfigs.
			pParticle_BGAmbient = GetNewParticleSystem("BGAmbient");
			pParticle_BGSymA_Pay = GetNewParticleSystem("BGSymA_Pay");
			pParticle_BGSymB_Pay = GetNewParticleSystem("BGSymB_Pay");
			pParticle_BGSymBONUS_Trigger = GetNewParticleSystem("BGSymBONUS_Trigger");
			pParticle_BGSymWILDCookie_Land = GetNewParticleSystem("BGSymWILDCookie_Land");
			pParticle_BGSymWILDCookie_Pay = GetNewParticleSystem("BGSymWILDCookie_Pay");
			pParticle_BGSymWILDLucious_Land = GetNewParticleSystem("BGSymWILDLucious_Land");
			pParticle_BGSymWILDLucious_Pay = GetNewParticleSystem("BGSymWILDLucious_Pay");
			pParticle_BGSymWILDMix_Land = GetNewParticleSystem("BGSymWILDMix_Land");
			pParticle_BGSymWILDMix_Pay = GetNewParticleSystem("BGSymWILDMix_Pay");
			pParticle_FGAmbient = GetNewParticleSystem("FGAmbient");
			pParticle_RevealAnim = GetNewParticleSystem("RevealAnim");
			pParticle_RevealAnticipation = GetNewParticleSystem("RevealAnticipation");
			pParticle_Transition = GetNewParticleSystem("Transition");
			#endregion

			// The first argument names the font asset, and it must match the GameFonts JSON
			// registration.
			pFont_GameFont = GetPhantomFont("EMPIRE2_GameFonts1", "FontBonusWin_");
		}

		/// <summary>
		/// Calls the base lookup, then sets bUseNewSoundFunctionality on the result before
		/// returning it. Every sample fetched through this map, including the loads above,
		/// therefore takes that path.
		/// </summary>
		public override PhantomSample GetPhantomSample(string sSoundName)
		{
			PhantomSample sample = base.GetPhantomSample(sSoundName);
			sample.bUseNewSoundFunctionality = true;
			
			return sample;
		}
	}
}
