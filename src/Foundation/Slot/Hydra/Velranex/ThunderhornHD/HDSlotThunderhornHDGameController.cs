/*
 * Unity component, required alongside ThunderhornHDSlotGame, that after base Awake sets two
 * HydraReelSlotGame flags so the dashboard controls paycharts and the game renders behind them.
 */
using UnityEngine;

using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ThunderhornHD
{
    [RequireComponent( typeof( ThunderhornHDSlotGame ) )]
    public class HDSlotThunderhornHDGameController : SGSlotGameController< ThunderhornHDSlotGame >
    {
        protected override void Awake()
        {
            base.Awake();
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
