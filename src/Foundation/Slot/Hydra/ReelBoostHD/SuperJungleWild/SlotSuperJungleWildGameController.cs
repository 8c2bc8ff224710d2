using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.ReelBoostHD.SuperJungleWild
{
    [RequireComponent(typeof(SuperJungleWildSlotGame))]
    public class SlotSuperJungleWildGameController : SGSlotGameController<SuperJungleWildSlotGame>
    {
        /// <summary>
        /// The dashboard drives the paycharts, with the game drawn behind them (shared static flags).
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
