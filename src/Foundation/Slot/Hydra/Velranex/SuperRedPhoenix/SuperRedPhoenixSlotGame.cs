namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.SuperRedPhoenix
{
    /// <summary>
    /// Super Red Phoenix. The source holds only this game's controller, which names the Reel
    /// Boost HD game Super Jungle Wild as its kin: the game is the Reel Boost HD base with no reel
    /// sets, since its reels, math and art are not in the source (a spin takes the bet and pays
    /// nothing).
    /// </summary>
    public class SuperRedPhoenixSlotGame : HydraReelBoostSlotGameHD
    {
        public SuperRedPhoenixSlotGame()
        {
        }

        public override string GetSlotName()
        {
            return "Super Red Phoenix";
        }
    }
}
