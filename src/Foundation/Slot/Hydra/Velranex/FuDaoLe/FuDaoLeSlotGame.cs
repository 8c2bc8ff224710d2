namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FuDaoLe
{
	/// <summary>
	/// Fu Dao Le HD. The source holds only this game's controller: its reels, math and art are not in it,
	/// so the game is the Hydra reel game with the Velranex games' shared assets and no reel
	/// sets (a spin takes the bet and pays nothing).
	/// </summary>
	public class FuDaoLeSlotGame : HydraReelSlotGame
	{
		public HydraVelranexAssetMap assetMap_VelranexBase;

		public FuDaoLeSlotGame()
		{
		}

		public override string GetSlotName()
		{
			return "Fu Dao Le";
		}

		protected override void InitializeAssetMaps()
		{
			base.InitializeAssetMaps();
			assetMap_VelranexBase = new HydraVelranexAssetMap(atlas);
			assetMapManager.Add(assetMap_VelranexBase);
		}
	}
}
