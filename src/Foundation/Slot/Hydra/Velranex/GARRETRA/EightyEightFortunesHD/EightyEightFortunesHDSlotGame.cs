namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.EightyEightFortunesHD
{
	/// <summary>
	/// 88 Fortunes HD. The source holds this game's controller and asset map but no reel sets or
	/// math model of its own: the game loads its asset map and the Velranex games' shared assets
	/// and keeps the pays of its math file in a plain Hydra math model; with no reel sets, a spin
	/// takes the bet and pays nothing.
	/// </summary>
	public class EightyEightFortunesHDSlotGame : HydraReelSlotGame
	{
		public EightyEightFortunesHDAssetMap assetMap_88Fortunes;
		public HydraVelranexAssetMap assetMap_VelranexBase;

		public EightyEightFortunesHDSlotGame()
		{
		}

		public override string GetSlotName()
		{
			return "Eighty Eight Fortunes HD";
		}

		public override PhantomSample GetIntroMusic()
		{
			return assetMap_88Fortunes.pSample_88F_SLOT_INTRO;
		}

		protected override void InitializeAssetMaps()
		{
			base.InitializeAssetMaps();
			assetMap_88Fortunes = new EightyEightFortunesHDAssetMap(atlas);
			assetMapManager.Add(assetMap_88Fortunes);
			assetMap_VelranexBase = new HydraVelranexAssetMap(atlas);
			assetMapManager.Add(assetMap_VelranexBase);
		}

		public override void InitMathModel()
		{
			base.InitMathModel();
			mathModel = new HydraPhantomMathModel();
			mathModel.SetMathLoader(assetMap_88Fortunes.pMaths);
			mathModel.InitMathVars();
		}
	}
}
