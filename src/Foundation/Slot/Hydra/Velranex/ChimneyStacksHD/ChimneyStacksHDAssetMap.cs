/*
 * Declares every ChimneyStacksHD asset to load from one bundle and then builds playable objects
 * from them. InitAssetConfigs queues the JSON, font, text, particle, composition and sound files,
 * and fills the private name arrays. InitializeAssets later reads those same arrays by index to
 * fetch the loaded particle systems, compositions and samples. Particle systems are built before
 * compositions, because composition layers are replaced with clones of them. The counts hard-coded
 * in the loops (24 particles, 27 compositions, 25 sounds, 11 and 13 symbols) must match the array
 * literals.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ChimneyStacksHD
{
	public class ChimneyStacksHDAssetMap : AssetMap {
		

		/// <summary>
		/// Names of the text assets queued in InitAssetConfigs; InitializeAssets reads them back
		/// through GetMathLoader and GetCoordLoader, so the names must match in both places.
		/// </summary>
		const string _DOC_MATH = "ChimneyStacks96";
		const string _DOC_COORDS = "ChimneyStacksCoords";
		
		/// <summary>
		/// Frame rate given to every symbol AnimatingTileMap built in SetupSymbols.
		/// </summary>
		const float _STANDARD_FRAMERATE = 16f;

		const float _FLOAT_HALF = 0.5f;

		//ANIMATION VARIABLES
		public AnimatingTileMap[] pAnims_MainSymbols;
		public AnimatingTileMap[] pAnims_FreeSymbols;
		public CoordLoader coordLoader;
		public MathLoader mathLoader;

		
		/// <summary>
		/// Shared by every particle sprite that replaceParticleLayer creates, so all the replaced
		/// composition layers get the same (0.5, 0.5) point.
		/// </summary>
		private PhantomPoint mPhantomMidPoint = new PhantomPoint(_FLOAT_HALF, _FLOAT_HALF);
		
		//AECOMPOSITION VARIABLES
		private string[] aeComptTextFileNames;
		public AnimatingAEComposition[] aeCompAnims;

		//SOUNDS VARIABLES
		private string[,] soundsTextFileNames;
		public PhantomSample[] ChimneyStackstSounds;

		//PARTICLES VARIABLES
		private string[] particleTextFileNames;
		public NewPhantomParticleSystem[] pParticle_Animations;
		public NewPhantomParticleSystem pParticle_WildSmoke;
		public NewPhantomParticleSystem pParticle_SideSmoke;

		public PhantomFont pFont_Tally;

		//SPRITES
		public PhantomSprite pSprite_WildSmoke;
		public PhantomSprite pSprite_SideSmoke;
		
		//CONSTRUCTOR
		public ChimneyStacksHDAssetMap( Atlas atlas)
			
			: base (atlas) 
		{

		}
		
		
		/// <summary>
		/// Runs before InitializeAssets and is the only place the particle, composition and sound
		/// name arrays get filled; InitializeAssets indexes into them and depends on this order.
		/// </summary>
		protected override void InitAssetConfigs() 
		{
			base.InitAssetConfigs();
			
			// Every asset for this game is queued on this one config; the loader helpers below add
			// to it after it is already in assetConfigs.
			AssetConfig assetConfigFromBundle = new AssetConfig("ChimneyStacksHD.unity3d");
			
			//ADD JSON ASSETS
			//ADD ALPHA JSON FILES
			AssetMapHelper.AddJsonFilesToAssetConfig(assetConfigFromBundle, "Alpha", 1);
			
			//ADD NON-ALPHA JSON FILES
			AssetMapHelper.AddJsonFilesToAssetConfig(assetConfigFromBundle, "NonAlpha", 2);
			
			//FONTS
			assetConfigFromBundle.AddFileToLoad(new JsonAssetData("Font1"));
            
			assetConfigFromBundle.AddFileToLoad(new AssetData(_DOC_MATH, AssetType.Text));
			assetConfigFromBundle.AddFileToLoad(new AssetData(_DOC_COORDS, AssetType.Text));
			
			//ADD TO ASSETCONFIGS
			assetConfigs.Add(assetConfigFromBundle);

			LoadParticleFiles(assetConfigFromBundle);
			LoadAeCompTextFiles(assetConfigFromBundle);
			LoadSoundsTextFiles(assetConfigFromBundle);
		}
		
		/// <summary>
		/// Queues each particle file. The position of a name in this array is the index used for
		/// pParticle_Animations, so case numbers in SetupAeCompAnimations depend on this order; for
		/// example index 11 is SmokeTrans.
		/// </summary>
		private void LoadParticleFiles (AssetConfig assetConfigFromBundle)
		{
			//PARTICLES TEXT
			particleTextFileNames = new string[24]{
					"BigWinSparklesOne",
					"BigWinSparklesTwo", 
					"FGSymbolSparkles",
					"5_of_a_kind_backgroundSmoke",
					"5_of_a_kind_forgroundWisps",
					"FiveSparkles",
					"FiveSparklesBack",
					"LargeSymbolAReelStop",
					"LargeSymbolASparkles",
					"LargeSymbolATrail",
					"SmokeStack",
					"SmokeTrans",
					"SpinSparkleFive",
					"SpinSparkleFour",
					"SpinSparkleOne",
					"SpinSparkleSix",
					"SpinSparkleThree",
					"SpinSparkleTwo",
					"SymbolHitChaser",
					"TallyTransOut",
					"TallyTransSides",
					"WildSymbolSparkles",
					"SymbolHitBkgChaser",
					"WildStar"
			};
			foreach(string s in particleTextFileNames){
				assetConfigFromBundle.AddFileToLoad(new WrappedAssetData(s, typeof(NewPhantomParticleSystem)));
			}
		}


		private void LoadAeCompTextFiles (AssetConfig assetConfigFromBundle)
		{
			// The order here fixes each composition's index in aeCompAnims; the switch in
			// SetupAeCompAnimations and the loop flags use these positions, for example 6 is
			// FreeSpins_SpinFreeGames.
			aeComptTextFileNames = new string[27]{
					"BigWinAnim_BigWinAnim_AECompData",
					"BkgReelPlates_BGCoords_AECompData",
					"BkgReelPlates_Bkg_AECompData",
					"BkgReelPlates_BrickReelOverlay_AECompData",
					"BkgReelPlates_FGCoords_AECompData",
					"FiveOfAKindAnim_FiveOfAKind_AECompData",
					"FreeSpins_SpinFreeGames_AECompData",
					"FreeSpins_TransIn_AECompData",
					"FreeSpins_TransOut_AECompData",
					"HelpPages_HelpPage01_AECompData",
					"HelpPages_HelpPage02_AECompData",
					"HelpPages_HelpPage03_AECompData",
					"HelpPages_HelpPage05_AECompData",
					"SYMAnim_SymbolHitSmoke_AECompData",
					"SYMAnim_SymbolScatterAnim_AECompData",
					"SYMAnim_SymbolWildAnim_AECompData",
					"SYMAnim_WinHighlight_AECompData",
					"TallyCelebrations_Tally_AECompData",
					"TallyCelebrations_TallyOut_AECompData",
					"TallyCelebrations_YouVeWon_AECompData",
					"WildSymbolAnims_SymbolAHit_AECompData",
					"WildSymbolAnims_SymbolAReelStop_AECompData",
					"WildSymbolAnims_SymbolATrail_AECompData",
					"SYMAnim_SymbolScatterAnimTop_AECompData",
					"SYMAnim_SymbolWildAnimTop_AECompData",
					"BkgReelPlates_FSBkg_AECompData",
					"WildSymbolAnims_SymbolAReelSmoke_AECompData"
			};
			//ADD AECOMPOSITIONS TO ASSETCONFIGS
			foreach(string s in aeComptTextFileNames){
				// Compositions get the base view width and height, unlike particles and sounds.
				assetConfigFromBundle.AddFileToLoad(new WrappedAssetData(s,typeof(AnimatingAEComposition), viewWidth, viewHeight));
			}
		}
		
		
		/// <summary>
		/// Each row holds two names: AssetData is given column 1 first and then column 0, and
		/// LoadSoundFiles fetches by column 1. In every row here the two columns are the same.
		/// </summary>
		private void LoadSoundsTextFiles (AssetConfig assetConfigFromBundle)
		{
			//CREATE SOUNDS STRING
			soundsTextFileNames = new string[25,2]{
					{"anticipation1",	"anticipation1"},
					{"anticipation2",	"anticipation2"},
					{"anticipation3",	"anticipation3"},
					{"CSGameIntro",		"CSGameIntro"},
					{"FGIntro",			"FGIntro"},
					{"FGLoop",			"FGLoop"},
					{"FGOutro",			"FGOutro"},
					{"FGRollUp",		"FGRollUp"},
					{"FGRollUpEnd",		"FGRollUpEnd"},
					{"fgstartpress",	"fgstartpress"},
					{"fgstartpressloop","fgstartpressloop"},
					{"Fiveofakind",		"Fiveofakind"},
					{"ST_BG_ReelStop1_4","ST_BG_ReelStop1_4"},
					{"ST_BG_ReelStop5",	"ST_BG_ReelStop5"},
					{"ST1_BG_CR1",		"ST1_BG_CR1"},
					{"ST1_BG_CR2",		"ST1_BG_CR2"},
					{"ST1_BG_CR3",		"ST1_BG_CR3"},
					{"ST1_BG_CR4",		"ST1_BG_CR4"},
					{"ST1_BG_CR5",		"ST1_BG_CR5"},
					{"ST1_BG_CR6",		"ST1_BG_CR6"},
					{"ST1_BG_CR7",		"ST1_BG_CR7"},
					{"ST1_BG_CR8",		"ST1_BG_CR8"},
					{"ST1_BG_CR9",		"ST1_BG_CR9"},
					{"WildFullStack",	"WildFullStack"},
					{"WildWoosh",		"WildWoosh"}
			};

			for (int i = 0; i < 25; i++)
			{
				// The row index becomes the index of the sample in ChimneyStackstSounds, for
				// example row 13 is ST_BG_ReelStop5.
				assetConfigFromBundle.AddFileToLoad( new AssetData( soundsTextFileNames[i,1], soundsTextFileNames[i,0], AssetType.Audio ) );
			}

		}
		
		/// <summary>
		/// Loaders and assets are built in a set order: SetupParticles must run before
		/// SetupAeCompAnimations, because the compositions clone entries of pParticle_Animations.
		/// </summary>
		protected override void InitializeAssets() 
		{
			base.InitializeAssets();
			
			mathLoader = GetMathLoader(_DOC_MATH, false, false);
			coordLoader = GetCoordLoader(_DOC_COORDS);
			
			SetupSymbols();
			SetupParticles();
			SetupAeCompAnimations();
			SetupFonts();
			LoadSoundFiles();

		}
		
		/// <summary>
		/// Builds one animation per symbol name, where the array index matches the name's position
		/// in its list. Scatter in the main set and the four free-game wilds are then replaced with
		/// empty AnimatingTileMap instances, which the comments mark as rapid roll.
		/// </summary>
		private void SetupSymbols()
		{
			
			//CREATE TILEMAPS
			string[] tilemapNamesMainSymbols = new string[]{
				"SymbolWild",
				"SymbolA",
				"SymbolB", 
				"SymbolC",
				"SymbolD",
				"SymbolE",
				"SymbolF",
				"SymbolG", 
				"SymbolH",
				"SymbolI",
				"SymbolScatter"
			};
			
			string[] tilemapNamesFreeSymbols = new string[]{
				"FGSymbolWildA",
				"FGSymbolWildB", 
				"FGSymbolWildC",
				"FGSymbolWildD",
				"SymbolA",
				"SymbolB", 
				"SymbolC",
				"SymbolD",
				"SymbolE",
				"SymbolF",
				"SymbolG", 
				"SymbolH",
				"SymbolI"
			};

			PhantomTileMap mainSymbolsTileMap = GetPhantomTileMap(tilemapNamesMainSymbols);
			PhantomTileMap FreeSymbolsTileMap = GetPhantomTileMap(tilemapNamesFreeSymbols);


			pAnims_MainSymbols = new AnimatingTileMap[11];
			pAnims_FreeSymbols = new AnimatingTileMap[13];

			//CREATE ANIMS FROM TILEMAPS
			for( int i = 0; i < 11; i++ )
			{
				// Index i is passed three times with no second tile map, so symbol 3 (SymbolC)
				// uses entry 3 of the main tile map at 16 fps.
				pAnims_MainSymbols[i] = new AnimatingTileMap(mainSymbolsTileMap, null,i, i, i, _STANDARD_FRAMERATE);
			}
			//SET SCATTER TO RAPIDROLL
			pAnims_MainSymbols[10] = new AnimatingTileMap();

			//CREATE ANIMS FROM TILEMAPS
			for( int i = 0; i < 13; i++ )
			{
				// The free set shares the same letter symbols but shifts them: SymbolA is index 4
				// here and index 1 in the main set. Indexes 0 to 3 (FGSymbolWildA to D) are then
				// overwritten below.
				pAnims_FreeSymbols[i] = new AnimatingTileMap(FreeSymbolsTileMap, null, i, i, i, _STANDARD_FRAMERATE);
			}

			//SET WILD SYMBOLS TO RAPIDROLL
			pAnims_FreeSymbols[0] = new AnimatingTileMap();
			pAnims_FreeSymbols[1] = new AnimatingTileMap();
			pAnims_FreeSymbols[2] = new AnimatingTileMap();
			pAnims_FreeSymbols[3] = new AnimatingTileMap();
		}
		
		private void SetupParticles()
		{
			pParticle_Animations = new NewPhantomParticleSystem[24];
			
			//PARTICLES
			for (int i = 0; i < 24; i++)
			{
				// Relies on particleTextFileNames having already been filled by InitAssetConfigs.
				pParticle_Animations[i] = GetNewParticleSystem(particleTextFileNames[i]);
			}
			
			//PARTICLES
			pParticle_WildSmoke = GetNewParticleSystem("TallyTransOut"); 
			// These standalone smoke sprites are built from the TallyTransOut and TallyTransSides
			// particle files. They are fetched by name again, apart from the pParticle_Animations
			// entries 19 and 20.
			pSprite_WildSmoke = PhantomSpriteFactory.CreateParticleSprite(pParticle_WildSmoke, new PhantomPoint(_FLOAT_HALF, _FLOAT_HALF), 0f, true,true);
			
			pParticle_SideSmoke = GetNewParticleSystem("TallyTransSides");
			pSprite_SideSmoke = PhantomSpriteFactory.CreateParticleSprite(pParticle_SideSmoke, new PhantomPoint(_FLOAT_HALF, _FLOAT_HALF), 0f, true,true);

		}
		
		/// <summary>
		/// Loads every composition by name, swaps chosen layers for fresh particle clones and sets
		/// all attached layers to animate together. Each case number is a composition index and
		/// each array index is a particle index. For example, case 0 (BigWinAnim) gets
		/// BigWinSparklesOne on layer 10 and BigWinSparklesTwo on layer 11.
		/// </summary>
		private void SetupAeCompAnimations()
		{
			aeCompAnims = new AnimatingAEComposition[27];
			int particleLayerId = 0; 
			for(int a = 0; a < 27; a++){
				aeCompAnims[a] = GetAeComposition(aeComptTextFileNames[a]);
				switch(a){
				case 0:
					particleLayerId = 10;
					this.replaceParticleLayer(a,particleLayerId,pParticle_Animations[0].Clone());
					particleLayerId = 11;
					this.replaceParticleLayer(a,particleLayerId,pParticle_Animations[1].Clone());
					break;
					
				// Smoke, back sparkles, sparkles and foreground wisps go on layers 1, 2, 14 and
				// 15.
				case 5: //FIVE OF A KIND
					this.replaceParticleLayer(a,1,pParticle_Animations[3].Clone());
					this.replaceParticleLayer(a,2,pParticle_Animations[6].Clone());
					this.replaceParticleLayer(a,14,pParticle_Animations[5].Clone());
					this.replaceParticleLayer(a,15,pParticle_Animations[4].Clone());
					break;
				
				// The six SpinSparkle particles go on layers 42 to 47 in the order Six, Five,
				// Four, Three, Two, One, and SmokeStack goes on 48.
				case 6: // FREE SPIN
					this.replaceParticleLayer(a,42,pParticle_Animations[15].Clone());
					this.replaceParticleLayer(a,43,pParticle_Animations[12].Clone());
					this.replaceParticleLayer(a,44,pParticle_Animations[13].Clone());
					this.replaceParticleLayer(a,45,pParticle_Animations[16].Clone());
					this.replaceParticleLayer(a,46,pParticle_Animations[17].Clone());
					this.replaceParticleLayer(a,47,pParticle_Animations[14].Clone());
					this.replaceParticleLayer(a,48,pParticle_Animations[10].Clone());
					break;	
	
				case 14: //SYMBOL SCATTER
					this.replaceParticleLayer(a,11,pParticle_Animations[2].Clone());
					break;
					
				case 15: //SYMBOL WILD
					this.replaceParticleLayer(a,7,pParticle_Animations[21].Clone());
					break;
					
				// Both layers get a separate clone of SmokeTrans, so they run independently.
				case 19: //YOU'VE WON
					this.replaceParticleLayer(a,32,pParticle_Animations[11].Clone());
					this.replaceParticleLayer(a,33,pParticle_Animations[11].Clone());
					break;		
					
				case 20: //WILD SYMBOL A HIT
					this.replaceParticleLayer(a,8,pParticle_Animations[21].Clone());
					break;		
					
				case 21: //WILD SYMBOL A REELSTOP
					this.replaceParticleLayer(a,4,pParticle_Animations[7].Clone());
					break;		
					
				case 16: //WIN HIGHLIGHT
					this.replaceParticleLayer(a,0,pParticle_Animations[18].Clone());
					break;		
					
				// Composition 26 (SymbolAReelSmoke) uses LargeSymbolATrail on layer 0.
				case 26: //SYMBOL WILD SMOKE
					this.replaceParticleLayer(a,0,pParticle_Animations[9].Clone());
					break;		
					
				}
				// Called for every composition, whether or not it had layers replaced.
				aeCompAnims[a].SetAttachedLayersToAnimateSimultaneously(true);
			}
			
			// The free-spin banner (6) and the wild symbol A hit (20) loop; the symbol hit smoke
			// (13) does not.
			aeCompAnims[6].SetLoopFlag(true);
			aeCompAnims[13].SetLoopFlag(false);
			aeCompAnims[20].SetLoopFlag(true);
		}
		/// <summary>
		/// Wraps a particle system in a sprite at the shared midpoint and puts it in place of layer
		/// replaceMentID of composition pos. The aeCompAnims[pos] entry must already be loaded.
		/// </summary>
		private void replaceParticleLayer(int pos,int replaceMentID,NewPhantomParticleSystem partcileToReplace){
			aeCompAnims[pos].ReplaceLayerWithPhantomSprite(replaceMentID, PhantomSpriteFactory.CreateParticleSprite(partcileToReplace,mPhantomMidPoint,1.0f,true,true));
			}

		private void LoadSoundFiles()
		{
			ChimneyStackstSounds = new PhantomSample[25];
			
			for(int i = 0; i < 25; i++ )
			{
				// The call is virtual and goes through the override below, so every sound sample
				// here gets the new sound functionality flag set.
				ChimneyStackstSounds[i] = GetPhantomSample(soundsTextFileNames[i,1]);
			}
		}
		
		private void SetupFonts()
		{
			// Builds the tally font from the Font1 JSON asset queued in InitAssetConfigs.
			pFont_Tally = GetPhantomFont("Font1", "TallyFont_");
		}
		
		
		/// <summary>
		/// Every sample fetched through this asset map, including those loaded by LoadSoundFiles,
		/// is returned with bUseNewSoundFunctionality set to true.
		/// </summary>
		public override PhantomSample GetPhantomSample(string uniqueIdentifier)
		{
			PhantomSample retSample = base.GetPhantomSample(uniqueIdentifier);
			retSample.bUseNewSoundFunctionality = true;
			return retSample;
		}
		
	}
}
