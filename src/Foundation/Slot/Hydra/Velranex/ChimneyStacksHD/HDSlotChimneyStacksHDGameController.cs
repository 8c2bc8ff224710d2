/*
 * Unity controller for this slot game whose Awake runs base setup, then sets two static paychart
 * flags.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ChimneyStacksHD
{
	public class HDSlotChimneyStacksHDGameController : SGSlotGameController<ChimneyStacksHDSlotGame>
	{
		public HDSlotChimneyStacksHDGameController()
		{
		}

		// Use this for initialization
		protected override void Awake ()
		{
			base.Awake();

			// These are static, so their values are shared beyond this instance.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
