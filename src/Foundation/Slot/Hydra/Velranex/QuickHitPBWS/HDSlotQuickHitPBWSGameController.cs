using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitPBWS
{
    public class HDSlotQuickHitPBWSGameController : SGSlotGameController<QuickHitPlantinumBlackWhiteSevensSlotGame>
    {
        protected override void Awake ()
        {
            base.Awake ();
            // These static flags are shared by everything that reads HydraReelSlotGame, and they
            // are set only after the base Awake has finished.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
