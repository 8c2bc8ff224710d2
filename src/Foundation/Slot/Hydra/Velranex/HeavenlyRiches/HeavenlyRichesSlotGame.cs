namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HeavenlyRiches
{
	/// <summary>
	/// Heavenly Riches HD. The source holds only this game's controller: its reels, math and art are not in it,
	/// so the game is the Hydra reel game with the Velranex games' shared assets and no reel
	/// sets (a spin takes the bet and pays nothing).
	/// </summary>
	public class HeavenlyRichesSlotGame : HydraReelSlotGame
	{
		public HydraVelranexAssetMap assetMap_VelranexBase;

		public HeavenlyRichesSlotGame()
		{
		}

		public override string GetSlotName()
		{
			return "Heavenly Riches";
		}

		protected override void InitializeAssetMaps()
		{
			base.InitializeAssetMaps();
			assetMap_VelranexBase = new HydraVelranexAssetMap(atlas);
			assetMapManager.Add(assetMap_VelranexBase);
		}
	}
}
