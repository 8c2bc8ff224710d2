/*
 * Controls the required slot game component, and at startup runs the base setup before switching
 * on two paychart configuration flags.
 */
using RENNOTIA;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.LockItLink.LoteriaElDiablitoHD;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LoteriaElDiablitoHD
{
    [RequireComponent(typeof(LoteriaElDiablitoHDSlotGame))]
    public class HDLoteriaElDiablitoGameController : SGSlotGameController<LoteriaElDiablitoHDSlotGame>
    {
        protected override void Awake() 
        {
            // Base setup runs first, so the paychart flags below are set afterward.
            base.Awake();
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }  
    }
}
