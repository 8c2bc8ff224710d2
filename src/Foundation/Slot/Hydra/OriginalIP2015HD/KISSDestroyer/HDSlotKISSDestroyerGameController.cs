/*
 * Binds the generic slot controller to its required slot game component and, when it wakes,
 * switches on two paychart display settings.
 */
using UnityEngine;


using Facebook.Unity;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.KISSDestroyer
{
    [RequireComponent(typeof(KISSDestroyerSlotGame))]
    public class HDSlotKISSDestroyerGameController : SGSlotGameController<KISSDestroyerSlotGame>   
    {
        protected override void Awake()
        {
            base.Awake();
            
            // These settings are static fields on HydraReelSlotGame, so they are shared by all
            // code that reads them, not just this controller.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;

        }
        
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
