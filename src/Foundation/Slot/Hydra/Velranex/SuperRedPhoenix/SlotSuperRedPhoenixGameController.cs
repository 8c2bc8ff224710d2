/*
 * Unity controller for SuperRedPhoenixSlotGame, which RequireComponent keeps on the same
 * GameObject. After the base Awake, it sets two static HydraReelSlotGame config flags that control
 * how paycharts are shown.
 */
using UnityEngine;
using FoundationCommon;
using RENNOTIA.Foundation.Slot.Hydra.ReelBoostHD.SuperJungleWild;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.SuperRedPhoenix {
    [RequireComponent(typeof(SuperRedPhoenixSlotGame))]
    public class SlotSuperRedPhoenixGameController : SGSlotGameController<SuperRedPhoenixSlotGame>
    {
        public SlotSuperRedPhoenixGameController() : base(){}
        
        protected override void Awake() {
            base.Awake();

            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
