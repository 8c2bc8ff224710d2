/*
 * Declares and fills all the textures, tile maps, fonts, animation compositions, particle systems,
 * sounds, coordinates and math data that the Ooh Aah Dracula slot uses, as an AssetMap built from
 * an Atlas. InitAssetConfigs registers the files to load from the OohAahDracula.unity3d bundle,
 * each under a string key. InitializeAssets later looks up those same keys through the inherited
 * getters and stores the results in public fields and arrays that other game code reads. Many
 * arrays hold one entry per reel or grave: slot 0 takes the looked-up object and later slots take
 * what Clone() returns. A few accessors return the intro and reel-stop sounds and rectangles from
 * the coordinate data. GetPhantomSample is overridden so that every sample fetched through it has
 * bUseNewSoundFunctionality set.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OohAahDracula
{

/// <summary>
/// AssetMap for Ooh Aah Dracula
/// </summary>
public class OohAahDraculaAssetMap : AssetMap
{
	#region Tile Map Variables

	// Free Spins Game		
	public AnimatingTileMap[] _pAnimTileMap_FreeStaticSymbols;
	
	// Heart Attack
	public AnimatingTileMap[] _pAnimTileMap_HeartAttackStaticSymbols;
	
	// Main Game
	public AnimatingTileMap[] _pAnimTileMap_MainStaticSymbols;
	
	// Standalone Textures
	public PhantomTexture _pTexture_ChangeBetBKG;
	/// <summary>
	/// Single textures for the Deadly Spins and graveyard screens. InitializeAssets fills each one
	/// from a JSON atlas entry whose name can differ from the field name. For example,
	/// _pTexture_DeadlySpinsReamining reads the entry "DeadlySpinsRemain".
	/// </summary>
	public PhantomTexture _pTexture_DeadlySpinsButton;
	public PhantomTexture _pTexture_DeadlySpinsButtonGlow;
	public PhantomTexture _pTexture_DeadlySpinsReamining;
	public PhantomTexture _pTexture_DeadlySpinsExitButton;
	public PhantomTexture _pTexture_DeadlySpinsRepeatButton;
	public PhantomTexture _pTexture_DeadlySpins;
	public PhantomTexture _pTexture_PickMe;
	public PhantomTexture _pTexture_EvenDeadlier;
	/// <summary>
	/// These two are tile maps, not single textures. Each one is built in InitializeAssets from a
	/// whole list of symbol names: gold names for the first field, gray names for the second.
	/// </summary>
	public PhantomTileMap _pTileMap_WildSelection;
	public PhantomTileMap _pTileMap_GrayWildSelection;
	public PhantomTexture _pTexture_PressStartText;
	public PhantomTexture _pTexture_PickAGrave;
	public PhantomTexture _pTexture_CollectPrize;
	public PhantomTexture _pTexture_RejectPrize;
	public PhantomTexture _pTexture_BonusButtonFrame;

	#endregion  Tile Map Variables

	#region Texture Variables

	/// <summary>
	/// Six graves, each with a gray variant and a glow variant at the same index. Slot k holds the
	/// images numbered k+1, so index 2 holds Graves03, GravesGrey03 and GravesGlow03.
	/// </summary>
	public PhantomTexture		[]	_pTexture_Graves				= new	PhantomTexture				[6];
	public PhantomTexture		[]	_pTexture_GrayGraves			= new	PhantomTexture				[6];
	public PhantomTexture		[]	_pTextures_GraveGlows			= new	PhantomTexture				[6];

	#endregion Texture Variables

	#region Font Variables

	/// <summary>
	/// All five fonts come from the "Fonts1" set. Each is chosen by the prefix passed as the second
	/// argument of GetPhantomFont.
	/// </summary>
	public PhantomFont _pFont_PickemFont;
	public PhantomFont _pFont_TallyFont;
	public PhantomFont _pFont_Prize;
	public PhantomFont _pFont_PrizeGrays;
	public PhantomFont _pFont_DeadlySpinsFont;
	
	#endregion
	
	#region AE Comps

	// Base Game
	public AnimatingAEComposition _aeComp_BaseBackground;
	
	/// <summary>
	/// Heart Attack background, read from the Backgrounds_Heart_AECompData composition.
	/// </summary>
	public AnimatingAEComposition _aeComp_HeartAttackBackground;
	
	// Free Spins Game
	public AnimatingAEComposition _aeComp_FreespinBackground;
	
	// Deadly Spins
	public AnimatingAEComposition _aeComp_DeadlyChoice;
	/// <summary>
	/// Filled from the Backgrounds_ReelDividers_AECompData composition.
	/// </summary>
	public AnimatingAEComposition _aeComp_Chains;
	
	// Pickem
	public AnimatingAEComposition _aeComp_GraveyardBackground;
	
	// _Deadly Spins Win
	public AnimatingAEComposition _aeComp_DeadlySpinsSelected;
	/// <summary>
	/// Win-screen compositions. _aeComp_StakeItButtonGlow is read from
	/// Animations_ButtonFrameGlow_AECompData, and _aeComp_RedX from
	/// Animations_RoundRedX_AECompData.
	/// </summary>
	public AnimatingAEComposition _aeComp_EvenDeadlierSelected;
	public AnimatingAEComposition _aeComp_RoundSymbolRipple;
	public AnimatingAEComposition _aeComp_Tally;
	public AnimatingAEComposition _aeComp_RedX;
	public AnimatingAEComposition _aeComp_RoundFrameGlow;
	public AnimatingAEComposition _aeComp_StakeItButtonGlow;
	
	// Bonus Game
	// Pickem
	public AnimatingAEComposition		[]	_aeComp_BonusRound				= new AnimatingAEComposition		[3];
	
	// Paycharts
	public AnimatingAEComposition		[]	_aeComp_Paycharts				= new	AnimatingAEComposition		[7];
	
	// Animated Symbols
	public AnimatingAEComposition		[][]_aeComp_SymbolAnims				= new	AnimatingAEComposition		[23][];
	
	public AnimatingTileMap				[][]_pAnims_Symbols					= new	AnimatingTileMap			[4][];

	#endregion
	
	#region Particle Variables

	/// <summary>
	/// One reel-anticipation system per reel. InitializeAssets puts the looked-up system in slot 0
	/// and a Clone() of it in each of slots 1 to 4.
	/// </summary>
	public NewPhantomParticleSystem		[]	_pPart_ReelAnticipation			= new	NewPhantomParticleSystem	[5];
	public NewPhantomParticleSystem		[]	_pPart_Celebrations				= new	NewPhantomParticleSystem	[3];

	/// <summary>
	/// This instance exists only until InitializeAssets replaces it with the system registered as
	/// "GraveyardTransition". Every other field given a new instance at its declaration is likewise
	/// replaced there.
	/// </summary>
	public NewPhantomParticleSystem			_pPart_GraveyardTransition		= new	NewPhantomParticleSystem	();
	public NewPhantomParticleSystem			_pPart_SuperGraveyardTransition	= new	NewPhantomParticleSystem	();

	/// <summary>
	/// Six entries, matching the six graves. Slot 0 is the looked-up system and slots 1 to 5 are
	/// clones, built in the same loop as _pPart_GraveNotSelected.
	/// </summary>
	public NewPhantomParticleSystem		[]	_pPart_BonusSymbolSelection		= new	NewPhantomParticleSystem	[6];
	public NewPhantomParticleSystem			_pPart_GraveSelected			= new	NewPhantomParticleSystem	();
	public NewPhantomParticleSystem		[]	_pPart_GraveNotSelected			= new	NewPhantomParticleSystem	[6];

	/// <summary>
	/// Sized 5 like _pPart_ReelAnticipation and filled in the same five-pass loop, with clones in
	/// slots 1 to 4.
	/// </summary>
	public NewPhantomParticleSystem		[] _pPart_WildOverlay				= new	NewPhantomParticleSystem	[5];
	public NewPhantomParticleSystem		[] _pPart_LogoOverlay				= new	NewPhantomParticleSystem	[5];
	
	#endregion

	#region Sound Variables

	/// <summary>
	/// InitializeAssets replaces this with the loader built from the OohAahDracula_Coords text
	/// file. GetSymbolRect, GetClipRectForReel and the grave rect arrays return rects from that
	/// file only once that has run.
	/// </summary>
	public CoordLoader _coordLoader_Game							= new CoordLoader					();

	/// <summary>
	/// Ten payline win sounds. Index k holds SND_wingan(k+1), so index 0 is wingan1 and index 9 is
	/// wingan10.
	/// </summary>
	public PhantomSample	[]	_pSamples_PaylineWin					= new PhantomSample	[10];
	/// <summary>
	/// Four reel spin sounds, filled from NorvaTix01 to NorvaTix04.
	/// </summary>
	public PhantomSample	[]	_pSamples_NorvaTix						= new PhantomSample	[4];
	public PhantomSample	[]	_pSamples_FSIntro						= new PhantomSample	[3];
	public PhantomSample	[]	_pSamples_FSLoop						= new PhantomSample	[3];
	public PhantomSample	[]	_pSamples_FSEnd							= new PhantomSample	[3];
	
	/// <summary>
	/// Each single sample below starts as an empty instance. InitializeAssets replaces it through
	/// the overridden GetPhantomSample.
	/// </summary>
	public PhantomSample		_pSample_ReelStop						= new PhantomSample	();
	/// <summary>
	/// Filled from the same SND_bell2 key as _pSample_Bell, so both fields play the same file.
	/// </summary>
	public PhantomSample		_pSample_BonusLanded					= new PhantomSample	();
	public PhantomSample		_pSample_PanelFSEffectA					= new PhantomSample	();
	public PhantomSample		_pSample_TripleHeartBeat				= new PhantomSample	();
	public PhantomSample		_pSample_BattyLaugh2					= new PhantomSample	();
	public PhantomSample		_pSample_Respin							= new PhantomSample	();
	public PhantomSample		_pSample_Button							= new PhantomSample	();
	public PhantomSample		_pSample_B2Selection					= new PhantomSample	();
	public PhantomSample		_pSample_Bell							= new PhantomSample	();
	public PhantomSample		_pSample_TransitionIn					= new PhantomSample	();
	public PhantomSample		_pSample_MegaSpinsIntro					= new PhantomSample	();
	public PhantomSample		_pSample_MegaSpinsLoop					= new PhantomSample	();
	public PhantomSample		_pSample_MegaSpinsEnd					= new PhantomSample	();
	public PhantomSample		_pSample_OADGraveyardCountUp				= new PhantomSample	();
	public PhantomSample		_pSample_GraveyardLoop					= new PhantomSample	();
	public PhantomSample		_pSample_GraveyardWin					= new PhantomSample	();
	public PhantomSample		_pSample_FSWin							= new PhantomSample	();
	public PhantomSample		_pSample_FeatureEnd						= new PhantomSample	();
	public PhantomSample		_pSample_WildReveal						= new PhantomSample	();
	public PhantomSample		_pSample_WildSelect						= new PhantomSample	();
	public PhantomSample		_pSample_FSWait							= new PhantomSample	();
	public PhantomSample		_pSample_FSWait2						= new PhantomSample	();
	public PhantomSample		_pSample_LightningSmoke					= new PhantomSample	();
	public PhantomSample		_pSample_Scratch						= new PhantomSample	();
	
	// Countups
	public PhantomSample		_pSample_Intro							= new PhantomSample	();
	/// <summary>
	/// Countup sounds, filled from SND_CoinWin, SND_bankwin0 to SND_bankwin2 and SND_jackpot.
	/// </summary>
	public PhantomSample		_pSample_CoinWin						= new PhantomSample	();
	public PhantomSample		_pSample_BankWin0						= new PhantomSample	();
	public PhantomSample		_pSample_BankWin1						= new PhantomSample	();
	public PhantomSample		_pSample_BankWin2						= new PhantomSample	();
	public PhantomSample		_pSample_Jackpot						= new PhantomSample	();

	#endregion

	#region Other Variables
	
	/// <summary>
	/// Built last in InitializeAssets, from the OohAahDracula96 text asset via
	/// GetOohAahDraculaMathLoader. The field itself is typed as the base MathLoader.
	/// </summary>
	public MathLoader _mathLoader_Game;

	/// <summary>
	/// Grave rectangles in two rows. Row 0 reads coordinate rects 76 down to 72 and row 1 reads 88
	/// down to 83, so a higher slot index takes a lower rect index.
	/// </summary>
	public PhantomRect[][] _pRectGraveCoords		= new PhantomRect[2][];
	/// <summary>
	/// Glow rectangles, laid out like _pRectGraveCoords. Row 0 reads rects 71 down to 67 and row 1
	/// reads 82 down to 77.
	/// </summary>
	public PhantomRect[][] _pRectGraveGlowCoords	= new PhantomRect[2][];

	#endregion
	
	/// <summary>
	/// Constructor
	/// </summary>
	/// <param name="atlas">Atlas object</param>
	public OohAahDraculaAssetMap(Atlas atlas) : base(atlas)
	{
	}

	/// <summary>
	/// Initializes the asset configurations
	/// </summary>
	protected override void InitAssetConfigs()
	{
		// Base configurations are set up first. This method then appends one more config to the
		// inherited assetConfigs list.
		base.InitAssetConfigs();
		
		// A single counter, reused by every loop in the method.
		int i = 0;
		// Scene Assets
		var ooasConfig = new AssetConfig("OohAahDracula.unity3d");
		// Registers the numbered JSON atlas sets for this bundle: two alpha sets, one font set and
		// four non-alpha sets. AssetMapHelper builds the file names from each prefix and count.
		AssetMapHelper.AddJsonFilesToAssetConfig(ooasConfig, "Alpha", 2);
		AssetMapHelper.AddJsonFilesToAssetConfig(ooasConfig, "Fonts", 1);
		AssetMapHelper.AddJsonFilesToAssetConfig(ooasConfig, "NonAlpha", 4);
		// Payline data, loaded as a text asset under the key OohAahDraculaPaylineConfig.
		ooasConfig.AddFileToLoad(new AssetData("OohAahDraculaPaylineConfig", AssetType.Text));
		// Each composition name serves as both its key and its file name. InitializeAssets fetches
		// compositions by these exact strings through GetAeComposition, so a rename here needs the
		// matching change there.
		string[] Compositions = {"Animations_ButtonFrameGlow_AECompData", 
									"Animations_DeadlyButtonGlow_AECompData",
									"Animations_RoundFrameGlow_AECompData",
									"Animations_RoundRedX_AECompData",
									"Animations_RoundSymbolRipple_AECompData",
									"Backgrounds_Base_AECompData",
									"Backgrounds_FG_AECompData",
									"Backgrounds_Heart_AECompData",
									"Backgrounds_Pickem_AECompData",
									"Backgrounds_ReelDividers_AECompData",
									"Bonus_RoundOne_AECompData",
									"Bonus_RoundTwo_AECompData",
									"Bonus_RoundThree_AECompData",
									"DeadlySpins_DeadlyChoice_AECompData",
									"DeadlySpins_DeadlySpins_AECompData",
									"DeadlySpins_EvenDeadlier_AECompData",
									"HelpAE_Page01_AECompData",
									"HelpAE_Page02_AECompData",
									"HelpAE_Page03_AECompData",
									"HelpAE_Page04_AECompData",
									"HelpAE_Page05_AECompData",
									"HelpAE_Page06_AECompData",
									"HelpAE_Page07_AECompData",
									"HelpAE_Page08_AECompData",
									"HelpAE_Page09_AECompData",
									"HelpAE_Page10_AECompData",
									"SymbolAnims_Ace_AECompData",
									"SymbolAnims_Castle_AECompData",
									"SymbolAnims_Dracula_AECompData",
									"SymbolAnims_Heart_AECompData",
									"SymbolAnims_Jack_AECompData",
									"SymbolAnims_King_AECompData",
									"SymbolAnims_Logo_AECompData",
									"SymbolAnims_Queen_AECompData",
									"SymbolAnims_Ten_AECompData",
									"SymbolAnims_Vamp_AECompData",
									"SymbolAnims_Wild_AECompData",
									"SymbolAnims_Wolf_AECompData",
									"Tally_TallyAEComp_AECompData"
								};
		for(i=0; i<Compositions.Length; i++)
		{
			// Every composition is wrapped with the map's inherited viewWidth and viewHeight, so
			// all of them share one view size.
			ooasConfig.AddFileToLoad(new WrappedAssetData(Compositions[i], Compositions[i], typeof(AnimatingAEComposition), viewWidth, viewHeight));
		}

		// Sounds
		string[] Sounds = { "B2Selection",
								"bankwin0",
								"bankwin1",
								"bankwin2",
								"BattyLaugh2",
								"bell2",
								"button",
								"CoinWin",
								"featend",
								"Freespins1Intro",
								"Freespins2Intro",
							  	"Freespins3Intro",
								"freespins1loop",
								"freespins2loop",
								"freespins3loop",
								"Freespins1End",
								"Freespins2End",
								"Freespins3End",
								"fswait",
								"FSWait2",
								"FSwin",
								"gyarddap",
								"gyardwin",
								"jackpot",
								"lightningsmoke",
								"MegaSpinsIntro",
								"megaspinsloop",
								"MegaSpinsEnd",
								"OADGraveyardCountUp",
								"OhhAhhDractitleFast",
								"PanelFSEffectA",
								"NorvaTix01",
								"NorvaTix02",
								"NorvaTix03",
								"NorvaTix04",
								"respin",
								"rstop",
								"Scratch",
								"transitionin",
								"tripleheartbeat",
								"WildReveal",
								"wildSelect",
								"wingan1",
								"wingan2",
								"wingan3",
								"wingan4",
								"wingan5",
								"wingan6",
								"wingan7",
								"wingan8",
								"wingan9",
								"wingan10"
							};
		// Each sound file is registered under "SND_" plus its file name. For example, "rstop"
		// becomes "SND_rstop", which is the string InitializeAssets passes to GetPhantomSample.
		for(i=0; i<Sounds.Length; i++)
		{
			ooasConfig.AddFileToLoad(new AssetData("SND_" + Sounds[i], Sounds[i], AssetType.Audio));
		}

		string[] Particles = {		"BonusGraveNotSelected"			,
									"BonusGraveSelected"			,
									"BonusSymbolSelection"			,
									"CelebrationBigWin"				,
									"CelebrationJackpot"			,
									"CelebrationMegaWin"			,
									"GraveyardTransition"			,
									"LogoSymbolOverlay"				,
									"ReelAnticipation"				,
									"SuperGraveyardTransition"		,
									"WildSymbolOverlay"				};
		// Particle systems are registered under their plain names, and InitializeAssets fetches
		// each one by that same name.
		for(i=0; i<Particles.Length; i++)
		{
			// Unlike the compositions, particle entries are wrapped with a type only and take no
			// view size.
			ooasConfig.AddFileToLoad(new WrappedAssetData(Particles[i],	typeof(NewPhantomParticleSystem)));
		}

		// OohAahDracula_Coords feeds GetCoordLoader and OohAahDracula96 feeds
		// GetOohAahDraculaMathLoader, both in InitializeAssets.
		string[] JSONFiles = { "OohAahDracula_Coords", 
							   "OohAahDracula96"
							};
		for(i=0; i<JSONFiles.Length; i++)
		{
			ooasConfig.AddFileToLoad(new AssetData(JSONFiles[i], AssetType.Text));
		}

		// Adds the one config built above to the inherited assetConfigs list.
		assetConfigs.Add(ooasConfig);
	}

	/// <summary>
	/// Initializes all graphical assets
	/// </summary>
	protected override void InitializeAssets()
	{
		// Base assets are initialised before this class reads its own keys.
		base.InitializeAssets();

		// Symbol names
		int i,j;
		// Static symbol names, indexed by symbol id. Id 0 is SymbolM, ids 1 to 11 are SymbolA to
		// SymbolL (with J before I), and id 12 is BlackSymbol.
		string[][] FreeSymbolFileNames;
		FreeSymbolFileNames = new string[13][];

		FreeSymbolFileNames[	0]= new	string[1] {"SymbolM"}	;
		FreeSymbolFileNames[ 	1]= new	string[1] {"SymbolA"}	;
		FreeSymbolFileNames[ 	2]= new	string[1] {"SymbolB"}	;
		FreeSymbolFileNames[ 	3]= new	string[1] {"SymbolC"}	;
		FreeSymbolFileNames[ 	4]= new	string[1] {"SymbolD"}	;
		FreeSymbolFileNames[ 	5]= new	string[1] {"SymbolE"}	;
		FreeSymbolFileNames[ 	6]= new	string[1] {"SymbolF"}	;
		FreeSymbolFileNames[ 	7]= new	string[1] {"SymbolG"}	;
		FreeSymbolFileNames[ 	8]= new	string[1] {"SymbolH"}	;
		FreeSymbolFileNames[ 	9]= new	string[1] {"SymbolJ"}	;
		FreeSymbolFileNames[ 	10]= new string[1] {"SymbolI"}	;
		FreeSymbolFileNames[ 	11]= new string[1] {"SymbolL"}	;
		FreeSymbolFileNames[ 	12]= new string[1] {"BlackSymbol"}	;
		
		// Twenty-three free-spin symbol names. Ids 0 to 10 repeat the main list, ids 11 and 12 are
		// BlackSymbol, and ids 13 to 22 are the WildSymbol variants. The wilds follow the same
		// letter order as ids 1 to 10, so id k pairs with id k+12; for example, id 9 SymbolJ pairs
		// with id 21 WildSymbolJ.
		string[][] FreeSymbolAnimations = new string[23][];
		FreeSymbolAnimations[	0]= 	new string[1] {"SymbolM"}		;
		FreeSymbolAnimations[ 	1]= 	new string[1] {"SymbolA"}		;
		FreeSymbolAnimations[ 	2]=		new string[1] {"SymbolB"}		;
		FreeSymbolAnimations[ 	3]=		new string[1] {"SymbolC"}		;
		FreeSymbolAnimations[ 	4]=		new string[1] {"SymbolD"}		;
		FreeSymbolAnimations[ 	5]= 	new string[1] {"SymbolE"}		;
		FreeSymbolAnimations[ 	6]= 	new string[1] {"SymbolF"}		;
		FreeSymbolAnimations[ 	7]= 	new string[1] {"SymbolG"}		;
		FreeSymbolAnimations[ 	8]= 	new string[1] {"SymbolH"}		;
		FreeSymbolAnimations[ 	9]= 	new string[1] {"SymbolJ"}		;
		FreeSymbolAnimations[ 	10]= 	new string[1] {"SymbolI"}		;
		FreeSymbolAnimations[ 	11]= 	new string[1] {"BlackSymbol"}	;
		FreeSymbolAnimations[ 	12]= 	new string[1] {"BlackSymbol"}	;		// Duplicate of black Symbol
		FreeSymbolAnimations[ 	13]= 	new string[1] {"BlackSymbol"}	;		// Duplicate of black Symbol
		
		FreeSymbolAnimations[	13]=	new string[1] {"WildSymbolA"}	;
		FreeSymbolAnimations[ 	14]= 	new string[1] {"WildSymbolB"}	;
		FreeSymbolAnimations[ 	15]= 	new string[1] {"WildSymbolC"}	;
		FreeSymbolAnimations[ 	16]= 	new string[1] {"WildSymbolD"}	;
		FreeSymbolAnimations[ 	17]= 	new string[1] {"WildSymbolE"}	;
		FreeSymbolAnimations[ 	18]= 	new string[1] {"WildSymbolF"}	;
		FreeSymbolAnimations[ 	19]= 	new string[1] {"WildSymbolG"}	;
		FreeSymbolAnimations[ 	20]= 	new string[1] {"WildSymbolH"}	;
		FreeSymbolAnimations[ 	21]= 	new string[1] {"WildSymbolJ"}	;
		FreeSymbolAnimations[ 	22]= 	new string[1] {"WildSymbolI"}	;
		
		// The gold and gray lists hold 11 names each in the same order, with the logo at both 0
		// and 1. An index into either wild-selection tile map therefore picks the same symbol in
		// gold or gray.
		string[] WildSymbolFileNames = {"LogoGoldSymbol",
										"LogoGoldSymbol",
										"DraculaGoldSymbol",
										"CastleGoldSymbol",
										"WolfGoldSymbol",
										"VampGoldSymbol",
										"AGoldSymbol",
										"KGoldSymbol",
										"QGoldSymbol",
										"JGoldSymbol",
										"TenGoldSymbol"
		};
		
		string[] GrayWildSymbolFileNames = {"LogoGraySymbol",
											"LogoGraySymbol",
											"DraculaGraySymbol",
											"CastleGraySymbol",
											"WolfGraySymbol",
											"VampGraySymbol",
											"AGraySymbol",
											"KGraySymbol",
											"QGraySymbol",
											"JGraySymbol",
											"TenGraySymbol"
		};

		//******************/
		// Tile Map Init
		//******************/
		_pAnimTileMap_MainStaticSymbols	= new AnimatingTileMap[13];
		// One animating tile map for each of the 13 main symbol ids, with the loop bound taken
		// from the array length. The trailing arguments are identical for every entry.
		for(i=0; i<_pAnimTileMap_MainStaticSymbols.Length; i++)
		{
			_pAnimTileMap_MainStaticSymbols[	i] =	new AnimatingTileMap(	GetPhantomTileMap(FreeSymbolFileNames[i]),	null,	0,	0,	0,	16f,	false,	0,	0,	0);
		}

		// Twenty-three entries, one per free-spin symbol id. The wild ids 13 to 22 have tile maps
		// here but not in the main array.
		_pAnimTileMap_FreeStaticSymbols	= new AnimatingTileMap[23];
		for(i=0; i<_pAnimTileMap_FreeStaticSymbols.Length; i++)
		{
			_pAnimTileMap_FreeStaticSymbols[	i] =	new AnimatingTileMap(	GetPhantomTileMap(FreeSymbolAnimations[i]),	null,	0,	0,	0,	16f,	false,	0,	0,	0);
		}

		// Each Heart Attack entry starts with no tile map and passes its own index as the third
		// argument, where the other arrays pass 0.
		_pAnimTileMap_HeartAttackStaticSymbols	= new AnimatingTileMap[13];
		for(i=0; i<_pAnimTileMap_HeartAttackStaticSymbols.Length; i++)
		{
			_pAnimTileMap_HeartAttackStaticSymbols[	i] =	new AnimatingTileMap(	null,	null,i,	0,	0,	16f,	false,	0,	0,	0);
		}
		// Entry 11 is then rebuilt with the SymbolL tile map and a third argument of 0, matching
		// the main entry for id 11.
		_pAnimTileMap_HeartAttackStaticSymbols[11] =	new AnimatingTileMap(	GetPhantomTileMap(FreeSymbolFileNames[11]),	null,	0,	0,	0,	16f,	false,	0,	0,	0);
		// Each call passes a whole name array, so one tile map is built covering all 11 names.
		_pTileMap_WildSelection		= GetPhantomTileMap(WildSymbolFileNames		);
		_pTileMap_GrayWildSelection = GetPhantomTileMap(GrayWildSymbolFileNames	);

		//******************/
		// Textures
		//******************/
		_pTexture_ChangeBetBKG					= GetPhantomTextureFromJSON("JackJ"							);
		// Textures are read from JSON atlas entries by name. Several field names differ from their
		// entry names; for example, _pTexture_RejectPrize reads BonusCollectNextRound.
		_pTexture_DeadlySpinsButton				= GetPhantomTextureFromJSON("DeadlySpinsButton"				);
		_pTexture_DeadlySpinsButtonGlow			= GetPhantomTextureFromJSON("DeadlySpinsButtonGlow"			);
		_pTexture_DeadlySpinsReamining			= GetPhantomTextureFromJSON("DeadlySpinsRemain"				);
		_pTexture_DeadlySpinsExitButton			= GetPhantomTextureFromJSON("DeadlySpinsExitButton"			);
		_pTexture_DeadlySpinsRepeatButton		= GetPhantomTextureFromJSON("DeadlySpinsRepeatBetButton"	);
		_pTexture_DeadlySpins					= GetPhantomTextureFromJSON("Infotext_DeadlySpins"			);
		_pTexture_EvenDeadlier					= GetPhantomTextureFromJSON("Infotext_EvenDeadlierSpins"	);
		_pTexture_PickMe						= GetPhantomTextureFromJSON("TextPickMe"					);
		_pTexture_PressStartText				= GetPhantomTextureFromJSON("PressStartText"				);
		_pTexture_PickAGrave					= GetPhantomTextureFromJSON("PickaGraveText"				);
		_pTexture_CollectPrize					= GetPhantomTextureFromJSON("BonusCollectPrizeText"			);
		_pTexture_RejectPrize					= GetPhantomTextureFromJSON("BonusCollectNextRound"			);
		_pTexture_BonusButtonFrame				= GetPhantomTextureFromJSON("BonusButtonFrame"				); 
		// Grave textures are filled for indices 0 to 5 from names numbered 01 to 06, so index and
		// number differ by one.
		_pTexture_Graves[0]						= GetPhantomTextureFromJSON("Graves01"						);
		_pTexture_Graves[1]						= GetPhantomTextureFromJSON("Graves02"						);
		_pTexture_Graves[2]						= GetPhantomTextureFromJSON("Graves03"						);
		_pTexture_Graves[3]						= GetPhantomTextureFromJSON("Graves04"						);
		_pTexture_Graves[4]						= GetPhantomTextureFromJSON("Graves05"						);
		_pTexture_Graves[5]						= GetPhantomTextureFromJSON("Graves06"						);
		_pTexture_GrayGraves[0]					= GetPhantomTextureFromJSON("GravesGrey01"					);
		_pTexture_GrayGraves[1]					= GetPhantomTextureFromJSON("GravesGrey02"					);
		_pTexture_GrayGraves[2]					= GetPhantomTextureFromJSON("GravesGrey03"					);
		_pTexture_GrayGraves[3]					= GetPhantomTextureFromJSON("GravesGrey04"					);
		_pTexture_GrayGraves[4]					= GetPhantomTextureFromJSON("GravesGrey05"					);
		_pTexture_GrayGraves[5]					= GetPhantomTextureFromJSON("GravesGrey06"					);
		_pTextures_GraveGlows[0]				= GetPhantomTextureFromJSON("GravesGlow01"					);
		_pTextures_GraveGlows[1]				= GetPhantomTextureFromJSON("GravesGlow02"					);
		_pTextures_GraveGlows[2]				= GetPhantomTextureFromJSON("GravesGlow03"					);
		_pTextures_GraveGlows[3]				= GetPhantomTextureFromJSON("GravesGlow04"					);
		_pTextures_GraveGlows[4]				= GetPhantomTextureFromJSON("GravesGlow05"					);
		_pTextures_GraveGlows[5]				= GetPhantomTextureFromJSON("GravesGlow06"					);

		//******************/
		// Fonts
		//******************/
		_pFont_PickemFont						= GetPhantomFont("Fonts1",	"PickemFont_"			);
		_pFont_TallyFont						= GetPhantomFont("Fonts1",	"TallyFont_"			);
		_pFont_PrizeGrays						= GetPhantomFont("Fonts1",	"PrizeGreyFont_"		);
		_pFont_Prize							= GetPhantomFont("Fonts1",	"PrizeFont_"			);
		_pFont_DeadlySpinsFont					= GetPhantomFont("Fonts1",	"DeadlySpinsFont_"		);
		
		//******************/
		// AE Compositions
		//******************/
		// Base Game
		_aeComp_BaseBackground				= (GetAeComposition("Backgrounds_Base_AECompData"		));

		// Each composition is fetched by a key registered in InitAssetConfigs.
		_aeComp_FreespinBackground			= (GetAeComposition("Backgrounds_FG_AECompData"			));
		_aeComp_HeartAttackBackground		= (GetAeComposition("Backgrounds_Heart_AECompData"		));
		_aeComp_DeadlyChoice				= (GetAeComposition("DeadlySpins_DeadlyChoice_AECompData"));
		_aeComp_Chains						= (GetAeComposition("Backgrounds_ReelDividers_AECompData"));
		_aeComp_DeadlySpinsSelected			= (GetAeComposition("DeadlySpins_DeadlySpins_AECompData"));
		_aeComp_EvenDeadlierSelected		= (GetAeComposition("DeadlySpins_EvenDeadlier_AECompData"));
		_aeComp_GraveyardBackground			= (GetAeComposition("Backgrounds_Pickem_AECompData"		));

		// Tally, red X, frame glow, symbol ripple and button glow, each fetched by its registered
		// key.
		_aeComp_Tally						= (GetAeComposition("Tally_TallyAEComp_AECompData"));
		_aeComp_RedX						= (GetAeComposition("Animations_RoundRedX_AECompData"));
		_aeComp_RoundFrameGlow				= (GetAeComposition("Animations_RoundFrameGlow_AECompData"));
		_aeComp_RoundSymbolRipple			= (GetAeComposition("Animations_RoundSymbolRipple_AECompData"));
		_aeComp_StakeItButtonGlow			= (GetAeComposition("Animations_ButtonFrameGlow_AECompData"));


		// Bonus round compositions in round order: index 0 is RoundOne, 1 is RoundTwo and 2 is
		// RoundThree.
		_aeComp_BonusRound[0]				= (GetAeComposition("Bonus_RoundOne_AECompData"			));
		_aeComp_BonusRound[1]				= (GetAeComposition("Bonus_RoundTwo_AECompData"			));
		_aeComp_BonusRound[2]				= (GetAeComposition("Bonus_RoundThree_AECompData"		));

		// Paychart slot 0 is help page 01, and slots 1 to 6 are pages 05 to 10. So slot n, for n
		// of 1 or more, shows page n+4; for example, slot 3 shows page 07. Pages 02 to 04 are
		// registered but not placed in this array.
		_aeComp_Paycharts[0]				= GetAeComposition("HelpAE_Page01_AECompData");
		_aeComp_Paycharts[1]				= GetAeComposition("HelpAE_Page05_AECompData");
		_aeComp_Paycharts[2]				= GetAeComposition("HelpAE_Page06_AECompData");
		_aeComp_Paycharts[3]				= GetAeComposition("HelpAE_Page07_AECompData");
		_aeComp_Paycharts[4]				= GetAeComposition("HelpAE_Page08_AECompData");
		_aeComp_Paycharts[5]				= GetAeComposition("HelpAE_Page09_AECompData");
		_aeComp_Paycharts[6]				= GetAeComposition("HelpAE_Page10_AECompData");

		//Animated Symbols
		string[] MainAnimations				= new string[23];
		// Id 0 and ids 12 to 22 all use the Wild composition. Ids 1 to 11 each use the composition
		// named for their symbol.
		MainAnimations[	0]					= 	"SymbolAnims_Wild_AECompData"			;
		MainAnimations[	1]					=	"SymbolAnims_Logo_AECompData"			;
		MainAnimations[	2]					=	"SymbolAnims_Dracula_AECompData"		;
		MainAnimations[	3]					=	"SymbolAnims_Castle_AECompData"			;
		MainAnimations[	4]					=	"SymbolAnims_Wolf_AECompData"			;
		MainAnimations[	5]					=	"SymbolAnims_Vamp_AECompData"			;
		MainAnimations[	6]					=	"SymbolAnims_Ace_AECompData"			;
		MainAnimations[	7]					=	"SymbolAnims_King_AECompData"			;
		MainAnimations[	8]					=	"SymbolAnims_Queen_AECompData"			;
		MainAnimations[	9]					=	"SymbolAnims_Jack_AECompData"			;
		MainAnimations[	10]					=	"SymbolAnims_Ten_AECompData"			;
		MainAnimations[	11]					=	"SymbolAnims_Heart_AECompData"			;
		MainAnimations[	12]					=	"SymbolAnims_Wild_AECompData"			;
		MainAnimations[	13]					=	"SymbolAnims_Wild_AECompData"			;
		MainAnimations[	14]					=	"SymbolAnims_Wild_AECompData"			;
		MainAnimations[	15]					=	"SymbolAnims_Wild_AECompData"			;
		MainAnimations[	16]					=	"SymbolAnims_Wild_AECompData"			;
		MainAnimations[	17]					=	"SymbolAnims_Wild_AECompData"			;
		MainAnimations[	18]					=	"SymbolAnims_Wild_AECompData"			;
		MainAnimations[	19]					=	"SymbolAnims_Wild_AECompData"			;
		MainAnimations[	20]					=	"SymbolAnims_Wild_AECompData"			;
		MainAnimations[	21]					=	"SymbolAnims_Wild_AECompData"			;
		MainAnimations[	22]					=	"SymbolAnims_Wild_AECompData"			;
		
		// Builds a 23 by 5 grid: row i is symbol id i, and each row holds five entries.
		for(i=0; i<23; i++)
		{
			// Each row's inner array is created here, so rows exist only once this loop has run.
			_aeComp_SymbolAnims[i]				= new	AnimatingAEComposition [5];

			for(j=0; j<5; j++)
			{
				// Column 0 stores the composition as looked up. Columns 1 to 4 store Clone() of a
				// fresh lookup, so each column holds its own reference.
				_aeComp_SymbolAnims[i][j]		= (j==0)?(GetAeComposition(MainAnimations[i])):((GetAeComposition(MainAnimations[i])).Clone() as AnimatingAEComposition);
			}

		}

		//******************/
		// Particles
		//******************/
		for(i=0; i<5; i++)
		{
			// The i==0 test gives slot 0 the looked-up system and slots 1 to 4 a clone, for all
			// three per-reel effects.
			_pPart_ReelAnticipation			[i] = (i==0)?GetNewParticleSystem(	"ReelAnticipation"	):GetNewParticleSystem(	"ReelAnticipation"	).Clone();
			_pPart_WildOverlay				[i] = (i==0)?GetNewParticleSystem(	"WildSymbolOverlay"	):GetNewParticleSystem(	"WildSymbolOverlay"	).Clone();
			_pPart_LogoOverlay				[i] = (i==0)?GetNewParticleSystem(	"LogoSymbolOverlay"	):GetNewParticleSystem(	"LogoSymbolOverlay"	).Clone();
		}


		// This fill order fixes the index meaning: 0 is big win, 1 is mega win and 2 is jackpot.
		_pPart_Celebrations					[0] = GetNewParticleSystem(	"CelebrationBigWin"	);
		_pPart_Celebrations					[1] = GetNewParticleSystem(	"CelebrationMegaWin");
		_pPart_Celebrations					[2] = GetNewParticleSystem(	"CelebrationJackpot");

		_pPart_GraveyardTransition			= GetNewParticleSystem(	"GraveyardTransition"		);
		_pPart_SuperGraveyardTransition		= GetNewParticleSystem(	"SuperGraveyardTransition"	);

		// The chosen grave uses one shared system. Unchosen graves and symbol selections get six
		// slots each, cloned in the same way as the reels.
		_pPart_GraveSelected				= GetNewParticleSystem("BonusGraveSelected"	);
		for(i=0; i<6; i++)
		{
			// Six passes, one per grave. Slot 0 keeps the looked-up system and slots 1 to 5 take
			// clones.
			_pPart_GraveNotSelected			[i] =(i==0)?(GetNewParticleSystem(	"BonusGraveNotSelected"		)):(GetNewParticleSystem("BonusGraveNotSelected"	).Clone());	
			_pPart_BonusSymbolSelection		[i] =(i==0)?(GetNewParticleSystem("BonusSymbolSelection"	)):(GetNewParticleSystem("BonusSymbolSelection"	).Clone());
		}

		//******************/
		// Sounds
		//******************/
		_pSamples_NorvaTix		[	0]			= GetPhantomSample(	"SND_NorvaTix01"		);
		_pSamples_NorvaTix		[	1]			= GetPhantomSample(	"SND_NorvaTix02"		);
		_pSamples_NorvaTix		[	2]			= GetPhantomSample(	"SND_NorvaTix03"		);
		_pSamples_NorvaTix		[	3]			= GetPhantomSample(	"SND_NorvaTix04"		);
		
		// Index k of the intro, loop and end arrays all hold stage k+1, so one index selects a
		// matching set of three tracks.
		_pSamples_FSIntro		[	0]			= GetPhantomSample(	"SND_Freespins1Intro"	);
		_pSamples_FSIntro		[	1]			= GetPhantomSample(	"SND_Freespins2Intro"	);
		_pSamples_FSIntro		[	2]			= GetPhantomSample(	"SND_Freespins3Intro"	);
		
		_pSamples_FSLoop		[	0]			= GetPhantomSample(	"SND_freespins1loop"	);
		_pSamples_FSLoop		[	1]			= GetPhantomSample(	"SND_freespins2loop"	);
		_pSamples_FSLoop		[	2]			= GetPhantomSample(	"SND_freespins3loop"	);
		
		_pSamples_FSEnd			[	0]			= GetPhantomSample(	"SND_Freespins1End"		);
		_pSamples_FSEnd			[	1]			= GetPhantomSample(	"SND_Freespins2End"		);
		_pSamples_FSEnd			[	2]			= GetPhantomSample(	"SND_Freespins3End"		);

		_pSamples_PaylineWin	[	0]			= GetPhantomSample(	"SND_wingan1"			);
		_pSamples_PaylineWin	[	1]			= GetPhantomSample(	"SND_wingan2"			);
		_pSamples_PaylineWin	[	2]			= GetPhantomSample(	"SND_wingan3"			);
		_pSamples_PaylineWin	[	3]			= GetPhantomSample(	"SND_wingan4"			);
		_pSamples_PaylineWin	[	4]			= GetPhantomSample(	"SND_wingan5"			);
		_pSamples_PaylineWin	[	5]			= GetPhantomSample(	"SND_wingan6"			);
		_pSamples_PaylineWin	[	6]			= GetPhantomSample(	"SND_wingan7"			);
		_pSamples_PaylineWin	[	7]			= GetPhantomSample(	"SND_wingan8"			);
		_pSamples_PaylineWin	[	8]			= GetPhantomSample(	"SND_wingan9"			);
		_pSamples_PaylineWin	[	9]			= GetPhantomSample(	"SND_wingan10"			);
		
		// Every call below goes through the overridden GetPhantomSample, so each sample stored
		// here has bUseNewSoundFunctionality set to true.
		_pSample_ReelStop 					= GetPhantomSample(	"SND_rstop"				);
		_pSample_BonusLanded				= GetPhantomSample(	"SND_bell2"				);
		_pSample_PanelFSEffectA				= GetPhantomSample(	"SND_PanelFSEffectA"	);
		_pSample_TripleHeartBeat			= GetPhantomSample(	"SND_tripleheartbeat"	);
		_pSample_BattyLaugh2				= GetPhantomSample(	"SND_BattyLaugh2"		);
		_pSample_Respin						= GetPhantomSample(	"SND_respin"			);
		_pSample_Button						= GetPhantomSample(	"SND_button"			);
		_pSample_B2Selection				= GetPhantomSample(	"SND_B2Selection"		);
		_pSample_Bell						= GetPhantomSample(	"SND_bell2"				);
		_pSample_TransitionIn				= GetPhantomSample(	"SND_transitionin"		);
		_pSample_MegaSpinsIntro				= GetPhantomSample(	"SND_MegaSpinsIntro"	);
		_pSample_MegaSpinsLoop				= GetPhantomSample(	"SND_megaspinsloop"		);
		_pSample_MegaSpinsEnd				= GetPhantomSample(	"SND_MegaSpinsEnd"		);
		_pSample_OADGraveyardCountUp		= GetPhantomSample(	"SND_OADGraveyardCountUp");
		_pSample_GraveyardLoop				= GetPhantomSample(	"SND_gyarddap"			);
		_pSample_GraveyardWin				= GetPhantomSample(	"SND_gyardwin"			);
		_pSample_FSWin						= GetPhantomSample(	"SND_FSwin"				);
		_pSample_FeatureEnd					= GetPhantomSample(	"SND_featend"			);
		_pSample_WildReveal					= GetPhantomSample(	"SND_WildReveal"		);
		_pSample_WildSelect					= GetPhantomSample(	"SND_wildSelect"		);
		_pSample_FSWait						= GetPhantomSample(	"SND_fswait"			);
		_pSample_FSWait2					= GetPhantomSample(	"SND_FSWait2"			);
		_pSample_LightningSmoke				= GetPhantomSample(	"SND_lightningsmoke"	);
		_pSample_Scratch					= GetPhantomSample(	"SND_Scratch"			);

		// Countups
		_pSample_Intro						= GetPhantomSample(	"SND_OhhAhhDractitleFast"	);
		// Countup sounds, read by keys that InitAssetConfigs built with the "SND_" prefix.
		_pSample_CoinWin					= GetPhantomSample(	"SND_CoinWin"			);
		_pSample_BankWin0					= GetPhantomSample(	"SND_bankwin0"			);
		_pSample_BankWin1					= GetPhantomSample(	"SND_bankwin1"			);
		_pSample_BankWin2					= GetPhantomSample(	"SND_bankwin2"			);
		_pSample_Jackpot					= GetPhantomSample(	"SND_jackpot"			);
	

		//******************/
		// Rects 
		//******************/
		_coordLoader_Game							= GetCoordLoader("OohAahDracula_Coords");
		// Only symbol ids 0 to 11 get a relative clip rect here, taken from rect 0, the same rect
		// GetSymbolRect returns. The loop reads all five columns of those rows, so it must follow
		// the grid built above.
		for(i=0; i<12; i++)
		{
			for(j=0; j<5; j++)
			{
				_aeComp_SymbolAnims[i][j].CreateRelativeClipRect	(_coordLoader_Game.GetRect( 0));
			}
		}

		_pRectGraveCoords[	0]						= new PhantomRect[6];
		// Rect indices descend as the slot index rises. Slot 0 reads 76 and slot 4 reads 72.
		_pRectGraveCoords[	0][	0]					= _coordLoader_Game.GetRect(	76);
		_pRectGraveCoords[	0][	1]					= _coordLoader_Game.GetRect(	75);
		_pRectGraveCoords[	0][	2]					= _coordLoader_Game.GetRect(	74);
		_pRectGraveCoords[	0][	3]					= _coordLoader_Game.GetRect(	73);
		_pRectGraveCoords[	0][	4]					= _coordLoader_Game.GetRect(	72);
		
		_pRectGraveCoords[	1]						= new PhantomRect[6];
		// The second row reads rects 88 down to 83 across six slots.
		_pRectGraveCoords[	1][	0]					= _coordLoader_Game.GetRect(	88);
		_pRectGraveCoords[	1][	1]					= _coordLoader_Game.GetRect(	87);
		_pRectGraveCoords[	1][	2]					= _coordLoader_Game.GetRect(	86);
		_pRectGraveCoords[	1][	3]					= _coordLoader_Game.GetRect(	85);
		_pRectGraveCoords[	1][	4]					= _coordLoader_Game.GetRect(	84);
		_pRectGraveCoords[	1][	5]					= _coordLoader_Game.GetRect(	83);
		
		_pRectGraveGlowCoords[	0]						= new PhantomRect[6];
		// Glow rects for row 0 run from 71 down to 67, just below the row 0 grave rects.
		_pRectGraveGlowCoords[	0][	0]					= _coordLoader_Game.GetRect(	71);
		_pRectGraveGlowCoords[	0][	1]					= _coordLoader_Game.GetRect(	70);
		_pRectGraveGlowCoords[	0][	2]					= _coordLoader_Game.GetRect(	69);
		_pRectGraveGlowCoords[	0][	3]					= _coordLoader_Game.GetRect(	68);
		_pRectGraveGlowCoords[	0][	4]					= _coordLoader_Game.GetRect(	67);
		
		_pRectGraveGlowCoords[	1]						= new PhantomRect[6];
		// Glow rects for row 1 run from 82 down to 77, just below the row 1 grave rects.
		_pRectGraveGlowCoords[	1][	0]					= _coordLoader_Game.GetRect(	82);
		_pRectGraveGlowCoords[	1][	1]					= _coordLoader_Game.GetRect(	81);
		_pRectGraveGlowCoords[	1][	2]					= _coordLoader_Game.GetRect(	80);
		_pRectGraveGlowCoords[	1][	3]					= _coordLoader_Game.GetRect(	79);
		_pRectGraveGlowCoords[	1][	4]					= _coordLoader_Game.GetRect(	78);
		_pRectGraveGlowCoords[	1][	5]					= _coordLoader_Game.GetRect(	77);

		// Built last. It reads the OohAahDracula96 text registered in InitAssetConfigs.
		_mathLoader_Game							= GetOohAahDraculaMathLoader("OohAahDracula96");

	}

	/// <summary>
	/// Returns an OohAahDraculaMathLoader by unique identifier
	/// </summary>
	/// <returns>OohAahDraculaMathLoader</returns>
	/// <param name="uniqueIdentifier">Unique identifier</param>
	public OohAahDraculaMathLoader GetOohAahDraculaMathLoader(string uniqueIdentifier)
	{
		// Reads the text asset by key. Each call builds and returns a new loader from its text,
		// passing the fixed flags true and false; nothing is cached.
		TextAsset asset = GetTextAsset(uniqueIdentifier);
		OohAahDraculaMathLoader loader = new OohAahDraculaMathLoader(asset.text, true, false);
		return loader;								  
	}	
	
	/// <summary>
	/// Returns the sample loaded from SND_OhhAhhDractitleFast.
	/// </summary>
	public PhantomSample GetSlotIntroSample()
	{
		return _pSample_Intro;
	}

	/// <summary>
	/// Returns the sample loaded from SND_rstop.
	/// </summary>
	public PhantomSample GetReelStopSample()
	{
		return _pSample_ReelStop;
	}	

	/// <summary>
	/// Rect 0 of the coordinate file, the same rect used as the clip rect for symbol ids 0 to 11 in
	/// InitializeAssets.
	/// </summary>
	public PhantomRect GetSymbolRect()
	{
		return _coordLoader_Game.GetRect(	0);
	}
	
	/// <summary>
	/// Reel ids map to coordinate rects in reverse, so the rect index is 5 minus the reel id. Reel
	/// 0 reads rect 5, reel 2 reads rect 3 and reel 4 reads rect 1.
	/// </summary>
	public PhantomRect GetClipRectForReel(int iReelID)
	{
		switch (iReelID)
		{
			case 0:		return _coordLoader_Game.GetRect(	5);
			case 1:		return _coordLoader_Game.GetRect(	4);
			case 2:		return _coordLoader_Game.GetRect(	3);
			case 3:		return _coordLoader_Game.GetRect(	2);
			case 4:		return _coordLoader_Game.GetRect(	1);
			// Any other reel id, such as -1 or 5, gets a new default PhantomRect instead of a
			// coordinate rect.
			default:
				return new PhantomRect();
		}
	}
	
	/// <summary>
	/// Overrides the base lookup so that every sample this map fetches, including those
	/// InitializeAssets stores, comes back with bUseNewSoundFunctionality set to true.
	/// </summary>
	public override PhantomSample GetPhantomSample(string sSoundName)
	{
		PhantomSample pSample			= base.GetPhantomSample(sSoundName);
		pSample.bUseNewSoundFunctionality = true;
		return pSample;
	}
}

}
