/*
 * Builds the asset set for one slot game and holds it in public fields for the rest of the game to
 * read: symbol tile maps and their animations, animated compositions, particle systems, sound
 * samples, a font, screen coordinates and math data. InitAssetConfigs registers each file by name
 * in a single bundle config. InitializeAssets must run after that registration, because it fetches
 * those same names into the fields. The two name lists therefore have to stay in step, string for
 * string. Every sample is fetched through the local GetPhantomSample override, which turns on a
 * flag on each sample before handing it back.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.BillieJean
{
	public class BillieJeanAssetMap : AssetMap
	{
	#region -Member Variables-

		/// <summary>
		/// Parsed from the "BillieJeanCoords" text asset at the end of InitializeAssets and stays
		/// null until then.
		/// </summary>
		public         CoordLoader           pCoordLoader;
		/// <summary>
		/// Built from the "BillyJean96" text asset by GetMathLoader, with both of its flags passed
		/// as false. It stays null until InitializeAssets runs.
		/// </summary>
		public         MathLoader            pMathLoader;

		/// <summary>
		/// One tile map per entry of pSymNames, in that order. Index 0 is the wild and indices 10
		/// and 11 are both bonus entries. The length of 12 drives the fill loop, so the name list
		/// must have at least as many entries.
		/// </summary>
		public         PhantomTileMap[]      pTileMaps_Main        = new PhantomTileMap[12];
		/// <summary>
		/// Same index layout as pTileMaps_Main, but built from pFreeSymNames. There the wild and
		/// both bonus slots reuse base-game names and slots 1 to 9 use the free-game set.
		/// </summary>
		public         PhantomTileMap[]      pTileMaps_Free        = new PhantomTileMap[12];
		public         AnimatingTileMap[]    pAnims_Main           = new AnimatingTileMap[12];		// the animation for the symbols that pays 5/4/3 ( horizontally horizontally)
		public         AnimatingTileMap[]    pAnims_Free           = new AnimatingTileMap[12];		// the animation for the symbols that pays 5/4/3 ( horizontally horizontally)
		/// <summary>
		/// Slot n holds the composition loaded from BG_Feature(n+1), so indices 0 to 4 map to
		/// Feature1 to Feature5.
		/// </summary>
		public         AnimatingAEComposition[] pAEComps_BG_Features = new AnimatingAEComposition[5];
		public         AnimatingAEComposition pAEComp_BG_Bkg12CutUp_AECompData;
		public         AnimatingAEComposition pAEComp_BG_ReelFrame_AECompData;
		public         AnimatingAEComposition pAEComp_FG_ReelFrame_AECompData;
		public         AnimatingAEComposition pAEComp_IntroMovie_Animation_AECompData;

		public         AnimatingAEComposition pAEComp_BGSymC_Pay;
		public         AnimatingAEComposition pAEComp_FGSymC_Pay;

		public         AnimatingAEComposition pAEComp_FG_TransBKG_Loop_AECompData;

		/// <summary>
		/// Filled in reverse of the file numbering: index 1 gets CoinBounce3, index 2 gets
		/// CoinBounce2 and index 3 gets CoinBounce1.
		/// </summary>
		public         AnimatingAEComposition[] pAEComps_CoinBounces = new AnimatingAEComposition[4];
		public         AnimatingAEComposition pAEComp_BGSymWILD_Pay;

		public         AnimatingAEComposition pAEComp_CoinSpin_AECompData;

		/// <summary>
		/// Index 0 is loaded from Help1_AECompData and index 1 from Help2_AECompData.
		/// </summary>
		public         AnimatingAEComposition[] pAEComps_Paytables = new AnimatingAEComposition[2];
		/// <summary>
		/// The outer index picks one of three intro transitions. Each inner array is created in
		/// InitializeAssets with two entries: [0] is the ENTER composition and [1] the EXIT one.
		/// The inner arrays are null until then.
		/// </summary>
		public         AnimatingAEComposition[][] pAEComps_TransIntro = new AnimatingAEComposition[3][];
		/// <summary>
		/// Flat pair in the same order as each intro: [0] is FG_Outro_ENTER and [1] is
		/// FG_Outro_EXIT.
		/// </summary>
		public         AnimatingAEComposition[] pAEComps_TransOutro = new AnimatingAEComposition[2];

		public         NewPhantomParticleSystem pParticle_BGAmbient;
		public         NewPhantomParticleSystem pParticle_EnergyBurst;
		public         NewPhantomParticleSystem pParticle_TransInFX;
		public         NewPhantomParticleSystem pParticle_TransOutFX;
		public         NewPhantomParticleSystem pParticle_SymA_PayAnim;
		public         NewPhantomParticleSystem pParticle_SymB_PayAnim;

		/// <summary>
		/// Slot n holds the system loaded from BG_SymBonus_Land_Lvl(n+1), so the level number runs
		/// one ahead of the index.
		/// </summary>
		public         NewPhantomParticleSystem[] pParticles_BONUS_Lands       = new NewPhantomParticleSystem[5];
		/// <summary>
		/// Slot n holds the system loaded from BG_SymBonus_Trig_Lvl(n+1), with the same one-ahead
		/// shift between index and level.
		/// </summary>
		public         NewPhantomParticleSystem[] pParticles_BONUS_Pays        = new NewPhantomParticleSystem[5];
		public         NewPhantomParticleSystem pParticle_IntroMovie_Animation;
		public         NewPhantomParticleSystem pParticle_MJParticle;
		public         NewPhantomParticleSystem pParticle_AnticipationEffect;
		public         NewPhantomParticleSystem pParticle_SymWILD_Appear;

		/// <summary>
		/// Every sample field below is assigned through the overridden GetPhantomSample, so each
		/// one carries bUseNewSoundFunctionality set to true.
		/// </summary>
		public         PhantomSample pSample_BJBonusIntro;
		public         PhantomSample pSample_BJBonusLoop;
		public         PhantomSample pSample_BJBonusLoopBangup;
		public         PhantomSample pSample_BJBonusLoopStinger;
		public         PhantomSample pSample_BJBonusOutro;
		public         PhantomSample pSample_BJBonusTrigAnticipation;
		/// <summary>
		/// Index n holds SND_BJBonusTrig(n+1), so indices 0 to 4 map to Trig1 to Trig5.
		/// </summary>
		public         PhantomSample[] pSamples_BJBonusTrigs    = new PhantomSample[5];
		public         PhantomSample pSample_BJBonusTriggered;
		/// <summary>
		/// Four loops: index n holds SND_BJCounterLoop(n+1).
		/// </summary>
		public         PhantomSample[] pSamples_BJCounterLoops  = new PhantomSample[4];
		public         PhantomSample pSample_BJFeatureAnticipation;
		public         PhantomSample pSample_BJFeatureRiff;
		public         PhantomSample pSample_BJIntro;
		public         PhantomSample pSample_BJLargeJackLoop;
		public         PhantomSample pSample_BJLargeJackStinger;
		public         PhantomSample pSample_BJPaysMicroPay;
		/// <summary>
		/// Index n holds SND_BJCreateWild(n+1). The single free-spins version is kept separately in
		/// pSample_FGCreateWilds.
		/// </summary>
		public         PhantomSample[] pSamples_CreateWilds     = new PhantomSample[5];
		/// <summary>
		/// Three entries: index n holds SND_BJPaysSmallPay(n+1).
		/// </summary>
		public         PhantomSample[] pSamples_BJPaysSmallPays = new PhantomSample[3];
		public         PhantomSample pSample_FGCreateWilds;
		public         PhantomSample pSample_BJSmallJackLoop;
		public         PhantomSample pSample_BJSmallJackStinger;
		public         PhantomSample pSample_BJStinger;
		public         PhantomSample pSample_BJStoryboard;
		public         PhantomSample pSample_BJStoryboardAmb;
		/// <summary>
		/// Index n holds SND_BJCoinAppear(n+1) for n from 0 to 4.
		/// </summary>
		public         PhantomSample[] pSamples_BJCoinAppear    = new PhantomSample[5];
		/// <summary>
		/// Index n holds SND_BJCoinDrop(n+1) for n from 0 to 4.
		/// </summary>
		public         PhantomSample[] pSamples_BJCoinDrop      = new PhantomSample[5];
		public         PhantomSample pSample_BJReelStop;
		public         PhantomSample pSample_BJCoinDropJackpot;

		/// <summary>
		/// Fetched from the "BillieJeanGameFontsFINAL" JSON group, with "GameFont_" passed as the
		/// second argument to GetPhantomFont.
		/// </summary>
		public         PhantomFont pFont_GameFont;
	#endregion

	#region -Member Functions-

		/// <summary>
		/// Only forwards the atlas to AssetMap. Every field above keeps its initializer, either
		/// null or an array of nulls, until InitializeAssets fills it.
		/// </summary>
		public BillieJeanAssetMap(Atlas atlas) : base(atlas)
		{
		}



		/// <summary>
		/// Describes what to load without loading anything. Each name added here is the key that
		/// InitializeAssets later passes to a getter. Adding an asset therefore means adding it in
		/// both methods with identical strings.
		/// </summary>
		protected override void InitAssetConfigs()
		{
			// The base registration runs first, so the config built here is added to assetConfigs
			// after whatever the base class contributes.
			base.InitAssetConfigs();

			// All the JSON groups, compositions, particles, sounds and text files below are
			// gathered into this one config tied to the "BillieJean.unity3d" bundle.
			AssetConfig assets = new AssetConfig("BillieJean.unity3d");

			// Main Reels
			assets.AddJsonFilesToAssetConfig("BillieJeanAlphaFINAL", 1);

			// Free Reels
			assets.AddJsonFilesToAssetConfig("BillieJeanNonAlphaFinal", 3);

			// Game Font
			assets.AddJsonFilesToAssetConfig("BillieJeanGameFontsFINAL", 1);

			// Animating Comps
			assets.AddFileToLoad(new WrappedAssetData("BG_BkgCutUp_AECompData"					, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			// Compositions are registered with the base class's view width and height. Their names
			// must match the GetAeComposition keys in InitializeAssets exactly.
			assets.AddFileToLoad(new WrappedAssetData("BG_Feature1_AECompData"					, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("BG_Feature2_AECompData"					, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("BG_Feature3_AECompData"					, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("BG_Feature4_AECompData"					, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("BG_Feature5_AECompData"					, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("BG_ReelFrame_AECompData"					, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("FG_ReelFrame_AECompData"					, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("IntroMovie_Animation_AECompData"			, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("Help1_AECompData"						, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("Help2_AECompData"						, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("FG_Intro1_ENTER_AECompData"				, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("FG_Intro1_EXIT_AECompData"				, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("FG_Intro2_ENTER_AECompData"				, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("FG_Intro2_EXIT_AECompData"				, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("FG_Intro3_ENTER_AECompData"				, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("FG_Intro3_EXIT_AECompData"				, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("FG_Outro_ENTER_AECompData"				, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("FG_Outro_EXIT_AECompData"				, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("BG_SymCPay_AECompData"					, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("FG_SymCPay_AECompData"					, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("FG_TransBKG_Loop_AECompData"				, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("CoinBounce1_AECompData"					, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("CoinBounce2_AECompData"					, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("CoinBounce3_AECompData"					, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("BG_WildPay_AECompData"					, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));
			assets.AddFileToLoad(new WrappedAssetData("CoinSpin_AECompData"		      			, typeof(AnimatingAEComposition), base.viewWidth, base.viewHeight));

			// Particles
			assets.AddFileToLoad(new WrappedAssetData("BG_Ambient"								, typeof(NewPhantomParticleSystem)));
			// Particle systems are registered by name and type only, without the view size that
			// the compositions receive.
			assets.AddFileToLoad(new WrappedAssetData("EnergyBurst"								, typeof(NewPhantomParticleSystem)));
			assets.AddFileToLoad(new WrappedAssetData("TransInFX"								, typeof(NewPhantomParticleSystem)));
			assets.AddFileToLoad(new WrappedAssetData("TransOutFX"								, typeof(NewPhantomParticleSystem)));
			assets.AddFileToLoad(new WrappedAssetData("SymA_PayAnim"							, typeof(NewPhantomParticleSystem)));
			assets.AddFileToLoad(new WrappedAssetData("SymB_PayAnim"							, typeof(NewPhantomParticleSystem)));
			assets.AddFileToLoad(new WrappedAssetData("BG_SymBonus_Land_Lvl1"					, typeof(NewPhantomParticleSystem)));
			assets.AddFileToLoad(new WrappedAssetData("BG_SymBonus_Trig_Lvl1"					, typeof(NewPhantomParticleSystem)));
			assets.AddFileToLoad(new WrappedAssetData("BG_SymBonus_Land_Lvl2"					, typeof(NewPhantomParticleSystem)));
			assets.AddFileToLoad(new WrappedAssetData("BG_SymBonus_Trig_Lvl2"					, typeof(NewPhantomParticleSystem)));
			assets.AddFileToLoad(new WrappedAssetData("BG_SymBonus_Land_Lvl3"					, typeof(NewPhantomParticleSystem)));
			assets.AddFileToLoad(new WrappedAssetData("BG_SymBonus_Trig_Lvl3"					, typeof(NewPhantomParticleSystem)));
			assets.AddFileToLoad(new WrappedAssetData("BG_SymBonus_Land_Lvl4"					, typeof(NewPhantomParticleSystem)));
			assets.AddFileToLoad(new WrappedAssetData("BG_SymBonus_Trig_Lvl4"					, typeof(NewPhantomParticleSystem)));
			assets.AddFileToLoad(new WrappedAssetData("BG_SymBonus_Land_Lvl5"					, typeof(NewPhantomParticleSystem)));
			assets.AddFileToLoad(new WrappedAssetData("BG_SymBonus_Trig_Lvl5"					, typeof(NewPhantomParticleSystem)));
			assets.AddFileToLoad(new WrappedAssetData("MJParticle"								, typeof(NewPhantomParticleSystem)));
			assets.AddFileToLoad(new WrappedAssetData("Anticipation"							, typeof(NewPhantomParticleSystem)));
			assets.AddFileToLoad(new WrappedAssetData("SymWILD_Appear"							, typeof(NewPhantomParticleSystem)));
			assets.AddFileToLoad(new WrappedAssetData("IntroMovie_Animation"					, typeof(NewPhantomParticleSystem)));

			// sounds
			assets.AddFileToLoad(new AssetData("SND_BJCreateWild1"				, "BJCreateWild1"			, AssetType.Audio));
			// Each audio entry pairs an "SND_" key, which GetPhantomSample looks up, with the bare
			// asset name inside the bundle.
			assets.AddFileToLoad(new AssetData("SND_BJCreateWild2"				, "BJCreateWild2"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJCreateWild3"				, "BJCreateWild3"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJCreateWild4"				, "BJCreateWild4"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJCreateWild5"				, "BJCreateWild5"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJFreeSpinsCreateWilds"		, "BJFreeSpinsCreateWilds"	, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJBonusIntro"				, "BJBonusIntro"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJBonusLoop"				, "BJBonusLoop"				, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJBonusLoopBangup"			, "BJBonusLoopBangup"		, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJBonusLoopStinger"			, "BJBonusLoopStinger"		, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJBonusOutro"				, "BJBonusOutro"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJBonusTrig1"				, "BJBonusTrig1"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJBonusTrig2"				, "BJBonusTrig2"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJBonusTrig3"				, "BJBonusTrig3"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJBonusTrig4"				, "BJBonusTrig4"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJBonusTrig5"				, "BJBonusTrig5"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJBonusTrigAnticipation"	, "BJBonusTrigAnticipation"	, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJBonusTriggered"			, "BJBonusTriggered"		, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJCounterLoop1"				, "BJCounterLoop1"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJCounterLoop2"				, "BJCounterLoop2"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJCounterLoop3"				, "BJCounterLoop3"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJCounterLoop4"				, "BJCounterLoop4"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJFeatureAnticipation"		, "BJFeatureAnticipation"	, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJFeatureRiff"				, "BJFeatureRiff"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJIntro"					, "BJIntro"					, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJLargeJackLoop"			, "BJLargeJackLoop"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJLargeJackStinger"			, "BJLargeJackStinger"		, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJPaysMicroPay"				, "BJPaysMicroPay"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJPaysSmallPay1"			, "BJPaysSmallPay1"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJPaysSmallPay2"			, "BJPaysSmallPay2"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJPaysSmallPay3"			, "BJPaysSmallPay3"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJSmallJackLoop"			, "BJSmallJackLoop"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJSmallJackStinger"			, "BJSmallJackStinger"		, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJStinger"					, "BJStinger"				, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJStoryboard"				, "BJStoryboard"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJStoryboardAmb"			, "BJStoryboardAmb"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJCoinDropJackpot"			, "BJCoinDropJackpot"		, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJCoinAppear1"			    , "BJCoinAppear1"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJCoinAppear2"			    , "BJCoinAppear2"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJCoinAppear3"			    , "BJCoinAppear3"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJCoinAppear4"			    , "BJCoinAppear4"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJCoinAppear5"			    , "BJCoinAppear5"			, AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJCoinDrop1"			    , "BJCoinDrop1"			    , AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJCoinDrop2"			    , "BJCoinDrop2"			    , AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJCoinDrop3"			    , "BJCoinDrop3"			    , AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJCoinDrop4"			    , "BJCoinDrop4"			    , AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJCoinDrop5"			    , "BJCoinDrop5"			    , AssetType.Audio));
			assets.AddFileToLoad(new AssetData("SND_BJReelStop"					, "BJReelStop"				, AssetType.Audio));

			// Misc
			assets.AddFileToLoad(new AssetData("BillieJeanCoords"												, AssetType.Text));
			// Both of these are plain text assets: "BillieJeanCoords" feeds GetCoordLoader and
			// "BillyJean96" feeds GetMathLoader.
			assets.AddFileToLoad(new AssetData("BillyJean96"													, AssetType.Text));

			// Without this Add, the config built above is never handed to the base class, and the
			// names it registers are not part of any config.
			assetConfigs.Add(assets);
		}

		/// <summary>
		/// Resolves the names registered in InitAssetConfigs into the public fields. The tile maps
		/// are built first because the animations read their frame counts from them. Getters are
		/// called in groups: compositions, then particles, sounds, and finally coordinates, math
		/// and font.
		/// </summary>
		protected override void InitializeAssets()
		{
			// Base initialization runs before any of this game's lookups.
			base.InitializeAssets();


			// Twelve names, one per tile-map slot. "BGSymBonus" appears twice, so
			// GetPhantomTileMap is called twice with the same name, for slots 10 and 11.
			string[] pSymNames = new string[]{"BGSymWild", "BGSymA", "BGSymB", "BGSymC", "BGSymD", "BGSymE", "BGSymF", "BGSymG", "BGSymH", "BGSymI", "BGSymBonus", "BGSymBonus"};
			string[] symList;

			// The bound comes from the field's length. If pSymNames held fewer than 12 names,
			// pSymNames[i] would throw IndexOutOfRangeException.
			for (int i = 0; i < pTileMaps_Main.Length; i++)
			{
				// A fresh one-element array is made on every pass. GetPhantomTileMap takes a list
				// of names, and here that list always holds a single name.
				symList						= new string[1];
				symList[0]					= pSymNames[i];
				pTileMaps_Main[i]			= GetPhantomTileMap(symList);
			}

			// Uses a literal 12 rather than the array length. It relies on the loop above having
			// filled all 12 entries of pTileMaps_Main.
			for (int i = 0; i < 12; i++)
			{
				// Each animation passes the same tile map as both of its first two arguments and
				// spans frame 0 to GetNumFrames() - 1. For example, a map with 20 frames plays
				// frames 0 through 19. The trailing 16 is passed through unchanged.
				pAnims_Main[i]				= new AnimatingTileMap(pTileMaps_Main[i], pTileMaps_Main[i], 0, 0, pTileMaps_Main[i].GetNumFrames() - 1, 16);
			}

			// Keeps the main list's index layout: 0 is the wild, 1 to 9 are FGSymA to FGSymI, and
			// 10 and 11 are bonus. The same symbol index therefore selects the matching symbol in
			// either set.
			string[] pFreeSymNames			= new string[]{"BGSymWild", "FGSymA","FGSymB","FGSymC","FGSymD","FGSymE","FGSymF","FGSymG","FGSymH","FGSymI", "BGSymBonus", "BGSymBonus"};
			for (int i = 0; i < pTileMaps_Free.Length; i++)
			{
				symList						= new string[1];
				symList[0]					= pFreeSymNames[i];
				pTileMaps_Free[i]			= GetPhantomTileMap(symList);
			}

			for (int i = 0; i < 12; i++)
			{
				// Same frame-range rule as the main animations, applied to the free-game tile
				// maps.
				pAnims_Free[i]				= new AnimatingTileMap(pTileMaps_Free[i], pTileMaps_Free[i], 0, 0, pTileMaps_Free[i].GetNumFrames() - 1, 16);
			}

			// animating tilemap comps
			pAEComp_BG_Bkg12CutUp_AECompData				= GetAeComposition("BG_BkgCutUp_AECompData");

			// Loaded in file order, so index 0 is Feature1 and index 4 is Feature5.
			pAEComps_BG_Features[0]							= GetAeComposition("BG_Feature1_AECompData");
			pAEComps_BG_Features[1]							= GetAeComposition("BG_Feature2_AECompData");
			pAEComps_BG_Features[2]							= GetAeComposition("BG_Feature3_AECompData");
			pAEComps_BG_Features[3]							= GetAeComposition("BG_Feature4_AECompData");
			pAEComps_BG_Features[4]							= GetAeComposition("BG_Feature5_AECompData");

			// The mapping is reversed: the highest-numbered file goes into the lowest filled
			// index.
			pAEComps_CoinBounces[1]							= GetAeComposition("CoinBounce3_AECompData");
			pAEComps_CoinBounces[2]							= GetAeComposition("CoinBounce2_AECompData");
			pAEComps_CoinBounces[3]							= GetAeComposition("CoinBounce1_AECompData");

			// The base-game reel frame keeps whatever loop setting GetAeComposition gives it. Only
			// its free-game counterpart below is switched to looping.
			pAEComp_BG_ReelFrame_AECompData					= GetAeComposition("BG_ReelFrame_AECompData");
			pAEComp_FG_ReelFrame_AECompData					= GetAeComposition("FG_ReelFrame_AECompData");
			// In this method, looping is switched on for only three compositions: this frame, the
			// TransBKG loop and the wild pay.
			pAEComp_FG_ReelFrame_AECompData.SetLoopFlag(true);

			pAEComp_IntroMovie_Animation_AECompData			= GetAeComposition("IntroMovie_Animation_AECompData");

			// Separate base-game and free-game pay compositions, from BG_SymCPay and FG_SymCPay.
			pAEComp_BGSymC_Pay								= GetAeComposition("BG_SymCPay_AECompData");
			pAEComp_FGSymC_Pay								= GetAeComposition("FG_SymCPay_AECompData");

			// Slot order follows the help file numbers.
			pAEComps_Paytables[0]							= GetAeComposition("Help1_AECompData");
			pAEComps_Paytables[1]							= GetAeComposition("Help2_AECompData");

			// Each inner array must exist before its two slots are assigned. The outer array
			// starts with null entries, so writing [0][0] first would throw
			// NullReferenceException.
			pAEComps_TransIntro[0]							= new AnimatingAEComposition[2];
			pAEComps_TransIntro[0][0]						= GetAeComposition("FG_Intro1_ENTER_AECompData");
			pAEComps_TransIntro[0][1]						= GetAeComposition("FG_Intro1_EXIT_AECompData");

			pAEComps_TransIntro[1]							= new AnimatingAEComposition[2];
			pAEComps_TransIntro[1][0]						= GetAeComposition("FG_Intro2_ENTER_AECompData");
			pAEComps_TransIntro[1][1]						= GetAeComposition("FG_Intro2_EXIT_AECompData");

			pAEComps_TransIntro[2]							= new AnimatingAEComposition[2];
			pAEComps_TransIntro[2][0]						= GetAeComposition("FG_Intro3_ENTER_AECompData");
			pAEComps_TransIntro[2][1]						= GetAeComposition("FG_Intro3_EXIT_AECompData");

			// Stored as a flat two-slot array, with ENTER at 0 and EXIT at 1, matching the inner
			// order of each intro.
			pAEComps_TransOutro[0]							= GetAeComposition("FG_Outro_ENTER_AECompData");
			pAEComps_TransOutro[1]							= GetAeComposition("FG_Outro_EXIT_AECompData");

			pAEComp_FG_TransBKG_Loop_AECompData				= GetAeComposition("FG_TransBKG_Loop_AECompData");
			// Set right after the lookup, before any other code in this method could read the
			// field.
			pAEComp_FG_TransBKG_Loop_AECompData.SetLoopFlag(true);

			pAEComp_BGSymWILD_Pay							= GetAeComposition("BG_WildPay_AECompData");
			// Looping is set here for the wild pay composition, and the base-game SymC pay
			// composition keeps its default.
			pAEComp_BGSymWILD_Pay.SetLoopFlag(true);

			pAEComp_CoinSpin_AECompData						= GetAeComposition("CoinSpin_AECompData");

			// particles
			pParticle_IntroMovie_Animation					= GetNewParticleSystem("IntroMovie_Animation");
			// Keys match the particle names registered in InitAssetConfigs. For example,
			// "Anticipation" feeds pParticle_AnticipationEffect.
			pParticle_BGAmbient								= GetNewParticleSystem("BG_Ambient");
			pParticle_EnergyBurst							= GetNewParticleSystem("EnergyBurst");
			pParticle_TransInFX								= GetNewParticleSystem("TransInFX");
			pParticle_TransOutFX							= GetNewParticleSystem("TransOutFX");
			pParticle_SymA_PayAnim							= GetNewParticleSystem("SymA_PayAnim");
			pParticle_SymB_PayAnim							= GetNewParticleSystem("SymB_PayAnim");
			// Land levels 1 to 5 go into indices 0 to 4.
			pParticles_BONUS_Lands[0]						= GetNewParticleSystem("BG_SymBonus_Land_Lvl1");
			pParticles_BONUS_Lands[1]						= GetNewParticleSystem("BG_SymBonus_Land_Lvl2");
			pParticles_BONUS_Lands[2]						= GetNewParticleSystem("BG_SymBonus_Land_Lvl3");
			pParticles_BONUS_Lands[3]						= GetNewParticleSystem("BG_SymBonus_Land_Lvl4");
			pParticles_BONUS_Lands[4]						= GetNewParticleSystem("BG_SymBonus_Land_Lvl5");
			// The Trig systems go into pParticles_BONUS_Pays with the same index shift: Trig_Lvl1
			// is at index 0.
			pParticles_BONUS_Pays[0]						= GetNewParticleSystem("BG_SymBonus_Trig_Lvl1");
			pParticles_BONUS_Pays[1]						= GetNewParticleSystem("BG_SymBonus_Trig_Lvl2");
			pParticles_BONUS_Pays[2]						= GetNewParticleSystem("BG_SymBonus_Trig_Lvl3");
			pParticles_BONUS_Pays[3]						= GetNewParticleSystem("BG_SymBonus_Trig_Lvl4");
			pParticles_BONUS_Pays[4]						= GetNewParticleSystem("BG_SymBonus_Trig_Lvl5");
			pParticle_MJParticle							= GetNewParticleSystem("MJParticle");
			pParticle_AnticipationEffect					= GetNewParticleSystem("Anticipation");
			pParticle_SymWILD_Appear						= GetNewParticleSystem("SymWILD_Appear");

			// sounds
			pSamples_CreateWilds[0]							= GetPhantomSample("SND_BJCreateWild1");
			// These calls dispatch to the override at the end of this class, so every sample
			// fetched here gets the new-sound flag.
			pSamples_CreateWilds[1]							= GetPhantomSample("SND_BJCreateWild2");
			pSamples_CreateWilds[2]							= GetPhantomSample("SND_BJCreateWild3");
			pSamples_CreateWilds[3]							= GetPhantomSample("SND_BJCreateWild4");
			pSamples_CreateWilds[4]							= GetPhantomSample("SND_BJCreateWild5");
			// The single free-spins wild sound is kept apart from the five base-game CreateWild
			// sounds above.
			pSample_FGCreateWilds							= GetPhantomSample("SND_BJFreeSpinsCreateWilds");
			pSample_BJBonusIntro							= GetPhantomSample("SND_BJBonusIntro");
			pSample_BJBonusLoop								= GetPhantomSample("SND_BJBonusLoop");
			pSample_BJBonusLoopBangup						= GetPhantomSample("SND_BJBonusLoopBangup");
			pSample_BJBonusLoopStinger						= GetPhantomSample("SND_BJBonusLoopStinger");
			pSample_BJBonusOutro							= GetPhantomSample("SND_BJBonusOutro");
			// Index n receives SND_BJBonusTrig(n+1).
			pSamples_BJBonusTrigs[0]						= GetPhantomSample("SND_BJBonusTrig1");
			pSamples_BJBonusTrigs[1]						= GetPhantomSample("SND_BJBonusTrig2");
			pSamples_BJBonusTrigs[2]						= GetPhantomSample("SND_BJBonusTrig3");
			pSamples_BJBonusTrigs[3]						= GetPhantomSample("SND_BJBonusTrig4");
			pSamples_BJBonusTrigs[4]						= GetPhantomSample("SND_BJBonusTrig5");
			pSample_BJBonusTrigAnticipation					= GetPhantomSample("SND_BJBonusTrigAnticipation");
			pSample_BJBonusTriggered						= GetPhantomSample("SND_BJBonusTriggered");
			// Four counter loops, with index n receiving SND_BJCounterLoop(n+1).
			pSamples_BJCounterLoops[0]						= GetPhantomSample("SND_BJCounterLoop1");
			pSamples_BJCounterLoops[1]						= GetPhantomSample("SND_BJCounterLoop2");
			pSamples_BJCounterLoops[2]						= GetPhantomSample("SND_BJCounterLoop3");
			pSamples_BJCounterLoops[3]						= GetPhantomSample("SND_BJCounterLoop4");
			pSample_BJFeatureAnticipation					= GetPhantomSample("SND_BJFeatureAnticipation");
			pSample_BJFeatureRiff							= GetPhantomSample("SND_BJFeatureRiff");
			pSample_BJIntro									= GetPhantomSample("SND_BJIntro");
			pSample_BJLargeJackLoop							= GetPhantomSample("SND_BJLargeJackLoop");
			pSample_BJLargeJackStinger						= GetPhantomSample("SND_BJLargeJackStinger");
			pSample_BJPaysMicroPay							= GetPhantomSample("SND_BJPaysMicroPay");
			// Three small-pay sounds, with index n receiving SND_BJPaysSmallPay(n+1).
			pSamples_BJPaysSmallPays[0]						= GetPhantomSample("SND_BJPaysSmallPay1");
			pSamples_BJPaysSmallPays[1]						= GetPhantomSample("SND_BJPaysSmallPay2");
			pSamples_BJPaysSmallPays[2]						= GetPhantomSample("SND_BJPaysSmallPay3");
			pSample_BJSmallJackLoop							= GetPhantomSample("SND_BJSmallJackLoop");
			pSample_BJSmallJackStinger						= GetPhantomSample("SND_BJSmallJackStinger");
			pSample_BJStinger								= GetPhantomSample("SND_BJStinger");
			pSample_BJStoryboard							= GetPhantomSample("SND_BJStoryboard");
			pSample_BJStoryboardAmb							= GetPhantomSample("SND_BJStoryboardAmb");
			// Single samples are looked up by the same "SND_" keys registered in InitAssetConfigs.
			pSample_BJReelStop								= GetPhantomSample("SND_BJReelStop");
			pSample_BJCoinDropJackpot						= GetPhantomSample("SND_BJCoinDropJackpot");
			// Coin appear and coin drop sounds both map index n to file number n+1.
			pSamples_BJCoinAppear[0]						= GetPhantomSample("SND_BJCoinAppear1");
			pSamples_BJCoinAppear[1]						= GetPhantomSample("SND_BJCoinAppear2");
			pSamples_BJCoinAppear[2]						= GetPhantomSample("SND_BJCoinAppear3");
			pSamples_BJCoinAppear[3]						= GetPhantomSample("SND_BJCoinAppear4");
			pSamples_BJCoinAppear[4]						= GetPhantomSample("SND_BJCoinAppear5");
			pSamples_BJCoinDrop[0]						    = GetPhantomSample("SND_BJCoinDrop1");
			pSamples_BJCoinDrop[1]						    = GetPhantomSample("SND_BJCoinDrop2");
			pSamples_BJCoinDrop[2]						    = GetPhantomSample("SND_BJCoinDrop3");
			pSamples_BJCoinDrop[3]						    = GetPhantomSample("SND_BJCoinDrop4");
			pSamples_BJCoinDrop[4]						    = GetPhantomSample("SND_BJCoinDrop5");

			// misc
			pCoordLoader				= GetCoordLoader("BillieJeanCoords");
			// The key matches the "BillyJean96" text entry registered in InitAssetConfigs. Both
			// boolean arguments are passed as false.
			pMathLoader					= GetMathLoader("BillyJean96", false, false);
			// The key adds a trailing 1 to the "BillieJeanGameFontsFINAL" name, which
			// InitAssetConfigs registered with a count of 1. "GameFont_" is passed as the second
			// argument.
			pFont_GameFont				= GetPhantomFont("BillieJeanGameFontsFINAL1", "GameFont_");
		}

		/// <summary>
		/// Wraps the base lookup: it fetches the sample by its "SND_" key, then turns on
		/// bUseNewSoundFunctionality before returning it. Any caller of GetPhantomSample on this
		/// map, including InitializeAssets, gets the flag set.
		/// </summary>
		public override PhantomSample GetPhantomSample(string sSoundName)
		{
			PhantomSample sample					= base.GetPhantomSample(sSoundName);
			// The flag is set after the base lookup, so it replaces whatever value the base left
			// on the returned sample.
			sample.bUseNewSoundFunctionality		= true;

			return sample;
		}


	#endregion
	}
}
