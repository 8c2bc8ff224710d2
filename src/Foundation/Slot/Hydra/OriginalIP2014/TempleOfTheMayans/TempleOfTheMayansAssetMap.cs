/*
 * Declares the asset set for one slot game: every file to pull from the
 * "TempleOfTheMayans.unity3d" bundle, and the public fields that other game code reads once those
 * files are loaded. InitAssetConfigs builds a single AssetConfig listing JSON atlases, wrapped
 * particle systems, audio clips and text data. It also lets six particle pools register their own
 * files on that same config. InitializeAssets then looks those files up by the same names or keys
 * and stores textures, tile maps, animations, particle systems, fonts, samples and the coordinate
 * and math loaders in fields. A name used in InitializeAssets must match one registered in
 * InitAssetConfigs, and each pool's Init runs only after its Load has put its files on the config.
 */
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014.TempleOfTheMayans
{
	/// <summary>
	/// Holds both the file list for this game and the loaded assets, as public fields indexed to
	/// match the game's symbol ordering.
	/// </summary>
	public class TempleOfTheMayansAssetMap : AssetMap
	{
		/// <summary>
		/// Passes the atlas straight to AssetMap; this class adds no construction logic of its own.
		/// </summary>
		public TempleOfTheMayansAssetMap(Atlas atlas) : base(atlas)
		{
		}
		
		/// <summary>
		/// Builds exactly one AssetConfig for the game's bundle and appends it to assetConfigs once
		/// every file and pool has been registered on it.
		/// </summary>
		protected override void InitAssetConfigs()
		{
			AssetConfig assetConfig = new AssetConfig("TempleOfTheMayans.unity3d");
			
			// The bound is inclusive, so this registers "Alpha1" and "Alpha2"; raising the bound
			// needs matching JSON files in the bundle.
			for(int i = 1; i <= 2; i++)
			{
				assetConfig.AddFileToLoad(new JsonAssetData("Alpha" + i));
			}
			
			// Registers "NonAlpha1" through "NonAlpha7" inclusive; this count must match the JSON
			// files the bundle holds.
			for(int i = 1; i <= 7; i++)
			{
				assetConfig.AddFileToLoad(new JsonAssetData("NonAlpha" + i));
			}
			
			// InitializeAssets reads six different fonts out of this one JSON file, each selected
			// by a name prefix.
			assetConfig.AddFileToLoad(new JsonAssetData("Fonts1"));

			// Each pool registers its own assets on this same config under the given name; the
			// trailing number goes to the pool unchanged. The Init call for each pool appears
			// later in InitializeAssets.
			pParticlePool_Doomsday.Load(this, assetConfig, "DoomsdaySymbolLand", 5);
			pParticlePool_Reflector.Load(this, assetConfig, "ReflectorLand", 2);
			pParticlePool_ReelGold.Load(this, assetConfig, "LightBeamChangingToGold", 5);
			pParticlePool_MayanPayline.Load(this, assetConfig, "MayanGodSymbolLand", 5);
			pParticlePool_TemplePayline.Load(this, assetConfig, "TempleSymbolLand", 5);
			pParticlePool_WomanPayline.Load(this, assetConfig, "WomanSymbolLand", 5);

			// Wrapped entries are typed as NewPhantomParticleSystem and are fetched later with
			// GetNewParticleSystem under the same name.
			assetConfig.AddFileToLoad(new WrappedAssetData("ActiveSymbolToWildParticles", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("FreespinsDust", typeof(NewPhantomParticleSystem)));
			
			// The three BonusPos beams and the A–D beams below make up the 3 by 5 grid stored in
			// pParticle_GodRays: one bonus beam plus four lettered beams per position.
			assetConfig.AddFileToLoad(new WrappedAssetData("LightBeamBonusPos1", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("LightBeamBonusPos2", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("LightBeamBonusPos3", typeof(NewPhantomParticleSystem)));
			
			assetConfig.AddFileToLoad(new WrappedAssetData("LightBeamPos1A", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("LightBeamPos1B", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("LightBeamPos1C", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("LightBeamPos1D", typeof(NewPhantomParticleSystem)));

			assetConfig.AddFileToLoad(new WrappedAssetData("LightBeamPos2A", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("LightBeamPos2B", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("LightBeamPos2C", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("LightBeamPos2D", typeof(NewPhantomParticleSystem)));

			assetConfig.AddFileToLoad(new WrappedAssetData("LightBeamPos3A", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("LightBeamPos3B", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("LightBeamPos3C", typeof(NewPhantomParticleSystem)));
			assetConfig.AddFileToLoad(new WrappedAssetData("LightBeamPos3D", typeof(NewPhantomParticleSystem)));
			
			// The first argument is the key that GetPhantomSample uses in InitializeAssets; the
			// second is the clip's name inside the bundle. Every key registered here is fetched
			// exactly once there.
			assetConfig.AddFileToLoad(new AssetData("SND_ATBonus", "ATBonus", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATBonusDoorOpen", "ATBonusDoorOpen", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATBonusDoorShut", "ATBonusDoorShut", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATBonusMusic", "ATBonusMusic", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATBonusMusicCounter", "ATBonusMusicCounter", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATBonusMusicIntro", "ATBonusMusicIntro", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATBonusMusicOutro", "ATBonusMusicOutro", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATBonusMusicStinger", "ATBonusMusicStinger", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATCounterLoop1", "ATCounterLoop1", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATCounterLoop2", "ATCounterLoop2", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATCounterLoop3", "ATCounterLoop3", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATGirl", "ATGirl", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATIntro", "ATIntro", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATJungleAmb", "ATJungleAmb", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATLargeJackLoop", "ATLargeJackLoop", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATLargeJackStinger", "ATLargeJackStinger", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATLightBeam", "ATLightBeam", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATLockReel", "ATLockReel", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATMicroPay", "ATMicroPay", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATMirrorTrig", "ATMirrorTrig", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATPyramid", "ATPyramid", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATReelBeam", "ATReelBeam", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATRotateTumbler", "ATRotateTumbler", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATSmallJackLoop", "ATSmallJackLoop", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATSmallJackStinger", "ATSmallJackStinger", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATSmallPay1", "ATSmallPay1", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATSmallPay2", "ATSmallPay2", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATSmallPay3", "ATSmallPay3", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATStatue", "ATStatue", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATStinger", "ATStinger", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATStoryboard", "ATStoryboard", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATStoryboardAmb", "ATStoryboardAmb", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATTumblerLand", "ATTumblerLand", AssetType.Audio));
			assetConfig.AddFileToLoad(new AssetData("SND_ATUnlockReel", "ATUnlockReel", AssetType.Audio));
			
			// These text files feed GetCoordLoader and GetMathLoader at the end of
			// InitializeAssets, so their names must stay in step with those two calls.
			assetConfig.AddFileToLoad(new AssetData("TempleOfTheMayansUNITYScreenCoords", AssetType.Text));
			assetConfig.AddFileToLoad(new AssetData("TempleOfTheMayans96v2", AssetType.Text));
			
			// Added only after all files and pools are on it; this is the map's single config.
			assetConfigs.Add(assetConfig);
		}
		
		/// <summary>
		/// Returns Count names of the form Name plus a 1-based frame number, zero-padded to two
		/// digits below 10. For example, ("WomanSymbolAnim_", 16) yields "WomanSymbolAnim_01"
		/// through "_09", then "_10" through "_16". Count 0 gives an empty array, and a negative
		/// Count makes the array allocation throw.
		/// </summary>
		private string[] CreateStringArray(string Name, int Count)
		{
			string[] StringArray = new string[Count];
			
			for(int i = 0; i < Count; i++)
			{
				// i < 9 means the number written, i + 1, is 1–9, so only those get the leading
				// "0". From 10 upward the number is appended as is.
				if(i < 9)
				{
					StringArray[i] = Name + "0" + (i + 1);
				}
				else
				{
					StringArray[i] = Name + (i + 1);
				}
			}
			
			return StringArray;
		}
		
		/// <summary>
		/// Fills the public fields from the loaded files, using the names registered in
		/// InitAssetConfigs. Several steps depend on order: pools are initialised after their Load,
		/// and slot 12 of pAnimTilemap_Main is overwritten after the loop that first fills it.
		/// </summary>
		protected override void InitializeAssets()
		{
			// Index is the symbol id, used for pAnimTilemap_Main and matched by GoldSymbols. Slot
			// 12 is an empty name and gets its own null-map animation further down.
			string[] symbols = { "WomanSymbolAnim_01", "MayanGodSymbolAnim_01", "TempleSymbol", "MayanSerpentSymbol", "MaskSymbol", "KnifeSymbol", "HeartSymbol", "SpadeSymbol", "ClubSymbol", "DiamondSymbol", "ReflectorSymbol", "DoomsdaySymbol", string.Empty, "KeylocksAnim_01" };
			
			// Parallel to symbols, slot by slot. Slots 10, 11 and 13 reuse the same names as the
			// normal set, and slot 12 is empty.
			string[] GoldSymbols = { "MayanWomanSymbol", "MayanGodSymbolGold", "MayanTempleSymbolGold", "MayanSerpentSymbolGold", "MaskSymbolGold", "KnifeSymbolGold", "HeartSymbolGold", "SpadeSymbolGold", "ClubSymbolGold", "DiamondSymbolGold", "ReflectorSymbol", "DoomsdaySymbol", string.Empty, "KeylocksAnim_01" };
			
			// Only slots 6–9 are filled, matching the Heart, Spade, Club and Diamond positions in
			// symbols; every other slot of this 14-entry array stays null.
			pTexture_WildTextures[6] = GetPhantomTextureFromJSON("HeartWildSymbol");
			pTexture_WildTextures[7] = GetPhantomTextureFromJSON("SpadeWildSymbol");
			pTexture_WildTextures[8] = GetPhantomTextureFromJSON("ClubWildSymbol");
			pTexture_WildTextures[9] = GetPhantomTextureFromJSON("DiamondWildSymbol");

			// Gold wild variants use the same 6–9 slots as pTexture_WildTextures, so one symbol id
			// indexes both.
			pTexture_WildGoldTextures[6] = GetPhantomTextureFromJSON("HeartWildSymbolGold");
			pTexture_WildGoldTextures[7] = GetPhantomTextureFromJSON("SpadeWildSymbolGold");
			pTexture_WildGoldTextures[8] = GetPhantomTextureFromJSON("ClubWildSymbolGold");
			pTexture_WildGoldTextures[9] = GetPhantomTextureFromJSON("DiamondWildSymbolGold");
			
			// Covers all 14 ids, including slot 12 with its empty name; the bound must match both
			// the GoldSymbols length and the field array length.
			for(int i = 0; i < 14; i++)
			{
				pTexture_GoldTextures[i] = GetPhantomTextureFromJSON(GoldSymbols[i]);
			}
			
			pTexture_ReelPlate = GetPhantomTextureFromJSON("ReelPlate");
			pTexture_FSReelPlate = GetPhantomTextureFromJSON("FSReelPlate");

			pTexture_BottomReels = GetPhantomTextureFromJSON("BottomReels");
			pTexture_FSBottomReels = GetPhantomTextureFromJSON("FSBottomReels");
			
			pTexture_TopReels = GetPhantomTextureFromJSON("TopReels");
			pTexture_FSTopReels = GetPhantomTextureFromJSON("FSTopReels");
			
			// Three paychart pages fill the whole three-slot array.
			pTexture_Paycharts[0] = GetPhantomTextureFromJSON("Page01");
			pTexture_Paycharts[1] = GetPhantomTextureFromJSON("Page02");
			pTexture_Paycharts[2] = GetPhantomTextureFromJSON("Page03");
			
			// Suffixes _01.._03 map to slots 0..2, so assignment order does not matter; slot 3 of
			// these four-slot arrays is never set here.
			pTexture_HelpNext[0] = GetPhantomTextureFromJSON("NextButton_01");
			pTexture_HelpNext[2] = GetPhantomTextureFromJSON("NextButton_03");
			pTexture_HelpNext[1] = GetPhantomTextureFromJSON("NextButton_02");
			
			pTexture_HelpPrev[0] = GetPhantomTextureFromJSON("BackButton_01");
			pTexture_HelpPrev[2] = GetPhantomTextureFromJSON("BackButton_03");
			pTexture_HelpPrev[1] = GetPhantomTextureFromJSON("BackButton_02");

			pTexture_HelpRet[0] = GetPhantomTextureFromJSON("ReturnToGameButton_01");
			pTexture_HelpRet[2] = GetPhantomTextureFromJSON("ReturnToGameButton_03");
			pTexture_HelpRet[1] = GetPhantomTextureFromJSON("ReturnToGameButton_02");
			
			pTexture_HelpDash = GetPhantomTextureFromJSON("HelpScreenDash");

			pTexture_ChangeWarning = GetPhantomTextureFromJSON("ChangeBetWarning");

			// Only slots 0 and 2 are set for both change-bet buttons; slots 1 and 3 stay null.
			pTextures_ChangeButton[0] = GetPhantomTextureFromJSON("ChangeBetButton02_01");
			pTextures_ChangeButton[2] = GetPhantomTextureFromJSON("ChangeBetButton02_03");

			pTextures_DoNotChangeButton[0] = GetPhantomTextureFromJSON("ChangeBetButton01_01");
			pTextures_DoNotChangeButton[2] = GetPhantomTextureFromJSON("ChangeBetButton01_03");
			
			PhantomTileMap tilemap = GetPhantomTileMap(symbols);
			
			// symbols[0] is "WomanSymbolAnim_01", the same name CreateStringArray produces for the
			// first of the 16 animation frames. The still image and the animation therefore start
			// on the same frame.
			string[] Single16WLocked = { symbols[0] };
			string[] Anim16WLocked = CreateStringArray("WomanSymbolAnim_", 16);
			
			pAnimTilemap_Main[0] = new AnimatingTileMap(GetPhantomTileMap(Single16WLocked), GetPhantomTileMap(Anim16WLocked), 0, 0, 15, 16f, false, 0f, 0, 0);
			
			string[] Single16MayanLocked = { symbols[1] };
			// Same pairing as the woman symbol: symbols[1] equals the first generated frame name
			// "MayanGodSymbolAnim_01".
			string[] Anim16MayanLocked = CreateStringArray("MayanGodSymbolAnim_", 16);
			
			pAnimTilemap_Main[1] = new AnimatingTileMap(GetPhantomTileMap(Single16MayanLocked), GetPhantomTileMap(Anim16MayanLocked), 0, 0, 15, 16f, false, 0f, 0, 0);
			
			// Ids 2 to 13 get a one-frame tile map and a null animation map, so only ids 0 and 1
			// carry a multi-frame animation.
			for(int i = 2; i < 14; i++)
			{
				pAnimTilemap_Main[i] = new AnimatingTileMap(GetPhantomTileMap(new string[]{ symbols[i] }), null, 0, 0, 0, 16f);
			}
			
			// Replaces the slot-12 entry the loop just built from an empty name. It must stay
			// after the loop, or the loop would overwrite it.
			pAnimTilemap_Main[12] = new AnimatingTileMap(null, null, 1, 0, 0, 12f, false, 0f, 0, 0);

			// Initialised only after the textures above are in place and after the Load calls in
			// InitAssetConfigs registered these pools' files.
			pParticlePool_MayanPayline.Init();
			pParticlePool_TemplePayline.Init();
			pParticlePool_WomanPayline.Init();
			
			// Slot 0 is the bonus overlay; slots 1–4 follow the same Heart, Spade, Club, Diamond
			// order as the wild textures at ids 6–9.
			pTexture_ReelSpecial[0] = GetPhantomTextureFromJSON("ActiveBonus");
			pTexture_ReelSpecial[1] = GetPhantomTextureFromJSON("ActiveHeartWild");
			pTexture_ReelSpecial[2] = GetPhantomTextureFromJSON("ActiveSpadeWild");
			pTexture_ReelSpecial[3] = GetPhantomTextureFromJSON("ActiveClubWild");
			pTexture_ReelSpecial[4] = GetPhantomTextureFromJSON("ActiveDiamondWild");
			
			pParticle_ReelActivate = GetNewParticleSystem("ActiveSymbolToWildParticles");
			pTexture_ReelWild = GetPhantomTextureFromJSON("SunMeterwild");

			pParticlePool_Doomsday.Init();
			pParticlePool_Reflector.Init();

			// Row r holds the beams for position r+1. Element 0 is that position's bonus beam and
			// elements 1–4 are beams A–D. Each inner array is created here, so rows are null
			// before this method runs.
			pParticle_GodRays[0] = new NewPhantomParticleSystem[5];
			pParticle_GodRays[0][0] = GetNewParticleSystem("LightBeamBonusPos1");
			pParticle_GodRays[0][1] = GetNewParticleSystem("LightBeamPos1A");
			pParticle_GodRays[0][2] = GetNewParticleSystem("LightBeamPos1B");
			pParticle_GodRays[0][3] = GetNewParticleSystem("LightBeamPos1C");
			pParticle_GodRays[0][4] = GetNewParticleSystem("LightBeamPos1D");

			pParticle_GodRays[1] = new NewPhantomParticleSystem[5];
			pParticle_GodRays[1][0] = GetNewParticleSystem("LightBeamBonusPos2");
			pParticle_GodRays[1][1] = GetNewParticleSystem("LightBeamPos2A");
			pParticle_GodRays[1][2] = GetNewParticleSystem("LightBeamPos2B");
			pParticle_GodRays[1][3] = GetNewParticleSystem("LightBeamPos2C");
			pParticle_GodRays[1][4] = GetNewParticleSystem("LightBeamPos2D");

			pParticle_GodRays[2] = new NewPhantomParticleSystem[5];
			pParticle_GodRays[2][0] = GetNewParticleSystem("LightBeamBonusPos3");
			pParticle_GodRays[2][1] = GetNewParticleSystem("LightBeamPos3A");
			pParticle_GodRays[2][2] = GetNewParticleSystem("LightBeamPos3B");
			pParticle_GodRays[2][3] = GetNewParticleSystem("LightBeamPos3C");
			pParticle_GodRays[2][4] = GetNewParticleSystem("LightBeamPos3D");

			// ReelGold is initialised last of the six pools; all six were loaded in
			// InitAssetConfigs.
			pParticlePool_ReelGold.Init();

			// Slot 0 is left null. Slot n holds the 2n+1 multiplier image: 1→3x, 2→5x, 3→7x, 4→9x.
			// The asset names are spelled as they exist in the bundle.
			pTexture_ReelMult[1] = GetPhantomTextureFromJSON("Multipler3x");
			pTexture_ReelMult[2] = GetPhantomTextureFromJSON("Multipler5x");
			pTexture_ReelMult[3] = GetPhantomTextureFromJSON("Multiplier7x");
			pTexture_ReelMult[4] = GetPhantomTextureFromJSON("Multiplier9x");
			
			pTexture_Key = GetPhantomTextureFromJSON("Key");
			pTexture_FSKey = GetPhantomTextureFromJSON("Key_gold");

			// One 14-frame map, KeylocksAnim_01 to _14, is shared by three animations that each
			// play a frame range. symbols[13] names the first of these frames.
			PhantomTileMap keylockTilemap = GetPhantomTileMap(CreateStringArray("KeylocksAnim_", 14));
			
			// With 14 frames, GetNumFrames() - 1 is 13, so the close range runs 10–13. Deriving
			// the end from the map keeps it valid if the frame count changes.
			pAnimTilemap_KeylockClose = new AnimatingTileMap(keylockTilemap, 10, keylockTilemap.GetNumFrames() - 1, 16f, false);
			// Frame 10 ends the transition and also starts the close range, so the two animations
			// share that frame.
			pAnimTilemap_KeylockTransition = new AnimatingTileMap(keylockTilemap, 7, 10, 16f, false);
			// Gold opening uses frames 0–6 and runs at 28f, faster than the 16f of the other two.
			pAnimTilemap_KeylockGoldOpen = new AnimatingTileMap(keylockTilemap, 0, 6, 28f, false);

			pTexture_Dash = GetPhantomTextureFromJSON("BSDash");
			pTexture_Dash_Free = GetPhantomTextureFromJSON("FSDash");
			
			// Button states use slot 0 for base, 1 for mouse-over and 2 for click, set out of
			// order here; slot 3 stays null.
			pTexture_Dash_HelpButton[0] = GetPhantomTextureFromJSON("HelpButton_01");
			pTexture_Dash_HelpButton[2] = GetPhantomTextureFromJSON("HelpButton_03");
			pTexture_Dash_HelpButton[1] = GetPhantomTextureFromJSON("HelpButton_02");
			
			pTexture_Dash_SpinButton[0] = GetPhantomTextureFromJSON("Button_Spin_Base");
			pTexture_Dash_SpinButton[2] = GetPhantomTextureFromJSON("Button_Spin_OnClick");
			pTexture_Dash_SpinButton[1] = GetPhantomTextureFromJSON("Button_Spin_MO");
			
			pTexture_Dash_StopButton[0] = GetPhantomTextureFromJSON("Button_stop_Base");
			pTexture_Dash_StopButton[2] = GetPhantomTextureFromJSON("Button_stop_OnClick");
			pTexture_Dash_StopButton[1] = GetPhantomTextureFromJSON("Button_stop_MO");
			
			pTexture_Dash_SpinButton_Free[0] = GetPhantomTextureFromJSON("Freespins_spinbutton_base");
			pTexture_Dash_SpinButton_Free[2] = GetPhantomTextureFromJSON("Freespins_spinbutton_Onclick");
			pTexture_Dash_SpinButton_Free[1] = GetPhantomTextureFromJSON("Freespins_spinbutton_MO");
			
			pTexture_Dash_StopButton_Free[0] = GetPhantomTextureFromJSON("Freespins_stopbutton_base");
			pTexture_Dash_StopButton_Free[2] = GetPhantomTextureFromJSON("Freespins_stopbutton_OnClick");
			pTexture_Dash_StopButton_Free[1] = GetPhantomTextureFromJSON("Freespins_stopbutton_MO");
			
			pTexture_Intro = GetPhantomTextureFromJSON("FSIntroScreen");
			pTexture_Tally = GetPhantomTextureFromJSON("TallyScreen");

			pParticle_FreeSpinDust = GetNewParticleSystem("FreespinsDust");
			
			// All six fonts come from the single "Fonts1" JSON, told apart only by their prefix.
			pFont_Tally = GetPhantomFont("Fonts1", "TallyFont_");
			pFont_Meter = GetPhantomFont("Fonts1", "MeterFont_");
			pFont_Message = GetPhantomFont("Fonts1", "MessageFont_");
			pFont_WinMeter = GetPhantomFont("Fonts1", "WinMeterFont_");
			pFont_FSWinMeter = GetPhantomFont("Fonts1", "FSWinMeter_");
			pFont_FSRemaining = GetPhantomFont("Fonts1", "FSRemainingFont_");
			
			// Each key matches an audio entry registered in InitAssetConfigs. The returned sample
			// replaces the placeholder instance the field was initialised with.
			pSample_Storyboard = GetPhantomSample("SND_ATStoryboard");
			pSample_StoryboardAmb = GetPhantomSample("SND_ATStoryboardAmb");
			pSample_Keylock_Engage = GetPhantomSample("SND_ATLockReel");
			pSample_Keylock_Release = GetPhantomSample("SND_ATUnlockReel");
			pSample_Keystone_Land = GetPhantomSample("SND_ATTumblerLand");
			pSample_ReelGold = GetPhantomSample("SND_ATReelBeam");
			pSample_Doomsday = GetPhantomSample("SND_ATRotateTumbler");
			pSample_LightBeam = GetPhantomSample("SND_ATLightBeam");
			pSample_Reflector = GetPhantomSample("SND_ATMirrorTrig");
			pSample_WinningSymbol_Female = GetPhantomSample("SND_ATGirl");
			pSample_WinningSymbol_God = GetPhantomSample("SND_ATStatue");
			pSample_WinningSymbol_Temple = GetPhantomSample("SND_ATPyramid");
			pSample_Intro = GetPhantomSample("SND_ATIntro");
			pSample_CounterLoop1 = GetPhantomSample("SND_ATCounterLoop1");
			pSample_CounterLoop2 = GetPhantomSample("SND_ATCounterLoop2");
			pSample_CounterLoop3 = GetPhantomSample("SND_ATCounterLoop3");
			pSample_JungleAmb = GetPhantomSample("SND_ATJungleAmb");
			pSample_LargeJackLoop = GetPhantomSample("SND_ATLargeJackLoop");
			pSample_LargeJackStinger = GetPhantomSample("SND_ATLargeJackStinger");
			pSample_SmallJackLoop = GetPhantomSample("SND_ATSmallJackLoop");
			pSample_SmallJackStinger = GetPhantomSample("SND_ATSmallJackStinger");
			pSample_SmallPay1 = GetPhantomSample("SND_ATSmallPay1");
			pSample_SmallPay2 = GetPhantomSample("SND_ATSmallPay2");
			pSample_SmallPay3 = GetPhantomSample("SND_ATSmallPay3");
			pSample_MicroPay = GetPhantomSample("SND_ATMicroPay");
			pSample_Stinger = GetPhantomSample("SND_ATStinger");

			// The inbound transition plays the door-shut clip and the outbound one plays
			// door-open.
			pSample_TransitionIn = GetPhantomSample("SND_ATBonusDoorShut");
			pSample_TransitionOut = GetPhantomSample("SND_ATBonusDoorOpen");
			pSample_FreeSpinTriggered = GetPhantomSample("SND_ATBonus");
			pSample_FreeSpinMusic = GetPhantomSample("SND_ATBonusMusic");
			pSample_FreeSpinCounter = GetPhantomSample("SND_ATBonusMusicCounter");
			pSample_FreeSpinStinger = GetPhantomSample("SND_ATBonusMusicStinger");
			pSample_FreeSpinIntro = GetPhantomSample("SND_ATBonusMusicIntro");
			pSample_FreeSpinOutro = GetPhantomSample("SND_ATBonusMusicOutro");
			
			// Both read the text assets registered at the end of InitAssetConfigs, so the names
			// must match exactly.
			cl_TOTM = GetCoordLoader("TempleOfTheMayansUNITYScreenCoords");
			ml_TOTM = GetMathLoader("TempleOfTheMayans96v2", false, false);
		}
		
		/// <summary>
		/// These are compile-time constants, so code that reads them gets the value baked in when
		/// it is built.
		/// </summary>
		public const float c_KeylockScaleX = 0.72f;
		public const float c_KeylockScaleY = 0.82f;
		
		public PhantomTexture pTexture_ReelPlate;
		public PhantomTexture pTexture_FSReelPlate;
		
		public PhantomTexture pTexture_BottomReels;
		public PhantomTexture pTexture_TopReels;
		public PhantomTexture pTexture_FSBottomReels;
		public PhantomTexture pTexture_FSTopReels;
		public PhantomTexture pTexture_HelpDash;
		
		public NewPhantomParticleSystem pParticle_ReelActivate;
		
		public PhantomTexture pTexture_ReelWild;
		
		public PhantomTexture pTexture_Key;
		public PhantomTexture pTexture_FSKey;
		public PhantomTexture pTexture_KeylockSymbol;
		
		public AnimatingTileMap pAnimTilemap_KeylockGoldOpen;
		public AnimatingTileMap pAnimTilemap_KeylockTransition;
		public AnimatingTileMap pAnimTilemap_KeylockClose;
		
		public PhantomTileMap pTilemap_KeylockTransition;
		
		public PhantomTexture pTexture_Dash;
		public PhantomTexture pTexture_Dash_Free;

		
		public PhantomTexture pTexture_ChangeWarning;
		
		public PhantomTexture pTexture_Intro;
		public PhantomTexture pTexture_Tally;
		
		public NewPhantomParticleSystem pParticle_FreeSpinDust;
		
		public PhantomFont pFont_Tally;
		public PhantomFont pFont_Meter;
		public PhantomFont pFont_Message;
		public PhantomFont pFont_WinMeter;
		public PhantomFont pFont_FSWinMeter;
		public PhantomFont pFont_FSRemaining;
		
		/// <summary>
		/// Indexed by symbol id, like symbols. Slots 0–1 animate, 2–13 are stills, and slot 12 is
		/// replaced with null maps in InitializeAssets.
		/// </summary>
		public AnimatingTileMap[] pAnimTilemap_Main = new AnimatingTileMap[14];
		 
		/// <summary>
		/// Field initialisers run before the base constructor, so these pools already exist
		/// whenever InitAssetConfigs calls Load on them.
		/// </summary>
		public TempleOfTheMayansParticlePool pParticlePool_MayanPayline = new TempleOfTheMayansParticlePool();
		public TempleOfTheMayansParticlePool pParticlePool_TemplePayline = new TempleOfTheMayansParticlePool();
		public TempleOfTheMayansParticlePool pParticlePool_WomanPayline = new TempleOfTheMayansParticlePool();
		
		public PhantomTexture[] pTexture_Paycharts = new PhantomTexture[3];
		/// <summary>
		/// These arrays have four slots, but InitializeAssets fills only 0–2, so code must not
		/// expect slot 3 to be set.
		/// </summary>
		public PhantomTexture[] pTexture_HelpNext = new PhantomTexture[4];
		public PhantomTexture[] pTexture_HelpPrev = new PhantomTexture[4];
		public PhantomTexture[] pTexture_HelpRet = new PhantomTexture[4];
		
		public PhantomTexture[] pTexture_ReelSpecial = new PhantomTexture[5];
		
		/// <summary>
		/// The outer array holds 3 positions; each inner five-element row stays null until
		/// InitializeAssets creates it.
		/// </summary>
		public NewPhantomParticleSystem[][] pParticle_GodRays = new NewPhantomParticleSystem[3][];
		
		/// <summary>
		/// Sized for all 14 symbol ids, but only ids 6–9 receive a texture.
		/// </summary>
		public PhantomTexture[] pTexture_WildTextures = new PhantomTexture[14];

		public TempleOfTheMayansParticlePool pParticlePool_Doomsday = new TempleOfTheMayansParticlePool();
		public TempleOfTheMayansParticlePool pParticlePool_Reflector = new TempleOfTheMayansParticlePool();
		public TempleOfTheMayansParticlePool pParticlePool_ReelGold = new TempleOfTheMayansParticlePool();
		
		public PhantomTexture[] pTexture_GoldTextures = new PhantomTexture[14];
		public PhantomTexture[] pTexture_WildGoldTextures = new PhantomTexture[14];
		
		/// <summary>
		/// Slot 0 stays null; slots 1–4 hold the 3x to 9x multipliers.
		/// </summary>
		public PhantomTexture[] pTexture_ReelMult = new PhantomTexture[5];

		public PhantomTexture[] pTexture_Dash_HelpButton = new PhantomTexture[4];
		public PhantomTexture[] pTexture_Dash_SpinButton = new PhantomTexture[4];
		public PhantomTexture[] pTexture_Dash_StopButton = new PhantomTexture[4];
		public PhantomTexture[] pTexture_Dash_SpinButton_Free = new PhantomTexture[4];
		public PhantomTexture[] pTexture_Dash_StopButton_Free = new PhantomTexture[4];

		public PhantomTexture[] pTextures_ChangeButton = new PhantomTexture[4];
		public PhantomTexture[] pTextures_DoNotChangeButton = new PhantomTexture[4];
		
		/// <summary>
		/// Each placeholder is replaced by the object GetPhantomSample returns in InitializeAssets.
		/// Before that method runs, these hold fresh, unloaded instances.
		/// </summary>
		public PhantomSample pSample_Storyboard = new PhantomSample();
		public PhantomSample pSample_StoryboardAmb = new PhantomSample();
		public PhantomSample pSample_Keylock_Engage = new PhantomSample();
		public PhantomSample pSample_Keylock_Release = new PhantomSample();
		public PhantomSample pSample_Keystone_Land = new PhantomSample();
		public PhantomSample pSample_ReelGold = new PhantomSample();
		public PhantomSample pSample_Doomsday = new PhantomSample();
		public PhantomSample pSample_LightBeam = new PhantomSample();
		public PhantomSample pSample_Reflector = new PhantomSample();
		public PhantomSample pSample_WinningSymbol_Female = new PhantomSample();
		public PhantomSample pSample_WinningSymbol_God = new PhantomSample();
		public PhantomSample pSample_WinningSymbol_Temple = new PhantomSample();
		public PhantomSample pSample_Intro = new PhantomSample();
		public PhantomSample pSample_CounterLoop1 = new PhantomSample();
		public PhantomSample pSample_CounterLoop2 = new PhantomSample();
		public PhantomSample pSample_CounterLoop3 = new PhantomSample();
		public PhantomSample pSample_JungleAmb = new PhantomSample();
		public PhantomSample pSample_LargeJackLoop = new PhantomSample();
		public PhantomSample pSample_LargeJackStinger = new PhantomSample();
		public PhantomSample pSample_SmallJackLoop = new PhantomSample();
		public PhantomSample pSample_SmallJackStinger = new PhantomSample();
		public PhantomSample pSample_SmallPay1 = new PhantomSample();
		public PhantomSample pSample_SmallPay2 = new PhantomSample();
		public PhantomSample pSample_SmallPay3 = new PhantomSample();
		public PhantomSample pSample_MicroPay = new PhantomSample();
		public PhantomSample pSample_Stinger = new PhantomSample();
		public PhantomSample pSample_TransitionIn = new PhantomSample();
		public PhantomSample pSample_TransitionOut = new PhantomSample();
		public PhantomSample pSample_FreeSpinTriggered = new PhantomSample();
		public PhantomSample pSample_FreeSpinMusic = new PhantomSample();
		public PhantomSample pSample_FreeSpinCounter = new PhantomSample();
		public PhantomSample pSample_FreeSpinStinger = new PhantomSample();
		public PhantomSample pSample_FreeSpinIntro = new PhantomSample();
		public PhantomSample pSample_FreeSpinOutro = new PhantomSample();
		
		/// <summary>
		/// Both stay null until the last two lines of InitializeAssets assign them from the text
		/// assets.
		/// </summary>
		public MathLoader ml_TOTM;
		public CoordLoader cl_TOTM;
	}
}
