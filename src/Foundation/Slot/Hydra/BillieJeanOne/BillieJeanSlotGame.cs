/*
 * Builds the Billie Jean One slot game. An asset map registers the game's bundle files and turns
 * them into per-reel-set symbol animations, reel plates, reel frames and help pages, and it keeps
 * a list of every sprite and sound it hands out. A math model adds the two reel-probability keys,
 * an enum class fixes the indexes for reel sets, symbols and coordinates, and a slot game subclass
 * wires these parts together. The game creates the asset map in InitializeAssetMaps. Its later
 * init overrides read the map's math loader, payline text, symbol animations and coordinate rects,
 * and they build one reel set per set ID, with only the main set active. OnDestroy releases the
 * tracked sprites and samples before the base teardown runs.
 */
using UnityEngine;
using System.Collections.Generic;
using RENNOTIA.Utils;
using RENNOTIA.Attributes;

namespace RENNOTIA.Foundation.Slot.Hydra.BillieJeanOne {
  /// <summary>
  /// Asset Map for the Billie Jean One game
  /// </summary>
public class BillieJeanOneAssetMap : AssetMap {
  private const float		_FLOAT_16					= 16.0f;

  /// <summary>
  /// Assigned only in InitializeAssets, so the game's InitMathModel depends on that method having
  /// run first.
  /// </summary>
  public MathLoader mathLoader_Game;
  /// <summary>
  /// The outer index is the reel set: 0 is main and 1 is free. Each inner array is sized 17, one
  /// slot per symbol ID, by InitializeAssets. Slots stay null for symbols that have no tile-map
  /// prefix.
  /// </summary>
  public PhantomTileMap[][] pTileMaps_Symbols = new PhantomTileMap[2][];
  public AnimatingTileMap[][] pAnims_Symbols = new AnimatingTileMap[2][];
  /// <summary>
  /// Per reel set, only symbol slots 0, 2 and 11 get a composition. Every other slot is null, and
  /// InitSymbolLists checks for that null before attaching an animation.
  /// </summary>
  public AnimatingAEComposition[][] aeComps_Symbol = new AnimatingAEComposition[2][];

  public CoordLoader coordLoader_Game = new CoordLoader();

  /// <summary>
  /// Records every sprite the getters create, so that UpdateSprites can tick them and
  /// NullAllSprites can clear them.
  /// </summary>
  private List<PhantomSprite> _list_SpritesCreated = new List<PhantomSprite>();
  /// <summary>
  /// Records every sample returned by GetPhantomSample, so that NullAllSounds can stop and unload
  /// them.
  /// </summary>
  private List<PhantomSample> _list_SamplesCreated = new List<PhantomSample>();

  public BillieJeanOneAssetMap(Atlas atlas) : base(atlas){
  }

  protected override void InitAssetConfigs(){
    base.InitAssetConfigs();
     
    // All files below are registered under this one bundle config. The names passed here are the
    // same keys that InitializeAssets and the sprite getters later use for lookups.
    AssetConfig assetConfig = new AssetConfig("BillieJeanOneIterationOne.unity3d"); 
    AssetMapHelper.AddJsonFilesToAssetConfig(assetConfig, "MJ_BillieJean_Alpha_HD_FINAL",2);
   
    AssetMapHelper.AddJsonFilesToAssetConfig(assetConfig, "MJ_BillieJean_NonAlpha_HD_FINAL",6); 
    assetConfig.AddFileToLoad(new JsonAssetData("MJBJGameFontsFINAL1"));
    assetConfig.AddFileToLoad(new AssetData("MJ_BJ_ReelBoost_Coords_Data", AssetType.Text));  
    assetConfig.AddFileToLoad(new AssetData("MathData_96", AssetType.Text));
    assetConfig.AddFileToLoad(new AssetData("PaylineConfiguration_BillieJeanOne", AssetType.Text));
    // The view dimensions are passed along with each composition name. The help names Help11
    // through Help18 give eight pages, which lines up with NUM_OF_PAYCHARTS.
    assetConfig.AddAECompositionToAssetConfig(new string[] { "BGSymWildPayAECompData", "BGSymBPayAECompData", "BGSymScatterPayAECompData", "BGBkgCutUpAECompData", "FGBkgCutUpAECompData", "BGReelFrameAECompData", "FGReelFrameAECompData", "Help11AECompData", "Help12AECompData", "Help13AECompData", "Help14AECompData", "Help15AECompData", "Help16AECompData", "Help17AECompData", "Help18AECompData" }, viewWidth, viewHeight);
   

    assetConfigs.Add(assetConfig);
  }

  protected override void InitializeAssets() {
    base.InitializeAssets();

    int a = 0;  int b = 0;  int c = 0;
    
    // AEComp Symbol
    string[][][] pTileMapStrings = new string[2][][];
    // Indexed by symbol ID 0 to 16. Null entries at 0, 2 and 11 mean those symbols get no tile
    // map. Symbols 14 to 16 reuse the same prefixes as 1, 12 and 13.
    string[] stringPrefix = new string[] { null, "SymA", null, "SymC", "SymD", "SymE", "SymF", "SymG", "SymH", "SymI", "SymJ", null,"SymA1","SymA3", "SymA","SymA1","SymA3" };
    for(a=0; a<pTileMapStrings.Length; a++) {
      pTileMapStrings[a] = new string[17][];

      for(b=0; b<pTileMapStrings[a].Length; b++) {
        // A one-element name array is allocated only when the symbol has a prefix. Because of
        // that, the null check on the next line also skips symbols that have no prefix.
        if(stringPrefix[b] != null) {
          pTileMapStrings[a][b] = new string[1];
        }
        if(pTileMapStrings[a][b] != null) {
          for(c=0; c<pTileMapStrings[a][b].Length; c++) {
            if(stringPrefix[b] != null) {
              // Set 1 takes the "FG" prefix and set 0 takes "BG". For example, set 1 with symbol 3
              // becomes "FGSymC", and set 0 with symbol 12 becomes "BGSymA1".
              if(a == 1) {
                pTileMapStrings[a][b][c] = "FG" + stringPrefix[b];
              } else {
                pTileMapStrings[a][b][c] = "BG" + stringPrefix[b];
              }
            } else {
              pTileMapStrings[a][b][c] = null;
            }
          }
        }
      }
    }
    for(a=0; a<aeComps_Symbol.Length; a++) {
      aeComps_Symbol[a] = new AnimatingAEComposition[17];
      for(b=0; b<aeComps_Symbol[a].Length; b++) {
        aeComps_Symbol[a][b] = null;
        if(b == 0) {
		  aeComps_Symbol[a][b] = GetAeComposition("BGSymWildPayAECompData");
        	
        }else if(b == 2) {
		  aeComps_Symbol[a][b] = GetAeComposition("BGSymBPayAECompData");
        	
        }else if(b == 11) {
          aeComps_Symbol[a][b] = GetAeComposition("BGSymScatterPayAECompData");
        }
      }
    }

    for(a=0; a<pTileMaps_Symbols.Length; a++) {
      pTileMaps_Symbols[a] = new PhantomTileMap[17];
      for(b=0; b<pTileMaps_Symbols[a].Length; b++) {
        if(pTileMapStrings[a][b] != null) {
          pTileMaps_Symbols[a][b] = GetPhantomTileMap(pTileMapStrings[a][b]);
        } else {
          pTileMaps_Symbols[a][b] = null;
        }
      }
    }
    for(a=0; a<pAnims_Symbols.Length; a++) {
      pAnims_Symbols[a] = new AnimatingTileMap[17];
      for(b=0; b<pTileMaps_Symbols[a].Length; b++) {
        if(pTileMaps_Symbols[a][b] != null) {
          // Each animation runs over all frames of its tile map, from 0 to GetNumFrames()-1. A
          // tile map with 10 frames therefore animates frames 0 through 9.
          pAnims_Symbols[a][b] = new AnimatingTileMap(pTileMaps_Symbols[a][b], pTileMaps_Symbols[a][b], 0, 0, (pTileMaps_Symbols[a][b].GetNumFrames()-1), _FLOAT_16);
        } else {
          pAnims_Symbols[a][b] = null;
        }
      }
    }
    

    // Replaces the empty loader assigned at the field declaration. GetRectForReel and
    // InitPhantomTextures read their rects from this loader.
    coordLoader_Game = GetCoordLoader("MJ_BJ_ReelBoost_Coords_Data");    
    // Math
    mathLoader_Game = GetMathLoader("MathData_96", false, false);
  }
 

  /// <summary>
  /// Create a new Sprite defining the Reel Plate
  /// </summary>
  public PhantomSprite GetReelPlateSprite(int iSetID) {
    AnimatingAEComposition aeComp = null;
    // Any set ID other than REEL_SET_MAIN falls into the foreground branch.
    if(iSetID == (int)BillieJeanOneSlotEnums.REEL_SET_MAIN) {
      aeComp = GetAeComposition("BGBkgCutUpAECompData");
    } else {
      aeComp = GetAeComposition("FGBkgCutUpAECompData");
    }
    // The new sprite is recorded before it is returned, so UpdateSprites will tick it and
    // NullPointers will release it.
    PhantomSprite sprReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, new PhantomPoint(), 1.0f);
    _list_SpritesCreated.Add(sprReelPlate);
    return sprReelPlate;	
  }
	
  /// <summary>
  /// Create a new Sprite defining the Reel Frame
  /// </summary>
  public PhantomSprite GetReelFrameSprite(int iSetID) {
    AnimatingAEComposition aeComp = null;
    if(iSetID == (int)BillieJeanOneSlotEnums.REEL_SET_MAIN) {
      aeComp = GetAeComposition("BGReelFrameAECompData");
    } else {
      aeComp = GetAeComposition("FGReelFrameAECompData");
    }
    PhantomSprite sprReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, new PhantomPoint(), 1.0f);
    _list_SpritesCreated.Add(sprReelPlate);
    return sprReelPlate;	
  }
  
  public PhantomSprite GetHelpPageSprite(int iPageID) {
	// The key is built from the page index plus one. Page 0 gives "Help11AECompData" and page 7
	// gives "Help18AECompData". Only pages 0 through 7 match compositions registered in
	// InitAssetConfigs.
	AnimatingAEComposition aeComp = GetAeComposition("Help1" + (iPageID+1) + "AECompData");
    PhantomSprite sprReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, new PhantomPoint(), 1.0f);
    _list_SpritesCreated.Add(sprReelPlate);
    return sprReelPlate;	
  }

  public void UpdateSprites() {
    int i = 0;
    for(i=0; i<_list_SpritesCreated.Count; i++) {
      // Entries are null-checked because NullAllSprites sets slots to null.
      if(_list_SpritesCreated[i] != null) {
        _list_SpritesCreated[i].Update();
      }
    }
  }

  /// <summary>
  /// Once this runs, both tracking lists are null, so later calls to UpdateSprites, the sprite
  /// getters or GetPhantomSample would hit a null list. It therefore has to be the last call made
  /// on this map.
  /// </summary>
  public void NullPointers() {
    NullAllSprites();
    NullAllSounds();
  }

  private void NullAllSprites() {
    int j = 0;    
    for(j=0; j<_list_SpritesCreated.Count; j++) {
      if(_list_SpritesCreated[j] != null) {
        // Each sprite's queued actions are cleared before its own pointers are dropped. The list
        // slot is nulled after that.
        _list_SpritesCreated[j].ClearActionsQueue();
        _list_SpritesCreated[j].nullPointers();
        _list_SpritesCreated[j] = null;
      }
    }
    _list_SpritesCreated = null;
  }
  
  private void NullAllSounds() {
    int j = 0;
    for(j=0; j<_list_SamplesCreated.Count; j++) {
      if(_list_SamplesCreated[j] != null) {
        _list_SamplesCreated[j].Stop();
        _list_SamplesCreated[j].Unload();
        _list_SamplesCreated[j] = null;
      }
    }
    _list_SamplesCreated = null;
  }

  public override PhantomSample GetPhantomSample(string sSoundName) {
    PhantomSample phantomSample = base.GetPhantomSample(sSoundName);
    // Every sample taken from this map uses the new sound path. It is also tracked here so that
    // teardown can stop and unload it.
    phantomSample.bUseNewSoundFunctionality = true;
    _list_SamplesCreated.Add(phantomSample);
    return phantomSample;
  }
}

[RequireComponent(typeof(BillieJeanOneSlotGame))]
public class BillieJeanOneGameController : SGSlotGameController<BillieJeanOneSlotGame> {

  protected override void Awake() {
    base.Awake();
    
    // These are static settings on HydraReelSlotGame. They are set after base.Awake, and because
    // they are static they apply to every game that reads them.
    HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
    
    HydraReelSlotGame.CONFIG_GraphicsMode = (int)SlotBaseGame.E_GRAPHICS_MODE.ANIMATING;
  }
}

public class BillieJeanOneMathModel : HydraPhantomMathModel {
  public BillieJeanOneMathModel() : base() {
    // Keys are added in set order, "Main" and then "Free", matching REEL_SET_MAIN = 0 and
    // REEL_SET_FREE = 1.
    sReelProbKeys.Add("Main");
    sReelProbKeys.Add("Free");
  }
}

public class BillieJeanOneSlotEnums {
  public const int REEL_SET_MAIN = 0;
  public const int REEL_SET_FREE = 1;
  public const int REEL_SET_COUNT = 2;

  /// <summary>
  /// NUM_OF_REELS drives the reel loops in InitReelSet and GenerateFreeSpinsCheat, and NUM_OF_ROWS
  /// is the row count given to each reel.
  /// </summary>
  public const int NUM_OF_REELS = 5;
  public const int NUM_OF_ROWS = 3;
  public const int NUM_OF_PAYCHARTS = 8;
  public const int SYMBOL_WILD = 0;
  public const int SYMBOL_A = 1;
  public const int SYMBOL_B = 2;
  public const int SYMBOL_C = 3;
  public const int SYMBOL_D = 4;
  public const int SYMBOL_E = 5;
  public const int SYMBOL_F = 6;
  public const int SYMBOL_G = 7;
  public const int SYMBOL_H = 8;
  public const int SYMBOL_I = 9;
  public const int SYMBOL_J = 10;
  public const int SYMBOL_BONUS = 11;

  public const int SYMBOL_A_TOP = 12;
  public const int SYMBOL_A_BOT = 13;
  public const int SYMBOL_A_WILD = 14;
  public const int SYMBOL_A_TOP_WILD = 15;
  public const int SYMBOL_A_BOT_WILD = 16;

  /// <summary>
  /// The symbol IDs above run from 0 to 16. This count sizes the per-set symbol arrays here and in
  /// the asset map.
  /// </summary>
  public const int SYMBOL_COUNT = 17;
  
  /// <summary>
  /// These constants are indexes passed to the coordinate loader's GetRect. GetRectForReel maps
  /// reel 0 to Reel1 and reel 1 to Reel2, and so on.
  /// </summary>
  public const int COORDS_Background = 0;
  public const int COORDS_FGReel6 = 1;
  public const int COORDS_FGReel6_1 = 2;
  public const int COORDS_FGReel5 = 3;
  public const int COORDS_FGReel5_1 = 4;
  public const int COORDS_FGReel4 = 5;
  public const int COORDS_FGReel4_1 = 6;
  public const int COORDS_FGReel3 = 7;
  public const int COORDS_FGReel3_1 = 8;
  public const int COORDS_FGReel2 = 9;
  public const int COORDS_FGReel2_1 = 10;
  public const int COORDS_FGReel1 = 11;
  public const int COORDS_FGReel1_1 = 12;
  public const int COORDS_FGHeatMeterRainbow = 13;
  public const int COORDS_FGHeatMeter6Kind = 14;
  public const int COORDS_FGHeatMeter5Kind = 15;
  public const int COORDS_FGHeatMeter4Kind = 16;
  public const int COORDS_FGHeatMeter3Kind = 17;
  public const int COORDS_FGHeatMeterBonus = 18;
  public const int COORDS_Reel6 = 19;
  public const int COORDS_Reel6_1 = 20;
  public const int COORDS_Reel5 = 21;
  public const int COORDS_Reel5_1 = 22;
  public const int COORDS_Reel4 = 23;
  public const int COORDS_Reel4_1 = 24;
  public const int COORDS_Reel3 = 25;
  public const int COORDS_Reel3_1 = 26;
  public const int COORDS_Reel2 = 27;
  public const int COORDS_Reel2_1 = 28;
  public const int COORDS_Reel1 = 29;
  public const int COORDS_Reel1_1 = 30;
  public const int COORDS_BGHeatMeterRainbow = 31;
  public const int COORDS_BGHeatMeter6Kind = 32;
  public const int COORDS_BGHeatMeter5Kind = 33;
  public const int COORDS_BGHeatMeter4Kind = 34;
  public const int COORDS_BgHeatMeter3Kind = 35;
  public const int COORDS_COUNT = 36;

  public BillieJeanOneSlotEnums() {
  }
}

public class BillieJeanOneSlotGame : HydraReelSlotGame {
  private const float _FLOAT_ZERO = 0f;
  private const float _FLOAT_ONE = 0f;
  private const float _FLOAT_SOUND_FADE_DURATION = 150;//milliseconds

  private BillieJeanOneAssetMap _assetMap_Game;
  /// <summary>
  /// Holds one symbol array per reel set, built in InitSymbolLists and passed to InitReelSet by set
  /// index.
  /// </summary>
  private HydraSymbol[][] _pSymbols = new HydraSymbol[2][];

  public BillieJeanOneSlotGame() : base() {
  }

  public override string GetSlotName() {
    return "Billie Jean One";
  }

  public override PhantomSample GetIntroMusic() {
    return null;
  }

  protected override void StopAllAmbientSounds() {
    base.StopAllAmbientSounds();
  }

  public override void InitPreAssetVariables() {
    base.InitPreAssetVariables();
  }
	
  protected override void InitializeAssetMaps() {
    base.InitializeAssetMaps();
    // The map has to exist before the math, payline, symbol and reel setup overrides run, because
    // each of them reads from _assetMap_Game.
    _assetMap_Game = new BillieJeanOneAssetMap(atlas);
    assetMapManager.Add(_assetMap_Game);
  }
	
  public override void InitMathModel() {
    base.InitMathModel();
    // The math loader is attached before InitMathVars is called, since InitMathVars works from the
    // loaded math data.
    mathModel = new BillieJeanOneMathModel();
    mathModel.SetMathLoader(_assetMap_Game.mathLoader_Game);
    mathModel.InitMathVars();
  }

  public override void InitPaylineRenderer() {
    base.InitPaylineRenderer();
    //initPaylines
    pPaylineConfigData = new PaylineConfigData(_assetMap_Game.GetTextAssetData("PaylineConfiguration_BillieJeanOne"));
    // The payline count equals the number of shapes in the configuration text. The bet count is
    // set to the same number, so every payline is bet.
    m_iNumberOfPaylines = pPaylineConfigData.GetPaylineShapes().Length;
    m_iPaylinesBetCount = m_iNumberOfPaylines;
  }

  protected override void InitSymbolLists() {
    base.InitSymbolLists();
    HydraSymbol pSymbol;
    PhantomRect rDummyRect = new PhantomRect();

    int i = 0;	int j = 0;
    for(i=0; i<_pSymbols.Length; i++) {
      // Builds SYMBOL_COUNT symbols per set. Each symbol's pay comes from mathModel, so
      // InitMathModel must have run before this.
      _pSymbols[i] = new HydraSymbol[(int)BillieJeanOneSlotEnums.SYMBOL_COUNT];
      for(j=0; j<(int)BillieJeanOneSlotEnums.SYMBOL_COUNT; j++) {
        pSymbol = new HydraSymbol(
          j,
          _assetMap_Game.pAnims_Symbols[i][j],
          rDummyRect.w,
          rDummyRect.h
        );
        
        pSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(j));
        // Only symbols that have an AE composition get one as their animation. The composition's
        // clip rect is created from the same dummy rect.
        if(_assetMap_Game.aeComps_Symbol[i][j] != null) {
          _assetMap_Game.aeComps_Symbol[i][j].CreateRelativeClipRect(rDummyRect);
          pSymbol.SetAECompAsSymbolAnimation(_assetMap_Game.aeComps_Symbol[i][j]);
        }
        _pSymbols[i][j] = pSymbol;
      }
    }
  }

  protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs) {
    base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
    HydraReelSet reelSet = new HydraReelSet();
    int i = 0;
    // Only the main set starts active and visible, and only it broadcasts line info. The free set
    // is built but stays hidden.
    bool isSetActive = (iSetID == (int)BillieJeanOneSlotEnums.REEL_SET_MAIN);
    reelSet.SetNumberOfReels((int)BillieJeanOneSlotEnums.NUM_OF_REELS);
    reelSet.AttachHandleReelLandedEventDelegate(this.HandleReelLandedEvent);  // !!important, add for every reel set
    reelSet.AttachGetMultiplierForPayoutDelegate(this.GetMultiplierForPayout);  // !!important, add for every reel set
    reelSet.AttachReelFrameSprite(_assetMap_Game.GetReelFrameSprite(iSetID));
    reelSet.SetReelSetID(iSetID);
    reelSet.AttachPaylineShapes(paylines);
    reelSet.AttachPaylineColors(paylineColors);

    reelSet.SetBetPerLine(betPerLine);
    reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);

    for(i=0; i<(int)BillieJeanOneSlotEnums.NUM_OF_REELS; i++) {
      // Each reel gets its own probability strip from reelProbs[i] and its screen rect from
      // GetRectForReel.
      HydraSlotReel slotReel = new HydraSlotReel(
        i,
        symbols,
        reelProbs[i],
        (int)BillieJeanOneSlotEnums.NUM_OF_ROWS, //default
        GetRectForReel(iSetID, i)
      );
      slotReel.SetReelStopSound(assetMap_HydraBase.pSample_reelstop);
      reelSet.Add(slotReel);
    }
	
    reelSet.AttachPaylineRenderer(GetPaylineRenderer());
    reelSet.SetIsActive(isSetActive);
    reelSet.SetIsVisible(isSetActive);
    reelSet.SetDoBroadcastLineInfo(isSetActive);
    // Init is called after every reel, delegate, sprite and flag has been attached.
    reelSet.Init();

    pListReelSets.Add(reelSet);
  }

  private HydraPaylineRenderer GetPaylineRenderer(){
    HydraPaylineRendererHD paylineRendererHD = new HydraPaylineRendererHD(
      assetMap_HydraBase.paylineDrawable,
      assetMap_HydraBase.payboxDrawable
    );
    paylineRendererHD.SetPaylineThickness(8);

    return paylineRendererHD;
  }
	
  private PhantomRect GetRectForReel(int iSetID, int iReelID) {
    bool bBaseGame = (iSetID == (int)BillieJeanOneSlotEnums.REEL_SET_MAIN);

    if (bBaseGame) {
      switch(iReelID) {
        case 0: return _assetMap_Game.coordLoader_Game.GetRect((int)BillieJeanOneSlotEnums.COORDS_Reel1);
        case 1: return _assetMap_Game.coordLoader_Game.GetRect((int)BillieJeanOneSlotEnums.COORDS_Reel2);
        case 2: return _assetMap_Game.coordLoader_Game.GetRect((int)BillieJeanOneSlotEnums.COORDS_Reel3);
        case 3: return _assetMap_Game.coordLoader_Game.GetRect((int)BillieJeanOneSlotEnums.COORDS_Reel4);
        case 4: return _assetMap_Game.coordLoader_Game.GetRect((int)BillieJeanOneSlotEnums.COORDS_Reel5);
        case 5: return _assetMap_Game.coordLoader_Game.GetRect((int)BillieJeanOneSlotEnums.COORDS_Reel6);
      }
    } else {
      switch(iReelID) {
        case 0: return _assetMap_Game.coordLoader_Game.GetRect((int)BillieJeanOneSlotEnums.COORDS_FGReel1);
        case 1: return _assetMap_Game.coordLoader_Game.GetRect((int)BillieJeanOneSlotEnums.COORDS_FGReel2);
        case 2: return _assetMap_Game.coordLoader_Game.GetRect((int)BillieJeanOneSlotEnums.COORDS_FGReel3);
        case 3: return _assetMap_Game.coordLoader_Game.GetRect((int)BillieJeanOneSlotEnums.COORDS_FGReel4);
        case 4: return _assetMap_Game.coordLoader_Game.GetRect((int)BillieJeanOneSlotEnums.COORDS_FGReel5);
        case 5: return _assetMap_Game.coordLoader_Game.GetRect((int)BillieJeanOneSlotEnums.COORDS_FGReel6);
      }
    }
    // Reel IDs that no case handles fall through to this zero-sized rect.
    return new PhantomRect(0,0,0,0);
  }

  public override void HandleReelLandedEvent(int iSetID, int iReelID){
    base.HandleReelLandedEvent(iSetID, iReelID);
	
    HydraReelSet reelSet = GetReelSet(iSetID);

    bool isLastReel = (iReelID == reelSet.GetNumberOfReels() - 1);
    // Each landed reel stops the next one with a zero delay, so the reels come to rest in order.
    // For example, when reel 2 of 5 lands it stops reel 3. The chain ends at reel 4, and it is
    // skipped entirely during a skill stop.
    if (!isLastReel && !m_bDoingSkillStop) {
      reelSet.StopReel(iReelID + 1, _FLOAT_ZERO);
    }
  }

  protected override void InitReelSets() {
    base.InitReelSets();
 
    // Init Reel Sets
    int i = 0;    
    for(i=0; i<(int)BillieJeanOneSlotEnums.REEL_SET_COUNT; i++) {
      // Set i uses symbol array i, so the main set gets the "BG" animations and the free set gets
      // the "FG" ones.
      InitReelSet(
        i,
        m_iBetPerLine,
        _pSymbols[i],
        pPaylineConfigData.GetPaylineShapes(),
        pPaylineConfigData.GetPaylineColors(),
        (((BillieJeanOneMathModel)mathModel).GetReelProbsForSet(i))
      );
    }
  }

  public override void InitPhantomTextures() {
    base.InitPhantomTextures();
    // Replaces the base background rect with the game's own background coordinates.
    pList_HydraBaseCoords.ReplaceAt((int)HydraSlotCoords.BKG, _assetMap_Game.coordLoader_Game.GetRect((int)BillieJeanOneSlotEnums.COORDS_Background));
  }

  public override void InitPhantomSprites() {
    base.InitPhantomSprites();
    spriteReelPlate = _assetMap_Game.GetReelPlateSprite((int)BillieJeanOneSlotEnums.REEL_SET_MAIN);
    spriteFreeSpinReelPlate = _assetMap_Game.GetReelPlateSprite((int)BillieJeanOneSlotEnums.REEL_SET_FREE);
  } 

  public override void InitPaycharts() {
    base.InitPaycharts();
    //add paychart images
    int i = 0;
    // Adds one help-page sprite per paychart, pages 0 through 7.
    for(i=0; i<(int)BillieJeanOneSlotEnums.NUM_OF_PAYCHARTS; i++) {
      m_pPaychartObject.AddPaychartPageSprite(_assetMap_Game.GetHelpPageSprite(i));
    }
    // The paychart opens with no sound. Instead, the navigation handlers below each play the
    // button click.
    m_pPaychartObject.SetPaychartOpenSound(null);
  }

  public override void HandleShowPaycharts(SlotEvent e) {
    base.HandleShowPaycharts(e);
    assetMap_HydraBase.pSample_ButtonClick.Play();
  }

  public override void HandleReturnToGamePaychart(SlotEvent e) {
    base.HandleReturnToGamePaychart(e);
    assetMap_HydraBase.pSample_ButtonClick.Play();
  }

  public override void HandlePreviousPaychart(SlotEvent e) {
    base.HandlePreviousPaychart(e);
    assetMap_HydraBase.pSample_ButtonClick.Play();
  }

  public override void HandleNextPaychart(SlotEvent e) {
    base.HandleNextPaychart(e);
    assetMap_HydraBase.pSample_ButtonClick.Play();
  }

  public override void InitCelebrations() {
    base.InitCelebrations();
  }

  public override void InitPostAssetVariables() {
    base.InitPostAssetVariables();
  }

  protected override void InitCheatWindow() {
    base.InitCheatWindow();
    // Reads the reel sets through GetReelSet, so this must run after InitReelSets.
    GenerateFreeSpinsCheat();
  }
  
  private void GenerateFreeSpinsCheat() {
    int i;
    int j;
    int[][][] iCheatArr = new int [(int)BillieJeanOneSlotEnums.REEL_SET_COUNT][][];
    HydraReelSet reelSetToProcess;
	
    for(i=0; i<(int)BillieJeanOneSlotEnums.REEL_SET_COUNT; i++) {
      iCheatArr[i] = new int[(int)BillieJeanOneSlotEnums.NUM_OF_REELS][];
      reelSetToProcess = GetReelSet(i);
      for(j=0; j<iCheatArr[i].Length; j++) {
        iCheatArr[i][j] = new int[1];
        // Each reel gets a single stop position chosen so that the bonus symbol lands. The cheat
        // then holds one stop per reel for each set.
        iCheatArr[i][j][0] = reelSetToProcess.GetReel(j).GetRandomReelStopForDesiredLandingSymbol((int)BillieJeanOneSlotEnums.SYMBOL_BONUS);
      }
    } 
    pCheatWindow.ActivateFreeSpinCheat(iCheatArr);
  }

  private void SetWinningLinesForBonus(BonusInformation pBonusInfo, HydraReelSet pSet) {
    PhantomArrayList<HydraSymbol> list_Symbols = new PhantomArrayList<HydraSymbol>();
    HydraSymbol symbol = null;
    int i;	int j;

    WinningLineInfo wlInfo = new WinningLineInfo();
    wlInfo.winningLineType = pBonusInfo.line.winningLineType;
        
    for(i=0; i<pSet.GetNumberOfReels(); i++) {
      // Row indexes start at 1 and run up to the visible row count, so with 3 visible rows j takes
      // the values 1, 2 and 3.
      for(j=1; j<(pSet.GetNumberOfVisibleRowsForReel(i) + 1); j++) {
        symbol = pSet.GetHydraSymbolImage(i, j);
        if(symbol.IsBonusSymbol()) {
          wlInfo.AddSymbolOfInterest(i, j);
          // Every bonus hit is recorded as a symbol of interest. The winning symbol ends up as the
          // last bonus symbol found.
          wlInfo.SetWinningHydraSymbol(symbol);
          list_Symbols.Add(symbol);
        }
      }
    }
    wlInfo.winningSymbolCount = list_Symbols.Size();

    wlInfo.SetSymbolsInPayline(list_Symbols);
    // Each byte component is divided by 0xff to get the 0 to 1 range that PhantomColor takes here.
    wlInfo.payboxColor = new PhantomColor(0xfd / (float)0xff, 0x8c / (float)0xff, 0x00, 1f);

    if(pBonusInfo.bNeedsToShowPaylineInfo == true) {
      pSet.AddWinningLine(wlInfo);
    }

    // The bonus info always receives the new line, even when it is not added to the reel set.
    pBonusInfo.line = wlInfo;
  }

  public override void OnDestroy() {
    // Tracked sprites and samples are released before the base teardown runs.
    _assetMap_Game.NullPointers();
    base.OnDestroy();
  }
	
  public override float GetYCoordForTheTopOfDashboard() {
	  return 0;
  }
}
}
