/*
 * Controller for this slot game that requires the game component on the same object, and whose
 * Awake turns on dashboard paychart controls and rendering the game behind paycharts.
 */
using RENNOTIA.Foundation.Slot.Hydra;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
    [RequireComponent(typeof(BattleshipColossalReelsSlotGame))]    
    public class SlotBattleshipColossalReelsGameController : SGSlotGameController<BattleshipColossalReelsSlotGame> 
    {
        protected override void Awake()
        {            
            base.Awake();
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;		
        }
    }
}
