namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitPBWS
{
    /// <summary>
    /// Quick Hit Platinum Black & White Sevens HD. The source holds only this game's controller: its reels, math and art are not in it,
    /// so the game is the Hydra reel game with the Velranex games' shared assets and no reel
    /// sets (a spin takes the bet and pays nothing).
    /// </summary>
    public class QuickHitPlantinumBlackWhiteSevensSlotGame : HydraReelSlotGame
    {
        public HydraVelranexAssetMap assetMap_VelranexBase;

        public QuickHitPlantinumBlackWhiteSevensSlotGame()
        {
        }

        public override string GetSlotName()
        {
            return "Quick Hit Plantinum Black White Sevens";
        }

        protected override void InitializeAssetMaps()
        {
            base.InitializeAssetMaps();
            assetMap_VelranexBase = new HydraVelranexAssetMap(atlas);
            assetMapManager.Add(assetMap_VelranexBase);
        }
    }
}
