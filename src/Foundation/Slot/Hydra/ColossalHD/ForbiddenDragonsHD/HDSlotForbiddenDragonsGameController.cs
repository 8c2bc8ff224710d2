/*
 * On Awake, runs the base controller setup and then sets two static HydraReelSlotGame paychart
 * flags to true.
 */
using Facebook.MiniJSON;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra.ColossalHD;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.ForbiddenDragonsHD
{
	public class HDSlotForbiddenDragonsGameController : SGSlotGameController<ForbiddenDragonsHDSlotGame>
	{

		protected override void Awake()
		{
            base.Awake();
            // These flags are static, so they stay set for all code that reads them, not just this
            // controller.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
	}
}
