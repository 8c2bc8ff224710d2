/*
 * Sets up the CheersTwo slot game controller: after base setup it turns on dashboard-driven
 * paycharts and rendering behind paycharts, and sets graphics mode 2.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.CheersTwo
{
	[RequireComponent(typeof(CheersTwoSlotGame))]
    public class SlotCheersTwoGameController : SGSlotGameController<CheersTwoSlotGame>
    {
        protected override void Awake ()
		{
            base.Awake();
            // These are static settings on HydraReelSlotGame, so they apply to every user of that
            // class, and they are set only after base.Awake has run.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
            HydraReelSlotGame.CONFIG_GraphicsMode = 2;
		}
	}
}
