/*
 * Loads and holds every texture, animation, particle effect, sound, font and data file one slot
 * game uses, and hands ready-made sprites to the rest of the program. InitAssetConfigs builds the
 * list of files to read from a single bundle. InitializeAssets then looks each one up by the same
 * names and stores it in a field, or builds sprite grids from it. Most getters return a sprite
 * built once in InitializeAssets, so every caller shares that one instance. The rest build a new
 * sprite on each call. Getter calls are only valid after InitializeAssets has filled the fields
 * and arrays they read.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.WealthOfTheDragon
{
	/// <summary>
	/// Extends AssetMap with this game's assets: the overridden InitAssetConfigs registers the
	/// files, the overridden InitializeAssets resolves them, and the public fields and getters
	/// expose the results to game code.
	/// </summary>
	public class WealthOfTheDragonAssetMap : AssetMap
	{
		/// <summary>
		/// Textures resolved by name from the JSON atlas data; each field is assigned once in
		/// InitializeAssets.
		/// </summary>
		public PhantomTexture pTexture_DragonJaw;
		public PhantomTexture pTexture_DragonSkull;
		public PhantomTexture pTexture_FGLockFrame;
		public PhantomTexture pTexture_ReelFrameBase;
		public PhantomTexture pTexture_ReelFrameFG;
		public PhantomTexture pTexture_ReelFrameGlow;
		public PhantomTexture pTexture_ReelPlate;
		public PhantomTexture pTexture_Symbol_Bonus1;
		/// <summary>
		/// Reel symbol tile maps indexed by symbol id (16 slots); InitializeAssets fills the main
		/// array so that ids 0, 1 and 4 to 12 hold real tile maps.
		/// </summary>
		public AnimatingTileMap[] pAnimTileMap_MainStaticSymbols;
		public AnimatingTileMap[] pAnimTileMap_FreeStaticSymbols;
		/// <summary>
		/// Its own tile map for the wild symbol, separate from slot 0 of the main static symbol
		/// array even though both use the same tile name.
		/// </summary>
		public AnimatingTileMap pAnimTileMap_WildSymbol;
		public AnimatingAEComposition pAEComp_FG_Intro_AECompData;
		public AnimatingAEComposition pAEComp_FG_Tally_AECompData;
		public AnimatingAEComposition pAEComp_Help_Page01_AECompData;
		public AnimatingAEComposition pAEComp_Help_Page02_AECompData;
		public AnimatingAEComposition pAEComp_Help_Page03_AECompData;
		public AnimatingAEComposition pAEComp_Help_Page04_AECompData;
		/// <summary>
		/// The four help page compositions in page order, so index 0 is page 1 and index 3 is page
		/// 4.
		/// </summary>
		public AnimatingAEComposition[] pAEComp_HelpPages;
		public AnimatingAEComposition pAEComp_Reels_BaseDragonTrigger_AECompData;
		public AnimatingAEComposition pAEComp_Reels_Base_AECompData;
		public AnimatingAEComposition pAEComp_Reels_FGDragonTrigger_AECompData;
		public AnimatingAEComposition pAEComp_Reels_FG_AECompData;
		public AnimatingAEComposition pAEComp_SYM_Anim_ATall_AECompData;
		public AnimatingAEComposition pAEComp_SYM_Anim_A_AECompData;
		public AnimatingAEComposition pAEComp_SYM_Anim_Bonus_AECompData;
		public AnimatingAEComposition pAEComp_SYM_Anim_B_AECompData;
		public AnimatingAEComposition pAEComp_SYM_Anim_C_AECompData;
		public AnimatingAEComposition pAEComp_SYM_Anim_FGLock_AECompData;
		public AnimatingAEComposition pAEComp_SYM_Anim_JackpotLevel1_AECompData;
		public AnimatingAEComposition pAEComp_SYM_Anim_JackpotLevel2_AECompData;
		public AnimatingAEComposition pAEComp_SYM_Anim_JackpotLevel3_AECompData;
		public AnimatingAEComposition pAEComp_SYM_Anim_JackpotLevel4_AECompData;
		public AnimatingAEComposition pAEComp_SYM_Anim_JackpotLevel5_AECompData;
		public AnimatingAEComposition pAEComp_SYM_Anim_JackpotLevel6_AECompData;
		public AnimatingAEComposition pAEComp_SYM_Anim_JackpotLevel7_AECompData;
		public AnimatingAEComposition pAEComp_SYM_Anim_JackpotLevel8_AECompData;
		public AnimatingAEComposition pAEComp_SYM_Anim_JackpotLevel9_AECompData;
		public AnimatingAEComposition pAEComp_Help_Warning_AECompData;
		/// <summary>
		/// Ten entries where index 0 is null and index n holds the level n composition, so a
		/// jackpot level from 1 to 9 can be used as the index directly.
		/// </summary>
		public AnimatingAEComposition[] pAEComp_JackpotLevels;
		public AnimatingAEComposition pAEComp_SYM_Anim_Wild_AECompData;
		public AnimatingAEComposition pAEComp_DragonFire;
		/// <summary>
		/// Particle system templates; most are cloned for each sprite that shows them, not drawn
		/// directly.
		/// </summary>
		public NewPhantomParticleSystem pParticleSystem_BonusParticle;
		public NewPhantomParticleSystem pParticleSystem_Bonus_Land;
		public NewPhantomParticleSystem pParticleSystem_DragonFire;
		public NewPhantomParticleSystem pParticleSystem_Jackpot_Lvl1_Particle;
		public NewPhantomParticleSystem pParticleSystem_Jackpot_Lvl2_Particle;
		public NewPhantomParticleSystem pParticleSystem_Jackpot_Lvl3_Particle;
		public NewPhantomParticleSystem pParticleSystem_Jackpot_Lvl4_Particle;
		public NewPhantomParticleSystem pParticleSystem_Jackpot_Lvl5_Particle;
		public NewPhantomParticleSystem pParticleSystem_Jackpot_Lvl6_Particle;
		public NewPhantomParticleSystem pParticleSystem_Jackpot_Lvl7_Particle;
		public NewPhantomParticleSystem pParticleSystem_Jackpot_Lvl8_Particle;
		public NewPhantomParticleSystem pParticleSystem_Jackpot_Lvl9_Particle;
		/// <summary>
		/// Same layout as pAEComp_JackpotLevels: index 0 null, and indices 1 to 9 hold the level 1
		/// to 9 particle systems.
		/// </summary>
		public NewPhantomParticleSystem[] pParticle_Jackpots;
		public NewPhantomParticleSystem pParticleSystem_LockParticle;
		/// <summary>
		/// A 5 by 4 grid indexed [reel][row], with each cell holding its own particle sprite made
		/// from a Clone of the lock particle system.
		/// </summary>
		public PhantomSprite[][] pSprite_LockParticles;
		/// <summary>
		/// Per-reel symbol particle sprites, one for each of five reels, read through
		/// GetSymbolParticle; the field initializer fixes the length at 5 to match the reel loop in
		/// InitializeAssets.
		/// </summary>
		private PhantomSprite[] pSprite_AParticles = new PhantomSprite[5];
		private PhantomSprite[] pSprite_BParticles = new PhantomSprite[5];
		private PhantomSprite[] pSprite_CParticles = new PhantomSprite[5];
		private PhantomSprite[] pSprite_BonusParticles = new PhantomSprite[5];
		/// <summary>
		/// A 5 by 4 grid indexed [reel][row] of wild-particle sprites, read through
		/// GetBurnAnimation.
		/// </summary>
		public PhantomSprite[][] pSprite_BurnParticles;
		public NewPhantomParticleSystem pParticleSystem_ReelAmbience;
		public NewPhantomParticleSystem pParticleSystem_SymAParticle;
		public NewPhantomParticleSystem pParticleSystem_SymBParticle;
		public NewPhantomParticleSystem pParticleSystem_SymCParticle;
		public NewPhantomParticleSystem pParticleSystem_TallALandingParticle;
		public NewPhantomParticleSystem pParticleSystem_WildParticle;
		/// <summary>
		/// Ten slots where 0 stays null and slots 1 to 9 hold the animated jackpot sprite for that
		/// level.
		/// </summary>
		public PhantomSprite[] pSprite_Jackpots;
		/// <summary>
		/// Ten slots where 0 stays null and slots 1 to 9 hold the jackpot particle sprite for that
		/// level.
		/// </summary>
		public PhantomSprite[] pSprite_JackpotParticles;
		/// <summary>
		/// Four tall-landing particle sprites, each on its own Clone, returned by GetTwoTallFire
		/// with a valid index range of 0 to 3.
		/// </summary>
		private PhantomSprite[] pSprite_TallFire;
		/// <summary>
		/// Five slots of which only 0, 2 and 4 are filled, so GetBonusLandingParticleSprite returns
		/// null for reels 1 and 3.
		/// </summary>
		private PhantomSprite[] pSprite_BonusLanding;
		/// <summary>
		/// Built once and shared: GetDragonFireSprite and GetFireBreathingParticleEffect return
		/// these same two instances on every call.
		/// </summary>
		private PhantomSprite pSprite_DragonFire;
		private PhantomSprite pSprite_FireBreathingParticle;
		/// <summary>
		/// Sound samples, each replaced in InitializeAssets by the sample looked up under its
		/// "SND_" key.
		/// </summary>
		public PhantomSample pSample_WDActivateCreateWilds = new PhantomSample();
		public PhantomSample pSample_WDAnticipation = new PhantomSample();
		public PhantomSample pSample_WDBonus = new PhantomSample();
		public PhantomSample pSample_WDBonusIntro = new PhantomSample();
		public PhantomSample pSample_WDBonusMusic = new PhantomSample();
		public PhantomSample pSample_WDBonusMusicCounter = new PhantomSample();
		public PhantomSample pSample_WDBonusMusicStinger = new PhantomSample();
		public PhantomSample pSample_WDBonusOutro = new PhantomSample();
		public PhantomSample pSample_WDBonusTrig1 = new PhantomSample();
		public PhantomSample pSample_WDBonusTrig2 = new PhantomSample();
		public PhantomSample pSample_WDBonusTrig3 = new PhantomSample();
		public PhantomSample pSample_WDCounterLoop1 = new PhantomSample();
		public PhantomSample pSample_WDCounterLoop2 = new PhantomSample();
		public PhantomSample pSample_WDCounterLoop3 = new PhantomSample();
		/// <summary>
		/// Holds the three counter loop samples in order, so index 0 is loop 1.
		/// </summary>
		public PhantomSample[] pSample_NormalCounterLoops;
		public PhantomSample pSample_WDCreateWilds = new PhantomSample();
		public PhantomSample pSample_WDDragonTrig1 = new PhantomSample();
		public PhantomSample pSample_WDDragonTrig2 = new PhantomSample();
		public PhantomSample pSample_WDDragonTrig3 = new PhantomSample();
		public PhantomSample pSample_WDDragonTrig4 = new PhantomSample();
		public PhantomSample pSample_WDDragonTrig5 = new PhantomSample();
		/// <summary>
		/// Holds dragon trigger samples 1 to 5 at indices 0 to 4.
		/// </summary>
		public PhantomSample[] pSample_WDDragonTrig;
		/// <summary>
		/// Three entries that all refer to the same WDStinger sample, so any index from 0 to 2
		/// plays the same sound.
		/// </summary>
		public PhantomSample[] pSample_NormalCounterStingers;
		public PhantomSample pSample_WDEgg = new PhantomSample();
		public PhantomSample pSample_WDEye = new PhantomSample();
		public PhantomSample pSample_WDFlag = new PhantomSample();
		public PhantomSample pSample_WDIntro = new PhantomSample();
		public PhantomSample pSample_WDLargeJackLoop = new PhantomSample();
		public PhantomSample pSample_WDLargeJackStinger = new PhantomSample();
		public PhantomSample pSample_WDLavaAmb = new PhantomSample();
		public PhantomSample pSample_WDMicroPay = new PhantomSample();
		public PhantomSample pSample_WDSmallJackLoop = new PhantomSample();
		public PhantomSample pSample_WDSmallJackStinger = new PhantomSample();
		public PhantomSample pSample_WDSmallPay1 = new PhantomSample();
		public PhantomSample pSample_WDSmallPay2 = new PhantomSample();
		public PhantomSample pSample_WDSmallPay3 = new PhantomSample();
		/// <summary>
		/// Replaced in InitializeAssets by an array holding small pay samples 1 to 3 at indices 0
		/// to 2.
		/// </summary>
		public PhantomSample[] pSample_SmallPays = new PhantomSample[3];
		public PhantomSample pSample_WDStinger = new PhantomSample();
		public PhantomSample pSample_WDStoryboard = new PhantomSample();
		public PhantomSample pSample_WDStoryboardAmb = new PhantomSample();
		public PhantomSample pSample_WDTreasureTrig = new PhantomSample();
		public PhantomSample pSample_WDWinProgressiveJackpot = new PhantomSample();
		/// <summary>
		/// Font1 glyphs under the "Jackpot_" prefix; GetJackpotFont wraps this one font in a new
		/// sprite each time.
		/// </summary>
		private PhantomFont JackpotFont;
		/// <summary>
		/// Data read from the two text assets registered last in InitAssetConfigs.
		/// </summary>
		public CoordLoader pCoordLoader_WealthOfTheDragon;
		public MathLoader pMathLoader_WealthOfTheDragon;
		/// <summary>
		/// Only passes the atlas to AssetMap; every field stays at its initializer value until
		/// InitializeAssets runs.
		/// </summary>
		public WealthOfTheDragonAssetMap(Atlas atlas) : base(atlas){}
		/// <summary>
		/// Registers every file this game needs in one AssetConfig; the names given here are the
		/// keys InitializeAssets later looks up, so renaming one means changing both methods.
		/// </summary>
		protected override void InitAssetConfigs (){
			// Runs first so that the configs AssetMap registers come before this game's config in
			// assetConfigs.
			base.InitAssetConfigs ();
			// Everything below is read from this one bundle.
			AssetConfig WealthOfTheDragonAssetConfig = new AssetConfig ("WealthOfTheDragon.unity3d");
			// Adds the atlas JSON files for the "Alpha" and "NonAlpha" groups; the meaning of the
			// count arguments lies in AssetMapHelper.
			AssetMapHelper.AddJsonFilesToAssetConfig(WealthOfTheDragonAssetConfig,"Alpha",1);
			AssetMapHelper.AddJsonFilesToAssetConfig(WealthOfTheDragonAssetConfig,"NonAlpha",3);
			// Font data that both GetPhantomFont calls read, under the "Jackpot_" and "Tally_"
			// prefixes.
			WealthOfTheDragonAssetConfig.AddFileToLoad (new JsonAssetData ("Font1"));
			// Each After Effects composition is wrapped with the inherited view width and height;
			// the particle systems further down receive no view size.
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("FG_Intro_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("FG_Tally_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("Help_Page01_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("Help_Page02_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("Help_Page03_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("Help_Page04_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("Reels_BaseDragonTrigger_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("Reels_Base_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("Reels_FGDragonTrigger_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("Reels_FG_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("SYM_Anim_ATall_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("SYM_Anim_A_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("SYM_Anim_Bonus_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("SYM_Anim_B_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("SYM_Anim_C_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("SYM_Anim_FGLock_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("SYM_Anim_JackpotLevel1_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("SYM_Anim_JackpotLevel2_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("SYM_Anim_JackpotLevel3_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("SYM_Anim_JackpotLevel4_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("SYM_Anim_JackpotLevel5_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("SYM_Anim_JackpotLevel6_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("SYM_Anim_JackpotLevel7_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("SYM_Anim_JackpotLevel8_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("SYM_Anim_JackpotLevel9_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("SYM_Anim_Wild_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			// Registered as "Reels_DragonFire_AECompData" but stored in the pAEComp_DragonFire
			// field, so a search by field name will not find this key.
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("Reels_DragonFire_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("Help_Warning_AECompData",typeof(AnimatingAEComposition),viewWidth,viewHeight));
			// Particle system data wrapped as NewPhantomParticleSystem, later fetched by
			// GetNewParticleSystem under the same name.
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("BonusParticle",typeof(NewPhantomParticleSystem)));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("Bonus_Land",typeof(NewPhantomParticleSystem)));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("DragonFire",typeof(NewPhantomParticleSystem)));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("Jackpot_Lvl1_Particle",typeof(NewPhantomParticleSystem)));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("Jackpot_Lvl2_Particle",typeof(NewPhantomParticleSystem)));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("Jackpot_Lvl3_Particle",typeof(NewPhantomParticleSystem)));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("Jackpot_Lvl4_Particle",typeof(NewPhantomParticleSystem)));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("Jackpot_Lvl5_Particle",typeof(NewPhantomParticleSystem)));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("Jackpot_Lvl6_Particle",typeof(NewPhantomParticleSystem)));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("Jackpot_Lvl7_Particle",typeof(NewPhantomParticleSystem)));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("Jackpot_Lvl8_Particle",typeof(NewPhantomParticleSystem)));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("Jackpot_Lvl9_Particle",typeof(NewPhantomParticleSystem)));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("LockParticle",typeof(NewPhantomParticleSystem)));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("ReelAmbience",typeof(NewPhantomParticleSystem)));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("SymAParticle",typeof(NewPhantomParticleSystem)));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("SymBParticle",typeof(NewPhantomParticleSystem)));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("SymCParticle",typeof(NewPhantomParticleSystem)));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("TallALandingParticle",typeof(NewPhantomParticleSystem)));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new WrappedAssetData ("WildParticle",typeof(NewPhantomParticleSystem)));
			// The first argument is the lookup key that GetPhantomSample uses, with an "SND_"
			// prefix; the second is the audio file name without it.
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDActivateCreateWilds","WDActivateCreateWilds",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDAnticipation","WDAnticipation",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDBonus","WDBonus",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDBonusIntro","WDBonusIntro",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDBonusMusic","WDBonusMusic",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDBonusMusicCounter","WDBonusMusicCounter",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDBonusMusicStinger","WDBonusMusicStinger",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDBonusOutro","WDBonusOutro",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDBonusTrig1","WDBonusTrig1",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDBonusTrig2","WDBonusTrig2",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDBonusTrig3","WDBonusTrig3",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDCounterLoop1","WDCounterLoop1",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDCounterLoop2","WDCounterLoop2",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDCounterLoop3","WDCounterLoop3",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDCreateWilds","WDCreateWilds",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDDragonTrig1","WDDragonTrig1",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDDragonTrig2","WDDragonTrig2",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDDragonTrig3","WDDragonTrig3",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDDragonTrig4","WDDragonTrig4",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDDragonTrig5","WDDragonTrig5",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDEgg","WDEgg",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDEye","WDEye",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDFlag","WDFlag",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDIntro","WDIntro",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDLargeJackLoop","WDLargeJackLoop",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDLargeJackStinger","WDLargeJackStinger",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDLavaAmb","WDLavaAmb",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDMicroPay","WDMicroPay",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDSmallJackLoop","WDSmallJackLoop",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDSmallJackStinger","WDSmallJackStinger",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDSmallPay1","WDSmallPay1",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDSmallPay2","WDSmallPay2",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDSmallPay3","WDSmallPay3",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDStinger","WDStinger",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDStoryboard","WDStoryboard",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDStoryboardAmb","WDStoryboardAmb",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDTreasureTrig","WDTreasureTrig",AssetType.Audio));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("SND_WDWinProgressiveJackpot","WDWinProgressiveJackpot",AssetType.Audio));
			// Plain text assets, read later by GetCoordLoader and GetMathLoader.
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("WOTDCoords",AssetType.Text));
			WealthOfTheDragonAssetConfig.AddFileToLoad (new AssetData ("WealthOfTheDragon94",AssetType.Text));
			// Nothing is queued for loading until the filled config is added to the inherited
			// list.
			assetConfigs.Add (WealthOfTheDragonAssetConfig);
		}
		/// <summary>
		/// Resolves every registered file into fields and builds the cached sprites; the getters
		/// below depend on the arrays created here.
		/// </summary>
		protected override void InitializeAssets()
		{
			// Runs the base setup before any lookup in this method.
			base.InitializeAssets ();
			// GetPhantomTileMap takes an array of tile names, so each symbol name is wrapped in a
			// one-element array.
			string[] sSymbolsA = new string[] { "SymbolA"};
			string[] sSymbolsB = new string[] { "SymbolB"};
			string[] sSymbolsC = new string[] { "SymbolC"};
			string[] sSymbolsD = new string[] { "SymbolD"};
			string[] sSymbolsE = new string[] { "SymbolE"};
			string[] sSymbolsF = new string[] { "SymbolF"};
			string[] sSymbolsG = new string[] { "SymbolG"};
			string[] sSymbolsH = new string[] { "SymbolH"};
			string[] sSymbolsI = new string[] { "SymbolI"};
			string[] sSymbolsJ = new string[] { "SymbolJ"};
			string[] sSymbolsWild = new string[] { "SymbolWild" };

			// Texture names here refer to atlas entries, which need not match the field names; for
			// example, pTexture_Symbol_Bonus1 reads "SymbolBonus".
			pTexture_DragonJaw = GetPhantomTextureFromJSON ("DragonJaw");
			pTexture_DragonSkull = GetPhantomTextureFromJSON ("DragonSkull");
			pTexture_FGLockFrame = GetPhantomTextureFromJSON ("FGLockFrame");
			pTexture_ReelFrameBase = GetPhantomTextureFromJSON ("ReelFrameBase");
			pTexture_ReelFrameFG = GetPhantomTextureFromJSON ("ReelFrameFG");
			pTexture_ReelFrameGlow = GetPhantomTextureFromJSON ("ReelFrameGlow");
			pTexture_ReelPlate = GetPhantomTextureFromJSON ("ReelPlate");
			pTexture_Symbol_Bonus1 = GetPhantomTextureFromJSON ("SymbolBonus");
			// Both arrays get 16 slots, one for each symbol id that the main array handles below.
			pAnimTileMap_MainStaticSymbols = new AnimatingTileMap[16];
			pAnimTileMap_FreeStaticSymbols = new AnimatingTileMap[16];

			// Slot 0 is the wild, slot 1 is A, and slots 4 to 12 are B to J, so symbol ids are not
			// consecutive letters: B sits at 4, not 2.
			pAnimTileMap_MainStaticSymbols [0] = new AnimatingTileMap(GetPhantomTileMap (sSymbolsWild), null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols [1] = new AnimatingTileMap (GetPhantomTileMap (sSymbolsA), null, 0, 0, 0, 16);
			// Slots 2, 3, 13, 14 and 15 get a parameterless AnimatingTileMap, so every slot of the
			// main array is non-null, although those five have no tile map behind them.
			pAnimTileMap_MainStaticSymbols [2] = new AnimatingTileMap ();
			pAnimTileMap_MainStaticSymbols [4] = new AnimatingTileMap (GetPhantomTileMap (sSymbolsB), null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols [13] = new AnimatingTileMap ();
			pAnimTileMap_MainStaticSymbols [5] = new AnimatingTileMap (GetPhantomTileMap (sSymbolsC), null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols [6] = new AnimatingTileMap (GetPhantomTileMap (sSymbolsD), null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols [7] = new AnimatingTileMap (GetPhantomTileMap (sSymbolsE), null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols [8] = new AnimatingTileMap (GetPhantomTileMap (sSymbolsF), null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols [9] = new AnimatingTileMap (GetPhantomTileMap (sSymbolsG), null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols [10] = new AnimatingTileMap (GetPhantomTileMap (sSymbolsH), null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols [11] = new AnimatingTileMap (GetPhantomTileMap (sSymbolsI), null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols [12] = new AnimatingTileMap (GetPhantomTileMap (sSymbolsJ), null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols [14] = new AnimatingTileMap ();
			pAnimTileMap_MainStaticSymbols [3] = new AnimatingTileMap ();
			pAnimTileMap_MainStaticSymbols [15] = new AnimatingTileMap ();
			// Built from the same "SymbolWild" tile name as slot 0 but as a separate
			// AnimatingTileMap object.
			pAnimTileMap_WildSymbol = new AnimatingTileMap (GetPhantomTileMap (sSymbolsWild), null, 0, 0, 0, 16);
			pAEComp_FG_Intro_AECompData = GetAeComposition ("FG_Intro_AECompData");
			pAEComp_FG_Tally_AECompData = GetAeComposition ("FG_Tally_AECompData");
			pAEComp_Help_Page01_AECompData = GetAeComposition ("Help_Page01_AECompData");
			pAEComp_Help_Page02_AECompData = GetAeComposition ("Help_Page02_AECompData");
			pAEComp_Help_Page03_AECompData = GetAeComposition ("Help_Page03_AECompData");
			pAEComp_Help_Page04_AECompData = GetAeComposition ("Help_Page04_AECompData");
			// Built only after all four page compositions are assigned, because the array stores
			// the references the fields hold at this point.
			pAEComp_HelpPages = new AnimatingAEComposition[4] { pAEComp_Help_Page01_AECompData, pAEComp_Help_Page02_AECompData, pAEComp_Help_Page03_AECompData, pAEComp_Help_Page04_AECompData };
			pAEComp_Reels_BaseDragonTrigger_AECompData = GetAeComposition ("Reels_BaseDragonTrigger_AECompData");
			pAEComp_Reels_Base_AECompData = GetAeComposition ("Reels_Base_AECompData");
			pAEComp_Reels_FGDragonTrigger_AECompData = GetAeComposition ("Reels_FGDragonTrigger_AECompData");
			pAEComp_Reels_FG_AECompData = GetAeComposition ("Reels_FG_AECompData");
			pAEComp_SYM_Anim_ATall_AECompData = GetAeComposition ("SYM_Anim_ATall_AECompData");
			pAEComp_SYM_Anim_A_AECompData = GetAeComposition ("SYM_Anim_A_AECompData");
			pAEComp_SYM_Anim_Bonus_AECompData = GetAeComposition ("SYM_Anim_Bonus_AECompData");
			pAEComp_SYM_Anim_B_AECompData = GetAeComposition ("SYM_Anim_B_AECompData");
			pAEComp_SYM_Anim_C_AECompData = GetAeComposition ("SYM_Anim_C_AECompData");
			pAEComp_SYM_Anim_FGLock_AECompData = GetAeComposition ("SYM_Anim_FGLock_AECompData");
			pAEComp_SYM_Anim_JackpotLevel1_AECompData = GetAeComposition ("SYM_Anim_JackpotLevel1_AECompData");
			pAEComp_SYM_Anim_JackpotLevel2_AECompData = GetAeComposition ("SYM_Anim_JackpotLevel2_AECompData");
			pAEComp_SYM_Anim_JackpotLevel3_AECompData = GetAeComposition ("SYM_Anim_JackpotLevel3_AECompData");
			pAEComp_SYM_Anim_JackpotLevel4_AECompData = GetAeComposition ("SYM_Anim_JackpotLevel4_AECompData");
			pAEComp_SYM_Anim_JackpotLevel5_AECompData = GetAeComposition ("SYM_Anim_JackpotLevel5_AECompData");
			pAEComp_SYM_Anim_JackpotLevel6_AECompData = GetAeComposition ("SYM_Anim_JackpotLevel6_AECompData");
			pAEComp_SYM_Anim_JackpotLevel7_AECompData = GetAeComposition ("SYM_Anim_JackpotLevel7_AECompData");
			pAEComp_SYM_Anim_JackpotLevel8_AECompData = GetAeComposition ("SYM_Anim_JackpotLevel8_AECompData");
			pAEComp_SYM_Anim_JackpotLevel9_AECompData = GetAeComposition ("SYM_Anim_JackpotLevel9_AECompData");
			pAEComp_Help_Warning_AECompData = GetAeComposition ("Help_Warning_AECompData");
			// Index 0 is null on purpose so that level n maps to index n; the jackpot loop below
			// starts at 1 for the same reason.
			pAEComp_JackpotLevels = new AnimatingAEComposition[]{ null, pAEComp_SYM_Anim_JackpotLevel1_AECompData,pAEComp_SYM_Anim_JackpotLevel2_AECompData, pAEComp_SYM_Anim_JackpotLevel3_AECompData, pAEComp_SYM_Anim_JackpotLevel4_AECompData, pAEComp_SYM_Anim_JackpotLevel5_AECompData, pAEComp_SYM_Anim_JackpotLevel6_AECompData, pAEComp_SYM_Anim_JackpotLevel7_AECompData, pAEComp_SYM_Anim_JackpotLevel8_AECompData, pAEComp_SYM_Anim_JackpotLevel9_AECompData };
			pAEComp_SYM_Anim_Wild_AECompData = GetAeComposition ("SYM_Anim_Wild_AECompData");
			pAEComp_DragonFire = GetAeComposition ("Reels_DragonFire_AECompData");
			pParticleSystem_BonusParticle = GetNewParticleSystem ("BonusParticle");
			pParticleSystem_Bonus_Land = GetNewParticleSystem ("Bonus_Land");
			pParticleSystem_DragonFire = GetNewParticleSystem ("DragonFire");
			pParticleSystem_Jackpot_Lvl1_Particle = GetNewParticleSystem ("Jackpot_Lvl1_Particle");
			pParticleSystem_Jackpot_Lvl2_Particle = GetNewParticleSystem ("Jackpot_Lvl2_Particle");
			pParticleSystem_Jackpot_Lvl3_Particle = GetNewParticleSystem ("Jackpot_Lvl3_Particle");
			pParticleSystem_Jackpot_Lvl4_Particle = GetNewParticleSystem ("Jackpot_Lvl4_Particle");
			pParticleSystem_Jackpot_Lvl5_Particle = GetNewParticleSystem ("Jackpot_Lvl5_Particle");
			pParticleSystem_Jackpot_Lvl6_Particle = GetNewParticleSystem ("Jackpot_Lvl6_Particle");
			pParticleSystem_Jackpot_Lvl7_Particle = GetNewParticleSystem ("Jackpot_Lvl7_Particle");
			pParticleSystem_Jackpot_Lvl8_Particle = GetNewParticleSystem ("Jackpot_Lvl8_Particle");
			pParticleSystem_Jackpot_Lvl9_Particle = GetNewParticleSystem ("Jackpot_Lvl9_Particle");
			// Same layout as pAEComp_JackpotLevels, so one level number indexes both arrays.
			pParticle_Jackpots = new NewPhantomParticleSystem[]{ null, pParticleSystem_Jackpot_Lvl1_Particle, pParticleSystem_Jackpot_Lvl2_Particle, pParticleSystem_Jackpot_Lvl3_Particle, pParticleSystem_Jackpot_Lvl4_Particle, pParticleSystem_Jackpot_Lvl5_Particle, pParticleSystem_Jackpot_Lvl6_Particle, pParticleSystem_Jackpot_Lvl7_Particle, pParticleSystem_Jackpot_Lvl8_Particle, pParticleSystem_Jackpot_Lvl9_Particle };
			pParticleSystem_LockParticle = GetNewParticleSystem ("LockParticle");
			// Only the outer array is created here; each reel's row array is created inside the
			// loop below.
			pSprite_LockParticles = new PhantomSprite[5][];
			pParticleSystem_ReelAmbience = GetNewParticleSystem ("ReelAmbience");
			// Sets the ambience system to loop as soon as it is fetched, before any code reads the
			// field.
			pParticleSystem_ReelAmbience.SetLoopFlag (true);
			pParticleSystem_SymAParticle = GetNewParticleSystem ("SymAParticle");
			pParticleSystem_SymBParticle = GetNewParticleSystem ("SymBParticle");
			pParticleSystem_SymCParticle = GetNewParticleSystem ("SymCParticle");
			pParticleSystem_TallALandingParticle = GetNewParticleSystem ("TallALandingParticle");
			pParticleSystem_WildParticle = GetNewParticleSystem ("WildParticle");
			// Created before the loop because the loop fills the burn grid and the lock grid
			// together.
			pSprite_BurnParticles = new PhantomSprite[5][];
			// Five reels by four rows: both grids, and the four per-reel particle arrays, depend
			// on these bounds.
			for (int reelIndex = 0; reelIndex < 5; reelIndex++)
			{
				pSprite_LockParticles [reelIndex] = new PhantomSprite[4];
				pSprite_BurnParticles [reelIndex] = new PhantomSprite[4];
				for (int rowIndex = 0; rowIndex < 4; rowIndex++) {
					// Each cell gets its own Clone of the template system, so the 20 lock sprites
					// and the 20 burn sprites run separate particle instances.
					pSprite_LockParticles [reelIndex] [rowIndex] = PhantomSpriteFactory.CreateParticleSprite (pParticleSystem_LockParticle.Clone (), new PhantomPoint (), 1, true, true);
					pSprite_BurnParticles [reelIndex] [rowIndex] = PhantomSpriteFactory.CreateParticleSprite (pParticleSystem_WildParticle.Clone (), new PhantomPoint (), 1, true, true);
				}
				// One sprite per reel for the A, B, C and bonus particles, each on a Clone of its
				// template and positioned at (0, 0).
				pSprite_AParticles [reelIndex] = PhantomSpriteFactory.CreateParticleSprite (pParticleSystem_SymAParticle.Clone (), new PhantomPoint (0, 0), 1, true, true);
				pSprite_BParticles [reelIndex] = PhantomSpriteFactory.CreateParticleSprite (pParticleSystem_SymBParticle.Clone (), new PhantomPoint (0, 0), 1, true, true);
				pSprite_CParticles [reelIndex] = PhantomSpriteFactory.CreateParticleSprite (pParticleSystem_SymCParticle.Clone (), new PhantomPoint (0, 0), 1, true, true);
				pSprite_BonusParticles [reelIndex] = PhantomSpriteFactory.CreateParticleSprite (pParticleSystem_BonusParticle.Clone (), new PhantomPoint (0, 0), 1, true, true);
			}
			// Reads the coordinate and math text assets registered at the end of InitAssetConfigs.
			pCoordLoader_WealthOfTheDragon = GetCoordLoader ("WOTDCoords");
			pMathLoader_WealthOfTheDragon = GetMathLoader ("WealthOfTheDragon94", false, false);
			// Ten slots so the index matches the jackpot level from 1 to 9; slot 0 is never
			// filled.
			pSprite_Jackpots = new PhantomSprite[10];
			pSprite_JackpotParticles = new PhantomSprite[10];
			// Starts at 1 because index 0 of both source arrays is null.
			for (int index = 1; index < 10; index++) {
				// Passes the stored particle system straight to the factory without Clone, unlike
				// the reel sprites above, so each level's sprite uses the system object held in
				// pParticle_Jackpots.
				pSprite_JackpotParticles [index] = PhantomSpriteFactory.CreateParticleSprite (pParticle_Jackpots [index], new PhantomPoint (0.5f, 0.5f), 1, true, true);
				pSprite_Jackpots [index] = PhantomSpriteFactory.CreateAnimatingAECompSprite (pAEComp_JackpotLevels [index], new PhantomPoint (0.5f, 0.5f), 1);
			}
			pSample_WDActivateCreateWilds = GetPhantomSample ("SND_WDActivateCreateWilds");
			pSample_WDAnticipation = GetPhantomSample ("SND_WDAnticipation");
			pSample_WDBonus = GetPhantomSample ("SND_WDBonus");
			pSample_WDBonusIntro = GetPhantomSample ("SND_WDBonusIntro");
			pSample_WDBonusMusic = GetPhantomSample ("SND_WDBonusMusic");
			pSample_WDBonusMusicCounter = GetPhantomSample ("SND_WDBonusMusicCounter");
			pSample_WDBonusMusicStinger = GetPhantomSample ("SND_WDBonusMusicStinger");
			pSample_WDBonusOutro = GetPhantomSample ("SND_WDBonusOutro");
			pSample_WDBonusTrig1 = GetPhantomSample ("SND_WDBonusTrig1");
			pSample_WDBonusTrig2 = GetPhantomSample ("SND_WDBonusTrig2");
			pSample_WDBonusTrig3 = GetPhantomSample ("SND_WDBonusTrig3");
			pSample_WDCounterLoop1 = GetPhantomSample ("SND_WDCounterLoop1");
			pSample_WDCounterLoop2 = GetPhantomSample ("SND_WDCounterLoop2");
			pSample_WDCounterLoop3 = GetPhantomSample ("SND_WDCounterLoop3");
			// Built after all three loop samples are fetched, because the array stores the
			// references the fields hold at this point.
			pSample_NormalCounterLoops = new PhantomSample[]{ pSample_WDCounterLoop1, pSample_WDCounterLoop2, pSample_WDCounterLoop3 };
			pSample_WDCreateWilds = GetPhantomSample ("SND_WDCreateWilds");
			pSample_WDDragonTrig1 = GetPhantomSample ("SND_WDDragonTrig1");
			pSample_WDDragonTrig2 = GetPhantomSample ("SND_WDDragonTrig2");
			pSample_WDDragonTrig3 = GetPhantomSample ("SND_WDDragonTrig3");
			pSample_WDDragonTrig4 = GetPhantomSample ("SND_WDDragonTrig4");
			pSample_WDDragonTrig5 = GetPhantomSample ("SND_WDDragonTrig5");
			// Order matters: index 0 is trigger 1 and index 4 is trigger 5.
			pSample_WDDragonTrig = new PhantomSample[]{ pSample_WDDragonTrig1, pSample_WDDragonTrig2,pSample_WDDragonTrig3 ,pSample_WDDragonTrig4 ,pSample_WDDragonTrig5 };
			pSample_WDEgg = GetPhantomSample ("SND_WDEgg");
			pSample_WDEye = GetPhantomSample ("SND_WDEye");
			pSample_WDFlag = GetPhantomSample ("SND_WDFlag");
			pSample_WDIntro = GetPhantomSample ("SND_WDIntro");
			pSample_WDLargeJackLoop = GetPhantomSample ("SND_WDLargeJackLoop");
			pSample_WDLargeJackStinger = GetPhantomSample ("SND_WDLargeJackStinger");
			pSample_WDLavaAmb = GetPhantomSample ("SND_WDLavaAmb");
			pSample_WDMicroPay = GetPhantomSample ("SND_WDMicroPay");
			pSample_WDSmallJackLoop = GetPhantomSample ("SND_WDSmallJackLoop");
			pSample_WDSmallJackStinger = GetPhantomSample ("SND_WDSmallJackStinger");
			pSample_WDSmallPay1 = GetPhantomSample ("SND_WDSmallPay1");
			pSample_WDSmallPay2 = GetPhantomSample ("SND_WDSmallPay2");
			pSample_WDSmallPay3 = GetPhantomSample ("SND_WDSmallPay3");
			// Replaces the three-slot array from the field initializer with the three fetched
			// samples.
			pSample_SmallPays = new PhantomSample[]{ pSample_WDSmallPay1, pSample_WDSmallPay2, pSample_WDSmallPay3 };
			pSample_WDStinger = GetPhantomSample ("SND_WDStinger");
			// All three entries point at WDStinger, so callers indexing by counter step get the
			// same stinger for each.
			pSample_NormalCounterStingers = new PhantomSample[]{ pSample_WDStinger, pSample_WDStinger, pSample_WDStinger };
			pSample_WDStoryboard = GetPhantomSample ("SND_WDStoryboard");
			pSample_WDStoryboardAmb = GetPhantomSample ("SND_WDStoryboardAmb");
			pSample_WDTreasureTrig = GetPhantomSample ("SND_WDTreasureTrig");
			pSample_WDWinProgressiveJackpot = GetPhantomSample ("SND_WDWinProgressiveJackpot");
			// Only glyphs named with the "Jackpot_" prefix are taken from Font1; GetTallyFont
			// reads the same font data with the "Tally_" prefix.
			JackpotFont = GetPhantomFont ("Font1", "Jackpot_");
			// Four separate Clones of the tall landing system, one for each valid index of
			// GetTwoTallFire.
			pSprite_TallFire = new PhantomSprite[4]{ PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_TallALandingParticle.Clone(),new PhantomPoint(),1,true,true),PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_TallALandingParticle.Clone(),new PhantomPoint(),1,true,true),PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_TallALandingParticle.Clone(),new PhantomPoint(),1,true,true),PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_TallALandingParticle.Clone(),new PhantomPoint(),1,true,true) };
			pSprite_BonusLanding = new PhantomSprite[5];
			// index * 2 fills slots 0, 2 and 4 for index 0, 1 and 2; slots 1 and 3 stay null.
			for (int index = 0; index < 3; index++) {
				pSprite_BonusLanding [(index * 2)] = PhantomSpriteFactory.CreateParticleSprite (pParticleSystem_Bonus_Land.Clone (), new PhantomPoint (), 1, true, true);
			}
			// Builds the fire-breathing sprite from a fresh GetNewParticleSystem("DragonFire")
			// call rather than from the pParticleSystem_DragonFire field.
			pSprite_FireBreathingParticle = PhantomSpriteFactory.CreateParticleSprite (GetNewParticleSystem ("DragonFire"), new PhantomPoint (0.5f, 0.5f), 1, true, true);
			// The sprite is built from a Clone of the dragon fire composition, not from the object
			// stored in pAEComp_DragonFire itself.
			pSprite_DragonFire = PhantomSpriteFactory.CreateAnimatingAECompSprite (pAEComp_DragonFire.Clone() as AnimatingAEComposition , new PhantomPoint (0.5f, 0.5f), 1 );
		}
		/// <summary>
		/// Returns the shared landing sprite for a reel; iReel 0, 2 and 4 give a sprite, 1 and 3
		/// give null, and values outside 0 to 4 throw IndexOutOfRangeException.
		/// </summary>
		public PhantomSprite GetBonusLandingParticleSprite(int iReel)
		{
			return pSprite_BonusLanding [iReel];
		}
		/// <summary>
		/// Returns one of the four shared tall-landing sprites; iReel must be 0 to 3.
		/// </summary>
		public PhantomSprite GetTwoTallFire(int iReel)
		{
			return pSprite_TallFire [iReel];
		}
		/// <summary>
		/// Chooses the particle by symbol id: 1 gives A, 4 gives B, 13 gives the bonus particle,
		/// and any other id falls through to C. For example, GetSymbolParticle(7, 2) returns the C
		/// sprite for reel 2. reelID must be 0 to 4, and the same sprite instance is returned on
		/// every call for that reel.
		/// </summary>
		public PhantomSprite GetSymbolParticle(int iParticleNumber, int reelID)
		{
			switch (iParticleNumber) {
			case 1:
				return pSprite_AParticles [reelID];
			case 4:
				return pSprite_BParticles [reelID];
			case 13:
				return pSprite_BonusParticles [reelID];
			default:
				return pSprite_CParticles [reelID];
			}

		}
		/// <summary>
		/// Returns the shared sprite for levels 1 to 9; level 0 returns null, and 10 or more throws
		/// IndexOutOfRangeException.
		/// </summary>
		public PhantomSprite GetJackpotSprite(int iLevel)
		{
			return pSprite_Jackpots [iLevel];
		}
		/// <summary>
		/// Looks the font up again on every call instead of caching it as JackpotFont is cached.
		/// </summary>
		public PhantomFont GetTallyFont()
		{
			return GetPhantomFont ("Font1", "Tally_");
		}
		/// <summary>
		/// Creates a new frame sprite on each call, centred at the given point, so callers can hold
		/// several at once.
		/// </summary>
		public PhantomSprite GetLockedBorder(PhantomPoint pPoint_Mid)
		{
			return PhantomSpriteFactory.CreateTextureSprite (GetPhantomTextureFromJSON ("FGLockFrame"), pPoint_Mid, 0);
		}
		/// <summary>
		/// false selects the base-game dragon trigger composition and true selects the free-spins
		/// one; a new sprite is created on each call.
		/// </summary>
		public PhantomSprite GetReelShrinkingSprite(bool bFreeSpins)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite (GetAeComposition ((!bFreeSpins) ? "Reels_BaseDragonTrigger_AECompData" : "Reels_FGDragonTrigger_AECompData"), new PhantomPoint (0.5f, 0.5f), 0);
		}
		/// <summary>
		/// Returns the one fire-breathing sprite built in InitializeAssets, so every caller shares
		/// it.
		/// </summary>
		public PhantomSprite GetFireBreathingParticleEffect()
		{
			return pSprite_FireBreathingParticle;
		}
		/// <summary>
		/// Creates a new text sprite on each call from the "Jackpot_Text" atlas entry.
		/// </summary>
		public PhantomSprite GetJackpotText()
		{
			return PhantomSpriteFactory.CreateTextureSprite (GetPhantomTextureFromJSON ("Jackpot_Text"), new PhantomPoint (), 1);
		}

		/// <summary>
		/// Returns the one cached dragon fire sprite; every caller shares it.
		/// </summary>
		public PhantomSprite GetDragonFireSprite()
		{
			return pSprite_DragonFire;
		}

		/// <summary>
		/// Wraps the cached jackpot font in a new sprite with empty text on each call.
		/// </summary>
		public PhantomSprite GetJackpotFont()
		{
			return PhantomSpriteFactory.CreateFontSprite (JackpotFont, new PhantomPoint (), 1, "", 1);
		}
		/// <summary>
		/// i is the reel from 0 to 4 and j is the row from 0 to 3; both index the burn grid built
		/// in InitializeAssets.
		/// </summary>
		public PhantomSprite GetBurnAnimation(int i,int j)
		{
			return pSprite_BurnParticles [i] [j];
		}
		/// <summary>
		/// Same [reel][row] bounds as GetBurnAnimation, but reads the lock-particle grid.
		/// </summary>
		public PhantomSprite GetLockingBurnAnimation(int iReel,int iRow)
		{
			return pSprite_LockParticles [iReel] [iRow];
		}
	}
}
